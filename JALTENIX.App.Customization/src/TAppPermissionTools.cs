using JALTENIX.App.Types;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace JALTENIX.App.Customization
{
    /// <summary>
    /// Reads and writes the permission entries, one registry value per kind named after the kind, in
    /// HKCU\Software\&lt;company&gt;\&lt;app&gt;\&lt;version&gt;\Permissions. Without arguments the
    /// maker's own location is used, with the app name and version of TAppInfo.
    /// </summary>
    public static class TAppPermissionTools
    {
        internal const TCustomCompany DefaultCompany = TCustomCompany.JALTENIX;
        internal static readonly string DefaultAppName = new TAppInfo().AppName;
        internal static readonly string DefaultAppVersion = new TAppInfo().AppVersion.Version;

        /// <summary>
        /// The registration service's validation is not available here: it always refuses. A
        /// permission's code is one that service issues, so no code can be accepted, no permission
        /// that needs a code is active, and nothing here makes or checks codes in its place.
        /// </summary>
        internal static bool IsRegistrationCodeValid(string aCode)
        {
            return false;
        }

        /// <summary>
        /// The kinds that have an entry stored at the default location. A stored entry does not grant
        /// the kind: that is decided by the registration check.
        /// </summary>
        public static List<TAppPermissionType> GetActivePermissionListFromRegistry()
        {
            List<TAppPermissionType> list = new List<TAppPermissionType>();
            foreach (TAppPermissionType type in Enum.GetValues(typeof(TAppPermissionType)))
            {
                if (ReadRegistryValue(type, DefaultCompany, DefaultAppName, DefaultAppVersion) != string.Empty)
                {
                    list.Add(type);
                }
            }
            return list;
        }

        /// <summary>
        /// Stores an entry for every kind except Undefined that has none yet. The entry only names the
        /// kind as awaiting registration; it is not a registration code. Existing entries are kept.
        /// </summary>
        public static void AddAllPermissionsToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GetKeyPath(DefaultCompany, DefaultAppName, DefaultAppVersion)))
            {
                foreach (TAppPermissionType type in Enum.GetValues(typeof(TAppPermissionType)))
                {
                    if ((type != TAppPermissionType.Undefined) && string.IsNullOrEmpty(key.GetValue(type.ToString()) as string))
                    {
                        key.SetValue(type.ToString(), string.Format("{0}: registration pending", type));
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entries of every kind not in aPermissionList, so the default location again
        /// holds only those kinds' entries, as read earlier by GetActivePermissionListFromRegistry.
        /// </summary>
        public static void RestoreActivePermissionList(List<TAppPermissionType> aPermissionList)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetKeyPath(DefaultCompany, DefaultAppName, DefaultAppVersion), true))
            {
                if (key == null)
                {
                    return;
                }
                foreach (TAppPermissionType type in Enum.GetValues(typeof(TAppPermissionType)))
                {
                    if (!aPermissionList.Contains(type))
                    {
                        key.DeleteValue(type.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// The stored entry of one kind, or an empty string when the key or the value is missing.
        /// </summary>
        public static string ReadRegistryValue(TAppPermissionType aPermissionType, TCustomCompany aCompany, string anAppName, string anAppVersion)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetKeyPath(aCompany, anAppName, anAppVersion)))
            {
                return ((key == null) ? null : key.GetValue(aPermissionType.ToString()) as string) ?? string.Empty;
            }
        }

        private static string GetKeyPath(TCustomCompany aCompany, string anAppName, string anAppVersion)
        {
            return string.Format(@"Software\{0}\{1}\{2}\Permissions", aCompany, anAppName, anAppVersion);
        }
    }
}
