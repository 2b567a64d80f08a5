using Microsoft.Win32;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Reads and writes values under a registry key.
    /// </summary>
    public static class RegistryUtils
    {
        /// <summary>
        /// Gets a value as a string, or null when the key or the value is missing.
        /// </summary>
        public static string Read(RegistryKey aRoot, string aKeyPath, string aValueName)
        {
            using (RegistryKey aKey = aRoot.OpenSubKey(aKeyPath))
            {
                object aValue = (aKey == null) ? null : aKey.GetValue(aValueName);
                return (aValue == null) ? null : aValue.ToString();
            }
        }

        /// <summary>
        /// Gets a value as an integer, or 0 when the key or the value is missing or not a number.
        /// </summary>
        public static int ReadInt(RegistryKey aRoot, string aKeyPath, string aValueName)
        {
            int aResult;
            return int.TryParse(Read(aRoot, aKeyPath, aValueName), out aResult) ? aResult : 0;
        }

        /// <summary>
        /// Writes a value, creating the key when it is absent.
        /// </summary>
        public static void Write(RegistryKey aRoot, string aKeyPath, string aValueName, object aValue)
        {
            using (RegistryKey aKey = aRoot.CreateSubKey(aKeyPath))
            {
                aKey.SetValue(aValueName, aValue);
            }
        }
    }
}
