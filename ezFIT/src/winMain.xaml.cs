/*
 * Main window; the constructor loads its markup and logs the window title between start and end
 * messages.
 */
using System.Windows;
using System.Windows.Input;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;

namespace ezFIT
{
    public partial class winMain : Window
    {        
        public winMain()
        {
            TAppLog.LogMessage("winMain.ctor", "Start.");
            InitializeComponent();
            // Title is read after InitializeComponent so the logged text reflects the loaded
            // markup.
            TAppLog.LogMessage("winMain.ctor", string.Format("App: {0}", Title));
            TAppLog.LogMessage("winMain.ctor", "End.");
        }

        private void frmMain_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
