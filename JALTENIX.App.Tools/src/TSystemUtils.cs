using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Navigation;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Utility tools for the Windows O/S.
    /// </summary>
    public class TSystemUtils
    {
        /// <summary>
        /// SW_RESTORE is the ShowWindow command that restores a minimized window to its normal size
        /// and position.
        /// </summary>
        private const int SW_RESTORE = 9;

        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("USER32.DLL")]
        public static extern int GetForegroundWindow();

        [DllImport("USER32.DLL")]
        private static extern bool IsIconic(IntPtr hWnd);

        //Class for accessing the Win32 API funcion ShowWindowAsync
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Used to determine if the supplied MAC address is real and is currentyl in use by the host computer.
        /// MAC addresses are typically assigned to a physical Network Interface.
        /// </summary>
        /// <param name="MacAddressToValidate">The MAC address to validate</param>
        /// <param name="EnableNicInfoDisplay">Enable Network Interface Card Information</param>
        public static bool IsMacAddress(string MacAddressToValidate, bool EnableNicInfoDisplay = false)
        {
            bool isDeviceMac = false;
            //Get the Network Adapter current MAC address
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in interfaces)
            {
                if (EnableNicInfoDisplay) //display some detals from the network card...
                    MessageBox.Show(string.Format("{0}\nMAC Address: {1}\n{2}", adapter.Description, adapter.GetPhysicalAddress().ToString(), adapter.NetworkInterfaceType));

                // PhysicalAddress.ToString gives uppercase hex with no separators, so an address
                // written with dashes or colons never matches.
                if (adapter.GetPhysicalAddress().ToString() == MacAddressToValidate)
                    isDeviceMac = true;
            }

            return isDeviceMac;
        }

        /// <summary>
        /// Get Network Adapter Type and MAC Addresses
        /// </summary>
        public static void DisplayNetworkAdapterTypeAndAddress()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            // ...with all available Network Interfaces
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            // DomainName can be empty, leaving a trailing dot after the host name.
            Console.WriteLine("Interface information for {0}.{1}     ",
            properties.HostName, properties.DomainName);
            // Enumerate other available Network Interfaces...
            foreach (NetworkInterface adapter in interfaces)
            {
                // ...to display interface properties
                IPInterfaceProperties nicProperties = adapter.GetIPProperties();
                // Adapter name
                Console.WriteLine(adapter.Description);
                // Dashes to indent, then adapter name underline
                Console.WriteLine(string.Empty.PadLeft(
                    adapter.Description.Length, '='));
                // Interface Type
                Console.WriteLine("  Interface type .......................... : {0}",
                    adapter.NetworkInterfaceType);
                // Physical Address (MAC)
                Console.WriteLine("  Physical Address ........................ : {0}",
                    adapter.GetPhysicalAddress().ToString());
                // Other technical data...
                Console.WriteLine("  Is receive only.......................... : {0}",
                    adapter.IsReceiveOnly);
                Console.WriteLine("  Multicast................................ : {0}",
                    adapter.SupportsMulticast);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Get Network Adapter Type and MAC Addresses
        /// </summary>
        public static string GetNetworkAdapterTypeAndAddress()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            // ...with all available Network Interfaces
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Repeated string concatenation copies the text once per adapter line, which is
            // acceptable for the few adapters a machine has.
            string output = string.Format("Interface information for {0}.{1}     \n", properties.HostName, properties.DomainName);
            // Enumerate other available Network Interfaces...
            foreach (NetworkInterface adapter in interfaces)
            {
                // ...to display interface properties
                IPInterfaceProperties nicProperties = adapter.GetIPProperties();
                // Adapter name
                output += string.Format(adapter.Description + "\n");
                // Dashes to indent, then adapter name underline
                output += string.Format(string.Empty.PadLeft(adapter.Description.Length, '=') + "\n");
                // Interface Type
                output += string.Format("  Interface type .......................... : {0}\n", adapter.NetworkInterfaceType);
                // Physical Address (MAC)
                output += string.Format("  Physical Address ........................ : {0}\n",
                    adapter.GetPhysicalAddress().ToString());
                // Other technical data...
                output += string.Format("  Is receive only.......................... : {0}\n", adapter.IsReceiveOnly);
                output += string.Format("  Multicast................................ : {0}\n", adapter.SupportsMulticast);
                output += string.Format("\n");
            }
            return output;
        }

        /// <summary>
        /// Launch an external application
        /// </summary>
        public static void LaunchExternalApp(string AppFileName, string Arguments = "", string WorkingDir = "")
        {
            try
            {
                Process IOServerSetupCfgProcess = new Process();
                IOServerSetupCfgProcess.StartInfo.FileName = AppFileName;
                IOServerSetupCfgProcess.StartInfo.Arguments = Arguments;
                IOServerSetupCfgProcess.StartInfo.WorkingDirectory = WorkingDir;
                // CreateNoWindow is ignored while UseShellExecute keeps its default of true, so a
                // windowed program still shows its window.
                IOServerSetupCfgProcess.StartInfo.CreateNoWindow = true;
                IOServerSetupCfgProcess.Start();
            }
            catch (Exception exc)
            {
                // The original exception becomes only text in the message and is not kept as
                // InnerException, so its type and stack trace are lost.
                throw new Exception(string.Format("TSystemUtils.LaunchExternalApp(): Exception: \nFailed to launch file '{0} {1}'\n{2}\n{3}",
                    AppFileName, Arguments, exc.Message, exc.InnerException));
            }
        }

        /// <summary>
        /// Launches an external browser application with a specified URL pattern.
        /// </summary>
        public static void LaunchWebBrowser(string TargetURL)
        {
            try
            {
                // With the default UseShellExecute of true, the URL opens in the program
                // associated with its scheme.
                Process.Start(TargetURL);
            }
            catch (Win32Exception win32Exc)
            {
                // -2147467259 is the generic E_FAIL HRESULT; any other Win32Exception is swallowed
                // without a message.
                if (win32Exc.ErrorCode == -2147467259)
                    System.Windows.Forms.MessageBox.Show(win32Exc.Message);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// The signature matches a WPF Hyperlink.RequestNavigate handler, so it can be wired up
        /// directly in XAML.
        /// </summary>
        public static void LaunchWebBrowser(object sender, RequestNavigateEventArgs e)
        {
            TSystemUtils.LaunchWebBrowser(e.Uri.ToString());
        }

        /// <summary>
        /// Launches an external email application with a specified email address.
        /// </summary>
        public static void LaunchEmailClient(string TargetEmailAddress)
        {
            try
            {
                // The address goes in as given; characters such as '?' or '&' are read as part of
                // the mailto URI.
                Process.Start(string.Format("mailto:{0}", TargetEmailAddress));
            }
            catch (Win32Exception win32Exc)
            {
                if (win32Exc.ErrorCode == -2147467259)
                    System.Windows.Forms.MessageBox.Show(win32Exc.Message);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Allows command-line parameters to be passed into any external application
        /// </summary>
        /// <param name="AppFileName">The external executable application file name</param>
        /// <param name="Arguments">Command-line arguments space delimited i.e. "-arg1 -arg2 -arg3 ... -arg4"</param>
        public static void LaunchCommandLineApp(string AppFileName, string Arguments)
        {
            ProcessStartInfo cmdLineAppInfo = new ProcessStartInfo();
            cmdLineAppInfo.FileName = AppFileName;
            cmdLineAppInfo.Arguments = Arguments;
            cmdLineAppInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdLineAppInfo.CreateNoWindow = false;
            // UseShellExecute must be false to start the executable directly; this waits until it
            // exits and ignores every failure.
            cmdLineAppInfo.UseShellExecute = false;
            try
            {
                using (Process exeProcess = Process.Start(cmdLineAppInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
            }
        }

        public static void LaunchWindowsExplorer(string DefaultPath)
        {
            Process.Start(DefaultPath);
        }

        public static void OpenTextFileInEditor(string txtFilename)
        {
            Process.Start(txtFilename);
        }

        public static void OpenMicrosoftWord(string WordFileName)
        {
            var startInfo = new ProcessStartInfo();
            // The bare executable name is resolved by the shell's app paths lookup; an unquoted
            // file name containing spaces splits into several arguments.
            startInfo.FileName = "WINWORD.EXE";
            startInfo.Arguments = string.Format("\"{0}\"", WordFileName);
            Process.Start(startInfo);
        }

        /// <summary>
        /// Opens the target PDF file with its associated viewer.
        /// </summary>
        /// <param name="aPDFFileName">The PDF file to open.</param>
        private void OpenPDFFile(string aPDFFileName)
        {
            try
            {
                LaunchExternalApp(aPDFFileName);
            }
            catch
            {
            }
        }

        public static void SearchInGoogle(string term)
        {
            // The term is not URL-encoded, so '&' or '#' in it changes the query.
            Process.Start("http://google.com/search?q=" + term);
        }

        public static bool GetMap(string anAddress, TMapProvider aMapProvider = TMapProvider.Google)
        {
            string url;

            switch (aMapProvider)
            {
                // The base URL ends in the query parameter name; the '=' and the address are
                // appended below.
                case TMapProvider.Google: url = "http://maps.google.com/maps?f=q&source=s_q&hl=en&geocode=&q"; break;
                case TMapProvider.OpenStreeMap: url = "http://nominatim.openstreetmap.org/search?polygon=1&addressdetails=1&q"; break;
                default: url = "http://maps.google.com/maps?f=q&source=s_q&hl=en&geocode=&q"; break;
            }

            string urlAddress = "";
            // Only an empty address is refused; a null address passes this check and is formatted
            // as empty text.
            if (anAddress != string.Empty)
            {
                // The address is appended without URL encoding, e.g. "1 Main St" becomes "...&q=1
                // Main St".
                urlAddress = string.Format("{0}={1}", url, anAddress);
                LaunchWebBrowser(urlAddress);
                return true;
            }
            else return false;
        }

        public static bool IsProcessRunning(string aProcessName)
        {
            // The name is matched without the ".exe" extension; each matching process also has its
            // memory and CPU figures printed to the console.
            Process[] ttRoomSelectionProcesses = Process.GetProcessesByName(aProcessName);
            foreach (Process prc in ttRoomSelectionProcesses)
            {
                Console.WriteLine("Current physical memory : " + prc.WorkingSet64);
                Console.WriteLine("Total processor time... : " + prc.TotalProcessorTime);
                Console.WriteLine("Virtual memory size.... : " + prc.VirtualMemorySize64);
            }
            return ttRoomSelectionProcesses.Length != 0;
        }

        public static int GetCurrentProcessID()
        {
            return Process.GetCurrentProcess().Id;
        }

        public static int GetProcessID(string aProcessName, string aProcessMainWindowTitleSubstring)
        {
            // Returns 0 when no process matches, or when no matching process has a main window
            // title containing the substring.
            int aProcessID = 0;
            Process[] ttCurrentAppProcesses = Process.GetProcessesByName(aProcessName);

            foreach (Process process in ttCurrentAppProcesses)
            {
                // Processes without a main window have an empty title, so they match only an empty
                // substring.
                if (process.MainWindowTitle.Contains(aProcessMainWindowTitleSubstring))
                {
                    aProcessID = process.Id;
                    break;
                }
                else
                    aProcessID = 0;
            }

            return aProcessID;
        }

        /// <summary>
        /// Gets name of the application.
        /// </summary>
        /// <returns>
        /// The application name, if it is able to resolve it.
        /// </returns>
        public static string GetApplicationName()
        {
            string retVal = string.Empty;

            try
            {
                // Throws when there is no WPF Application or MainWindow is null; the catch turns
                // that into an empty string.
                retVal = System.Windows.Application.Current.MainWindow.GetType().Assembly.GetName().Name;
                if (string.IsNullOrEmpty(retVal))
                    retVal = string.Empty;
            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the path of the program's own config file.
        /// </summary>
        public static string GetApplicationConfigurationFileName()
        {
            return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        }

        /// <summary>
        /// Gets the handle of the Process in which this function is called (current app)
        /// </summary>
        /// <returns>The value of this.Handle of this thread's current process</returns>
        public static IntPtr GetApplicationHandle()
        {
            try
            {
                return Process.GetCurrentProcess().Handle;
            }
            catch
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Brings an external application to the 'foreground' in Windows.
        /// </summary>
        /// <param name="aProcessMainWindowTitle">The main window title of the application's process to bring to the front</param>
        public static void BringProcessToFront(string aProcessMainWindowTitle)
        {
            // FindWindow with a null class matches the whole window title exactly, not a
            // substring.
            IntPtr winHandle = FindWindow(null, aProcessMainWindowTitle);
            if (winHandle == IntPtr.Zero)
                return;
            else
                SetForegroundWindow(winHandle);
        }

        /// <summary>
        /// Brings an external application to the 'foreground' in Windows.
        /// </summary>
        /// <param name="aProcessID">The n=process instance's Id</param>
        public static void BringProcessToFront(int aProcessID)
        {
            string msg = "";
            Process processInst = null;
            try
            {
                processInst = Process.GetProcessById(aProcessID);
            }
            catch (InvalidOperationException)
            {
                // These messages are built but never shown or returned; a missing process leaves
                // processInst null, so nothing happens.
                msg = string.Format("The process's Id property has not been set, or there is no process associated with this Process object.");
            }
            catch (PlatformNotSupportedException)
            {
                msg = string.Format("The platform is Windows 98 or Windows Millennium Edition (Windows Me); set the ProcessStartInfo.UseShellExecute property to false to access this property on Windows 98 and Windows Me.");
            }
            catch (Exception exc)
            {
                msg = string.Format("{0}: {1}", exc.InnerException, exc.Message);
            }

            // A process without a visible main window has a zero handle, so it cannot be raised.
            if (processInst != null && processInst.MainWindowHandle != IntPtr.Zero)
                SetForegroundWindow(processInst.MainWindowHandle);
        }

        /// <summary>
        /// Brings an external application to the 'foreground' in Windows.
        /// </summary>
        /// <param name="aProcessName">The main window title of the application's process to bring to the front</param>
        public static void BringProcessToFront(string aProcessName, string aProcessMainWindowTitleSubstring)
        {
            Process[] CurrentAppProcesses = Process.GetProcessesByName(aProcessName);
            foreach (Process process in CurrentAppProcesses)
            {
                if (process.MainWindowTitle.Contains(aProcessMainWindowTitleSubstring))
                {
                    if (process.MainWindowHandle != IntPtr.Zero)
                    {
                        // A minimized window must be restored first; otherwise setting it to the
                        // foreground would leave it minimized.
                        if (IsIconic(process.MainWindowHandle))
                        {
                            //set the window to windowed mode, so we can bring it to foreground
                            ShowWindowAsync(process.MainWindowHandle, SW_RESTORE);
                        }
                        SetForegroundWindow(process.MainWindowHandle);
                    }
                    // Stops after the first process whose title matches, even if its window handle
                    // is zero.
                    break;
                }
            }
        }

        /// <summary>
        /// Kills a process given it's process id
        /// </summary>
        /// <param name="aProcessID">The unique process id for a given process instance</param>
        public static void KillProcess(int aProcessID)
        {
            string msg = "";
            Process processInst = null;
            try
            {
                processInst = Process.GetProcessById(aProcessID);
                // Kill is asynchronous, so waiting keeps the process from still running when this
                // method returns; any failure is swallowed.
                processInst.Kill();
                processInst.WaitForExit();
            }
            catch (InvalidOperationException)
            {
                msg = string.Format("The process's Id property has not been set, or there is no process associated with this Process object.");
            }
            catch (PlatformNotSupportedException)
            {
                msg = string.Format("The platform is Windows 98 or Windows Millennium Edition (Windows Me); set the ProcessStartInfo.UseShellExecute property to false to access this property on Windows 98 and Windows Me.");
            }
            catch (Exception exc)
            {
                msg = string.Format("{0}: {1}", exc.InnerException, exc.Message);
            }
        }
    }
}
