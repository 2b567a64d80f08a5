/*
 * Runs a support window that starts other tools, opens folders, documents and web pages, and
 * writes a system-information report. On load, LoadAppSettings fills AppCustomization and the
 * logging checkbox, then the company code decides whether the lstNoahSupport list is shown. Each
 * list's MouseLeftButtonUp handler maps the selected index to one action. Most actions go through
 * LaunchApp, which resolves the executable, checks the argument path and reports problems in
 * message boxes, returning false instead of throwing. AppCustomization is the shared state:
 * handlers that build names from its Company or Application values depend on Window_Loaded having
 * filled it first.
 */
namespace ezSupport
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;
    using System.Windows.Input;

    using JALTENIX.App.Types;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Logging;
    using JALTENIX.App.Customization;

    using Localization = JALTENIX.App.Localization;

    public partial class winMain : Window
    {
        /// <summary>
        /// Created empty and filled only by RetrieveCompany in LoadAppSettings; AppName, ShortName,
        /// AppVersion and Website are read from it in the handlers below, so their values depend on
        /// that call having succeeded.
        /// </summary>
        TAppCustomization AppCustomization = new TAppCustomization();

        /// <summary>
        /// Builds only the XAML-declared controls; settings are applied later in Window_Loaded,
        /// once the named controls exist.
        /// </summary>
        public winMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settings are loaded before the switch because the switch reads
        /// AppCustomization.Company.Code, which RetrieveCompany sets; if loading fails, the error
        /// is shown and the switch still runs on whatever Company then holds.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // application initialization
            LoadAppSettings();

            // Hide noah utils if not a Noah4 committed company application
            switch (AppCustomization.Company.Code)
            {
                // Only this one company code shows the label and list; every other code falls to
                // the default branch.
                case TCustomCompany.Welnedor:
                    lblNoahSupport.Visibility = Visibility.Visible;
                    lstNoahSupport.Visibility = Visibility.Visible;
                    break;

                default:
                    // Collapsed rather than Hidden, so the label and list take no layout space and
                    // the remaining lists close up around them.
                    lblNoahSupport.Visibility = Visibility.Collapsed;
                    lstNoahSupport.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Two steps share one try block: the logging flag is read first, then the company
        /// customization; an exception in the first step skips the company load and the website
        /// label, and either failure ends in a message box instead of stopping the window.
        /// </summary>
        private void LoadAppSettings()
        {
            try
            {
                // Set logging flag
                chkLoggingEnabled.IsChecked = TAppLog.IsLoggingEnabled();

                // Set company custom settings
                AppCustomization.RetrieveCompany(ezSupport.Properties.Settings.Default.AppCustomCompany);
                // The label doubles as a link; lblCompanyWebsite_MouseLeftButtonUp opens whatever
                // text is placed here.
                lblCompanyWebsite.Text = AppCustomization.Company.Website;
            }
            catch (Exception ex)
            {
                // Formatting the exception with {0} uses its ToString, so the box shows type,
                // message and stack trace, not just the message.
                MessageBox.Show(String.Format("Failed to load settings.  Exception \n\r{0}", ex), "Load Settings", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns true only when TSystemUtils.LaunchExternalApp returns without throwing; every
        /// other path shows a message and returns false, so callers can chain launches on the
        /// result. AppArgs and AppWorkDir default to empty strings. Example: "ezBackup.exe" becomes
        /// &lt;executable folder&gt;\ezBackup.exe; if that file is absent, ExecutableFile is
        /// emptied and the "tool not found" message is shown.
        /// </summary>
        private bool LaunchApp(string AppTitle, string AppExeFile, string AppArgs = "", string AppWorkDir = "")
        {
            bool success = false;

            // define external apps current directory by default to execute as if the current one was run
            string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // Stays empty only when a local tool is missing; the checks below rely on that as the
            // "not found" marker.
            string ExecutableFile = String.Empty;

            // Define executable file path considering the well-known external apps for this appication and also local utils
            if (AppExeFile.ToLower().Trim() == "explorer.exe" || AppExeFile.ToLower().Trim() == "notepad.exe" || AppExeFile.ToLower().Trim() == "hh.exe" || AppExeFile.ToLower().Trim() == "control.exe" || AppExeFile.ToLower().Trim() == "services.msc" || AppExeFile.ToLower().Trim() == "devmgmt.msc" || AppExeFile.ToLower().Trim() == "sysdm.cpl" || AppExeFile.ToLower().Trim() == "start")
            {
                // Well-known system tools and the "start" command keep their bare name as passed
                // and are not checked for existence here; because of that, the lowered and trimmed
                // comparisons below still match them, e.g. "Notepad.exe " becomes "notepad.exe".
                ExecutableFile = AppExeFile;
            }
            else
            {
                // Any other name, including a relative one such as
                // "drivers\\ProgBox-Drivers-setup.exe", is joined to the running executable's
                // folder; a missing file resets the path to empty so the next branch reports it.
                // An empty AppExeFile ends the same way, since the combined path is the folder
                // itself and File.Exists is false for a folder.
                ExecutableFile = Path.Combine(ExecutableCurDir, AppExeFile);
                if (!File.Exists(ExecutableFile))
                    ExecutableFile = String.Empty;
            }

            // The branches are tried in order and at most one runs, so a missing tool is reported
            // before any check on its argument.
            if (ExecutableFile == String.Empty)
            {
                MessageBox.Show(Localization.Resources.rsThisToolWasNotFound, Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (ExecutableFile.ToLower().Trim() == "explorer.exe" && (!File.Exists(AppArgs) && !Directory.Exists(AppArgs)))
            {
                // For explorer.exe the argument must name an existing file or folder; otherwise
                // the missing path is shown after the localized "path not found" text and nothing
                // starts.
                MessageBox.Show(String.Format("{0}: {1}", Localization.Resources.rsPathNotFound, AppArgs), Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if ((ExecutableFile.ToLower().Trim() == "notepad.exe" || ExecutableFile.ToLower().Trim() == "hh.exe") && !File.Exists(AppArgs))
            {
                // For notepad.exe and hh.exe only an existing file passes, so a folder is
                // rejected. Example: a log file in the temp folder that has not been written yet
                // gives this message and a false result.
                MessageBox.Show(String.Format("{0}: {1}", Localization.Resources.rsPathNotFound, AppArgs), Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if ((ExecutableFile.ToLower().Trim() == "Nh4FitModInstall.exe" || ExecutableFile.ToLower().Trim() == "Nh3FitModInstall.exe") && !File.Exists(AppArgs))
            {
                MessageBox.Show(String.Format("{0}: {1}", Localization.Resources.rsPathNotFound, AppArgs), Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                try
                {
                    // success is set only after the call returns, so an exception leaves the
                    // result false.
                    TSystemUtils.LaunchExternalApp(ExecutableFile, AppArgs, AppWorkDir);
                    success = true;
                }
                catch(Exception ex)
                {
                    // Shows the exception's full type name and message in place of a crash; the
                    // launch counts as failed.
                    MessageBox.Show(String.Format("Launch App exception {0}: {1}", ex.GetType().FullName, ex.Message), Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Probes the executable folder for three test tools in a fixed order of preference, and
        /// the first one found is used. The last fallback, hiprotst.exe, is refused on a 64-bit
        /// operating system. It returns no result, and it never goes through LaunchApp, so
        /// LaunchApp's argument checks do not apply.
        /// </summary>
        private void LaunchHiProTest()
        {
            string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string ExecutableFile = String.Empty;

            // check if the Ellevel HI-PRO 2 product name executable is installed
            if (File.Exists(Path.Combine(ExecutableCurDir, "HI-PRO 2 Configuration.exe")))
                ExecutableFile = Path.Combine(ExecutableCurDir, "HI-PRO 2 Configuration.exe");
            else if (File.Exists(Path.Combine(ExecutableCurDir, "HI-PRO Configuration.exe")))
                ExecutableFile = Path.Combine(ExecutableCurDir, "HI-PRO Configuration.exe");
            else if (File.Exists(Path.Combine(ExecutableCurDir, "hiprotst.exe")))
                ExecutableFile = Path.Combine(ExecutableCurDir, "hiprotst.exe");

            // The 64-bit refusal applies only when neither configuration tool exists and the
            // fallback was chosen; Contains tests the full path for that file name.
            if (TOSHelperTools.Is64BitOperatingSystem && ExecutableFile.Contains("hiprotst.exe"))
            {
                MessageBox.Show(Localization.Resources.rsThisToolIsNotSupportedByThisOperatingSystemPlatform, Localization.Resources.rsProgrammingBoxTest, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (ExecutableFile == String.Empty)
            {
                // Reached when none of the three files exists; ExecutableFile is still the empty
                // string it started as.
                MessageBox.Show(Localization.Resources.rsThisToolWasNotFound, Localization.Resources.rsProgrammingBoxTest, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                TSystemUtils.LaunchExternalApp(ExecutableFile,"","");
            }
        }

        #region --- main utilities ---
        /// <summary>
        /// Index order must match the order of the list's items in XAML. Any other index, including
        /// -1 when nothing is selected, does nothing, and LaunchApp's result is ignored here.
        /// </summary>
        private void lstMainUtilities_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstMainUtilities.SelectedIndex)
            {
                case 0: //Run App
                    // The executable name is derived from the customization, e.g. AppName "ezFIT"
                    // gives ezFIT.exe in the executable folder.
                    LaunchApp(AppCustomization.Application.AppName, AppCustomization.Application.AppName + ".exe");
                    break;
                case 1: //Backup & Restore
                    LaunchApp("Backup - Data Backup &amp; Restore", "ezBackup.exe");
                    break;
                case 2: //Update DataBase
                    LaunchApp("DB Installer - Database upgrader", "DBInstaller.exe");
                    break;
                case 3: //Component Registration Manager
                    LaunchApp("Component Manager", "ezfitreg.exe");
                    break;
            }
        }
        #endregion

        #region --- external utilities ---
        /// <summary>
        /// Same index-to-action pattern as the main list; order must match the list items. Cases 0
        /// and 1 run the same test tool, and case 0 first moves aside a stored INI file.
        /// </summary>
        private void lstExternalUtilities_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstExternalUtilities.SelectedIndex)
            {
                case 0: //Run HIPro Test (real)
                    {
                        // HI-PRO 2 Workaround - Backsup hipro.ini file on logging virtual store
                        string HiProIniFile = System.IO.Path.Combine(TFileUtils.GetSpecialFolder("{localappdata}"), "VirtualStore\\Windows\\HIPRO.INI");
                            // An existing HIPRO.INI under the per-user VirtualStore\Windows folder
                            // is renamed to HIPRO.INI.BAK before the tool starts; an older .BAK is
                            // deleted first because File.Move throws when the destination already
                            // exists.
                            if (File.Exists(HiProIniFile))
                            {
                                if (File.Exists(HiProIniFile + ".BAK"))
                                    File.Delete(HiProIniFile + ".BAK");
                                File.Move(HiProIniFile, HiProIniFile + ".BAK");
                            }
                        LaunchHiProTest();
                        break;
                    }
                // Runs the test tool with the VirtualStore INI file left in place.
                case 1: //Run HIPro Test (real)
                    LaunchHiProTest();
                    break;
                case 2: //Run Drivers 
                    {
                        string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                        // The setup path is relative to the executable folder. That folder is also
                        // passed as the target and the working directory, e.g. an executable
                        // folder of C:\App gives the argument /TargetPath='C:\App'.
                        LaunchApp("Programming Box Drivers", "drivers\\ProgBox-Drivers-setup.exe", String.Format("/TargetPath='{0}'", ExecutableCurDir), ExecutableCurDir);
                        break;
                    }
                case 3: //Application Settings Config File
                    {
                        // Example: AppName "ezFIT" gives "ezFIT.exe.config", opened in notepad
                        // from the executable folder; if that file is absent, LaunchApp reports
                        // the path as not found.
                        string FileName = String.Format("{0}.exe.config", AppCustomization.Application.AppName);
                        LaunchApp(String.Format("Application Settings ({0})", FileName), "notepad.exe", Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), FileName));
                        break;
                    }
                case 4: //Get App Config
                    // The file to open comes from the AppConfigFileName setting in this tool's own
                    // config, read by GetAppConfigFilePath.
                    LaunchApp("Application Settings (app.config)", "notepad.exe", GetAppConfigFilePath());
                    break;
                // Opens a fixed support page through TSystemUtils.LaunchWebBrowser, bypassing
                // LaunchApp and its checks.
                case 5: //Remote Support
                {
                    // Launch PC Side Support screen
                        TSystemUtils.LaunchWebBrowser("http://www.hearing-support.example/support/remote.php");
                        break;
                }
            }
        }

        #endregion 

        #region --- noah utilities ---

        /// <summary>
        /// The executable folder is computed once and serves both as the working directory and as
        /// the module target path. Cases 1 and 3 register a module, and cases 2 and 4 remove it by
        /// the same ManufCode and ModuleCode pair (002 and 044), so an install and its uninstall
        /// must keep matching codes.
        /// </summary>
        private void lstNoahSupport_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // pass current directory to get the right current directory for external app execution
            string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            switch (lstNoahSupport.SelectedIndex)
            {
                case 0: //Run Nh4FitModInstall
                    LaunchApp("Nh4FitModInstall", "Nh4FitModInstall.exe", "", ExecutableCurDir);
                    break;
                case 1: //Execute ezFIT FIT Mod Install
                    {
                        // The module name carries the current version, e.g. version "4.30" and
                        // folder C:\App give --ModuleName "ezFIT 4.30" and --ModuleTargetPath
                        // "C:\App"; the quotes keep values that contain spaces as single
                        // arguments.
                        string ModInstallArgs = "--Install --ManufCode 044 --ManufName \"Welnedor\" --ModuleCode 002 --ModuleName \"ezFIT " + AppCustomization.Application.AppVersion.Version + "\" --ModuleExeFile \"ezfit.exe\" --ModuleHelpFile \"UserDoc.CHM\" --ModuleLogoFile \"Noah4.FitMod.Logo.dll\" --ModuleTargetPath \"" + ExecutableCurDir + "\"";
                        LaunchApp("Nh4FitModInstall", "Nh4FitModInstall.exe", ModInstallArgs, ExecutableCurDir);
                        break;
                    }
                case 2: //Execute ezFIT FIT Mod Uninstall
                    // Removal identifies the module only by manufacturer and module code, so no
                    // names or paths are passed.
                    LaunchApp("Nh4FitModInstall", "Nh4FitModInstall.exe", "--Uninstall --ManufCode 044 --ModuleCode 002", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
                    break;
                case 3: //Execute Noah FIT Mod Install
                    // Same arguments as case 1 except ModuleCode 044 and a fixed module name in
                    // place of the customization version.
                    LaunchApp("Nh4FitModInstall", "Nh4FitModInstall.exe", "--Install --ManufCode 044 --ManufName \"Welnedor\" --ModuleCode 044 --ModuleName \"ezFIT 4.30\" --ModuleExeFile \"ezfit.exe\" --ModuleHelpFile \"UserDoc.CHM\" --ModuleLogoFile \"Noah4.FitMod.Logo.dll\" --ModuleTargetPath \"" + ExecutableCurDir + "\"", ExecutableCurDir);
                    break;
                case 4: //Execute Noah FIT Mod Uninstall
                    LaunchApp("Nh4FitModInstall", "Nh4FitModInstall.exe", "--Uninstall --ManufCode 044 --ModuleCode 044", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
                    break;
            }
        }
        #endregion

        #region --- folders utilities ---
        /// <summary>
        /// Each entry opens a folder in explorer.exe; LaunchApp refuses paths that do not exist.
        /// </summary>
        private void lstFolders_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstFolders.SelectedIndex)
            {
                case 0: // Open Application folder
                    // Path.Combine with a single element returns it unchanged, so this opens the
                    // executable folder itself.
                    LaunchApp("Application Folder", "explorer.exe", Path.Combine(new string[] { Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) }));
                    break;
                case 1: // Open Database
                    // The data folder is <common app data>\<ShortName>\<AppName>5, e.g. ShortName
                    // "X" and AppName "ezFIT" give ...\X\ezFIT5.
                    LaunchApp("Data Folder", "explorer.exe", Path.Combine(TFileUtils.GetSpecialFolder("{commonappdata}"), AppCustomization.Company.ShortName + "\\" + AppCustomization.Application.AppName + "5"));
                    break;
                case 2: // Open VirtualStore Folder
                    // This is the same VirtualStore folder in which the external-utilities handler
                    // renames HIPRO.INI.
                    LaunchApp("VirtualStore Folder", "explorer.exe", Path.Combine(TFileUtils.GetSpecialFolder("{localappdata}"), "VirtualStore\\Windows"));
                    break;
            }
        }
        #endregion 

        #region --- doc utilities ---
        private void lstDoc_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstDoc.SelectedIndex)
            {
                case 0: //User Help
                    // String.Format("{0}", ...) returns the path unchanged; hh.exe gets
                    // UserDoc.CHM from the executable folder, and LaunchApp requires that file to
                    // exist.
                    LaunchApp("User Documentation", "hh.exe", String.Format("{0}", Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "UserDoc.CHM")));
                    break;
            }
        }
        #endregion

        #region --- drivers utilities ---
        /// <summary>
        /// Every entry opens a web page directly, with no LaunchApp check, and entries 1 to 3 share
        /// one address.
        /// </summary>
        private void lstDrivers_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstDrivers.SelectedIndex)
            {
                case 0: //Internet NoahLink Drivers
                    TSystemUtils.LaunchWebBrowser("http://www.hearing-support.example/downloads/drivers/noahlink.php");
                    break;
                case 1: //Internet Audion4 Drivers
                    TSystemUtils.LaunchWebBrowser("http://www.hearing-support.example/downloads/drivers");
                    break;
                case 2: //Internet Spin Drivers
                    TSystemUtils.LaunchWebBrowser("http://www.hearing-support.example/downloads/drivers");
                    break;
                case 3: //Internet ClariSonic Drivers
                    TSystemUtils.LaunchWebBrowser("http://www.hearing-support.example/downloads/drivers");
                    break;
            }
        }
        #endregion

        #region --- logs utilities ---
        /// <summary>
        /// All logs are read from the current user's temp folder; a log that has not been written
        /// yet gives a "path not found" message.
        /// </summary>
        private void lstLogs_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstLogs.SelectedIndex)
            {
                case 0: // Open last JALTENIX.Log.txt file
                    LaunchApp("Application", "notepad.exe", Path.Combine(Path.GetTempPath(), "JALTENIX.Log.txt"));
                    break;
                case 1: // Open last JALTENIX.NoahApp.Log.log file
                    // The audiograms log is opened only if the main log launched, so a missing
                    // main log shows a single message and opens neither file.
                    if (LaunchApp("Noah", "notepad.exe", Path.Combine(Path.GetTempPath(), "JALTENIX.NoahApp.log.txt")))
                        LaunchApp("Noah", "notepad.exe", Path.Combine(Path.GetTempPath(), "JALTENIX.NoahApp-Audiograms.log.txt"));
                    break;
                case 2: // Open last JALTENIX.DBInstaller.Log.log file
                    LaunchApp("DBInstaller", "notepad.exe", Path.Combine(Path.GetTempPath(), "JALTENIX.DBInstaller.log.txt"));
                    break;
            }
        }
        #endregion

        #region --- windows tools utilities ---
        /// <summary>
        /// Entries 0 to 3 pass bare well-known names, which LaunchApp neither prefixes nor checks
        /// for existence; entry 4 builds and opens a report.
        /// </summary>
        private void lstWindowsTools_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch (lstWindowsTools.SelectedIndex)
            {
                case 0: // Open Control Panel
                    LaunchApp("Control Panel", "control.exe");
                    break;
                case 1: // Open Services
                    // Unlike the other tools, services.msc gets the "/s" argument and an explicit
                    // empty working directory.
                    LaunchApp("Services", "services.msc", "/s", "");
                    break;
                case 2: // Open Device Manager
                    LaunchApp("Hardware Device Manager", "devmgmt.msc");
                    break;
                case 3: // Open System Properties
                    LaunchApp("System Properties", "sysdm.cpl");
                    break;
                case 4: //Get System Info
                    GetSystemInfoSummary();
                    break;
            }
        }

        /// <summary>
        /// Builds the report in the temp folder as system-info.log and opens it in notepad. The
        /// order matters: WriteAllLines replaces any earlier report, and AppendAllLines then adds
        /// the paths and the file list after it. Both writes can throw IO exceptions, which are not
        /// caught in this method.
        /// </summary>
        private void GetSystemInfoSummary()
        {
            string TxtFile = Path.Combine(Path.GetTempPath(), "system-info.log");

            { // System Settings
                // The text from GetSystemInfo(false) is split on '\n' so that each piece is
                // written as its own line.
                string[] Lines = TSystemInfoSummary.GetSystemInfo(false).Split('\n');
                System.IO.File.WriteAllLines(TxtFile, Lines);
            }

            { // App Paths and Application Files
                string Text = "";

                Text += String.Format("---------------------------------------------\n\r");
                Text += String.Format("Application File Paths\n\r");
                Text += String.Format("---------------------------------------------\n\r");
                Text += String.Format("Application.... : {0}\n", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
                // Both database values are read through
                // TAppSettings.GetValueFromReadWriteConfigFile with "ezFIT" as the second
                // argument, and they appear as "<dir> on <server>".
                Text += String.Format("Database....... : {0} on {1}\n", TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT"), TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServer", "ezFIT"));
                Text += String.Format("Common Folder.. : {0}\n", Path.Combine(TFileUtils.GetSpecialFolder("{cfx86}"), "JALTENIX\\Drivers"));
                Text += String.Format("Windows........ : {0}\n", TFileUtils.GetSpecialFolder("{win}"));
                Text += String.Format("User App Data.. : {0}\n", TFileUtils.GetSpecialFolder("{userappdata}"));
                Text += String.Format("Common App Data : {0}\n", TFileUtils.GetSpecialFolder("{commonappdata}"));
                Text += String.Format("Temp Data...... : {0}\n", Path.GetTempPath());
                Text += String.Format("\n\r");

                Text += String.Format("---------------------------------------------\n\r");
                Text += String.Format("Application Files\n\r");
                Text += String.Format("---------------------------------------------\n\r");
                // Appends the grouped file listing built by GetAppFilesSummary.
                Text += GetAppFilesSummary();

                string[] Lines = Text.Split('\n');
                System.IO.File.AppendAllLines(TxtFile, Lines);
            }

            // Opened through LaunchApp, so notepad gets the report only if the file exists by now.
            LaunchApp("System Information", "notepad.exe", TxtFile);
        }

        #region Get App Files Summary
        /// <summary>
        /// Concatenates TSystemInfoSummary.GetFileInfo results for a fixed list of files, grouped
        /// under headings that each start with '\n' so every group begins on a new line. Most paths
        /// are in the executable folder; a few are resolved from the {cfx86} and {system} special
        /// folders. Adding a file means adding one line to the proper group, and each entry's
        /// format comes from GetFileInfo.
        /// </summary>
        private string GetAppFilesSummary()
        {
            string Summary = "";

            string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            Summary += "\nProduct Drivers:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Audion4.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Audion6.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Audion8.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ClariDNZ3.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Essential.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Ethos.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "InTune.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "nl_threewire.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "NZdriver.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Spin.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "SpinNR.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "DSXXX.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "MCard32.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "GRTI.dll"));
            // These entries resolve against special folders rather than the executable folder, so
            // GRTI.dll is listed both locally and in the shared location.
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(TFileUtils.GetSpecialFolder("{cfx86}"), "RTI Shared\\GRTI.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(TFileUtils.GetSpecialFolder("{cfx86}"), "RTI Shared\\RT.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(TFileUtils.GetSpecialFolder("{cfx86}"), "JALTENIX\\Drivers\\EZWIRELESS.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(TFileUtils.GetSpecialFolder("{system}"), "ARK.dll"));

            Summary += "\nApplication Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ezFIT.exe"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Customization.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Database.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Logging.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Logo.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Tools.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Types.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.ViewModel.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Fitting.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Fitting.Prescriptions.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Fitting.Prescriptions.NALNL1.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Audion4.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Audion6.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Audion8.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Base.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Essential.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Ethos.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Intune.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.Spin.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.Ellevel.SpinNR.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.OnSemi.Base.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Instrument.Circuit.OnSemi.Rhythm.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Patient.AudiologicalInfo.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Patient.PatientInfo.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.Products.Specifications.dll"));

            Summary += "\nNoah Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Noah.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ModuleAPI.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Nh4FitModInstall.exe"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Noah4.FitMod.Logo.dll"));

            Summary += "\nLocalization Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "JALTENIX.App.Localization.dll"));
            // Satellite resource assemblies, one per culture subfolder beside the main
            // localization assembly.
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "de\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "es\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "fr\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "it\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ko\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "pl\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "pt\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ru\\JALTENIX.App.Localization.resources.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "tr\\JALTENIX.App.Localization.resources.dll"));

            Summary += "\nLibrary Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Interop.ARK.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "AutoUpdater.NET.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "CommonLibrary.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "NALNL1.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Xceed.Wpf.DataGrid.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Xceed.Wpf.Toolkit.dll"));

            Summary += "\nDatabase Engine Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "FirebirdSql.Data.FirebirdClient.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "fbembed.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "ib_util.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "icudt30.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "icuin30.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "icuuc30.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "udf\\fbudf.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "intl\\fbintl.dll"));

            Summary += "\nCommon System Library Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "Acswit32.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "msvcm80.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "msvcp80.dll"));
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "msvcr80.dll"));


            Summary += "\nSupport Files:\n";
            Summary += TSystemInfoSummary.GetFileInfo(Path.Combine(ExecutableCurDir, "DBInstaller.exe"));

            return Summary;
        }
        #endregion
        #endregion

        /// <summary>
        /// Opens the website text set in LoadAppSettings; an empty or whitespace-only label does
        /// nothing.
        /// </summary>
        private void lblCompanyWebsite_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lblCompanyWebsite.Text.Trim() != String.Empty)
            {
                TSystemUtils.LaunchWebBrowser(lblCompanyWebsite.Text.Trim());
            }
        }

        private void chkLoggingEnabled_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is passed as read from the checkbox, so the stored flag follows the
            // control's current state.
            TAppLog.SetIsLoggingEnabled(chkLoggingEnabled.IsChecked);
        }

        /// <summary>
        /// Path of this tool's own config file, always in the executable folder;
        /// GetAppConfigFilePath reads its settings from there.
        /// </summary>
        private string GetMainConfigFilePath()
        {
            string ExecutableCurDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            return Path.Combine(ExecutableCurDir, "ezSupport.exe.config");
        }

        /// <summary>
        /// Reads the AppConfigFileName value from this tool's config; external-utilities case 4
        /// passes the result to notepad, so a value that does not name an existing file leads to
        /// "path not found".
        /// </summary>
        private string GetAppConfigFilePath()
        {
            string ExecutableCurDir = GetMainConfigFilePath();
            return TAppSettings.GetValue(ExecutableCurDir, "AppConfigFileName");
        }
    }
}
