/*
 * Static helpers locate the running program and build file and folder paths: the executing
 * assembly's folder, the process executable and its folder, an assembly's major.minor version, a
 * numbered variant of a file name, and a system folder chosen by a braced token. The methods share
 * no state and can be called in any order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace JALTENIX.App.Tools
{
    public static class TFileUtils
    {
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so UriBuilder extracts its path and UnescapeDataString
                // restores escaped characters such as %20 for a space before the folder part is
                // taken.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);

            }
        }

        public static string GetAssemblyVersion(string AssemblyFilename)
        {

            AssemblyName an = AssemblyName.GetAssemblyName(AssemblyFilename);
            Version ver = an.Version;
            return string.Format("{0}.{1}", ver.Major, ver.Minor);
        }

        public static string GetNewFileName(string Filename)
        {
            string sFileNameWithoutExt = Path.GetFileNameWithoutExtension(Filename);
            string sExt = Path.GetExtension(Filename);

            // The name without extension must be non-empty, or indexing here throws. The whole
            // trailing number is examined, so "report3.txt" gives "report_4.txt", "report_12.txt"
            // gives "report_13.txt" and "report.txt" gives "report_2.txt".
            char LastChar = sFileNameWithoutExt[sFileNameWithoutExt.Length - 1];
            int newVersion = 2;
            string sBaseName = sFileNameWithoutExt;
            // digitStart walks back over the trailing digits; for "log_07" it stops at 4, so the
            // base is "log_" and the old number is 7, giving "log_8".
            int digitStart = sFileNameWithoutExt.Length;
            while (digitStart > 0 && Char.IsDigit(sFileNameWithoutExt[digitStart - 1]))
                digitStart--;
            int oldVersion;
            if (digitStart < sFileNameWithoutExt.Length
                && int.TryParse(sFileNameWithoutExt.Substring(digitStart), out oldVersion)
                && oldVersion < int.MaxValue)
            {
                // The number is incremented as a whole, so "report9.txt" becomes "report_10.txt";
                // an underscore before it is dropped so it is not doubled.
                newVersion = oldVersion + 1;
                sBaseName = sFileNameWithoutExt.Substring(0, digitStart);
                if (sBaseName.EndsWith("_"))
                    sBaseName = sBaseName.Substring(0, sBaseName.Length - 1);
            }            

            // GetExtension keeps its leading dot, so no separator is added before sExt.
            string newFileName = string.Format("{0}_{1}{2}", sBaseName, newVersion, sExt);
            return newFileName;

        }

        public static string GetTempDir()
        {
            return Path.GetTempPath();
        }

        public static string GetSpecialFolder(string RequestedPathConst)
        {
            string searchPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The user's Personal folder is the result for any token not matched below, including
            // null.
            searchPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Tokens are matched exactly and case-sensitively; "{sys}" and "{system}" are aliases,
            // as are "{temp}" and "{tmp}".
            switch (RequestedPathConst)
            {
                case "{pf}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); break;
                case "{localappdata}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); break;
                case "{userappdata}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); break;
                case "{commonappdata}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); break;
                case "{cf}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles); break;
                case "{cfx86}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86); break;
                case "{win}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows); break;
                case "{sys}":
                case "{system}": searchPath = Environment.GetFolderPath(Environment.SpecialFolder.System); break;
                case "{temp}":
                case "{tmp}": searchPath = Path.GetTempPath(); break;
            }

            return searchPath;
        }

        public static string GetAppExePath()
        {
            // MainModule is the executable that started the process, which can sit in a different
            // folder from AssemblyDirectory.
            return Process.GetCurrentProcess().MainModule.FileName;
        }

        public static string GetAppDirPath()
        {
            return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
        }
    }
}
