using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Database;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;

namespace Tests.EzFIT
{
    /// <summary>
    /// ezFIT's code run in an application domain set up as ezFIT.exe starts: its base directory is
    /// a copy of bin/ezFIT and its configuration file the copy's ezFIT.exe.config, so the
    /// libraries, dllmaps and settings used are those of ezFIT's output, not of the tests'.
    /// </summary>
    public class EzFITOutput : MarshalByRefObject
    {
        private readonly TFittingViewModel m_FittingVM = new TFittingViewModel(new TCompanyInfo(), new ObservableCollection<TAppPermissionType>());

        /// <summary>
        /// Copies bin/ezFIT (beside the tests' output) and starts the domain in the copy.
        /// </summary>
        public static EzFITOutput Start(string aTestDirectory, out AppDomain aDomain)
        {
            string lBin = Path.GetFullPath(Path.Combine(aTestDirectory, "..", "ezFIT"));
            string lCopy = Path.Combine(Path.GetTempPath(), "ezFIT-" + Guid.NewGuid().ToString("N"));
            foreach (string lFile in Directory.GetFiles(lBin, "*", SearchOption.AllDirectories))
            {
                string lTarget = lCopy + lFile.Substring(lBin.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(lTarget));
                File.Copy(lFile, lTarget);
            }
            // Beside them this assembly, Mono's WPF stand-ins and the ARK stand-in (on Windows the real ones are installed).
            foreach (string lFile in new[] { "Tests.dll", "PresentationFramework.dll", "PresentationCore.dll", "ARK.dll" })
                File.Copy(Path.Combine(aTestDirectory, lFile), Path.Combine(lCopy, lFile));
            return StartIn(lCopy, out aDomain);
        }

        /// <summary>
        /// Starts a domain in a copy made by Start, as ezFIT started again there.
        /// </summary>
        public static EzFITOutput StartIn(string aCopy, out AppDomain aDomain)
        {
            aDomain = AppDomain.CreateDomain("ezFIT", null, new AppDomainSetup { ApplicationBase = aCopy, ConfigurationFile = Path.Combine(aCopy, "ezFIT.exe.config") });
            return (EzFITOutput)aDomain.CreateInstanceAndUnwrap("Tests", typeof(EzFITOutput).FullName);
        }

        public static void Stop(AppDomain aDomain)
        {
            string lCopy = aDomain.BaseDirectory;
            AppDomain.Unload(aDomain);
            Directory.Delete(lCopy, true);
        }

        /// <summary>
        /// Each product of the list chosen (ucInstrumentSelection.SelectInstrument) and simulated
        /// (ucFitting.SimulateInstrument); gives per product its circuit and the circuits found on
        /// the left and right ear (Unknown for none).
        /// </summary>
        public Dictionary<TProductID, TCircuitID[]> SimulateEachProduct(TCustomCompany aCompany)
        {
            Dictionary<TProductID, TCircuitID[]> lFound = new Dictionary<TProductID, TCircuitID[]>();
            foreach (TProductSpecification lProduct in new TProductSpecificationList(aCompany))
            {
                m_FittingVM.Fitting.SelectedProductIDLeft = lProduct.ProductID;
                m_FittingVM.Fitting.SelectedProductIDRight = lProduct.ProductID;
                m_FittingVM.ResetFittingSession();
                m_FittingVM.cmdSimulateInstrument(false);
                lFound[lProduct.ProductID] = new[] { lProduct.CircuitID }.Concat(CircuitsFound()).ToArray();
            }
            return lFound;
        }

        /// <summary>
        /// ucFitting.ConnectInstrument: the stored programming box, then auto-detection; gives the
        /// circuits found on the left and right ear.
        /// </summary>
        public TCircuitID[] Connect()
        {
            m_FittingVM.ResetFittingSession();
            m_FittingVM.cmdSetProgrammer((TProgInterfaceType)Enum.Parse(typeof(TProgInterfaceType), TAppSettings.GetValueFromReadWriteConfigFile("ProgrammingBox", "ezFIT")));
            m_FittingVM.cmdAutoDetectAndReadInstrument();
            TCircuitID[] lFound = CircuitsFound();
            m_FittingVM.cmdClose();
            return lFound;
        }

        /// <summary>
        /// Each circuit of the registry detected and read as TFittingModule.DetectAndRead does, on
        /// a HI-PRO box: the library the registry names, through its dllmap to the chip's stand-in.
        /// Gives the circuits that fail, with the exception's type or the results (as numbers); a
        /// library the registry does not take from beside the program counts as not found, an
        /// Ellevel library without its .dll.config as a DllNotFoundException.
        /// </summary>
        public Dictionary<TCircuitID, string> DetectEachRegistryCircuit()
        {
            Dictionary<TCircuitID, string> lFailures = new Dictionary<TCircuitID, string>();
            foreach (TSupportedCircuit lCircuit in new TSupportedCircuitList(TCustomCompany.Welnedor, new ObservableCollection<TAppPermissionType>()))
            {
                try
                {
                    if (Path.GetDirectoryName(lCircuit.FileName.Replace('\\', '/')) != AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'))
                        throw new FileNotFoundException(lCircuit.FileName);
                    // An Ellevel driver reaches its chip's library through the dllmap beside it.
                    if (lCircuit.Manufacturer == TCircuitManufCode.Ellevel && !File.Exists(lCircuit.FileName.Replace('\\', '/') + ".config"))
                        throw new DllNotFoundException(lCircuit.FileName + ".config");
                    THearingInstrument lInstrument = new THearingInstrument(lCircuit.FileName, lCircuit.ClassName, TProgInterfaceType.HiPro, TSide.Left);
                    TCircuitErrors lDetected = lInstrument.Detect(), lRead = lInstrument.Read();
                    lInstrument.Circuit.CloseProgInterface();
                    if (lDetected != TCircuitErrors.None || lRead != TCircuitErrors.None)
                        lFailures[lCircuit.ID] = string.Format("Detect {0}, Read {1}", (int)lDetected, (int)lRead);
                }
                catch (Exception ex)
                {
                    lFailures[lCircuit.ID] = ex.GetType().Name;
                }
            }
            return lFailures;
        }

        /// <summary>
        /// What the Options' SaveAppSettings stores for the database location.
        /// </summary>
        public void StoreDatabaseLocation(string aServer, string aDirectory)
        {
            TAppSettings.SetValue("DatabaseServer", aServer, "ezFIT");
            TAppSettings.SetValue("DatabaseDir", aDirectory, "ezFIT");
        }

        /// <summary>
        /// App's start (Application_Startup): the stored location becomes the connection.
        /// </summary>
        public void ApplyStoredDatabaseLocation()
        {
            string lDatabasePath = Path.Combine(TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT"), "ezfit5db.gdb");
            TFbDatabaseServerType lServerType = (TFbDatabaseServerType)Enum.Parse(typeof(TFbDatabaseServerType), TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServerType", "ezFIT"));
            TFbDatabase.UpdateConnectionString("ezFIT5DB_localhost", TAppSettings.GetValueFromReadWriteConfigFile("DatabaseServer", "ezFIT"), lDatabasePath, lServerType);
        }

        /// <summary>
        /// ucMain's view model loading the patients, then the Options' Test button
        /// (TFbDatabase.TestConnection); gives whether that connects.
        /// </summary>
        public bool OpenDatabase()
        {
            new TAppViewModel(TCustomCompany.Welnedor);
            return TFbDatabase.TestConnection();
        }

        private TCircuitID[] CircuitsFound()
        {
            return m_FittingVM.Fitting.Instruments.Select(a_Instrument => a_Instrument == null ? TCircuitID.Unknown : a_Instrument.CircuitID).ToArray();
        }
    }
}
