/*
 * Main window of the installer. One button copies the version 4 database file and then clears the
 * target database, and another runs the patient upgrade; each creates its own TEzDatabaseUpgrade
 * and reports the outcome in a message box, the on-screen operations list and a log file. The
 * constructor resets that log and shows a fixed source path. GetEzFIT4DatabasePath finds the old
 * install folder through the registry. GetEzFIT4DBCopy copies that folder's database file beside
 * the target database, at the same path that SetupDatabases stores as source info.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.IO;
using System.Reflection;

using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using Microsoft.Win32;

namespace DBInstaller
{
    /// <summary>
    /// Interaction logic for winMain.xaml
    /// </summary>
    public partial class winMain : Window
    {
        public winMain()
        {
            // LogReset runs before any message is written, then a line of 100 '=' characters marks
            // the start of this run.
            TAppLog.LogReset(@"JALTENIX.DBInstaller.log.txt");
            TAppLog.LogMessage("".PadLeft(100, '='), false, @"JALTENIX.DBInstaller.log.txt");
            TAppLog.LogMessage("winMain.ctor", "Start.", @"JALTENIX.DBInstaller.log.txt");

            InitializeComponent();

            // The path is fixed in code and matches the source info path set by SetupDatabases;
            // nothing in this class reads the text box back.
            txtSrcDatabasePath.Text = TFileUtils.GetSpecialFolder("{commonappdata}") + "\\Welnedor\\ezFIT5\\ezfit4db.gdb";
            TAppLog.LogMessage("winMain.ctor", String.Format("Src Database = {0}", txtSrcDatabasePath.Text), @"JALTENIX.DBInstaller.log.txt");

            TAppLog.LogMessage("winMain.ctor", "End.", @"JALTENIX.DBInstaller.log.txt");
        }


        private void btnSelectSourceDB_Click(object sender, RoutedEventArgs e)
        {
            // No file picker opens here: the handler only tells the user to edit the executable's
            // .config connection string, and the executable path is built from the folder of the
            // running assembly.
            string ExeDirPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            MessageBox.Show(String.Format("This path is read-only.  \n\r\n\rModify the following file with a text editor (open as Administrator): {0}.config \n\r" +
                "\n\rEdit 'Database' path in 'ezFIT4DB_localhost' connection string.", ExeDirPath + "\\DBInstaller.exe"), 
                "Database Source", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }


        private void btnZapCurrentDatabase_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("winMain.btnZapCurrentDatabase_Click", "Start.", @"JALTENIX.DBInstaller.log.txt");

            // Only a Yes answer goes on; any other answer just logs the refusal.
            if (MessageBox.Show("This operation will clear the target database.  Do you want to proceed?", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                TEzDatabaseUpgrade upgradeManager = new TEzDatabaseUpgrade();

                // The version 4 file is copied beside the target database, replacing any earlier
                // copy, before the target is cleared. The copy's bool result is not checked, so a
                // missing source file does not stop the zap.
                this.GetEzFIT4DBCopy(true);

                // A zero return from db5 counts as failure, which the message allows may simply
                // mean nothing was deleted.
                if (upgradeManager.ZapDatabase())
                {
                    TAppLog.LogMessage("winMain.btnZapCurrentDatabase_Click",
                        String.Format("{0:hh:mm:ss}: Zapped database successfully", DateTime.Now), @"JALTENIX.DBInstaller.log.txt");

                    lstOperationsLog.Items.Add(String.Format("{0:hh:mm:ss}: Zapped database successfully", DateTime.Now));
                    MessageBox.Show("Done Zapping Database");
                }
                else
                {
                    TAppLog.LogMessage("winMain.btnZapCurrentDatabase_Click",
                        String.Format("{0:hh:mm:ss}: Failed to zap database (perhaps there were no records to delete).", DateTime.Now), @"JALTENIX.DBInstaller.log.txt");
                    
                    lstOperationsLog.Items.Add(String.Format("{0:hh:mm:ss}: Failed to zap database (perhaps there were no records to delete)", DateTime.Now));
                    MessageBox.Show("Failed to Zap Database (perhaps there were no records to delete)");
                }
            }
            else
            {
                TAppLog.LogMessage("winMain.btnZapCurrentDatabase_Click", "User answered 'No' to stope proceeding with operation.", @"JALTENIX.DBInstaller.log.txt");
            }

            TAppLog.LogMessage("winMain.btnZapCurrentDatabase_Click", "Start.", @"JALTENIX.DBInstaller.log.txt");
        }


        private void btnUpgradeDB_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("winMain.btnUpgradeDB_Click", "Start.", @"JALTENIX.DBInstaller.log.txt");

            // A new manager is built on each click, so the config value and connection string are
            // read again every run.
            TEzDatabaseUpgrade upgradeManager = new TEzDatabaseUpgrade();
            
            // Success here means the Patient table was read and passed its layout check. Rows that
            // failed one by one are recorded only in the log file PerformUpgrade writes to, not in
            // this window.
            if (upgradeManager.PerformUpgrade())
            {
                TAppLog.LogMessage("winMain.btnUpgradeDB_Click",
                    String.Format("{0:hh:mm:ss}: Upgraded database successfully", DateTime.Now), @"JALTENIX.DBInstaller.log.txt");
                
                lstOperationsLog.Items.Add(String.Format("{0:hh:mm:ss}: Upgraded database successfully", DateTime.Now));
                MessageBox.Show("Done Upgrading");
            }
            else
            {
                TAppLog.LogMessage("winMain.btnUpgradeDB_Click",
                    String.Format("{0:hh:mm:ss}: Failed to upgrade database", DateTime.Now), @"JALTENIX.DBInstaller.log.txt");
                
                lstOperationsLog.Items.Add(String.Format("{0:hh:mm:ss}: Failed to upgrade database", DateTime.Now));
                MessageBox.Show("Failed to Upgrade");
            }

            TAppLog.LogMessage("winMain.btnUpgradeDB_Click", "Start.", @"JALTENIX.DBInstaller.log.txt");
        }


        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            TAppLog.LogMessage("winMain.btnExit_Click", "Closing app...", @"JALTENIX.DBInstaller.log.txt");
            this.Close();
        }


        private string GetEzFIT4DatabasePath()
        {
            string sResult = "";
            string ProductRegPath = "";

            // On a 64-bit OS the key is looked up under Wow6432Node, the branch that receives
            // registry writes from 32-bit programs.
            if (TOSHelperTools.Is64BitOperatingSystem)
            {
                ProductRegPath = @"SOFTWARE\Wow6432Node\Welnedor Hearing Instruments\ezFIT\4.0\Setup";
            }
            else
            {
                ProductRegPath = @"SOFTWARE\Welnedor Hearing Instruments\ezFIT\4.0\Setup";
            }

            // Only null triggers the fallback below; an empty string would pass through and
            // produce a path that starts with \data.
            sResult = RegistryUtils.Read(Registry.LocalMachine, ProductRegPath, "Product Path");

            // As a last resort try to use the hardcoded path...
            if (sResult == null)
                sResult = @"C:\Program Files\Welnedor\ezFIT4";

            // Example: a Product Path of C:\Program Files\Welnedor\ezFIT4 gives C:\Program
            // Files\Welnedor\ezFIT4\data\ezfitdb.gdb.
            sResult = sResult + @"\data\ezfitdb.gdb";

            return sResult;
        }


        private bool GetEzFIT4DBCopy(bool OverwriteFile = true)
        {
            bool result = false;

            // The manager is created only to read the folder of DstDatabaseInfo.Path.
            TEzDatabaseUpgrade upgradeManager = new TEzDatabaseUpgrade();

            // Note: This path contains the ezFIT4 DB.
            string SourcePath = this.GetEzFIT4DatabasePath();

            // The copy is named ezfit4db.gdb, so it lands at the source info path that
            // SetupDatabases sets, for example under ...\ezFIT5\ezfit4db.gdb.
            string DestPath = System.IO.Path.GetDirectoryName(upgradeManager.DstDatabaseInfo.Path) + "\\" + "ezfit4db.gdb";

            // If the old file is missing, nothing is copied and false is returned. File.Copy can
            // still throw, for example when OverwriteFile is false and the target already exists,
            // and nothing here catches that.
            if (File.Exists(SourcePath))
            {
                File.Copy(SourcePath, DestPath, OverwriteFile);
                result = true;
            }

            return result;
        }
    }
}
