/*
 * Copies one database file between a configured database folder and the root of a chosen drive, in
 * either direction. When the window loads it reads customization settings, fills both drive combo
 * boxes, sets the initialized flag, and only then builds the export and import paths. The path
 * builders do nothing until that flag is set. The path fields are shared state: the update methods
 * and the import file dialog write them, and the export and import buttons read them when copying.
 * Each copy first moves any file already at the destination aside under a time-stamped name, then
 * copies the source there.
 */
using JALTENIX.App.Customization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ezBackup
{
    /// <summary>
    /// Interaction logic for winMain.xaml
    /// </summary>
    public partial class winMain : Window
    {
        #region Constructors...
        /// <summary>
        /// LogReset runs on the log file before any other logging call. A 100-character separator
        /// line is then written before the start message.
        /// </summary>
        public winMain()
        {
            TAppLog.LogReset("JALTENIX.ezBackup.log.txt");
            TAppLog.LogMessage(string.Empty.PadLeft(100, '='), false, "JALTENIX.ezBackup.log.txt");
            TAppLog.LogMessage("winMain.ctor", "Start.", "JALTENIX.ezBackup.log.txt");

            InitializeComponent();

            TAppLog.LogMessage("winMain.ctor", "End.", "JALTENIX.ezBackup.log.txt");
        }
        #endregion

        #region Private Fields...
        /// <summary>
        /// File name used on both sides of every copy: it is joined to the database folder on one
        /// side and to a drive root on the other.
        /// </summary>
        private string DatabaseFile = "ezfit5db.gdb";
        /// <summary>
        /// Read again from configuration on each path update, so it stays empty until the first
        /// update after load.
        /// </summary>
        private string DatabaseDir = string.Empty;
        /// <summary>
        /// Drive roots in the form "E:\" once a combo box selection is applied; the "C:" start
        /// values are replaced before they appear in any built path.
        /// </summary>
        private string dstDriveToExport = "C:";
        private string srcDriveToImport = "C:";
        /// <summary>
        /// Full paths shown in the text boxes and passed to CopyFile. The drive-side paths stay
        /// empty until a drive is selected while the window is initialized.
        /// </summary>
        private string srcDatabaseFileToExport = string.Empty;
        private string dstDatabaseFileToExport = string.Empty;
        private string srcDatabaseFileToImport = string.Empty;
        private string dstDatabaseFileToImport = string.Empty;
        /// <summary>
        /// The SelectionChanged handlers call the path update methods, and GetLogicalDrives changes
        /// selections while filling the combo boxes during load; this flag makes those early calls
        /// only log and return.
        /// </summary>
        private bool IsComponentInitialized = false;
        /// <summary>
        /// Filled by LoadAppSettings; in this window its Company.ShortName is only logged.
        /// </summary>
        private TAppCustomization AppCustomization = new TAppCustomization();
        #endregion

        #region Private Methods...
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("winMain.Window_Loaded", "Start.", "JALTENIX.ezBackup.log.txt");

            // Runs before the drives are listed; a failure is shown in a message box but loading
            // continues.
            LoadAppSettings();

            TAppLog.LogMessage("winMain.Window_Loaded", "Getting logical drives...", "JALTENIX.ezBackup.log.txt");

            GetLogicalDrives(cbxExportTargetDrive, 0);
            GetLogicalDrives(cbxImportSourceDrive, 0);

            // Set only after both combo boxes are filled, so selection changes raised while
            // filling them build no paths; the two explicit calls below then build them once.
            IsComponentInitialized = true;

            TAppLog.LogMessage("winMain.Window_Loaded", "Updating export/import file paths...", "JALTENIX.ezBackup.log.txt");

            UpdateExportFilePaths();
            UpdateImportFilePaths();

            TAppLog.LogMessage("winMain.Window_Loaded", "End.", "JALTENIX.ezBackup.log.txt");
        }

        /// <summary>
        /// Rebuilds both drive lists and tries to keep each current index. The index is kept, not
        /// the drive letter, so a drive removed ahead of the selection shifts it to another drive.
        /// An index of -1 (no selection) is passed through unchanged, since any item count exceeds
        /// it.
        /// </summary>
        private void RefreshDrives(object sender, RoutedEventArgs e)
        {
            GetLogicalDrives(cbxExportTargetDrive, cbxExportTargetDrive.SelectedIndex);
            GetLogicalDrives(cbxImportSourceDrive, cbxImportSourceDrive.SelectedIndex);
        }

        private void LoadAppSettings()
        {
            TAppLog.LogMessage("winMain.LoadAppSettings", "Start.", "JALTENIX.ezBackup.log.txt");

            // Any exception from reading config or retrieving the company is caught here, so the
            // window still loads.
            try
            {
                // An empty value means the key was found in neither config file; a fixed encoded
                // default is passed to RetrieveCompany instead.
                var encodedCustomCompany = GetConfigValue("AppCustomCompany");
                if (encodedCustomCompany != string.Empty)
                {
                    AppCustomization.RetrieveCompany(encodedCustomCompany);
                }
                else
                {
                    AppCustomization.RetrieveCompany("u0jB3kIteag=");
                }

                TAppLog.LogMessage("winMain.LoadAppSettings", $"encodedCustomCompany = {encodedCustomCompany}, AppCustomization.Company = {AppCustomization.Company.ShortName}", "JALTENIX.ezBackup.log.txt");
            }
            catch (Exception anException)
            {
                TAppLog.LogMessage("winMain.LoadAppSettings", "Failed to load settings.", "JALTENIX.ezBackup.log.txt");
                TAppLog.LogException("winMain.LoadAppSettings", anException, "JALTENIX.ezBackup.log.txt");
                MessageBox.Show($"Failed to load settings.  Exception \n\r{anException}", "Load Settings", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            TAppLog.LogMessage("winMain.LoadAppSettings", "End.", "JALTENIX.ezBackup.log.txt");
        }

        /// <summary>
        /// Looks up aKey in the userSettings section of the main config file beside the executable.
        /// Only if that yields an empty string does it try the app config file whose path the main
        /// config names. If the main config file is missing, the second file is never consulted and
        /// an empty string is returned. Example: DatabaseDir absent from the main file but present
        /// in the app config returns the app config value.
        /// </summary>
        private string GetConfigValue(string aKey)
        {
            var retVal = string.Empty;

            var aMainConfigFilename = GetMainConfigFilePath();
            TAppLog.LogMessage("winMain.GetConfigValue", $"aMainConfigFilename = {aMainConfigFilename}", "JALTENIX.ezBackup.log.txt");

            if (File.Exists(aMainConfigFilename))
            {
                retVal = TAppSettings.GetValue(aMainConfigFilename, "userSettings", aKey, "ezSupport");
                if (retVal == string.Empty)
                {
                    var anAppConfigFilename = GetAppConfigFilePath();
                    TAppLog.LogMessage("winMain.GetConfigValue", $"anAppConfigFilename = {anAppConfigFilename}", "JALTENIX.ezBackup.log.txt");
                    // The path read from the main config may be empty or name a missing file;
                    // File.Exists returns false for both.
                    if (File.Exists(anAppConfigFilename))
                    {
                        retVal = TAppSettings.GetValue(anAppConfigFilename, "userSettings", aKey, "ezFIT");
                    }
                }
            }

            TAppLog.LogMessage("winMain.GetConfigValue", $"aKey = {aKey}, aValue = {retVal}", "JALTENIX.ezBackup.log.txt");
            return retVal;
        }

        /// <summary>
        /// Uses the Windows Forms executable path, so the config is found in the folder of the
        /// running program rather than the current working directory.
        /// </summary>
        private string GetMainConfigFilePath()
        {
            var directory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            return Path.Combine(directory, "ezSupport.exe.config");
        }

        /// <summary>
        /// The app config path is not fixed; it is read from the AppConfigFileName setting of the
        /// main config file.
        /// </summary>
        private string GetAppConfigFilePath()
        {
            var aMainConfigFilePath = GetMainConfigFilePath();
            return TAppSettings.GetValue(aMainConfigFilePath, "AppConfigFileName");
        }

        /// <summary>
        /// Recomputes the export source from configuration and the export destination from the
        /// selected drive, then shows both. Because DatabaseDir is read again each time, config
        /// edits made while the window is open take effect on the next selection change.
        /// </summary>
        private void UpdateExportFilePaths()
        {
            TAppLog.LogMessage("winMain.UpdateExportFilePaths", "Start.", "JALTENIX.ezBackup.log.txt");

            if (IsComponentInitialized)
            {
                DatabaseDir = GetConfigValue("DatabaseDir");
                TAppLog.LogMessage("winMain.UpdateExportFilePaths", $"DatabaseDir = {DatabaseDir}", "JALTENIX.ezBackup.log.txt");

                // When neither config file supplies DatabaseDir, the value from the read/write
                // config file is used.
                if (DatabaseDir == string.Empty)
                {
                    DatabaseDir = TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT");
                    TAppLog.LogMessage("winMain.UpdateExportFilePaths", $"DatabaseDir (DEFAULT) = {DatabaseDir}", "JALTENIX.ezBackup.log.txt");
                }

                srcDatabaseFileToExport = Path.Combine(DatabaseDir, DatabaseFile);

                // Without a selection the destination keeps its previous value, which is empty
                // until a drive has been selected once. This check also skips the drive part while
                // a refresh has the list emptied.
                if (cbxExportTargetDrive.Items.Count > 0 && cbxExportTargetDrive.SelectedIndex >= 0)
                {
                    // Items look like "E: [Data]", so the first two characters give the letter and
                    // colon; the added backslash makes the root "E:\", and the copy target becomes
                    // "E:\ezfit5db.gdb".
                    dstDriveToExport = $"{((string)cbxExportTargetDrive.SelectedValue).Substring(0, 2)}\\";
                    dstDatabaseFileToExport = Path.Combine(dstDriveToExport, DatabaseFile);
                }

                txtSrcFileToExport.Text = $"{srcDatabaseFileToExport}";
                txtDstFileToExport.Text = $"{dstDatabaseFileToExport}";

                TAppLog.LogMessage("winMain.UpdateExportFilePaths", $"srcDatabaseFileToExport = {srcDatabaseFileToExport}", "JALTENIX.ezBackup.log.txt");
                TAppLog.LogMessage("winMain.UpdateExportFilePaths", $"dstDatabaseFileToExport = {dstDatabaseFileToExport}", "JALTENIX.ezBackup.log.txt");
            }
            else 
            {
                TAppLog.LogMessage("winMain.UpdateExportFilePaths", "IsComponentInitialized == false", "JALTENIX.ezBackup.log.txt");
            }

            TAppLog.LogMessage("winMain.UpdateExportFilePaths", "End.", "JALTENIX.ezBackup.log.txt");
        }

        /// <summary>
        /// Same steps as the export update with the roles swapped: the configured folder is the
        /// destination and the selected drive root is the source.
        /// </summary>
        private void UpdateImportFilePaths()
        {
            TAppLog.LogMessage("winMain.UpdateImportFilePaths", "Start.", "JALTENIX.ezBackup.log.txt");

            if (IsComponentInitialized)
            {
                DatabaseDir = GetConfigValue("DatabaseDir");
                TAppLog.LogMessage("winMain.UpdateImportFilePaths", $"DatabaseDir = {DatabaseDir}", "JALTENIX.ezBackup.log.txt");

                if (DatabaseDir == string.Empty)
                {
                    DatabaseDir = TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT");
                    TAppLog.LogMessage("winMain.UpdateImportFilePaths", $"DatabaseDir (DEFAULT) = {DatabaseDir}", "JALTENIX.ezBackup.log.txt");
                }

                dstDatabaseFileToImport = Path.Combine(DatabaseDir, DatabaseFile);

                if (cbxImportSourceDrive.Items.Count > 0 && cbxImportSourceDrive.SelectedIndex >= 0)
                {
                    srcDriveToImport = $"{((string)cbxImportSourceDrive.SelectedValue).Substring(0, 2)}\\";
                    srcDatabaseFileToImport = Path.Combine(srcDriveToImport, DatabaseFile);
                }

                txtSrcFileToImport.Text = $"{srcDatabaseFileToImport}";
                txtDstFileToImport.Text = $"{dstDatabaseFileToImport}";

                TAppLog.LogMessage("winMain.UpdateImportFilePaths", $"srcDatabaseFileToExport = {srcDatabaseFileToExport}", "JALTENIX.ezBackup.log.txt");
                TAppLog.LogMessage("winMain.UpdateImportFilePaths", $"dstDatabaseFileToExport = {dstDatabaseFileToExport}", "JALTENIX.ezBackup.log.txt");
            }
            else
            {
                TAppLog.LogMessage("winMain.UpdateImportFilePaths", "IsComponentInitialized == false", "JALTENIX.ezBackup.log.txt");
            }

            TAppLog.LogMessage("winMain.UpdateImportFilePaths", "End.", "JALTENIX.ezBackup.log.txt");
        }

        /// <summary>
        /// Runs on every selection change, including those raised while GetLogicalDrives rebuilds
        /// the list; the initialized flag and the selection check in the update method cover those
        /// cases.
        /// </summary>
        private void cbxExportTargetDrive_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
             UpdateExportFilePaths();

        }

        private void cbxImportSourceDrive_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
             UpdateImportFilePaths();
        }

        /// <summary>
        /// Opens Explorer on the folder of the current source path. The export source comes from
        /// configuration; the import source comes from the selected drive or the file dialog.
        /// </summary>
        private void btnBrowseSrcFileToExport_Click(object sender, RoutedEventArgs e)
        {
            TSystemUtils.LaunchWindowsExplorer(Path.GetDirectoryName(srcDatabaseFileToExport));
        }

        private void btnBrowseSrcFileToImport_Click(object sender, RoutedEventArgs e)
        {
            TSystemUtils.LaunchWindowsExplorer(Path.GetDirectoryName(srcDatabaseFileToImport));
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            CopyFile(srcDatabaseFileToExport, dstDatabaseFileToExport, "Export");
        }

        /// <summary>
        /// If the expected import file is missing, offers a file dialog that starts in its folder.
        /// A file chosen there replaces the import source until the next path update resets it.
        /// Whether or not a file is picked, CopyFile still runs and reports a missing source
        /// itself.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            if (!File.Exists(srcDatabaseFileToImport))
            {
                if (MessageBox.Show($"File not found: {srcDatabaseFileToImport}\n\nBrowse to find it?", "Import", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var openDialog = new System.Windows.Forms.OpenFileDialog();
                    openDialog.InitialDirectory = Path.GetDirectoryName(srcDatabaseFileToImport);
                    openDialog.FileName = "ezfit5db.gdb";
                    openDialog.DefaultExt = ".gdb";
                    openDialog.Filter = "Database files (.gdb)|*.gdb|All files|*.*";
                    openDialog.Title = "Database to Import";
                    openDialog.CheckPathExists = true;

                    var result = openDialog.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        srcDatabaseFileToImport = openDialog.FileName;
                        txtSrcFileToImport.Text = $"{srcDatabaseFileToImport}";
                    }
                }
            }

            CopyFile(srcDatabaseFileToImport, dstDatabaseFileToImport, "Import");
        }

        /// <summary>
        /// Every outcome is reported in a message box: success, a missing source, or any exception
        /// from renaming or copying, which is also logged. The destination is moved aside first, so
        /// an existing file is kept as a dated copy rather than lost.
        /// </summary>
        private void CopyFile(string aSrcFilePath, string aDstFilePath, string aDialogTitle)
        {
            if (File.Exists(aSrcFilePath))
            {
                try
                {
                    RenameFileIfExists(aDstFilePath);
                    File.Copy(aSrcFilePath, aDstFilePath, true);
                    MessageBox.Show($"Copied {aSrcFilePath} to {aDstFilePath}", aDialogTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                catch (Exception anException)
                {
                    var aMessage = $"Failed to copy {aSrcFilePath} to {aDstFilePath}. \n\n{anException.Message}";
                    TAppLog.LogMessage("winMain.CopyFile", aMessage, "JALTENIX.ezBackup.log.txt");
                    TAppLog.LogException("winMain.CopyFile", anException, "JALTENIX.ezBackup.log.txt");
                    MessageBox.Show(aMessage, aDialogTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                var aMessage = $"File {aSrcFilePath} was not found";
                TAppLog.LogMessage("winMain.CopyFile", aMessage, "JALTENIX.ezBackup.log.txt");
                MessageBox.Show(aMessage, aDialogTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Moves an existing destination to a name with a stamp inserted before the extension, in
        /// the form name-YYYYMMDD-HHMMSS. Example: E:\ezfit5db.gdb becomes
        /// E:\ezfit5db-YYYYMMDD-HHMMSS.gdb with the current date and time filled in. A missing
        /// destination leaves nothing to move.
        /// </summary>
        private static void RenameFileIfExists(string aDstFilePath)
        {
            if (File.Exists(aDstFilePath))
            {
                var dstFilePathBackup = Path.Combine(Path.GetDirectoryName(aDstFilePath), $"{Path.GetFileNameWithoutExtension(aDstFilePath)}-{string.Format("{0:0000}{1:00}{2:00}-{3:00}{4:00}{5:00}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second)}{Path.GetExtension(aDstFilePath)}");
                File.Move(aDstFilePath, dstFilePathBackup);
            }
        }

        /// <summary>
        /// Lists fixed, optical, network and removable drives whose root directory exists, each as
        /// "letter: [volume label]". RAM disks, drives without a root and drives of unknown type
        /// are left out. The existence check drops drives whose root cannot be found, such as an
        /// optical drive with no disc.
        /// </summary>
        public void GetLogicalDrives(ComboBox cbxDrives, int SelectedIndex)
        {
            cbxDrives.Items.Clear();
            var drives = Directory.GetLogicalDrives();
            for (var i = 0; i < drives.Length; i++)
            {
                var drive = new DriveInfo(drives[i]);       // Represents a drive
                var dir = new DirectoryInfo(drive.Name);    // The root directory of the drive
                switch(drive.DriveType)
                {
                    case DriveType.Fixed:
                        if (dir.Exists)
                        {
                            cbxDrives.Items.Add($"{drive.Name.Substring(0,2)} [{drive.VolumeLabel}]");
                        }
                        break;
                    case DriveType.CDRom:
                        if (dir.Exists)
                        {
                            cbxDrives.Items.Add($"{drive.Name.Substring(0, 2)} [{drive.VolumeLabel}]");
                        }
                        break;
                    case DriveType.Network:
                        if (dir.Exists)
                        {
                            cbxDrives.Items.Add($"{drive.Name.Substring(0, 2)} [{drive.VolumeLabel}]");
                        }
                        break;
                    case DriveType.NoRootDirectory:
                        break;
                    case DriveType.Ram:
                        break;
                    case DriveType.Removable:
                        if (dir.Exists)
                        {
                            cbxDrives.Items.Add($"{drive.Name.Substring(0, 2)} [{drive.VolumeLabel}]");
                        }
                        break;
                    case DriveType.Unknown:
                        break;
                }
            }

            // Restores the requested index when the new list is long enough; otherwise the first
            // item is selected.
            if (cbxDrives.Items.Count > SelectedIndex)
            {
                cbxDrives.SelectedIndex = SelectedIndex;
            }
            else
            {
                cbxDrives.SelectedIndex = 0;
            }
        }
        #endregion
    }
}
