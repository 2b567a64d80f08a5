using System;
using System.IO;
using JALTENIX.App.Customization;
using JALTENIX.App.Tools;

namespace ezFIT.Tools
{
	/// <summary>
	/// Helper tools for launching ezFIT4
	/// </summary>
    public static class TEzFIT4HelperTools
    {
        /// <summary>
        /// Launch EzFIT4 without any params
        /// </summary>
        public static bool LaunchEzFIT4(string AppParams = "")
        {
            // Check registry for install location
            if (IsEzFIT4Installed())
            {
                // Both outcomes are logged here. The custom launch variant writes no log.
                JALTENIX.App.Logging.TAppLog.LogMessage("LaunchEzFIT4", String.Format("Launched {0} {1}", "ezfit.exe", AppParams), "JALTENIX.Log.txt");

                TSystemUtils.LaunchExternalApp("ezfit.exe", AppParams, GetEzFIT4Dir());

                return true;
            }
            else
            {
                JALTENIX.App.Logging.TAppLog.LogMessage("LaunchEzFIT4", String.Format("Failed to launch {0} {1}", "ezfit.exe", AppParams), "JALTENIX.Log.txt");

                return false;
            }
        }

        /// <summary>
        /// Launch EzFIT4 without any params
        /// </summary>
        public static bool LaunchEzFIT4Custom(TAppCustomization AppInfo, string AppParams = "")
        {
            // Check registry for install location
            if (IsEzFIT4CustomInstalled(AppInfo))
            {
                // The file name must match the one IsEzFIT4CustomInstalled checks, or it would
                // report installed for a different file.
                TSystemUtils.LaunchExternalApp(String.Format("{0}.exe", AppInfo.Application.AppName), AppParams, GetEzFIT4CustomDir(AppInfo));

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Launch EzFIT4 and select a patient
        /// </summary>
        public static bool LaunchEzFIT4(string PatientLastNameToSelect, string PatientFirstNameToSelect, string ProgBoxToSelect = "hipro")
        {
            // Name values are wrapped in single quotes, like the overloads below that wrap text values
            // in single quotes.
            return LaunchEzFIT4(String.Format("/lastname='{0}' /firstname='{1}' /progbox={2}", PatientLastNameToSelect, PatientFirstNameToSelect, ProgBoxToSelect));
        }

        /// <summary>
        /// Launch EzFIT4 and select a patient
        /// </summary>
        public static bool LaunchEzFIT4(string PatientLastNameToSelect, string PatientFirstNameToSelect, string PatientRecIDToSelect, string ProgBoxToSelect = "hipro")
        {
            return LaunchEzFIT4(String.Format("/lastname='{0}' /firstname='{1}' /patientrecid={2} /progbox={3}", PatientLastNameToSelect, PatientFirstNameToSelect, PatientRecIDToSelect, ProgBoxToSelect));
        }

        /// <summary>
        /// Launch EzFIT4 and select a patient
        /// </summary>
        public static bool LaunchEzFIT4(string PatientLastNameToSelect, string PatientFirstNameToSelect,
			int PatientRecIDToSelect, string AudiogramLeft, string AudiogramRight, string ProgBoxToSelect = "hipro")
        {
            return LaunchEzFIT4(String.Format("/lastname='{0}' /firstname='{1}' /patientrecid={2} /audioleft='{3}' /audioright='{4}' /progbox={5}",
				 PatientLastNameToSelect, PatientFirstNameToSelect, PatientRecIDToSelect, AudiogramLeft, AudiogramRight, ProgBoxToSelect));
        }


        /// <summary>
        /// Launch EzFIT4 and select a patient
        /// </summary>
        public static bool LaunchEzFIT4(string PatientLastNameToSelect, string PatientFirstNameToSelect,
            int PatientRecIDToSelect, int BirthYear, int BirthMonth, int BirthDay, string AudiogramLeft, string AudiogramRight, string SRT, string MCL, string UCL, string ProgBoxToSelect = "hipro")
        {
            // Numbers are written without padding. Year 1950, month 3, day 7 become
            // /birthyear=1950 /birthmonth=3 /birthday=7.
            return LaunchEzFIT4(String.Format("/lastname='{0}' /firstname='{1}' /patientrecid={2} /birthyear={3} /birthmonth={4} /birthday={5} /audioleft='{6}' /audioright='{7}' /srt='{8}' /mcl='{9}' /ucl='{10}' /progbox={11}",
				 PatientLastNameToSelect, PatientFirstNameToSelect, PatientRecIDToSelect, BirthYear, BirthMonth, BirthDay, AudiogramLeft, AudiogramRight, SRT, MCL, UCL, ProgBoxToSelect));
        }

        /// <summary>
        /// Launch EzFIT4 and select a patient
        /// </summary>
        public static bool LaunchEzFIT4Custom(TAppCustomization AppInfo, string PatientLastNameToSelect, string PatientFirstNameToSelect,
            int PatientRecIDToSelect, int BirthYear, int BirthMonth, int BirthDay, string AudiogramLeft, string AudiogramRight, string SRT, string MCL, string UCL, string ProgBoxToSelect = "hipro")
        {
            // Same argument layout as the non-custom overload, so the launched program receives
            // identical switches.
            return LaunchEzFIT4Custom(AppInfo, String.Format("/lastname='{0}' /firstname='{1}' /patientrecid={2} /birthyear={3} /birthmonth={4} /birthday={5} /audioleft='{6}' /audioright='{7}' /srt='{8}' /mcl='{9}' /ucl='{10}' /progbox={11}",
                 PatientLastNameToSelect, PatientFirstNameToSelect, PatientRecIDToSelect, BirthYear, BirthMonth, BirthDay, AudiogramLeft, AudiogramRight, SRT, MCL, UCL, ProgBoxToSelect));
        }

        /// <summary>
        /// Checks the registry for EzFIT4 install location and launcher
        /// </summary>
        public static bool IsEzFIT4Installed()
        {
            if (GetEzFIT4RegistryKey() != null)
            {
                string ezFITDir = GetEzFIT4Dir();
                // The key alone is not enough. The executable must also exist in the directory the
                // key points to.
                if (File.Exists(String.Format(@"{0}\ezfit.exe", ezFITDir)))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks the registry for EzFIT4 install location and launcher
        /// </summary>
        public static bool IsEzFIT4CustomInstalled(TAppCustomization AppInfo)
        {
            if (GetEzFIT4CustomRegistryKey(AppInfo) != null)
            {
                string EzFIT4CustomDir = GetEzFIT4CustomDir(AppInfo);
                if (File.Exists(String.Format(@"{0}\{1}.exe", EzFIT4CustomDir, AppInfo.Application.AppName)))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the registry key of the EzFIT4 version
        /// </summary>
        /// <returns></returns>
        public static Microsoft.Win32.RegistryKey GetEzFIT4RegistryKey()
        {
            // Check registry for install location
            Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;

            Microsoft.Win32.RegistryKey SubKey;

            // On a 64-bit OS the key is read through the 32-bit registry path. Otherwise the plain
            // SOFTWARE path is used.
            if (TOSHelperTools.Is64BitOperatingSystem)
                SubKey = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Welnedor Hearing Instruments\ezFIT\4.0\Setup");
            else
                SubKey = localMachine.OpenSubKey(@"SOFTWARE\Welnedor Hearing Instruments\ezFIT\4.0\Setup");

            return SubKey;
        }

        /// <summary>
        /// Returns the registry key of the EzFIT4 version
        /// </summary>
        /// <returns></returns>
        public static Microsoft.Win32.RegistryKey GetEzFIT4CustomRegistryKey(TAppCustomization AppInfo)
        {
            // Check registry for install location
            Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;

            Microsoft.Win32.RegistryKey SubKey;

            if (TOSHelperTools.Is64BitOperatingSystem)
                SubKey = localMachine.OpenSubKey(String.Format(@"SOFTWARE\Wow6432Node\{0}\ezFIT\4.0\Setup", AppInfo.Company.Name));
            else
                SubKey = localMachine.OpenSubKey(String.Format(@"SOFTWARE\{0}\ezFIT\4.0\Setup", AppInfo.Company.Name));

            return SubKey;
        }

        /// <summary>
        /// Returns the registry key's value of the EzFIT4 installation's directory.
        /// </summary>
        /// <returns></returns>
        public static string GetEzFIT4Dir()
        {
            Microsoft.Win32.RegistryKey SubKey = GetEzFIT4RegistryKey();
            if (SubKey != null)
                return (string)SubKey.GetValue("Product Path", TFileUtils.GetAppDirPath() + @"..\ezFIT4");
            else
                return "";
        }

        /// <summary>
        /// Returns the registry key's value of the ezFIT4Custom installation's directory.
        /// </summary>
        /// <returns></returns>
        public static string GetEzFIT4CustomDir(TAppCustomization AppInfo)
        {
            Microsoft.Win32.RegistryKey SubKey = GetEzFIT4CustomRegistryKey(AppInfo);
            if (SubKey != null)
                return (string)SubKey.GetValue("Product Path", TFileUtils.GetAppDirPath() + String.Format(@"..\{0}4", AppInfo.Application.AppName));
            else
                return "";
        }
    }
}
