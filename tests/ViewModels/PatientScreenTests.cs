using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Patient.PatientInfo;
using NUnit.Framework;

namespace Tests.ViewModels
{
    /// <summary>
    /// The patient screens of ucPatientInfo (record, insurance and notes panels, pure-tone and speech
    /// panels) through their XAML bindings and handlers, on TAppViewModel and the ezFIT5 test database.
    /// </summary>
    [TestFixture]
    public class PatientScreenTests
    {
        /// <summary>
        /// A stored patient as ucPatientInfo.LoadPatientRecord makes it current: picked from the list
        /// of a new view model, with its current audiometry.
        /// </summary>
        private static TAppViewModel Loaded(int aRecID)
        {
            TAppViewModel lVM = new TAppViewModel(TCustomCompany.JALTENIX);
            lVM.Patient = lVM.PatientList.Single(p => p.RecID == aRecID);
            lVM.Audiometry.LoadFromDatabaseCurAudiometry(aRecID);
            return lVM;
        }

        /// <summary>
        /// Add as ucPatientInfo runs it, every box of the record, insurance and notes panels typed into
        /// through its binding, then Save: the patient, refused before, is stored and loads back.
        /// </summary>
        [Test]
        public void PatientTypedIntoTheRecordPanels_IsSavedAndLoadsBack()
        {
            Dictionary<string, string> lTyped = new Dictionary<string, string>
            {
                { "txtFirstName", "Ida" }, { "txtMiddleNameInitial", "Mae" }, { "txtLastName", "Bound" }, { "cbxPrefix", "Dr." },
                { "txtPatientID", "B-77" }, { "txtSocialSecurityNum", "123-45-6789" }, { "txtBirthdateMonth", "5" },
                { "txtBirthdateDay", "2" }, { "txtBirthdateYear", "1948" }, { "cbxGender", "1" }, { "txtOccupation", "Baker" },
                { "txtPhoneHome", "(316) 555-0101" }, { "txtPhoneMobile", "(316) 555-0102" }, { "txtPhoneWork", "(316) 555-0103" },
                { "txtPhoneFax", "316-555-0104" }, { "txtAddress1", "1 Main St" }, { "txtAddress2", "Suite 2" }, { "txtCity", "Wichita" },
                { "txtStateProv", "KS" }, { "txtPostalCode", "67202" }, { "txtCountry", "USA" }, { "txtEmail", "ida@example.org" },
                { "txtPhysician", "Dr. Hale" }, { "txtReferral", "Clinic" }, { "txtInsurance1", "Acme" }, { "txtInsurance1Num", "A-1" },
                { "txtInsurance2", "Beta" }, { "txtInsurance2Num", "B-2" }, { "txtPatientProfileNotes", "Prefers mornings" }
            };
            TAppViewModel lVM = new TAppViewModel(TCustomCompany.JALTENIX);
            lVM.CreatePatient();
            lVM.Patient.RecordState = TOperationType.Add;
            Assert.IsFalse(lVM.IsAllowedToSave());

            List<string> lPaths = new List<string>();
            foreach (string lView in new[] { "Patient/Controls/ucPatientContact.xaml", "Patient/Controls/ucInsurance.xaml", "Patient/Controls/ucPatientNotes.xaml" })
                foreach (XElement lBox in ViewBindings.Elements(lView).Where(e => e.Name.LocalName.EndsWith("Box")))
                {
                    string lPath = ViewBindings.BindingPath(lBox, "Text") ?? ViewBindings.BindingPath(lBox, "SelectedIndex");
                    Assert.IsNotNull(lPath, ViewBindings.Name(lBox));
                    ViewBindings.SetText(lVM, lPath, lTyped[ViewBindings.Name(lBox)]);
                    lPaths.Add(lPath);
                }
            Assert.IsTrue(lVM.IsAllowedToSave());
            Assert.IsTrue(lVM.SavePatient(false));

            TAppViewModel lLoaded = Loaded(lVM.Patient.RecID);
            foreach (string lPath in lPaths)
                Assert.AreEqual(ViewBindings.GetValue(lVM, lPath), ViewBindings.GetValue(lLoaded, lPath), lPath);
            Assert.AreEqual(new DateTime(1948, 5, 2), lLoaded.Patient.BirthDate);
            Assert.AreEqual(TGender.Female, lLoaded.Patient.Gender);
            Assert.AreEqual("3165550101", lLoaded.Patient.ContactInfo.PhoneHome);
        }

        private static readonly Dictionary<string, string> AudiogramArrays = new Dictionary<string, string>
        {
            { "AC", "Audiogram" }, { "BC", "BoneConductionAudiogram" }, { "UCL", "UncomfortableLevel" },
            { "RECD", "RealEarToCouplerDiff" }, { "REUG", "RealEarUnaidedGain" }, { "REDD", "RealEarToDialDiff" }
        };

        /// <summary>
        /// A stored patient's audiometry, loaded as ucPatientInfo loads it; the pure-tone and speech
        /// panels opened (each box showing its binding) and every box left (its LostFocus handler
        /// storing the text): the audiometry still holds the stored values.
        /// </summary>
        [Test]
        public void AudiometryPanelsOpenedAndLeft_KeepTheStoredValues()
        {
            TAppViewModel lSaved = AppViewModelTests.NewSavedPatient("Panels");
            lSaved.Audiometry.Audiogram[(int)TSide.Right][(int)TFreq10.Freq0250] = 20;
            lSaved.Audiometry.Audiogram[(int)TSide.Right][(int)TFreq10.Freq0500] = -10;
            lSaved.Audiometry.UncomfortableLevel[(int)TSide.Left][(int)TFreq10.Freq4000] = 95;
            lSaved.Audiometry.RealEarToCouplerDiff[(int)TSide.Right][(int)TFreq10.Freq2000] = 7;
            lSaved.Audiometry.SpeechTestSRT.Left = 35;
            lSaved.Audiometry.WordRecognitionTest.RecognitionPercentageLeft = 88;
            Assert.IsTrue(lSaved.SavePatient(false));
            TAppViewModel lVM = Loaded(lSaved.Patient.RecID);

            foreach (string lView in new[] { "Patient/Controls/ucAudiogramInput.xaml", "Patient/Controls/ucSpeechTests.xaml" })
                foreach (XElement lBox in ViewBindings.Elements(lView).Where(e => e.Attribute("LostFocus") != null))
                {
                    string lName = ViewBindings.Name(lBox);
                    string lPath = ViewBindings.BindingPath(lBox, "Text");
                    Assert.IsNotNull(lPath, lName);
                    // A frequency box is the one its handler writes, read from the name as the handler
                    // reads it: txtAC0750MaskLeft is Audiogram[Left].MaskingUninterpolated[Freq0750].
                    Match lSlot = Regex.Match(lName, @"^txt(AC|BC|UCL|RECD|REUG|REDD)(\d{4})(Mask)?(Left|Right)$");
                    if (lSlot.Success)
                        Assert.AreEqual(String.Format("Audiometry.{0}[{1}].{2}Uninterpolated[{3}]", AudiogramArrays[lSlot.Groups[1].Value],
                            (int)Enum.Parse(typeof(TSide), lSlot.Groups[4].Value), lSlot.Groups[3].Success ? "Masking" : "Stimulus",
                            (int)Enum.Parse(typeof(TFreq10), "Freq" + lSlot.Groups[2].Value)), lPath);

                    // Opened: the box shows its value, NotTestedToText showing -11 empty. Left: the
                    // handler stores the text, an empty box as -11 (frequency boxes) or 0 (speech).
                    int lValue = (int)ViewBindings.GetValue(lVM, lPath);
                    string lShown = (lBox.Attribute("Text").Value.Contains("NotTestedToText") && lValue == -11) ? "" : lValue.ToString();
                    ViewBindings.SetText(lVM, lPath, (lShown != "") ? lShown : lSlot.Success ? "-11" : "0");
                    Assert.AreEqual(ViewBindings.GetValue(lSaved, lPath), ViewBindings.GetValue(lVM, lPath), lName);
                }
        }

        /// <summary>
        /// An audiometry edit of a stored patient (a speech panel handler storing an SRT) marks the
        /// patient changed, so ucPatientInfo.SavePatient writes it; a new patient stays to be inserted.
        /// </summary>
        [Test]
        public void AudiometryEditOfAStoredPatient_IsSaved()
        {
            TAppViewModel lVM = Loaded(AppViewModelTests.NewSavedPatient("Edited").Patient.RecID);
            Assert.AreEqual(TOperationType.View, lVM.Patient.RecordState);
            lVM.Audiometry.SpeechTestSRT.Left = 40;
            lVM.SetAudiometryChanged();

            // SavePatient writes an inserted or changed record only.
            Assert.AreEqual(TOperationType.Edit, lVM.Patient.RecordState);
            Assert.IsTrue(lVM.IsAllowedToSave() && lVM.SavePatient(false));
            Assert.AreEqual(40, Loaded(lVM.Patient.RecID).Audiometry.SpeechTestSRT.Left);

            lVM.CreatePatient();
            lVM.Patient.RecordState = TOperationType.Add;
            lVM.SetAudiometryChanged();
            Assert.AreEqual(TOperationType.Add, lVM.Patient.RecordState);
        }
    }
}
