using System;
using System.IO;
using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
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
        private static TAppViewModel NewSavedPatient(string aLastName)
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

        [Test]
        public void EachExportFormat_WritesItsFile()
        {
            TAppViewModel lVM = NewSavedPatient("Exported");
            lVM.PatientList.Add(new JALTENIX.Patient.PatientInfo.TPatient { FirstName = "Olga", LastName = "Listed" });

            Func<string>[] lExports =
            {
                () => lVM.ExportPatientDemographicDataToCSV(TDataExportTargetPlatform.dxCSV, TDataExportPostAction.None),
                () => lVM.ExportPatientListDemographicDataToCSV(TDataExportTargetPlatform.dxCSV, TDataExportPostAction.None),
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
