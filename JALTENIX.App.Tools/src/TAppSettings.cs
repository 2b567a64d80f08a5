using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using JALTENIX.App.Logging;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Reads and writes the application settings. The read-only config is the program's own
    /// config file; the read/write config is the file named by its appSettings key
    /// "AppConfigFileName" (a relative name is looked up beside the program).
    /// </summary>
    public static class TAppSettings
    {
        /// <summary>
        /// Gets the full path of the read/write config file.
        /// </summary>
        private static string ReadWriteConfigFileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GetValueFromReadOnlyConfigFile("AppConfigFileName")); }
        }

        /// <summary>
        /// Gets an appSettings value of the program's own config file (null when missing).
        /// </summary>
        public static string GetValueFromReadOnlyConfigFile(string aKey)
        {
            return ConfigurationManager.AppSettings[aKey];
        }

        /// <summary>
        /// Gets a userSettings value of the read/write config file, for the settings class of
        /// the given program section (e.g. "ezFIT"). Returns string.Empty when missing.
        /// </summary>
        public static string GetValueFromReadWriteConfigFile(string aKey, string aSection)
        {
            return GetValue(ReadWriteConfigFileName, "userSettings", aKey, aSection);
        }

        /// <summary>
        /// Gets the appSettings value of a key in the given config file. Returns string.Empty
        /// when missing.
        /// </summary>
        public static string GetValue(string aConfigFileName, string aKey)
        {
            XElement anAppSettings = XDocument.Load(aConfigFileName).Root.Element("appSettings");
            XElement anEntry = (anAppSettings == null) ? null
                : anAppSettings.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == aKey);
            return (anEntry == null) ? string.Empty : ((string)anEntry.Attribute("value") ?? string.Empty);
        }

        /// <summary>
        /// Gets a setting of a .NET settings file:
        /// configuration/aGroup/aSection.Properties.Settings/setting[@name=aKey]/value.
        /// Returns string.Empty when missing.
        /// </summary>
        public static string GetValue(string aConfigFileName, string aGroup, string aKey, string aSection)
        {
            XElement aSetting = FindSetting(XDocument.Load(aConfigFileName), aGroup, aKey, aSection);
            return (aSetting == null) ? string.Empty : ((string)aSetting.Element("value") ?? string.Empty);
        }

        /// <summary>
        /// Writes a userSettings value into the read/write config file, adding the setting when
        /// it is absent. Returns false when the file could not be updated.
        /// </summary>
        public static bool SetValue(string aKey, string aValue, string aSection)
        {
            try
            {
                string aFileName = ReadWriteConfigFileName;
                XDocument aDoc = XDocument.Load(aFileName);
                XElement aSetting = FindSetting(aDoc, "userSettings", aKey, aSection);
                if (aSetting == null)
                {
                    aSetting = new XElement("setting", new XAttribute("name", aKey), new XAttribute("serializeAs", "String"));
                    aDoc.Root.Element("userSettings").Element(aSection + ".Properties.Settings").Add(aSetting);
                }
                aSetting.SetElementValue("value", aValue);
                aDoc.Save(aFileName);
                return true;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TAppSettings.SetValue", ex);
                return false;
            }
        }

        private static XElement FindSetting(XDocument aDoc, string aGroup, string aKey, string aSection)
        {
            XElement aSettings = aDoc.Root.Elements(aGroup).Elements(aSection + ".Properties.Settings").FirstOrDefault();
            return (aSettings == null) ? null
                : aSettings.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == aKey);
        }
    }
}
