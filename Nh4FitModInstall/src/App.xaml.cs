/*
 * Handles WPF startup: when command-line arguments are given, it stores them, echoes each to the
 * console, passes them to TNoahFitModInstall.Execute and ends the process; otherwise it only logs
 * that interactive mode starts.
 */
using System;
using System.Windows;

namespace Noah4.FitMod.Install
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Stays null when the program starts without arguments.
        /// </summary>
        public static string []  mArgs;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                mArgs = e.Args;

                for (int i = 0; i < mArgs.Length; i++)
                {
                    Console.WriteLine( string.Format("param[{0}] = [{1}]", i, mArgs[i]));                    
                }

                TNoahFitModInstall install = new TNoahFitModInstall();
                install.Execute(mArgs);
                // Ends the process with exit code 0 once Execute returns, so startup goes no
                // further.
                System.Environment.Exit(0);

            }
            else
            {
                Console.WriteLine(string.Format("No command line parameters. Starting Interactive Mode."));
            }
            
        }
    }
}
