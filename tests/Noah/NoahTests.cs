using System;
using System.Linq;
using System.Text;
using JALTENIX.App.Noah;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Patient.PatientInfo;
using Microsoft.Win32;
using Noah4.FitMod.Install;
using NUnit.Framework;
using Privevex.Noah.Modules;
using Def100 = JALTENIX.App.Noah.AudiogramDef100;
using Def200 = JALTENIX.App.Noah.AudiogramDef200;

namespace Tests.Noah
{
    /// <summary>
    /// The Noah link (004) and the Noah module installer (037), over the stand-in of Noah's module API.
    /// </summary>
    [TestFixture]
    public class NoahTests
    {
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE that the installer test creates with a Version
        /// value when TNoah4App.IsNoahInstalled reports no installation.
        /// </summary>
        private const string NoahKey = @"SOFTWARE\PRIVEVEX\Installationinfo\Noah\v4";

        /// <summary>
        /// A command line split by Windows' rules (CommandLineToArgvW): blanks outside double quotes
        /// separate arguments; double quotes group and are dropped; 2n backslashes before a quote
        /// give n backslashes, 2n+1 give n and a literal quote; other backslashes stay.
        /// </summary>
        private static string[] SplitAsWindows(string aLine)
        {
            // quoted flips on each unescaped double quote, and started marks an argument begun by
            // quotes, so "" still yields an empty argument.
            var args = new System.Collections.Generic.List<string>();
            var arg = new StringBuilder();
            bool quoted = false, started = false;
            for (int i = 0; i < aLine.Length; i++)
            {
                int slashes = 0;
                // A run of backslashes is counted first, because its meaning depends on whether a
                // double quote follows; the loop leaves i on the first character after the run.
                for (; i < aLine.Length && aLine[i] == '\\'; i++)
                    slashes++;
                if (i < aLine.Length && aLine[i] == '"')
                {
                    // Example: a\\\"b has three backslashes before the quote, so one backslash is
                    // kept and, the count being odd, a literal quote follows, giving a\"b.
                    arg.Append('\\', slashes / 2);
                    if (slashes % 2 == 1) arg.Append('"'); else quoted = !quoted;
                    started = true;
                    // continue lets the for loop step past the quote itself.
                    continue;
                }
                // Backslashes without a following quote are kept as they are, including a run at
                // the very end of the line, after which the loop stops.
                arg.Append('\\', slashes);
                if (i == aLine.Length)
                    break;
                // Blanks and tabs end an argument only outside quotes, so "x y" gives the single
                // argument x y, and a run of blanks gives no empty arguments.
                if ((aLine[i] == ' ' || aLine[i] == '\t') && !quoted)
                {
                    if (started || arg.Length > 0)
                        args.Add(arg.ToString());
                    arg.Clear();
                    started = false;
                }
                else
                    arg.Append(aLine[i]);
            }
            // The last argument has no blank after it and is added here.
            if (started || arg.Length > 0)
                args.Add(arg.ToString());
            return args.ToArray();
        }

        [Test]
        public void InstallerRegistersAndUnregistersTheModule()
        {
            // Noah 4 is installed: its installation key holds a version.
            bool hadKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PRIVEVEX") != null;
            if (!TNoah4App.IsNoahInstalled())
                Registry.LocalMachine.CreateSubKey(NoahKey).SetValue("Version", "4.4");
            try
            {
                // ezSupport's "ezFIT FIT Mod Install" entry: the command line its handler
                // (winMain.lstNoahSupport_MouseLeftButtonUp, in the WPF window, which can't load
                // here) gives Nh4FitModInstall, whose e.Args are that line as Windows splits it.
                string version = new JALTENIX.App.Customization.TAppCustomization().Application.AppVersion.Version;
                string folder = "/opt/Program Files/ezFIT";
                // The expected id puts manufacturer code 44 in the upper 16 bits and module code 2
                // in the lower ones: 44 << 16 is 2883584, plus 2 gives 2883586.
                int moduleId = (44 << 16) + 2;
                // SplitAsWindows drops the quotes, so the quoted module name, which contains a
                // space, reaches the installer as one argument and can be compared with
                // module.Name below.
                new TNoahFitModInstall().Execute(SplitAsWindows("--Install --ManufCode 044 --ManufName \"Welnedor\" --ModuleCode 002 --ModuleName \"ezFIT " + version +
                    "\" --ModuleExeFile \"ezfit.exe\" --ModuleHelpFile \"UserDoc.CHM\" --ModuleLogoFile \"Noah4.FitMod.Logo.dll\" --ModuleTargetPath \"" + folder + "\""));
                Module module = new ModuleAPI().Modules.Single(m => m.Id == moduleId);
                Assert.AreEqual("ezFIT " + version, module.Name);
                Assert.AreEqual((short)TNoahModuleCategory.Fitting, module.Category);
                // The executable path is the target folder joined with the executable's file name
                // by Path.Combine.
                Assert.AreEqual(System.IO.Path.Combine(folder, "ezfit.exe"), module.ExePath);

                // A wrong count (the module code is missing) shows the usage, whose message box
                // throws at once here with no display, and uninstalls nothing.
                Assert.Throws<TypeInitializationException>(() => new TNoahFitModInstall().Execute(new[] { "--Uninstall", "--ManufCode", "044" }));
                // The module registered above is still present after the rejected uninstall.
                Assert.IsTrue(new ModuleAPI().Modules.Any(m => m.Id == moduleId));

                // The full argument list gives manufacturer 044 and module 002, which make the
                // same id, so the module is removed.
                new TNoahFitModInstall().Execute(SplitAsWindows("--Uninstall --ManufCode 044 --ModuleCode 002"));
                Assert.IsFalse(new ModuleAPI().Modules.Any(m => m.Id == moduleId));
            }
            finally
            {
                // The subtree is deleted only if it did not exist before the test, so an existing
                // installation keeps its keys.
                if (!hadKey)
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\PRIVEVEX");
            }
        }

        [Test]
        public void NoahPatientAndItsAudiogramsConvert()
        {
            Privevex.Noah.Modules.Patient nhPatient = new Privevex.Noah.Modules.Patient
            {
                Id = 17, Number = "P-0017", FirstName = "Ada", LastName = "Byron", BirthDate = new DateTime(1950, 12, 10),
                Gender = (short)TNoahGender.Female, City = "London", Insurance1 = "NHS"
            };

            // Left air conduction in format 1.00 and right bone conduction in format 2.00, in tenths of
            // dB HL, and right air conduction in the XML format 500, in dB HL.
            Def100.TAudioSession100 audio100 = new Def100.TAudioSession100();
            audio100.Clear();
            audio100.ToneTHRAudiogram[2].MeasCond.SignalOutput1 = Def100.TSignalOutput.ACL;
            audio100.ToneTHRAudiogram[2].MeasCond.dBWeighting1 = Def100.TdBWeighting.HTL;
            audio100.ToneTHRAudiogram[2].Curve[0] = new Def100.TTonePoint { Freq1 = 500, Intensity1 = 350 };
            audio100.ToneTHRAudiogram[2].Curve[1] = new Def100.TTonePoint { Freq1 = 2000, Intensity1 = 600 };
            Def200.TAudioSession200 audio200 = new Def200.TAudioSession200();
            audio200.ToneTHRAudiogram[9].MeasCond.SignalOutput1 = Def200.TSignalOutput.so_BCR;
            audio200.ToneTHRAudiogram[9].MeasCond.dBWeighting1 = Def200.TdBWeighting.HTL;
            audio200.ToneTHRAudiogram[9].Curve[0] = new Def200.TTonePoint { Freq1 = 1000, Intensity1 = 400 };
            string xml500 = "<PRIVEVEXAudiometricStandard>\n <ToneThresholdAudiogram>\n  <StimulusSignalOutput>AirConductorRight</StimulusSignalOutput>\n" +
                "  <TonePoint>\n   <StimulusFrequency>4000</StimulusFrequency>\n   <StimulusLevel>45</StimulusLevel>\n" +
                "   <MaskingFrequency>0</MaskingFrequency>\n   <MaskingLevel>0</MaskingLevel>\n  </TonePoint>\n </ToneThresholdAudiogram>\n</PRIVEVEXAudiometricStandard>";
            Session session = new Session();
            // Each action carries its data in its own format: TAudioRecord.Write serializes the
            // 1.00 and 2.00 records, while the 500 action holds the XML as UTF-8 bytes.
            session.Actions.Add(new TNoahAction(DateTime.Now, "1.00", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt100,
                TAudioRecord.Write(new Def100.TAudioDataFmt100 { Audio = audio100 })).GetAction());
            session.Actions.Add(new TNoahAction(DateTime.Now, "2.00", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt200,
                TAudioRecord.Write(new Def200.TAudioDataFmt200 { Audio = audio200 })).GetAction());
            session.Actions.Add(new TNoahAction(DateTime.Now, "500", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt500,
                Encoding.UTF8.GetBytes(xml500)).GetAction());
            nhPatient.Sessions.Add(session);
            new ModuleAPI().CurrentPatient = nhPatient;

            TNoah4App noah = new TNoah4App();
            // SetPatient runs before GetCurrentPatient; the asserts below show the Noah Id
            // becoming PatientID and Number becoming SocialSecurityNumber.
            noah.SetPatient();
            TPatient patient = noah.GetCurrentPatient();
            Assert.AreEqual("Byron", patient.LastName);
            Assert.AreEqual("17", patient.PatientID);
            Assert.AreEqual("P-0017", patient.SocialSecurityNumber);
            Assert.AreEqual(TGender.Female, patient.Gender);
            Assert.AreEqual(new DateTime(1950, 12, 10), patient.BirthDate);
            Assert.AreEqual("London", patient.ContactInfo.Address.City);
            Assert.AreEqual("NHS", patient.InsuranceInfo.Insurance1);

            var audiograms = noah.GetAllActionsByType(TNoahActionDataType.dtc_Audiogram);
            // Actions come back in the order they were added, so index 0 is the 1.00 one; its
            // tenths of dB turn 350 into 35 and 600 into 60, while 1000 Hz, never set, reads as
            // -1.
            TAudiogram left = noah.ConvertAndGetAudiogram(audiograms[0].NhAction).AirConductionAudiogram[(int)TSide.Left];
            Assert.AreEqual(35, left.Stimulus[(int)TFreq10.Freq0500]);
            Assert.AreEqual(60, left.Stimulus[(int)TFreq10.Freq2000]);
            Assert.AreEqual(-1, left.Stimulus[(int)TFreq10.Freq1000]);
            TAudiometry second = noah.ConvertAndGetAudiogram(audiograms[1].NhAction);
            // Bone conduction 400 becomes 40; the 2.00 record has no right air curve, so that
            // audiogram stays empty.
            Assert.AreEqual(40, second.BoneConductionAudiogram[(int)TSide.Right].Stimulus[(int)TFreq10.Freq1000]);
            Assert.IsTrue(second.AirConductionAudiogram[(int)TSide.Right].IsEmpty());
            TAudiometry third = noah.ConvertAndGetAudiogram(audiograms[2].NhAction);
            // The 500 format already holds dB HL, so StimulusLevel 45 reads as 45 unchanged.
            Assert.AreEqual(45, third.AirConductionAudiogram[(int)TSide.Right].Stimulus[(int)TFreq10.Freq4000]);
        }

        [Test]
        public void Audiogram500ReadsAlikeIndentedOrNot()
        {
            // The second ToneThresholdAudiogram block is a bone curve, so one action holds both
            // air and bone data; the first point also carries masking values.
            string lIndented = "<PRIVEVEXAudiometricStandard>\n <ToneThresholdAudiogram>\n  <StimulusSignalOutput>AirConductorLeft</StimulusSignalOutput>\n" +
                "  <TonePoint>\n   <StimulusFrequency>500</StimulusFrequency>\n   <StimulusLevel>35</StimulusLevel>\n" +
                "   <MaskingFrequency>500</MaskingFrequency>\n   <MaskingLevel>20</MaskingLevel>\n  </TonePoint>\n" +
                "  <TonePoint>\n   <StimulusFrequency>2000</StimulusFrequency>\n   <StimulusLevel>60</StimulusLevel>\n" +
                "   <MaskingFrequency>0</MaskingFrequency>\n   <MaskingLevel>0</MaskingLevel>\n  </TonePoint>\n </ToneThresholdAudiogram>\n" +
                " <ToneThresholdAudiogram>\n  <StimulusSignalOutput>BoneConductorRight</StimulusSignalOutput>\n" +
                "  <TonePoint>\n   <StimulusFrequency>1000</StimulusFrequency>\n   <StimulusLevel>40</StimulusLevel>\n" +
                "   <MaskingFrequency>0</MaskingFrequency>\n   <MaskingLevel>0</MaskingLevel>\n  </TonePoint>\n </ToneThresholdAudiogram>\n</PRIVEVEXAudiometricStandard>";

            // The same audiogram as Noah's patient's latest action, with and without indentation,
            // taken as ezFIT takes the Noah patient.
            TAudiometry[] lRead = new[] { lIndented, System.Text.RegularExpressions.Regex.Replace(lIndented, @">\s+<", "><") }.Select(aXml =>
            {
                Session lSession = new Session();
                lSession.Actions.Add(new TNoahAction(DateTime.Now, "500", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt500,
                    Encoding.UTF8.GetBytes(aXml)).GetAction());
                Privevex.Noah.Modules.Patient lNhPatient = new Privevex.Noah.Modules.Patient { Id = 18, FirstName = "Ida", LastName = "Flat", BirthDate = new DateTime(1960, 1, 2) };
                lNhPatient.Sessions.Add(lSession);
                new ModuleAPI().CurrentPatient = lNhPatient;
                TNoah4App lNoah = new TNoah4App();
                // LoadCurrentPatientData is called before GetCurrentAudiometry, which returns the
                // audiometry it loaded.
                lNoah.LoadCurrentPatientData();
                return lNoah.GetCurrentAudiometry();
            }).ToArray();

            Assert.AreEqual(35, lRead[0].AirConductionAudiogram[(int)TSide.Left].Stimulus[(int)TFreq10.Freq0500]);
            Assert.AreEqual(60, lRead[0].AirConductionAudiogram[(int)TSide.Left].Stimulus[(int)TFreq10.Freq2000]);
            Assert.AreEqual(40, lRead[0].BoneConductionAudiogram[(int)TSide.Right].Stimulus[(int)TFreq10.Freq1000]);
            foreach (int lSide in new[] { (int)TSide.Left, (int)TSide.Right })
            {
                // The second variant had all whitespace between tags removed by the regex; every
                // air and bone stimulus array, on both sides, must equal the indented reading.
                CollectionAssert.AreEqual(lRead[0].AirConductionAudiogram[lSide].Stimulus, lRead[1].AirConductionAudiogram[lSide].Stimulus);
                CollectionAssert.AreEqual(lRead[0].BoneConductionAudiogram[lSide].Stimulus, lRead[1].BoneConductionAudiogram[lSide].Stimulus);
            }
        }

        [Test]
        public void AudiogramActionTakesItsDataUpToTheSizeLimit()
        {
            byte[] data = new byte[100];
            TNoahAction action = new TNoahAction(DateTime.Now, "Audiogram", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt200, data);
            Assert.AreEqual("Audiogram", action.DataType);
            Assert.AreEqual((short)TNoahActionDataFormat.fmt200, action.GetAction().DataType.Format);
            // AreSame shows that the action hands back the very array it was given, not a copy.
            Assert.AreSame(data, action.GetAction().GetPublicData());

            // Public data of Noah's maximum size or more is refused.
            TNoahAction tooBig = new TNoahAction(DateTime.Now, "Audiogram", 0, TNoahActionDataType.dtc_Audiogram, TNoahActionDataFormat.fmt200,
                new byte[(int)TNoahBlobSize.MaxPublicData]);
            // GetAction still returns an action, but its public data is null.
            Assert.IsNull(tooBig.GetAction().GetPublicData());
        }
    }
}
