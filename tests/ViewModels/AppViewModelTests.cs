using System;
using System.IO;
using System.Linq;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;
using JALTENIX.Patient.AudiologicalInfo;
using NUnit.Framework;

namespace Tests.ViewModels
{
    /// <summary>
    /// 006's TAppViewModel as ucMain creates it, against the ezFIT5 test database (tests/app.config).
    /// </summary>
    [TestFixture]
    public class AppViewModelTests
    {
        /// <summary>
        /// A new saved patient with a left air conduction audiogram and a masked right bone one.
        /// </summary>
        internal static TAppViewModel NewSavedPatient(string aLastName)
        {
            TAppViewModel lVM = new TAppViewModel(TCustomCompany.JALTENIX);
            lVM.CreatePatient();
            Assert.IsFalse(lVM.IsAllowedToSave());
            lVM.Patient.FirstName = "Vera";
            lVM.Patient.LastName = aLastName;
            lVM.Patient.BirthDate = new DateTime(1948, 5, 2);
            lVM.Audiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated = new int[] { 15, 20, 25, 30, 35, 40, 50, 55, 60, 65 };
            lVM.Audiometry.BoneConductionAudiogram[(int)TSide.Right][(int)TFreq10.Freq1000] = 30;
            lVM.Audiometry.BoneConductionAudiogram[(int)TSide.Right].MaskingUninterpolated[(int)TFreq10.Freq1000] = 50;
            Assert.IsTrue(lVM.IsAllowedToSave());
            Assert.IsTrue(lVM.SavePatient(false));
            return lVM;
        }

        [Test]
        public void SavedPatientWithAudiogram_LoadsBack()
        {
            TAppViewModel lSaved = NewSavedPatient("Saved");
            // A second save updates the same audiometry.
            lSaved.Audiometry.Audiogram[(int)TSide.Left][(int)TFreq10.Freq8000] = 70;
            Assert.IsTrue(lSaved.SavePatient(false));

            TAppViewModel lVM = new TAppViewModel(TCustomCompany.JALTENIX);
            lVM.Patient = lVM.PatientList.Single(p => p.RecID == lSaved.Patient.RecID);
            lVM.Audiometry.LoadFromDatabaseCurAudiometry(lVM.Patient.RecID);

            Assert.AreEqual("Vera", lVM.Patient.FirstName);
            Assert.AreEqual(new DateTime(1948, 5, 2), lVM.Patient.BirthDate);
            Assert.AreEqual(lSaved.Audiometry.RecID, lVM.Audiometry.RecID);
            CollectionAssert.AreEqual(new int[] { 15, 20, 25, 30, 35, 40, 50, 55, 60, 70 }, lVM.Audiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated);
            Assert.AreEqual(50, lVM.Audiometry.BoneConductionAudiogram[(int)TSide.Right].MaskingUninterpolated[(int)TFreq10.Freq1000]);

            // The loaded audiogram is the one the fitting session prescribes from.
            lVM.SetCurrentSessionAudiogram();
            CollectionAssert.AreEqual(lVM.Audiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated, lVM.FittingVM.Fitting.CurrentFittingSession.AudiogramAC[(int)TSide.Left].StimulusUninterpolated);
        }

        /// <summary>
        /// ucMain's chain: the product chosen and simulated on both ears (ucFitting.SimulateInstrument),
        /// the left ear given four memories, a memory autofitted and copied to the other ear,
        /// Program (btnSaveAndProg_Click) storing patient and session; a fresh view model opens the
        /// patient and reviews the session as ucSessionList does, and ucMain's
        /// OnReviewSessionLoaded simulates it once more on the fitting screen: memories, values and
        /// the patient's audiogram come back.
        /// </summary>
        [Test]
        public void SimulatedFitting_SavedByProgram_ComesBackForReview()
        {
            TAppViewModel lVM = NewSavedPatient("Fitted");
            TFittingViewModel lFittingVM = lVM.FittingVM;
            lFittingVM.Fitting.SelectedProductIDLeft = TProductID.prod_Intuition8OTE;
            lFittingVM.Fitting.SelectedProductIDRight = TProductID.prod_Intuition8OTE;
            lFittingVM.ResetFittingSession();
            lVM.SetCurrentSessionAudiogram();
            lFittingVM.cmdSimulateInstrument(false);
            lFittingVM.Fitting.InstrumentLeft.MaxMemories = 4;
            lFittingVM.SetAutofit(Resources.rsRestaurantParty, (ushort)TSide.Left, 2);
            lFittingVM.cmdAutofitMemory(Resources.rsRestaurantParty, TSide.Left, 2, false);
            THearingInstrument lLeft = lFittingVM.Fitting.InstrumentLeft;
            Assert.IsTrue(lFittingVM.Fitting.InstrumentRight.CopyMemorySettings(lLeft.ParametersMemoryObj, 2, 2));
            int lGain = lLeft.Circuit.GetParamMemory(2)[TParamName.Matrix_gain].Value;

            lVM.SaveAndProgram(true, true);
            // What the (simulated) chips hold afterwards is not the session's.
            foreach (THearingInstrument lInstrument in lFittingVM.Fitting.Instruments)
            {
                lInstrument.Circuit.ChangeMemoryTo(2);
                lInstrument.ParametersMemory[TParamName.Matrix_gain].Value = (ushort)(lGain + 1);
            }
            lFittingVM.cmdClose();

            TAppViewModel lReview = new TAppViewModel(TCustomCompany.JALTENIX);
            lReview.Patient = lReview.PatientList.Single(p => p.RecID == lVM.Patient.RecID);
            lReview.Audiometry.LoadFromDatabaseCurAudiometry(lReview.Patient.RecID);
            Assert.IsTrue(lReview.FittingVM.Fitting.LoadFittingSession(lReview.Patient.RecID));
            lReview.SetCurrentSessionAudiogram();
            lReview.FittingVM.cmdSimulateInstrument(true);
            lReview.FittingVM.cmdSimulateInstrument(true);

            Assert.AreEqual(TInstrumentDetectedResults.Both, lReview.FittingVM.DetectedResults);
            Assert.AreEqual(4, lReview.FittingVM.Fitting.InstrumentLeft.MaxMemories);
            CollectionAssert.AreEqual(lVM.Audiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated, lReview.FittingVM.Fitting.InstrumentLeft.Audiogram.StimulusUninterpolated);
            Assert.AreEqual(TAutofitEnvironment.RestaurantParty, lReview.FittingVM.Fitting.AutofitEnvironments[(int)TSide.Left][2]);
            Assert.That(lReview.FittingVM.Fitting.Instruments.Select(i => i.Circuit.GetParamMemory(2)[TParamName.Matrix_gain].Value), Is.All.EqualTo(lGain));
            Assert.AreEqual(2, lReview.FittingVM.Fitting.InstrumentRight.Circuit.GetParamMemory(2)[TParamName.Noise_Reduction].Value);
            lReview.FittingVM.cmdClose();
        }

        /// <summary>
        /// The product list as ucInstrumentSelection binds it (and SelectInstrument indexes it): the
        /// products the brand is offered, without the preview product (no NewProductPreview here).
        /// </summary>
        [Test]
        public void InstrumentSelection_OffersVisibleProductsOnly()
        {
            TAppViewModel lVM = new TAppViewModel(TCustomCompany.JALTENIX);
            Assert.That(lVM.VisibleProductList, Is.Not.Empty.And.All.Matches<TProductSpecification>(p => p.IsVisible));
            Assert.AreEqual(lVM.ProductList.Count(p => p.IsVisible), lVM.VisibleProductList.Count);
            Assert.IsNotNull(lVM.ProductList[TProductID.prod_Intuition8OTE]);
            CollectionAssert.DoesNotContain(lVM.VisibleProductList, lVM.ProductList[TProductID.prod_Intuition8OTE]);
        }

        /// <summary>
        /// ucFitting.ConnectInstrument through a HiPro box (Audion8.dll stand-in): a new session
        /// with the patient's audiograms, detection, both ears unmuted.
        /// </summary>
        private static void Connect(TAppViewModel aVM)
        {
            aVM.FittingVM.ResetFittingSession();
            aVM.SetCurrentSessionAudiogram();
            aVM.FittingVM.cmdSetProgrammer(TProgInterfaceType.HiPro);
            aVM.FittingVM.cmdAutoDetectAndReadInstrument();
            aVM.FittingVM.cmdMuteInstrument(TSide.Left, false);
            aVM.FittingVM.cmdMuteInstrument(TSide.Right, false);
        }

        /// <summary>
        /// Program with ucSaveFitting's "save to instrument" alone writes the instruments and no
        /// session; reconnecting the same patient then finds no other audiogram (ucMain's
        /// mismatch check), though the chips keep thresholds in 10 dB steps, while another
        /// audiogram is found other. With "save to database" alone the session is stored and the
        /// instruments keep what they hold.
        /// </summary>
        [Test]
        public void Program_HonoursItsCheckBoxes_AndReconnectFindsTheAudiogramItWrote()
        {
            TAppViewModel lVM = NewSavedPatient("Programmed");
            TAudiogram[] lPatient = lVM.Audiometry.AirConductionAudiogram;
            lPatient[(int)TSide.Right].StimulusUninterpolated = new int[] { 25, 25, 35, 45, 45, 55, 65, 65, 75, 85 };
            TFittingModule lFitting = lVM.FittingVM.Fitting;
            Connect(lVM);
            Assert.AreEqual(TInstrumentDetectedResults.Both, lFitting.DetectedResults);

            lVM.SaveAndProgram(true, false);
            Assert.IsFalse(lFitting.LoadFittingSession(lVM.Patient.RecID));
            Connect(lVM);
            Assert.IsFalse(lFitting.IsOtherAudiogramRead(TSide.Left, lPatient[(int)TSide.Left]));
            Assert.IsFalse(lFitting.IsOtherAudiogramRead(TSide.Right, lPatient[(int)TSide.Right]));
            Assert.IsTrue(lFitting.IsOtherAudiogramRead(TSide.Left, lPatient[(int)TSide.Right]));

            lPatient[(int)TSide.Left][(int)TFreq10.Freq1000] = 60;
            lVM.SetCurrentSessionAudiogram();
            lVM.SaveAndProgram(false, true);
            Assert.IsTrue(lFitting.LoadFittingSession(lVM.Patient.RecID));
            Connect(lVM);
            Assert.IsTrue(lFitting.IsOtherAudiogramRead(TSide.Left, lPatient[(int)TSide.Left]));
            lVM.FittingVM.cmdClose();
        }

        [Test]
        public void EachExportFormat_WritesItsFile()
        {
            TAppViewModel lVM = NewSavedPatient("Exported");
            lVM.PatientList.Add(new JALTENIX.Patient.PatientInfo.TPatient { FirstName = "Olga", LastName = "Listed" });

            Func<string>[] lExports =
            {
                () => lVM.ExportPatientDemographicDataToCSV(TDataExportTargetPlatform.EzFITCSV, TDataExportPostAction.None),
                () => lVM.ExportPatientListDemographicDataToCSV(TDataExportTargetPlatform.EzFITCSV, TDataExportPostAction.None),
                () => lVM.ExportPatientDemographicDataToCSV(TDataExportTargetPlatform.dxNoahLink, TDataExportPostAction.None),
                () => lVM.ExportPatientListDemographicDataToCSV(TDataExportTargetPlatform.dxNoahLink, TDataExportPostAction.None),
                () => lVM.ExportPatientFullData(TDataExportPostAction.None),
                () => lVM.ExportPatientListFullData(TDataExportPostAction.None),
                () => lVM.ExportPatientFullDataToNoah4Xml(TDataExportPostAction.None),
                () => lVM.ExportPatientListFullDataToNoah4Xml(TDataExportPostAction.None)
            };
            string[] lTexts = new string[lExports.Length];
            for (int i = 0; i < lExports.Length; i++)
            {
                string lFile = lExports[i]();
                Assert.IsTrue(File.Exists(lFile), lFile);
                lTexts[i] = File.ReadAllText(lFile);
                File.Delete(lFile);
            }

            StringAssert.Contains("EXPORTED", lTexts[0]);
            StringAssert.Contains("LISTED", lTexts[1]);
            StringAssert.Contains("<LASTNAME>Exported</LASTNAME>", lTexts[4]);
            StringAssert.Contains("<LASTNAME>Listed</LASTNAME>", lTexts[5]);
            StringAssert.Contains("<LastName>Exported</LastName>", lTexts[6]);
            StringAssert.Contains("<StimulusSignalOutput>BoneConductorRight</StimulusSignalOutput>", lTexts[6]);
            StringAssert.Contains("<LastName>Listed</LastName>", lTexts[7]);
        }
    }
}
