using System;
using System.Diagnostics;
using System.IO;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Builds the text of the system-information summary that the support tool writes to its
    /// report file.
    /// </summary>
    public static class TSystemInfoSummary
    {
        /// <summary>
        /// Gets the operating system and runtime information, one item per '\n'-ended line.
        /// </summary>
        /// <param name="aIncludeNetworkInfo">true also lists the network adapters.</param>
        public static string GetSystemInfo(bool aIncludeNetworkInfo)
        {
            string Text = "";

            Text += String.Format("---------------------------------------------\n");
            Text += String.Format("System Information\n");
            Text += String.Format("---------------------------------------------\n");
            Text += String.Format("Date........... : {0}\n", DateTime.Now);
            Text += String.Format("Computer....... : {0}\n", Environment.MachineName);
            Text += String.Format("User........... : {0}\n", Environment.UserName);
            Text += String.Format("OS Version..... : {0}\n", Environment.OSVersion);
            Text += String.Format("64-bit OS...... : {0}\n", TOSHelperTools.Is64BitOperatingSystem);
            Text += String.Format("64-bit Process. : {0}\n", Environment.Is64BitProcess);
            Text += String.Format("Processors..... : {0}\n", Environment.ProcessorCount);
            Text += String.Format("CLR Version.... : {0}\n", Environment.Version);
            Text += String.Format("Culture........ : {0}\n", System.Globalization.CultureInfo.CurrentCulture.Name);

            if (aIncludeNetworkInfo)
                Text += TSystemUtils.GetNetworkAdapterTypeAndAddress();

            return Text;
        }

        /// <summary>
        /// Gets one '\n'-ended line with the file's path, file version and last write time, or
        /// "not found" when the file does not exist.
        /// </summary>
        public static string GetFileInfo(string aFileName)
        {
            if (!File.Exists(aFileName))
                return String.Format("{0} : not found\n", aFileName);

            FileVersionInfo VersionInfo = FileVersionInfo.GetVersionInfo(aFileName);
            return String.Format("{0} : {1} ({2:yyyy-MM-dd HH:mm})\n", aFileName, VersionInfo.FileVersion, File.GetLastWriteTime(aFileName));
        }

        /// <summary>
        /// Windows releases in order, so versions can be compared with &gt;=.
        /// </summary>
        public enum __WindowsVersion { Unknown, WindowsXP, WindowsVista, Windows7, Windows8, Windows10 }

        /// <summary>
        /// Gets the running Windows release from Environment.OSVersion; Unknown on other systems.
        /// </summary>
        public static __WindowsVersion WindowsVersion()
        {
            Version Version = Environment.OSVersion.Version;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Version.Major < 5)
                return __WindowsVersion.Unknown;
            if (Version.Major == 5)
                return __WindowsVersion.WindowsXP;
            if (Version.Major == 6)
                return (Version.Minor == 0) ? __WindowsVersion.WindowsVista : (Version.Minor == 1) ? __WindowsVersion.Windows7 : __WindowsVersion.Windows8;
            return __WindowsVersion.Windows10;
        }

        /// <summary>
        /// Gets the system's UAC shield icon as an image for a button that starts an elevated tool.
        /// </summary>
        public static System.Windows.Media.ImageSource LoadUACShield()
        {
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Shield.Handle,
                System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
