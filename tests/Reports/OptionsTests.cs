using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using Microsoft.Win32;
using NUnit.Framework;
using Tests.ViewModels;

namespace Tests.Reports
{
    /// <summary>
    /// The options screen (ucAppOptions): its settings go through TAppSettings under the "ezFIT"
    /// section in the form SaveAppSettings writes and LoadAppSettings reads back, and registration
    /// codes go through TAppPermissionList.
    /// </summary>
    [TestFixture]
    public class OptionsTests
    {
        [Test]
        public void OptionsSettingsAreWrittenAndReadBack()
        {
            string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TAppSettings.GetValueFromReadOnlyConfigFile("AppConfigFileName"));
            string savedConfig = File.ReadAllText(configFile);
            int savedLogging = RegistryUtils.ReadInt(Registry.CurrentUser, @"Software\JALTENIX", "IsLoggingEnabled");
            try
            {
                // What SaveAppSettings stores for: French, Canada, EMiniTec, Network Client,
                // server and path, Music in memory 2, the second autofit algorithm, logging on.
                string language = TLocalizationTools.SupportedLanguagesAndCodes[1];
                TCountryInfoList countries = TCountryInfoListAll.GetCountries();
                TCountryInfo country = countries.Single(c => c.CountryISOCode3 == "CAN");
                List<TProgInterfaceInfo> boxes = new List<TProgInterfaceInfo>(new TProgInterfaceInfoList());
                string music = Resources.rsMusic;

                Assert.That(TAppSettings.SetValue("UICulture", TLocalizationTools.GetCodeFromLanguageAndCode(language), "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("Country", country.CountryISOCode3, "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("ProgrammingBox", TProgInterfaceType.EMiniTec.ToString(), "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("ComputerType", ((TComputerType)1).ToString(), "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("DatabaseServer", "fitserver", "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("DatabaseDir", "/var/lib/ezfit", "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("AutofitTypePresetMem2", music.GetAutofitTypeFromString().ToString(), "ezFIT"), Is.True);
                Assert.That(TAppSettings.SetValue("AutofitAlgorithm", ((TAutofitAlgorithm)1).ToString(), "ezFIT"), Is.True);
                Assert.That(TAppLog.SetIsLoggingEnabled(true), Is.True);

                // ...and what LoadAppSettings selects from them again.
                Assert.That(TLocalizationTools.GetLanguageAndCodeFromCode(TAppSettings.GetValueFromReadWriteConfigFile("UICulture", "ezFIT")), Is.EqualTo(language));
                Assert.That(TCountryInfoListAll.GetCountryIdx(TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT")), Is.EqualTo(countries.IndexOf(country)));
                Assert.That(boxes.FindIndex(b => b.ProgInterfaceType.ToString() == TAppSettings.GetValueFromReadWriteConfigFile("ProgrammingBox", "ezFIT")),
                    Is.EqualTo(boxes.FindIndex(b => b.ProgInterfaceType == TProgInterfaceType.EMiniTec)));
                TComputerType computerType = (TComputerType)Enum.Parse(typeof(TComputerType), TAppSettings.GetValueFromReadWriteConfigFile("ComputerType", "ezFIT"));
                Assert.That(computerType, Is.EqualTo(TComputerType.NetworkDatabaseClient));
                Assert.That(TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServer", "ezFIT").ToUpper(), Is.EqualTo("FITSERVER"));
                Assert.That(TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT"), Is.EqualTo("/var/lib/ezfit"));
                Assert.That(((TAutofitEnvironment)Enum.Parse(typeof(TAutofitEnvironment), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem2", "ezFIT"))).GetAutofitStringFromType(), Is.EqualTo(music));
                Assert.That((int)Enum.Parse(typeof(TAutofitAlgorithm), TAppSettings.GetValueFromReadWriteConfigFile("AutofitAlgorithm", "ezFIT")), Is.EqualTo(1));
                Assert.That(RegistryUtils.ReadInt(Registry.CurrentUser, @"Software\JALTENIX", "IsLoggingEnabled"), Is.EqualTo(1));
            }
            finally
            {
                File.WriteAllText(configFile, savedConfig);
                RegistryUtils.Write(Registry.CurrentUser, @"Software\JALTENIX", "IsLoggingEnabled", savedLogging);
            }
        }

        /// <summary>
        /// The lists of ucAppOptions as its XAML declares them, loaded and saved as LoadAppSettings and
        /// SaveAppSettings do with the shipped settings (ezFIT.exe.config): each memory preset is an
        /// item of its combo and saves back as itself, and the country and programming box lists show
        /// their entries by name.
        /// </summary>
        [Test]
        public void ShippedSettingsLoadIntoTheOptionsLists()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ezFIT.exe.config");
            Func<string, string> setting = key => TAppSettings.GetValue(shipped, "userSettings", key, "ezFIT");
            Func<string, List<string>> items = combo => ViewBindings.Element("Tools/ucAppOptions.xaml", combo).Elements().Select(i => (string)i.Attribute("Content"))
                .Select(c => c.StartsWith("{x:Static") ? (string)typeof(Resources).GetProperty(c.Split('.', '}')[1]).GetValue(null) : c).ToList();

            for (int mem = 1; mem <= 4; mem++)
            {
                TAutofitEnvironment preset = (TAutofitEnvironment)Enum.Parse(typeof(TAutofitEnvironment), setting("AutofitTypePresetMem" + mem));
                int index = items("cbxAutofitMem" + mem).LastIndexOf(preset.GetAutofitStringFromType());
                Assert.That(index, Is.GreaterThanOrEqualTo(0), "AutofitTypePresetMem" + mem);
                Assert.That(items("cbxAutofitMem" + mem)[index].GetAutofitTypeFromString(), Is.EqualTo(preset));
            }
            Assert.That((int)Enum.Parse(typeof(TAutofitAlgorithm), setting("AutofitAlgorithm")), Is.LessThan(items("cbxAutofitAlgorithm").Count));

            Func<string, object, object> shown = (combo, item) => ViewBindings.GetValue(item, (string)ViewBindings.Element("Tools/ucAppOptions.xaml", combo).Attribute("DisplayMemberPath"));
            Assert.That(shown("cbxCountry", TCountryInfoListAll.GetCountries()[TCountryInfoListAll.GetCountryIdx(setting("Country"))]), Is.EqualTo("United States"));
            TProgInterfaceInfo hiPro = new TProgInterfaceInfoList().Single(b => b.ProgInterfaceType.ToString() == setting("ProgrammingBox"));
            Assert.That(shown("cbxProgrammingBox", hiPro), Is.EqualTo(Resources.rsProgBoxHiPro));
        }

        /// <summary>
        /// The registration box of ucAppOptions as its handlers run on the screen's TAppViewModel:
        /// "Today's Code" fills the box with the daily code, Add hands it to ActivatePermission, and
        /// SetVisibility reads the list again. Nothing is granted: the daily code button stays hidden
        /// (no Development or Service permission) and NOAHlink is not offered.
        /// </summary>
        [Test]
        public void RegistrationCodeEnteredInTheOptionsIsRefused()
        {
            TAppViewModel appVM = new TAppViewModel(TCustomCompany.JALTENIX);
            string todaysCode = appVM.AppPermissionList[TAppPermissionType.DailyPermissions].Code;

            Assert.That(appVM.AppPermissionList.ActivatePermission(todaysCode), Is.False);

            Assert.That(appVM.AppPermissionList[TAppPermissionType.DevelopmentPermissions].Active, Is.False);
            Assert.That(appVM.AppPermissionList[TAppPermissionType.ServicePermissions].Active, Is.False);
            Assert.That(appVM.AppPermissionList.IsValid(TAppPermissionType.NoahlinkPermissions), Is.False);
        }
    }
}
