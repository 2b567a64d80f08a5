/*
 * Carries the identity strings of one application build together with its version numbers. The
 * constructor seeds every field with the default brand's values and a TAppVersion built from the
 * constants below. TAppCustomization.SetAppInfo and TCompanyAppInfoList.SetAppInfo later overwrite
 * the strings per brand and read AppVersion.Version to build the registry key. Str renders all
 * fields as labelled lines for display and logging.
 */
namespace JALTENIX.App.Customization
{
    using JALTENIX.App.Localization;
    using System;

    /// <summary>
    /// Application identity strings and version. The defaults describe Welnedor ezFIT version 5.0
    /// until SetAppInfo overwrites them.
    /// </summary>
    public class TAppInfo
    {
        /// <summary>
        /// These constants feed only the TAppVersion created in the constructor and the two default
        /// registry keys. Setting VERSIONMAJOR to 6 would turn the keys into 6.0 and 5.0.
        /// </summary>
        const int VERSIONMAJOR  = 5;
        const int VERSIONMINOR  = 0;
        const int VERSIONPUBLIC = 2024;
        const int VERSIONBUILD  = 1121;

        public TAppInfo()
        {
            this.AppName = "ezFIT";
            this.AppQualifiedName = "Welnedor ezFIT";
            this.AppCaption = Resources.rsFittingSoftware;
            this.AppDescription = this.AppCaption;
            this.AppMutex = "WelnedorEzFITMutex";
            // The version segment is VERSIONMAJOR followed by a literal .0, which gives 5.0.
            this.AppRegKey = string.Format(@"\SOFTWARE\Welnedor\ezFIT\{0}.0\Setup", VERSIONMAJOR);
            // VERSIONMAJOR - 1 gives \SOFTWARE\Welnedor\ezFIT\4.0\Setup.
            this.AppLegacyRegKey = string.Format(@"\SOFTWARE\Welnedor\ezFIT\{0}.0\Setup", VERSIONMAJOR-1);
            this.AppCopyright = string.Format("Copyright © 2010-{0}, {1}", DateTime.Now.Year, "Welnedor Hearing Instruments, Inc.");
            // Each TAppInfo gets its own TAppVersion, so changing the version on one instance
            // leaves the others untouched.
            this.AppVersion = new TAppVersion()
            {
                Major = VERSIONMAJOR, Minor = VERSIONMINOR, Build = VERSIONBUILD, PublicVersion = VERSIONPUBLIC
            };
        }

        public string Str()
        {
            string str = string.Empty;
            str = str + string.Format("Application.... : " + Environment.NewLine, new object[0]);
            str = str + string.Format("Name........... : {0}" + Environment.NewLine, this.AppName);
            str = str + string.Format("Caption........ : {0}" + Environment.NewLine, this.AppCaption);
            str = str + string.Format("Description.... : {0}" + Environment.NewLine, this.AppDescription);
            str = str + string.Format("Mutex.......... : {0}" + Environment.NewLine, this.AppMutex);
            str = str + string.Format("Reg. Key....... : {0}" + Environment.NewLine, this.AppRegKey);
            str = str + string.Format("Legacy Reg. Key : {0}" + Environment.NewLine, this.AppLegacyRegKey);
            str = str + string.Format("Copyright...... : {0}" + Environment.NewLine, this.AppCopyright);
            // AppVersion.Str() adds its own "Version : " prefix and line break, so this line reads
            // "Version........ : Version : 5.0.1121 (…)" and ends with two line breaks.
            return (str + string.Format("Version........ : {0}" + Environment.NewLine, this.AppVersion.Str()));
        }

        public string AppCaption { get; set; }

        public string AppCopyright { get; set; }

        public string AppDescription { get; set; }

        public string AppLegacyRegKey { get; set; }

        public string AppMutex { get; set; }

        public string AppName { get; set; }

        public string AppQualifiedName { get; set; }

        public string AppRegKey { get; set; }

        public TAppVersion AppVersion { get; set; }
    }
}
