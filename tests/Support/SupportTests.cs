/*
 * Exercises the support tool's actions through the library calls: a system info summary with OS
 * and file versions, launching an external program, and the logging flag. Each test gets its own
 * empty temp folder from SetUp, and TearDown deletes it with everything it holds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using NUnit.Framework;

namespace Tests.Support
{
    /// <summary>
    /// The support tool's (028) actions, through the library code it calls.
    /// </summary>
    [TestFixture]
    public class SupportTests
    {
        private string dir;

        [SetUp]
        public void SetUp()
        {
            // The GUID in N format, 32 hex digits without dashes, keeps different runs from
            // sharing a folder.
            dir = Path.Combine(Path.GetTempPath(), "ezSupportTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(dir, true);
        }

        [Test]
        public void SystemInfoSummaryListsOSAndFileVersions()
        {
            // Two assemblies with version resources 1.2.3.4 and 5.6.7.8 in the folder.
            foreach (string version in new[] { "1.2.3.4", "5.6.7.8" })
            {
                var name = new AssemblyName("Lib" + version.Replace(".", "")) { Version = new Version(version) };
                var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
                builder.DefineDynamicModule(name.Name, name.Name + ".dll");
                // Gives the DLL a version resource built from the assembly version, which is the
                // value GetFileInfo is expected to report.
                builder.DefineVersionInfoResource();
                builder.Save(name.Name + ".dll");
            }

            // Written as ezSupport's GetSystemInfoSummary writes it.
            string txtFile = Path.Combine(dir, "system-info.log");
            // Split on newlines, so WriteAllLines and AppendAllLines write each summary line as
            // its own line.
            File.WriteAllLines(txtFile, TSystemInfoSummary.GetSystemInfo(false).Split('\n'));
            File.AppendAllLines(txtFile, (TSystemInfoSummary.GetFileInfo(Path.Combine(dir, "Lib1234.dll"))
                + TSystemInfoSummary.GetFileInfo(Path.Combine(dir, "Lib5678.dll"))
                + TSystemInfoSummary.GetFileInfo(Path.Combine(dir, "Missing.dll"))).Split('\n'));

            string text = File.ReadAllText(txtFile);
            StringAssert.Contains(Environment.OSVersion.ToString(), text);
            // Only the path and the version, up to the opening parenthesis, are checked.
            StringAssert.Contains(Path.Combine(dir, "Lib1234.dll") + " : 1.2.3.4 (", text);
            StringAssert.Contains(Path.Combine(dir, "Lib5678.dll") + " : 5.6.7.8 (", text);
            StringAssert.Contains(Path.Combine(dir, "Missing.dll") + " : not found", text);
        }

        [Test]
        public void LaunchUtilityStartsExistingProgramAndRefusesMissingOne()
        {
            string marker = Path.Combine(dir, "ran.txt");
            string program = Path.Combine(dir, "DBInstaller.exe");
            // A shell script that writes the marker when it runs; chmod below makes it executable.
            File.WriteAllText(program, "#!/bin/sh\necho ran > '" + marker + "'\n");
            Process.Start("chmod", "+x '" + program + "'").WaitForExit();

            TSystemUtils.LaunchExternalApp(program, "", dir);
            // Waits up to 50 × 100 ms = 5 s for the marker, and stops early once it exists.
            for (int i = 0; i < 50 && !File.Exists(marker); i++)
                Thread.Sleep(100);
            Assert.IsTrue(File.Exists(marker));

            // ezBackup.exe is never created in the folder, and Assert.Throws demands exactly
            // System.Exception, not a subclass.
            var exc = Assert.Throws<Exception>(() => TSystemUtils.LaunchExternalApp(Path.Combine(dir, "ezBackup.exe"), "", dir));
            StringAssert.Contains("Failed to launch file", exc.Message);
        }

        [Test]
        public void LoggingFlagIsWrittenAndReadBack()
        {
            // Kept so that finally can put the flag back, whatever the test changed.
            bool original = TAppLog.IsLoggingEnabled();
            try
            {
                // Writing the opposite value makes the read-back prove the write, rather than
                // match a setting that never changed.
                Assert.IsTrue(TAppLog.SetIsLoggingEnabled(!original));
                Assert.AreEqual(!original, TAppLog.IsLoggingEnabled());
            }
            finally
            {
                TAppLog.SetIsLoggingEnabled(original);
            }
        }
    }
}
