/*
 * Starts the WPF application and lets only one instance of it run. The constructor resets the log
 * and sets the thread cultures and WPF defaults. OnStartup loads the company customization, then
 * either takes a named mutex and shows the splash, or hands over to the running instance and shuts
 * down. The mutex stays in _InstanceMutex until OnExit releases it. Exceptions that reach the
 * dispatcher or the app domain are logged or shown to the user.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;         // For DispatcherUnhandledExceptionEventHandler
using System.Windows.Markup;
using JALTENIX.App.Customization;
using JALTENIX.App.Database;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;

namespace ezFIT
{
    // Partial class: have to combine with the one from App.xaml   
    public partial class App : Application
    {
        #region Constants
        const int MINIMUM_SPLASH_TIME = 1500;   // Miliseconds
        const int SPLASH_FADE_TIME = 500;       // Miliseconds
        #endregion Constants

        /// <summary>
        /// Holds the mutex only when this process created it; it stays null otherwise, so
        /// ReleaseMutex then releases nothing.
        /// </summary>
        Mutex _InstanceMutex = null;
        TAppCustomization AppCustomization = new TAppCustomization();

        // Constructor
        public App()
        {
            // Runs before any other logging, so every later message of this run, including those
            // from InitializeCultures, follows the reset.
            TAppLog.LogReset("JALTENIX.Log.txt");
            TAppLog.LogMessage(string.Empty.PadLeft(100, '='), false);

            TAppLog.LogMessage("App.ctor", "Started application.");

            // discover and configure CurrentCulture and CurrenctUICulture
            InitializeCultures();
            // OverrideMetadata may be applied only once per type in a process, so neither this nor
            // the LanguageProperty override in InitializeCultures may run twice; 60 becomes the
            // frame rate for every timeline that sets none.
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline),
                new FrameworkPropertyMetadata { DefaultValue = 60 });

        } // Constructor

        /// <summary>   
        /// Initializes the culture for the WPF application   
        /// </summary>   
        public static void InitializeCultures()
        {
            // Config File - should only provide read only
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            TAppLog.LogMessage("App.InitializeCultures", "Start.");
            TAppLog.LogMessage("App.InitializeCultures", string.Format("\nRead Only App Cfg = {0}, \nRead/Write App Cfg = {1}", config.FilePath, TAppSettings.GetValueFromReadOnlyConfigFile("AppConfigFileName")));
            TAppLog.LogMessage("App.InitializeCultures", string.Format("\nCur Culture = {0}, \nCur UICulture = {1}", Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture));
            TAppLog.LogMessage("App.InitializeCultures", string.Format("\nSettings.Default.Culture = {0}, \nSettings.Default.UICulture = {1}", ezFIT.Properties.Settings.Default.Culture, ezFIT.Properties.Settings.Default.UICulture));
            TAppLog.LogMessage("App.InitializeCultures", string.Format("\nAppConfig.Culture = {0}, \nAppConfig.UICulture = {1}", TAppSettings.GetValueFromReadWriteConfigFile("Culture", "ezFIT"), TAppSettings.GetValueFromReadWriteConfigFile("UICulture", "ezFIT")));

            // First always try to assign from settings
            if (!string.IsNullOrEmpty(ezFIT.Properties.Settings.Default.Culture))
            {
                // The presence check reads the user setting, while the culture name comes from the
                // Culture entry of the ezFIT section in the read/write config file; an unknown
                // name makes the CultureInfo constructor throw.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(TAppSettings.GetValueFromReadWriteConfigFile("Culture", "ezFIT"));
                TAppLog.LogMessage("App.InitializeCultures", string.Format("Set Culture = {0}.", Thread.CurrentThread.CurrentCulture));
            }
            if (!string.IsNullOrEmpty(ezFIT.Properties.Settings.Default.UICulture))
            {
                // The UI culture selects localized resources, while the culture above drives
                // number and date formatting; both are set before the WPF Language default is
                // derived from CurrentCulture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(TAppSettings.GetValueFromReadWriteConfigFile("UICulture", "ezFIT"));
                TAppLog.LogMessage("App.InitializeCultures", string.Format("Set UICulture = {0}.", Thread.CurrentThread.CurrentUICulture));
            }

            // update thread culture
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            TAppLog.LogMessage("App.InitializeCultures", "End.");
        }

        /// <summary>
        /// Calling base.OnStartup raises the Startup event, so Startup handlers run only after the
        /// instance check passes; RetrieveCompany must come first because the splash image name
        /// uses its company code.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            AppCustomization.RetrieveCompany(ezFIT.Properties.Settings.Default.AppCustomCompany);

            if (CreateAppMutex() == true)
            {
                ShowAppSplashScreen();
                base.OnStartup(e);
            }
            else
            {
                ProcessUtils.SwitchToAlreadyRunningProcess();
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Walks from the thrown exception down its InnerException chain and shows at most one
        /// message box per level. Types are matched exactly with GetType(), so subclasses of the
        /// listed types get the general message.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            TAppLog.LogException("ezFIT.App.Application_DispatcherUnhandledException", e.Exception);

            Exception ex = e.Exception;

            while (ex != null)
            {
                // An IndexOutOfRangeException at any level is reported as a permissions problem,
                // with its type and message appended.
                if (ex.GetType() == typeof(IndexOutOfRangeException))
                {
                    MessageBox.Show(string.Format(
                        "{0} \n\r" +
                        "\n\r" +
                        "Exception: [{1}] {2}",
                        "Not enough permissions to run correctly.  \n\rRun application as Administrator or Power User.",
                        ex.GetType().ToString(), ex.Message), "Application",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (ex.GetType() == typeof(System.IO.FileLoadException))
                {
                    // A FileLoadException gets a box only when its message names the System.Core
                    // assembly; any other load failure at this level shows nothing and the walk
                    // moves on.
                    if (ex.Message.Contains("Could not load file or assembly 'System.Core"))
                    {
                        // The dialog names the x64 or x86 download from the OS bitness and opens
                        // the support page only if the user answers Yes.
                        if (MessageBox.Show(string.Format(
                            "{0} " +
                            "\n\r\n\r{1} " +
                            "\n\r{2} " +
                            "\n\r" +
                            "\n\rException: [{3}] {4}",
                            "Operating System needs Update 4.0.3 for Microsoft .NET Framework 4. \n\r- Download update from: http://support.microsoft.com/kb/2600211",
                            String.Format("Select the version for {0}\n", 
                                            (JALTENIX.App.Tools.TOSHelperTools.Is64BitOperatingSystem)
                                                ? "64-bit OS (x64)"
                                                : "32-bit OS (x86)"),
                            "Open update support page now?",
                            ex.GetType().ToString(), ex.Message), "Application",
                            MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            JALTENIX.App.Tools.TSystemUtils.LaunchWebBrowser("http://support.microsoft.com/kb/2600211");
                        }
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("Exception [{0}]: {1}", ex.GetType().ToString(), ex.Message), "Application",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
                ex = ex.InnerException;
            }
        }
        private void NativeCodeExceptionHandler(object sender, System.UnhandledExceptionEventArgs args)
        {
            MessageBox.Show(string.Format("Exception [{0}]: {1}", args.GetType().ToString(),
                            ((Exception)args.ExceptionObject).Message), "Application",
                            MessageBoxButton.OK, MessageBoxImage.Error);
        }


        protected override void OnExit(ExitEventArgs e)
        {
            TAppLog.LogMessage("App.OnExit", "About to release Mutex");

            ReleaseMutex();

            base.OnExit(e);
        }

        #region Single Instance Detection
        bool CreateAppMutex()
        {
            bool createdNew = true;
            // A debug session and a normal run get different names and so do not block each other;
            // a company value C gives CezFITMutex or CDebugMutex.
            string mutexName = string.Format("{0}{1}Mutex", ezFIT.Properties.Settings.Default.AppCustomCompany, (Debugger.IsAttached ? "Debug" : "ezFIT"));

            TAppLog.LogMessage("App.OnStartup", String.Format("Start Mutex=[{0}]", mutexName));

            // Initial ownership is granted only when the mutex is created new; if the name already
            // exists, createdNew is false and this process owns nothing.
            _InstanceMutex = new System.Threading.Mutex(true, mutexName, out createdNew);

            if (createdNew == false)
            {
                TAppLog.LogMessage("App.OnStartup", "Mutex not created new. Shutting down application.");

                _InstanceMutex = null;
            }
            else
            {
                TAppLog.LogMessage("App.OnStartup", "Mutex was created new. Starting application.");
            }
            return createdNew;
        }

        /// <summary>
        /// Runs from OnExit on the same dispatcher thread that created the mutex in OnStartup,
        /// which Mutex.ReleaseMutex requires.
        /// </summary>
        void ReleaseMutex()
        {
            if (_InstanceMutex != null)
            {
                TAppLog.LogMessage("App.ReleaseMutex", String.Format("Mutex exists. Releasing Mutex=[{0}]", _InstanceMutex));
                _InstanceMutex.ReleaseMutex();
            }
            else
            {
                TAppLog.LogMessage("App.ReleaseMutex", "Mutex does not exist");
            }
        }
        #endregion Single Instance Detection

        //
        // SPLASH SCREEN
        //
        private void ShowAppSplashScreen()
        {
            // Each company code needs its own splash-<code>.png resource at this path.
            SplashScreen mySplashScreen = new SplashScreen(String.Format("images/custom/splash/splash-{0}.png", AppCustomization.Company.Code));

            // Passing true lets WPF close the splash automatically once the application has
            // loaded.
            mySplashScreen.Show(true);
        } // ShowAppSplashScreen

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Covers exceptions on threads other than the dispatcher, which the dispatcher handler
            // does not receive.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(NativeCodeExceptionHandler);

            // Before the main window's view models first read the database: the location stored by the Options.
            string lDatabasePath = Path.Combine(TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT"), "ezfit5db.gdb");
            // Enum.Parse matches the stored name case-sensitively and throws if it names no
            // TFbDatabaseServerType member.
            TFbDatabaseServerType lServerType = (TFbDatabaseServerType)Enum.Parse(typeof(TFbDatabaseServerType), TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServerType", "ezFIT"));
            // Repoints the ezFIT5DB_localhost connection at the configured server, the database
            // file in the stored directory, and the parsed server type.
            TFbDatabase.UpdateConnectionString("ezFIT5DB_localhost", TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServer", "ezFIT"), lDatabasePath, lServerType);
        }

    } // App
}
