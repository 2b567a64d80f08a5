using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace JALTENIX.App.Tools
{
    public class TIniFile
    {
        string m_Path;

        // - import kernel32 functions
        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath
    );

        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultVal, [In, Out] char[] retVal, int size, string filePath);

        /// <summary>
        /// Property to get/set the filepath for the INI file
        /// </summary>
        public string Path { get { return m_Path; } set { m_Path = value; } }

        /// <summary>
        /// Constructor that takes in the filepath
        /// </summary>
        public TIniFile(string IniFilePath)
        {
            m_Path = IniFilePath;
        }

        /// <summary>
        /// Write ini file
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // A null Value removes the key, and a null Key removes the whole section.
            WritePrivateProfileString(Section, Key, Value, this.m_Path);
        }

        /// <summary>
        /// Read ini file
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            char[] temp = new string(' ', 65536).ToCharArray();
            // At most 255 characters, terminator included, are requested, whatever the buffer
            // size.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.m_Path);
            return new string(temp, 0, i);
        }

        /// <summary>
        /// Gathers all the sections of an ini file
        /// </summary>
        private static List<string> GetCategories(string iniFile)
        {  // allocates a memory space of 64k to store all categories and keys
            char[] returnString = new string(' ', 65536).ToCharArray();
            GetPrivateProfileString(null, null, "", returnString, 65536, iniFile);
            List<string> result = new List<string>(new string(returnString).Split('\0'));
            // This drops the last two split entries: the empty piece from the closing double null
            // and the unused padding after it. A buffer with no null character splits into one
            // entry, and RemoveRange then throws.
            result.RemoveRange(result.Count - 2, 2);
            return result;
        }

        /// <summary>
        /// Gathers the keys of an ini file
        /// </summary>
        private static List<string> GetKeys(string iniFile, string category)
        {
            char[] returnString = new string(' ', 32768).ToCharArray();
            GetPrivateProfileString(category, null, "", returnString, 32768, iniFile);
            List<string> result = new List<string>(new string(returnString).Split('\0'));
            // Same trimming as in GetCategories.
            result.RemoveRange(result.Count - 2, 2);
            return result;
        }
    }

}
