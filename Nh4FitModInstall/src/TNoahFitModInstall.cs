/*
 * Registers or removes a fitting module in Noah based on command-line arguments, logging each step
 * to a text file and reporting failures in message boxes. Execute is the entry point: it confirms
 * Noah is present and creates the installer object through InitializeModServer. GetParams then
 * parses the arguments into the public param fields and chooses the operation, and InstallModule
 * or UninstallModule passes those fields to the installer object. Because those fields are the
 * shared state, they must hold final values before either operation runs, whether GetParams or a
 * caller sets them. NoahCallback connects to Noah's module interface to check, after an uninstall,
 * that the module ID is gone, and it relays Noah's callback notifications as events.
 * GetNoahVersion reads the installed version from the registry independently of the rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using JALTENIX.App.Logging;
using JALTENIX.App.Noah;


namespace Noah4.FitMod.Install
{
    ///<summary>
    /// Installs or uninstalls a fitting module in Noah, driven by command line arguments.
    ///</summary>
    public class TNoahFitModInstall
    {
        /// <summary>
        /// Created once by the field initializer and replaced by InitializeModServer, so the
        /// registration calls always go through the instance built there.
        /// </summary>
        private TNoah4App NoahAppInstaller = new TNoah4App();

        // Initial program state. Install, Uninstall, or just Help.
        private TParamOperation paramOperation = TParamOperation.Install; 

        ///<summary>Constants that contain the CLI strings.</summary>
        private const string rsUsage = "Usage";
        /// <summary>
        /// Help texts that ShowUsage places after each option name in its message box.
        /// </summary>
        private const string rsDescription = "Description";
        private const string rsUsageComment = "This application installs the specified fitting module to work with Noah 4.0 ";
        private const string rsOptions = "Options";
        private const string rsExample = "Example";

        private const string rsManufCode = "Manufacturer code (assigned by PRIVEVEX). ";
        private const string rsManufName = "Manufacturer name (used in Windows Registry). ";
        private const string rsModuleCode = "Module code (assigned by Manufacturer). ";
        private const string rsModuleName = "Module name (displayed in Fitting Module seletion). ";
        private const string rsModuleExeFile = "Filename of fitting module executable. ";
        private const string rsModuleHlpFile = "Filename of fitting module help file. ";
        private const string rsModuleLogoDLL = "Filename of fitting module logo. ";
        private const string rsModuleTargetPath = "Target path for the module (including ModuleExeFile, ModuleHelpFile, and ModuleLogoFile). \n\r" +
                                                  "If not included, a default path is used.";
        private const string rsShowMesg = "Show messages (optional). ";
        private const string rsWriteLog = "Write log in C:\\WINDOWS\\TEMP\\dbupglog.txt (optional). ";
        private const string rsNoOptions = "If no options are included, it will start in Interactive Mode. ";

        private const string rsReason = "Reason";
        private const string rsInstall = "Install the specified fitting module. ";
        private const string rsUninstall = "Uninstall the specified fitting module. ";

        /// <summary>
        /// The values below are defaults used whenever an option is missing from the command line.
        /// GetParams overwrites a field only when its option is followed by a value.
        /// </summary>
        public string paramManufName = "Welnedor";
        public short paramManufCode = 44;
        public string paramModuleName = "Welnedor ezFIT 2016";
        public short paramModuleCode = 2;
        public string paramModuleExeFile = "ezfit.exe";
        public string paramModuleHelpFile = "UserDoc.CHM";
        public string paramModuleLogoFile = "Noah4.FitMod.Logo.dll";
        /// <summary>
        /// Defaults to the folder of the running executable. Only --moduletargetpath or
        /// --targetpath changes it, and neither option counts toward the parameter totals in
        /// GetParams.
        /// </summary>
        public string paramTargetAppPath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Set only by --showmesg. It controls only the parameter summary box in GetParams; error
        /// boxes appear whether it is set or not.
        /// </summary>
        private bool MessagesEnabled = false;
	
        /// <summary>
        /// Entry point of the installer. Checks that Noah is installed, parses the
        /// command line arguments and installs or uninstalls the fitting module.
        /// </summary>
        /// <param name="mArgs"></param>
        /// 
        public void Execute(string[] mArgs)
        {

            // The work runs in three gates: Noah present, installer object created, then
            // arguments. Each failed gate logs and shows a box, and later steps are skipped. With
            // an empty argument array nothing runs between the Start and End log lines.
            TAppLog.LogMessage("FitModInstall.Execute", "Start.", "noahinstall.txt");
            
            // First, make sure Noah is installed.
            if (TNoah4App.IsNoahInstalled())
            { // Initialize the ModServer.
                // InitializeModServer returns false only if constructing the installer object
                // throws.
                TAppLog.LogMessage("FitModInstall.Execute", "Calling InitializeModServer()...", "noahinstall.txt");
                if (InitializeModServer())
                { // Check Command Line Arguments.
                    TAppLog.LogMessage("FitModInstall.Execute", "Checking Command Line Args...", "noahinstall.txt");
                    // An argument count above zero means non-interactive mode, and the whole
                    // outcome then depends on GetParams.
                    if (mArgs.Length > 0)
                    {
                        TAppLog.LogMessage("FitModInstall.Execute", "Starting Non-interactive CLI Mode...", "noahinstall.txt");

                        TAppLog.LogMessage("FitModInstall.Execute", "Calling GetParams()...", "noahinstall.txt");
                        // On true, paramOperation and the param fields hold the parsed values. On
                        // false, the fields may already be partly overwritten, and ShowUsage
                        // prints them in its examples.
                        if (GetParams(mArgs))
                        {
                            TAppLog.LogMessage("FitModInstall.Execute", "Got CLI parameters.", "noahinstall.txt");
                            // ++++++++++++++++++++++++
                            // Go to appropriate state.
                            switch (paramOperation)
                            {
                                // The boolean result of InstallModule and UninstallModule is not
                                // inspected here; success or failure is visible only in the log
                                // and in any error boxes.
                                case TParamOperation.Install:
                                    TAppLog.LogMessage("FitModInstall.Execute", "Calling InstallModule()...", "noahinstall.txt");
                                    if (TNoah4App.IsNoahInstalled())
                                        InstallModule();
                                    break;
                                case TParamOperation.Uninstall:
                                    TAppLog.LogMessage("FitModInstall.Execute", "Calling UninstallModule()...", "noahinstall.txt");
                                    if (TNoah4App.IsNoahInstalled())
                                        UninstallModule();
                                    break;
                                // Reached only if paramOperation holds a value other than Install
                                // or Uninstall. GetParams only ever assigns those two.
                                default:
                                    TAppLog.LogMessage("FitModInstall.Execute", "Calling ShowUsage()...", "noahinstall.txt");
                                    ShowUsage();
                                    break;
                            }
                        }
                        else
                        {
                            TAppLog.LogMessage("FitModInstall.Execute", "Cannot get CLI parameters.", "noahinstall.txt");
                            TAppLog.LogMessage("FitModInstall.Execute", "Calling ShowUsage()...", "noahinstall.txt");
                            ShowUsage();
                        } // END GetParams()
                    }
                } // END if (InitializeModServer()).
                else
                {
                    // Text shown here matches the log entry so that the box and the log read the
                    // same.
                    TAppLog.LogMessage("FitModInstall.Execute", "Failed to initialize Noah Fitting Module Installer.  No execution was performed.", "noahinstall.txt");
                    MessageBox.Show("Failed to initialize Noah Fitting Module Installer.  No execution was performed.", "Fitting Module Installation",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                TAppLog.LogMessage("FitModInstall.Execute", "Noah is not installed. No execution was performed.", "noahinstall.txt");
                MessageBox.Show("Noah is not installed. No execution was performed.", "Fitting Module Installation",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The separator line marks the boundary between runs, since every run appends to the
            // same log file.
            TAppLog.LogMessage("FitModInstall.Execute", "End. \n======================================\n", "noahinstall.txt");
        } // END Execute.

        /// ======================================
        /// InitializeModServer()
        /// ======================================
        private bool InitializeModServer()
        {
            // Stays false unless the constructor below completes without throwing.
            bool result = false;
            TAppLog.LogMessage("FitModInstall.InitializeModServer", "Start.", "noahinstall.txt");
            try
            {
                TAppLog.LogMessage("FitModInstall.InitializeModServer", "NoahAppInstaller initialization.", "noahinstall.txt");
                // Any exception from the constructor lands in the catch. There it is logged in
                // full and shown with its source and message.
                NoahAppInstaller = new TNoah4App();
                if (NoahAppInstaller != null) result = true;            
            }
            catch (Exception Ex)
            {
                TAppLog.LogMessage("FitModInstall.InitializeModServer", "Failed to initialize NoahAppInstaller.", "noahinstall.txt");
                TAppLog.LogException("FitModInstall.InitializeModServer", Ex, "noahinstall.txt");

                MessageBox.Show(String.Format("InitializeModServer() Error: {0} {1}", Ex.Source, Ex.Message), "Fitting Module Uninstallation",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            } // END ModServer init.

            TAppLog.LogMessage("FitModInstall.InitializeModServer", "End.", "noahinstall.txt");
            return result;
        } // END InitializeModServer()

        /// ======================================
        /// GetParams(Params)
        /// ======================================
        /// Parses Params and plugs values into module parameters.
        //  --ManufName <string> --ModuleName <string>  --ManufCode <###> --ModuleCode <###>
        private bool GetParams(string[] Params)
        {   // Update parameters from command line.
            // Two counters track how many required options were seen for each operation. Success
            // needs exactly 8 for install or exactly 3 for uninstall.
            TAppLog.LogMessage("FitModInstall.GetParams", "Start.", "noahinstall.txt");
            int ReqToInstall = 0;
            int ReqToUninstall = 0;
            string param;
            int i; 
            // Options are matched one token at a time and their values are read from the next
            // token without advancing i. The value token is therefore visited on the next pass
            // and, unless it equals an option name, falls through to default.
            for (i = 0; i < Params.Length ; i++)
	        {
                // Lowercasing affects only option matching. Values are read from Params[i + 1]
                // with their original case.
                param = Params[i].ToLower();
               
                switch (param)
                {
                    // Whichever of --install or --uninstall appears last decides paramOperation,
                    // regardless of which counter later passes the test.
                    case "--install":
                        paramOperation = TParamOperation.Install;
                        ReqToInstall++;
                        break;
                    case "--uninstall":
                        paramOperation = TParamOperation.Uninstall;
                        ReqToUninstall++;
                        break;
                    // Counts toward both operations, because both install and uninstall need the
                    // manufacturer code.
                    case "--manufcode":
                    case "--mfc":
                            // If the option is the last argument, it has no value and is ignored
                            // without counting.
                            if (Params.Length > i + 1) 
                            {
                                // Input like "abc" or "40000" does not parse, so GetParams
                                // returns false and Execute shows the usage.
                                short parsedManufCode;
                                if (!Int16.TryParse(Params[i+1], out parsedManufCode)) return false;
                                paramManufCode = parsedManufCode;
                                ReqToInstall ++;
                                ReqToUninstall ++;
                            }
                        break;
                    case "--manufname":
                    case "--mfn":
                            if (Params.Length > i + 1) 
                            {
                                paramManufName = Params[i+1];
                                ReqToInstall ++;
                            }
                        break;
                    case "--modulecode":
                    case "--modc":
                            if (Params.Length > i + 1) 
                            {
                                short parsedModuleCode;
                                // Same rule as the manufacturer code: the value must fit a signed
                                // 16-bit integer (-32768 to 32767), otherwise GetParams fails
                                // immediately.
                                if (!Int16.TryParse(Params[i + 1], out parsedModuleCode)) return false;
                                paramModuleCode = parsedModuleCode;
                                ReqToInstall ++;
                                ReqToUninstall ++;
                            }
                        break;
                    case "--modulename":
                    case "--modn":
                            if (Params.Length > i + 1) 
                            {
                                paramModuleName = Params[i + 1];
                                ReqToInstall ++;
                            }
                        break;
                    case "--moduleexefile":
                    case "--modexe":
                            if (Params.Length > i + 1) 
                            {
                                paramModuleExeFile = Params[i + 1];
                                ReqToInstall ++;
                            }
                        break;
                    case "--modulehelpfile":
                    case "--modhlp":
                            if (Params.Length > i + 1) 
                            {
                                paramModuleHelpFile = Params[i + 1];
                                ReqToInstall ++;
                            }
                        break;
                    case "--modulelogofile":
                    case "--modlogo":
                            if (Params.Length > i + 1) 
                            {
                                paramModuleLogoFile = Params[i + 1];
                                ReqToInstall ++;
                            }
                        break;
                    // The target path is optional. It is stored but adds to neither counter, so it
                    // never affects whether parsing succeeds.
                    case "--moduletargetpath":
                    case "--targetpath":
                            if (Params.Length > i + 1) 
                            {
                                paramTargetAppPath = Params[i + 1];
                            }
                        break;
                    case "--showmesg":
                            MessagesEnabled = true;
                        break;
                    // Accepted so it does not count as an unknown token, but it sets nothing;
                    // logging happens regardless.
                    case "--writelog":
                        break;
                    default:
                        break;
                }

                // Logs the lowercased token, so value arguments appear in lowercase here even
                // though the stored fields keep their case.
                TAppLog.LogMessage("FitModInstall.GetParams", string.Format("Param[{0}] = [{1}]", i, param), "noahinstall.txt");

            } // END NEXT i loop.

            // Install needs --install plus the seven install values (codes, names and three file
            // names), which makes 8. Uninstall needs --uninstall plus the two codes, which makes
            // 3.
            TAppLog.LogMessage("FitModInstall.GetParams", string.Format("Params ReqToInstall == {0} of 8, ReqToUninstall == {1} of 3", ReqToInstall, ReqToUninstall), "noahinstall.txt");

            // Return true if enough params were found.
            if (ReqToInstall == 8 || ReqToUninstall == 3)
            {
                // Codes are zero-padded to three digits. For example, a manufacturer code of 7
                // prints as "007".
                string mesg = "\n\r" +
                    String.Format("Manufacturer................. : {0:000} = {1} \n\r", 
                    paramManufCode, paramManufName) +
                    String.Format("Module....................... : {0:000} = {1} \n\r", 
                    paramModuleCode, paramModuleName) +
                    String.Format("paramModuleExeFile........... : {0}, paramModuleHelpFile={1}, ModuleLogoFile={2} \n\r", 
                    paramModuleExeFile, paramModuleHelpFile, paramModuleLogoFile) +
                    String.Format("Module Target Path (optional) : {0} \n\r", paramTargetAppPath);

                // The summary box appears only with --showmesg, but the same text is always
                // written to the log.
                if (MessagesEnabled) MessageBox.Show(mesg);
                TAppLog.LogMessage("FitModInstall.GetParams", mesg, "noahinstall.txt");
                TAppLog.LogMessage("FitModInstall.GetParams", "End. Success!", "noahinstall.txt");
                return true;    // Number of params is sufficient.
            }
            else
            {
                TAppLog.LogMessage("FitModInstall.GetParams", "End. Failed. Not enough parameters.", "noahinstall.txt");
                return false;   // Insufficient params.
            }

        } // END GetParams(cmd)
        
  
        // ======================================
        // ShowUsage
        // ======================================
        // Displays an info box of the valid command line arguments.
        private void ShowUsage()
        {
            // The uppercased executable name, without its folder, heads each usage line and each
            // example.
            string ExeToUpper = Path.GetFileName(Application.ExecutablePath).ToUpper();

            // One message box holds the syntax for both operations, the option descriptions and
            // two examples. Doubled braces in the formats produce literal braces, so a code of 7
            // appears as {007}. The examples use the current field values rather than fixed
            // samples.
            MessageBox.Show(
                    string.Format("USAGE: \n\r {0} \n\r", ExeToUpper) +
                    " --Install \n\r" +
                    " --{ManufCode|mfc} <num> --{ManufName|mfn} <string> \n\r" +
                    " --{ModuleCode|modc} <num> --{ModuleName|modn} <string> \n\r" +
                    " --{ModuleExeFile|modexe}} <string> \n\r" +
                    " --{ModuleHelpFile|modhlp} <string> \n\r" +
                    " --{ModuleLogoFile|modlogo} <string> \n\r" +
                    string.Format(" [--showmesg] \n\r\n\r {0} \n\r", ExeToUpper) +
                    " --Uninstall \n\r" +
                    " --{ManufCode|mfc} <num> \n\r" +
                    " --{ModuleCode|modc} <num> \n\r" +
                    " [--showmesg] \n\r \n\r" +
                    String.Format("Description:  \n\r {0} \n\r\n\r", rsUsageComment) +
                    String.Format("{0} \n\r", rsOptions) +
                    String.Format(" --Install \t\t{0}\n\r", rsInstall) +
                    String.Format(" --Uninstall \t\t{0}\n\r", rsUninstall) +
                    String.Format(" --ManufCode \t\t{0}\n\r", rsManufCode) +
                    String.Format(" --ManufName \t\t{0}\n\r", rsManufName) +
                    String.Format(" --ModuleCode \t\t{0}\n\r", rsModuleCode) +
                    String.Format(" --ModuleName \t\t{0}\n\r", rsModuleName) +
                    String.Format(" --ModuleExeFile \t\t{0}\n\r", rsModuleExeFile) +
                    String.Format(" --ModuleHelpFile \t\t{0}\n\r", rsModuleHlpFile) +
                    String.Format(" --ModuleLogoFile \t{0}\n\r", rsModuleLogoDLL) +
                    String.Format(" --ModuleTargetPath \t{0}\n\r", rsModuleTargetPath) +
                    String.Format(" --ShowMesg \t\t{0}\n\r", rsShowMesg) +
                    "\n\r" +
                    String.Format("{0} \n\r", rsNoOptions) +
                    String.Format("{0} 1: \n\r {1}", rsExample, ExeToUpper) +
                    " --Install \n\r" +
                    String.Format(" --ManufCode {{{0:000}}} --ManufName {{{1}}}", paramManufCode, paramManufName) +
                    String.Format(" --ModuleCode {{{0:000}}} --ModuleName {{{1}}} ", paramModuleCode, paramModuleName) +
                    String.Format(" --ModuleExeFile '{0}' --ModuleHelpFile '{1}' ", paramModuleExeFile, paramModuleHelpFile) +
                    String.Format(" --ModuleLogoFile '{0}'", paramModuleLogoFile) +
                    "\n\r\n\r" +
                    String.Format("{0} 2: \n\r {1}", rsExample, ExeToUpper) +
                    " --Uninstall" +
                    String.Format(" --ManufCode {0:000}", paramManufCode) +
                    String.Format(" --ModuleCode {0:000} ", paramModuleCode)
                );

        } // ShowUsage


        ///    ------------------------------------
        ///    INSTALLER METHODS
        ///    ------------------------------------
        /// ======================================
        /// InstallModule()
        /// ======================================
        /// 
        public bool InstallModule()
        {   // Installs the module in Noah.
            // Returns true if success.
            // Returns false if failed.
            TAppLog.LogMessage("FitModInstall.InstallModule", "Start.", "noahinstall.txt");
            // Stays false if registration throws or returns false.
            bool result = false;
            try
            { 
                TAppLog.LogMessage("FitModInstall.InstallModule", 
                                    String.Format("Calling RegisterModuleInNoah(\n  " +
                                                    "paramManufCode={0}, \n  paramModuleCode={1}, \n  paramModuleName={2}, \n  TNoahModuleCategory.Fitting, \n  " +
                                                    "paramModuleExeFile={3}, \n  paramModuleHelpFile={4}, \n  paramModuleLogoFile={5}, \n  paramTargetAppPath={6}\n)...", 
                                                    paramManufCode, paramModuleCode, paramModuleName, paramModuleExeFile, paramModuleHelpFile, paramModuleLogoFile, paramTargetAppPath),
                                    "noahinstall.txt");

                // Passes every parsed field, with the category fixed to Fitting. The result is
                // whatever the installer object reports.
                result = NoahAppInstaller.RegisterModuleInNoah(paramManufCode, paramModuleCode, paramModuleName, TNoahModuleCategory.Fitting,
                                                                paramModuleExeFile, paramModuleHelpFile, paramModuleLogoFile, paramTargetAppPath);

                if (result)
                    TAppLog.LogMessage("FitModInstall.InstallModule", "Fitting Module was registered with Noah 4.", "noahinstall.txt");
                else
                    TAppLog.LogMessage("FitModInstall.InstallModule", "Fitting Module failed to register with Noah 4.", "noahinstall.txt");
            }
            catch (Exception Ex)
            {
                TAppLog.LogException("FitModInstall.InstallModule", Ex, "noahinstall.txt");
                // The error box has no title or icon, unlike the other error boxes in this class.
                MessageBox.Show(String.Format("InstallModule() Error: {0} {1}", Ex.Source, Ex.Message));
            }
            TAppLog.LogMessage("FitModInstall.InstallModule", "End.", "noahinstall.txt");
            return result;
        } // END InstallModule().


        /// ======================================
        /// UninstallModule()
        /// ======================================
        /// 
        public bool UninstallModule()
        {   // Returns true if success. (Module does not exist in Noah).
            // Returns false if failed. (Module already still in Noah).
            TAppLog.LogMessage("FitModInstall.UninstallModule", "Start.", "noahinstall.txt");
            // Stays false if either step fails or any exception is caught.
            bool result = false;
            try
            {
                // Success requires both steps. The existence check runs only after unregistering
                // reports true, because && short-circuits, and it must then report the module
                // absent. It creates a fresh NoahCallback, which builds its own module interface
                // object.
                result = NoahAppInstaller.UnregisterFromNoah(paramManufCode, paramModuleCode) &&
                         !new NoahCallback().DoesModuleExist(paramManufCode, paramModuleCode);

                if (result)
                    TAppLog.LogMessage("FitModInstall.UninstallModule", "Fitting Module was unregistered from Noah 4.", "noahinstall.txt");
                else
                    TAppLog.LogMessage("FitModInstall.UninstallModule", "Fitting Module failed to unregister from Noah 4.", "noahinstall.txt");

            }
            catch (FileNotFoundException FEx)
            {
                // Missing-assembly errors go to a separate log file and show no box. When the
                // message names that client assembly, only its text is logged instead of the full
                // exception entry.
                if (FEx.Message.Contains("NOAHClientCore"))
                    TAppLog.LogMessage("FitModInstall.UninstallModule", FEx.ToString(), "JALTENIX.NoahApp.log.txt");
                else
                    TAppLog.LogException("FitModInstall.UninstallModule", FEx, "JALTENIX.NoahApp.log.txt");
            }
            catch (Exception Ex)
            {
                // Any other failure, including exceptions from DoesModuleExist other than
                // InvalidOperationException, is logged and shown with its type.
                TAppLog.LogException("FitModInstall.UninstallModule", Ex, "noahinstall.txt");
                MessageBox.Show(
                    String.Format("FitModInstall.UninstallModule() Error: {0}, {1}. {2}", Ex.Source, Ex.GetType(), Ex.Message),
                    "Fitting Module Uninstallation",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            TAppLog.LogMessage("FitModInstall.UninstallModule", "End.", "noahinstall.txt");
            return result;
        } // END UninstallModule().


        // ======================================
        //  GetNoahVersion
        // ======================================
        // Returns the version of Noah.
        public string GetNoahVersion()
        {
            // Noah 4 and older installs keep their version under different registry keys, and both
            // are tried.
            string RegKeyV3 = string.Format("{0}{1}", "HKEY_LOCAL_MACHINE", 
                                                        @"\SOFTWARE\PRIVEVEX\InstallationInfo\NOAH Engine");
            string RegKeyV4 = string.Format("{0}{1}", "HKEY_LOCAL_MACHINE",
                                                        @"\SOFTWARE\PRIVEVEX\Installationinfo\Noah\v4");
            string LResult = "0";

            // On a 64-bit OS the keys are read from the Wow6432Node branch instead.
            if (Environment.Is64BitOperatingSystem)
            {
                RegKeyV3 = string.Format("{0}{1}", "HKEY_LOCAL_MACHINE",
                                                            @"\SOFTWARE\Wow6432Node\PRIVEVEX\InstallationInfo\NOAH Engine");
                RegKeyV4 = string.Format("{0}{1}", "HKEY_LOCAL_MACHINE",
                                                            @"\SOFTWARE\Wow6432Node\PRIVEVEX\Installationinfo\Noah\v4");
            }
            
            // Extract Version number of Noah from the Windows Registry.
            if (Registry.GetValue(RegKeyV4, "Version", "") != null)
            {
                // Registry.GetValue returns null when the key is missing, so the test above checks
                // that the key exists. If the key exists but has no Version value, the default "0"
                // is returned.
                LResult = string.Format("{0}", Registry.GetValue(RegKeyV4, "Version", "0"));
            }
            else
                if (Registry.GetValue(RegKeyV3, "Major", "") != null)
                {
                    // Older installs store the version as separate Major and Minor values, joined
                    // with a dot. For example, Major 3 and Minor 1 give "3.1".
                    LResult = string.Format("{0}.{1}",
                                                Registry.GetValue(RegKeyV3, "Major", "0"),
                                                Registry.GetValue(RegKeyV3, "Minor", "0")
                                                );
                }
                else
                {   // It's neither v4 or v3
                    // Neither key exists, so "0.0" is returned. Callers can compare against it to
                    // detect that no version was found.
                    LResult = "0.0"; // Default value. v0.0
                }

            // Every path ends here, so each lookup result, including the default, is logged.
            TAppLog.LogMessage("FitModInstall.GetNoahVersion", string.Format("NoahVersion = {0}", LResult), "noahinstall.txt");
            return LResult;
        } // END GetNoahVersion()

        //   ======================================
        //   END Installer METHODS
        //   ======================================


    } // END TNoahFitModInstall

    /// <summary>
    /// Noah Callback class for responding to Noah callback events.
    /// </summary>
    class NoahCallback : Privevex.Noah.Modules.ICallbackHandler
    {

        /// ===========================================
        /// Noah Callback Events
        /// ===========================================
        #region Noah Callback Events

        public delegate void OnNoahDisconnectedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The three Event methods in this region copy the same pattern: each raises its event only
        /// when a handler is attached, passing this class as sender and empty EventArgs. With no
        /// subscribers, they do nothing.
        /// </summary>
        public event OnNoahDisconnectedHandler OnNoahDisconnected;
        /// <summary>
        /// NOTE: OnNoahDisconnected Event: Fires when Noah is shutting down and closing.
        /// This is an ideal place to put code to close and end the session.
        /// </summary>
        public void OnNoahDisconnectedEvent()
        {
            if (OnNoahDisconnected != null)
            {
                OnNoahDisconnected(this, new EventArgs());
            }
        }

        public delegate void OnSwitchedPatientHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Raised by OnSwitchedPatientEvent. No method in this class calls it.
        /// </summary>
        public event OnSwitchedPatientHandler OnSwitchedPatient;
        public void OnSwitchedPatientEvent() 
        { 
            if (OnSwitchedPatient != null)
            {
                OnSwitchedPatient(this, new EventArgs());
            }
        }


        public delegate void OnPatientDataUpdatedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Raised by OnPatientDataUpdatedEvent. Subscribers receive only the sender, with no
        /// patient data in the arguments.
        /// </summary>
        public event OnPatientDataUpdatedHandler OnPatientDataUpdated;
        /// <summary>
        /// Important Note: You must explicitly call ModuleAPI.Connect() 
        /// in order to receive events after the patient has been read.
        /// </summary>
        public void OnPatientDataUpdatedEvent() 
        { 
            if (OnPatientDataUpdated != null)
            {
                OnPatientDataUpdated(this, new EventArgs());
            }
        }
        #endregion
        /// ===========================================


        private Privevex.Noah.Modules.ModuleAPI _ModuleSvr = null;

        /// <summary>
        /// Each instance owns its own module interface object, created here. DoesModuleExist and
        /// GetInstalledModuleNames both use it.
        /// </summary>
        public NoahCallback()
        {
            _ModuleSvr = new Privevex.Noah.Modules.ModuleAPI();
        }

        /// <summary>
        /// Reports whether Noah accepts a connection for the given manufacturer and module. Only
        /// InvalidOperationException means "not found"; any other exception propagates to the
        /// caller.
        /// </summary>
        public bool DoesModuleExist(int Manufacturer = 12,
                                    int Module = 17)
        {
            bool result = false;
            try
            {
                // The ID puts the manufacturer in the high 16 bits and the module in the low 16.
                // For example, manufacturer 3 and module 5 give 3 × 65536 + 5 = 196613. This
                // instance is passed as the callback handler for the connection.
                _ModuleSvr.Connect((Manufacturer << 16) + Module, this);
                result = true;
            }
            catch (System.InvalidOperationException) 
            {
                // A refused connection is read as the module not being registered.
                result = false;
            }
            return result;
        } // END DoesModuleExist.

        /// <summary>
        /// This event is called when Noah wants to shut down (switch patients, shutdown, etc.).
        /// You cannot block the user from switching patients or shutting down.
        /// </summary>
        /// <returns></returns>
        public bool AcceptToDisconnect()
        {
            // Always agrees, so Noah is never held up by this handler.
            return true;
        }

        /// <summary>
        /// This event is called when Noah wants to switch a patient.
        /// You cannot block the user from switching patients.
        /// </summary>
        /// <returns></returns>
        public bool CanSwitchPatient() {  return true; }

        /// <summary>
        /// Builds a new list of display names from the module interface's Modules collection, in
        /// the order that collection yields them.
        /// </summary>
        public System.Collections.Generic.List<string> GetInstalledModuleNames()
        {
            System.Collections.Generic.List<string> ModList = new System.Collections.Generic.List<string>();
            // Converts the collection to a List only to use ForEach. An empty collection yields an
            // empty list, never null.
            _ModuleSvr.Modules.ToList<Privevex.Noah.Modules.Module>().ForEach(x => ModList.Add(x.Name));
            return ModList;
        }

    } // END NoahCallback
    
}
