using System;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Operating system information.
    /// </summary>
    public static class TOSHelperTools
    {
        /// <summary>
        /// True when the operating system is 64-bit.
        /// </summary>
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
