using System.IO;

namespace JALTENIX.App.Tools.ProgrammerUtils
{
    /// <summary>
    /// The HiPro programming box's configuration file and test tool, as installed with its
    /// driver.
    /// </summary>
    public static class HiProUtils
    {
        /// <summary>
        /// The driver's configuration file, in the Windows folder.
        /// </summary>
        private const string HiProIniFileName = "HI-PRO.ini";
        private const string HiProIniSection = "HI-PRO";
        private const string HiProIniComPortKey = "COMPort";

        /// <summary>
        /// The test tool, under Program Files.
        /// </summary>
        private const string HiProTestFileName = @"HI-PRO\HiProTest.exe";

        /// <summary>
        /// The COM port number set in the driver's configuration file, or 0 when the file or the
        /// setting is missing.
        /// </summary>
        public static int GetHiProIniComPort()
        {
            string iniPath = Path.Combine(TFileUtils.GetSpecialFolder("{win}"), HiProIniFileName);
            if (!File.Exists(iniPath))
                return 0;

            string value = new TIniFile(iniPath).IniReadValue(HiProIniSection, HiProIniComPortKey);
            int comPort;
            return int.TryParse(value, out comPort) ? comPort : 0;
        }

        /// <summary>
        /// Starts the test tool. Returns false, starting nothing, when it is not installed.
        /// </summary>
        public static bool LaunchHiProTest()
        {
            string toolPath = Path.Combine(TFileUtils.GetSpecialFolder("{pf}"), HiProTestFileName);
            if (!File.Exists(toolPath))
                return false;

            TSystemUtils.LaunchExternalApp(toolPath);
            return true;
        }
    }
}
