/*
 * Builds the registry of hearing-instrument circuit drivers. Each TSupportedCircuit pairs a
 * circuit ID and manufacturer with a driver library path, the fully qualified class name inside
 * that library, and an auto-detect flag. TSupportedCircuitList fills itself when constructed: it
 * picks library paths depending on whether a debugger is attached, clears itself, adds the circuit
 * entries, and then marks the auto-detect circuits. Callers look entries up by ID through the
 * indexer, or read AutoDetectList for the flagged subset ordered by manufacturer.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.Customization;
using System.Diagnostics;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// One driver entry; ClassName is the type name to find in the library at FileName, as the
    /// values set in PopulateCircuitList show.
    /// </summary>
    public class TSupportedCircuit
    {
        #region Public Properties.

        public TCircuitID ID { get { return m_ID; } set { m_ID = value; } }

        public TCircuitManufCode Manufacturer { get { return m_Manufacturer; } set { m_Manufacturer = value; } }

        public string FileName { get { return m_FilePath; } set { m_FilePath = value; } }

        public string ClassName { get { return m_ClassName; } set { m_ClassName = value; } }

        public bool UseforAutoDetect { get { return m_UseforAutoDetect; } set { m_UseforAutoDetect = value; } }
        
        #endregion Public Properties.

        #region Public Method.

        /// <summary>
        /// Leaves every field at its default: Unknown ID, Unassigned manufacturer, empty path and
        /// class name, and auto-detect off.
        /// </summary>
        public TSupportedCircuit()
        {
        }

        /// <summary>
        /// The auto-detect argument is optional; PopulateCircuitList passes only four arguments, so
        /// its entries start with auto-detect off and are switched on afterwards.
        /// </summary>
        public TSupportedCircuit(TCircuitID a_CircuitID, TCircuitManufCode a_Manufacturer, string a_FileName, string a_ClassName, bool a_UseforAutoDetection = false)
        {
            m_ID = a_CircuitID;
            m_Manufacturer = a_Manufacturer;
            m_FilePath = a_FileName;
            m_ClassName = a_ClassName;
            m_UseforAutoDetect = a_UseforAutoDetection;
        }

        #endregion Public Method.

        #region  Private memeber.

        private TCircuitID m_ID = TCircuitID.Unknown;

        private TCircuitManufCode m_Manufacturer = TCircuitManufCode.Unassigned;

        private string m_FilePath = "";

        private string m_ClassName = "";

        /// <summary>
        /// Stays false unless a caller sets it; PopulateCircuitList sets it only for the IDs in its
        /// auto-detect list.
        /// </summary>
        private bool m_UseforAutoDetect = false;

        #endregion Private memeber.
    }

    /// <summary>
    /// Derives from List, so the usual list members such as Add and Remove stay available alongside
    /// the lookup by circuit ID.
    /// </summary>
    public class TSupportedCircuitList : List<TSupportedCircuit>
    {
        #region Public Properties.
        /// <summary>
        /// Filters on UseforAutoDetect and sorts by the Manufacturer enum value, with ties kept in
        /// insertion order. ToList returns a new list on each read, so adding to or removing from
        /// it does not change this collection, although the entries are the same objects.
        /// </summary>
        public List<TSupportedCircuit> AutoDetectList
        {
            get { return this.Where(p => p.UseforAutoDetect).OrderBy(p=>p.Manufacturer).ToList(); }
        }
        /// <summary>
        /// SingleOrDefault returns null when no entry has the ID and throws when more than one has
        /// it. The list must therefore hold each ID at most once.
        /// </summary>
        public TSupportedCircuit this[TCircuitID a_CircuitID]
            { get { return this.Where(c => c.ID == a_CircuitID).SingleOrDefault(); } }
        
        #endregion Public Properties.

        #region Public Method.

        /// <summary>
        /// The list is fully populated as soon as it is constructed. Calling PopulateCircuitList
        /// again rebuilds it from scratch.
        /// </summary>
        public TSupportedCircuitList(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionList)
        {
            PopulateCircuitList(aCustomCompany, aPermissionList);
        }

        /// <summary>
        /// Neither parameter is read in the code shown; the set of circuits is the same whatever
        /// company or permissions are passed in.
        /// </summary>
        public void PopulateCircuitList(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionList)
        {
            TAppLog.LogMessage("TProductInfoList.PopulateCircuitList", "Start.", "JALTENIX.Log.txt");
            // Dictionary.Add throws on a duplicate key, so each ID can appear only once in each
            // branch below.
            Dictionary<TCircuitID, string> DirviersList = new Dictionary<TCircuitID, string>();
            string rootDir = TFileUtils.AssemblyDirectory;
            // With a debugger attached, drivers load from each driver project's Debug x86 build
            // output relative to the running assembly. Otherwise they load as JALTENIX-named
            // libraries beside the application.
            if  (Debugger.IsAttached)
            {
                // If the assembly directory has no trailing separator, as the leading backslashes
                // in the other branch imply, then D:\w\App\bin\x86\Debug climbs four levels to
                // D:\w and resolves to D:\w\JALTENIX.Circuit.Manufacturers\.
                rootDir += @"\..\..\..\..\JALTENIX.Circuit.Manufacturers\";
                DirviersList.Add(TCircuitID.Wolverine, rootDir + @"OnSemi\Wolverine\bin\x86\Debug\JALTENIX.Instrument.Circuit.OnSemi.Wolverine.dll");
                DirviersList.Add(TCircuitID.Voyageur, rootDir + @"OnSemi\Voyageur\bin\x86\Debug\JALTENIX.Instrument.Circuit.OnSemi.Voyageur.dll");
                DirviersList.Add(TCircuitID.DSP2Ch, rootDir + @"OnSemi\DSP2Ch\bin\x86\Debug\JALTENIX.Instrument.Circuit.OnSemi.DSP2Ch.dll");
                DirviersList.Add(TCircuitID.SpinNR, rootDir + @"Ellevel\SpinNR\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.SpinNR.dll");
                DirviersList.Add(TCircuitID.Ethos, rootDir + @"Ellevel\Ethos\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Ethos.dll");
                DirviersList.Add(TCircuitID.InTune, rootDir + @"Ellevel\Intune\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Intune.dll");
                DirviersList.Add(TCircuitID.Audion6, rootDir + @"Ellevel\Audion6\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Audion6.dll");
                DirviersList.Add(TCircuitID.ClariDNZ3, rootDir + @"Ellevel\ClariDNZ3\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3.dll");
                DirviersList.Add(TCircuitID.Essential, rootDir + @"Ellevel\Essential\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Essential.dll");
                DirviersList.Add(TCircuitID.Spin, rootDir + @"Ellevel\Spin\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Spin.dll");
                DirviersList.Add(TCircuitID.Audion4, rootDir + @"Ellevel\Audion4\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Audion4.dll");
                DirviersList.Add(TCircuitID.Audion8, rootDir + @"Ellevel\Audion8\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.Audion8.dll");
                DirviersList.Add(TCircuitID.NearZero, rootDir + @"Ellevel\NZDriver\bin\x86\Debug\JALTENIX.Instrument.Circuit.Ellevel.NZDriver.dll");
            }
            else
            {
                // In the non-debug case, every library sits flat in the application's own
                // directory, and the path is joined with a leading backslash.
                DirviersList.Add(TCircuitID.Wolverine, rootDir + @"\JALTENIX.Instrument.Circuit.OnSemi.Wolverine.dll");
                DirviersList.Add(TCircuitID.Voyageur, rootDir + @"\JALTENIX.Instrument.Circuit.OnSemi.Voyageur.dll");
                DirviersList.Add(TCircuitID.DSP2Ch, rootDir + @"\JALTENIX.Instrument.Circuit.OnSemi.DSP2Ch.dll");
                DirviersList.Add(TCircuitID.SpinNR, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.SpinNR.dll");
                DirviersList.Add(TCircuitID.Ethos, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Ethos.dll");
                DirviersList.Add(TCircuitID.InTune, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Intune.dll");
                DirviersList.Add(TCircuitID.Audion6, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Audion6.dll");
                DirviersList.Add(TCircuitID.ClariDNZ3, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3.dll");
                DirviersList.Add(TCircuitID.Essential, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Essential.dll");
                DirviersList.Add(TCircuitID.Spin, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Spin.dll");
                DirviersList.Add(TCircuitID.Audion4, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Audion4.dll");
                DirviersList.Add(TCircuitID.Audion8, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.Audion8.dll");
                DirviersList.Add(TCircuitID.NearZero, rootDir + @"\JALTENIX.Instrument.Circuit.Ellevel.NZDriver.dll");
            }
            // In the debug case, the value logged includes the unresolved relative segment added
            // above.
            TAppLog.LogMessage("TProductInfoList.PopulateCircuitList", string.Format("Root Dir = [{0}].", rootDir), "JALTENIX.Log.txt");
            // Clearing first keeps repeated calls from adding duplicate entries. Duplicates would
            // make the ID indexer throw.
            this.Clear();

            // OnSemi
            this.Add(new TSupportedCircuit(
                TCircuitID.Wolverine,
                TCircuitManufCode.OnSemi,
                DirviersList[TCircuitID.Wolverine],
                "JALTENIX.Instrument.Circuit.OnSemi.Wolverine.TWolverine"));


            // Each entry reads its path from DirviersList under the same ID. An ID added here but
            // missing from the dictionary branches throws KeyNotFoundException.
            this.Add(new TSupportedCircuit(
                TCircuitID.Voyageur,
                TCircuitManufCode.OnSemi,
                DirviersList[TCircuitID.Voyageur],
                "JALTENIX.Instrument.Circuit.OnSemi.Voyageur.TVoyageur"));

            // Ellevel
            this.Add(new TSupportedCircuit(
                TCircuitID.NearZero,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.NearZero],
                "JALTENIX.Instrument.Circuit.Ellevel.NZDriver.TNZDriver"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Essential,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Essential],
                "JALTENIX.Instrument.Circuit.Ellevel.Essential.TEssential"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Spin,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Spin],
                "JALTENIX.Instrument.Circuit.Ellevel.Spin.TSpin"));

            this.Add(new TSupportedCircuit(
               TCircuitID.SpinNR,
               TCircuitManufCode.Ellevel,
               DirviersList[TCircuitID.SpinNR],
               "JALTENIX.Instrument.Circuit.Ellevel.SpinNR.TSpinNR"));

   

            this.Add(new TSupportedCircuit(
                TCircuitID.ClariDNZ3,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.ClariDNZ3],
                "JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3.TClariDNZ3")); 

            // The ID is spelled InTune, but the path and class name use Intune. These strings must
            // match the library's own spelling, not the enum's.
            this.Add(new TSupportedCircuit(
                TCircuitID.InTune,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.InTune],
                "JALTENIX.Instrument.Circuit.Ellevel.Intune.TIntune"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Audion4,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Audion4],
                "JALTENIX.Instrument.Circuit.Ellevel.Audion4.TAudion4"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Audion6,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Audion6],
                "JALTENIX.Instrument.Circuit.Ellevel.Audion6.TAudion6"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Ethos,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Ethos],
                "JALTENIX.Instrument.Circuit.Ellevel.Ethos.TEthos"));

            this.Add(new TSupportedCircuit(
                TCircuitID.Audion8,
                TCircuitManufCode.Ellevel,
                DirviersList[TCircuitID.Audion8],
                "JALTENIX.Instrument.Circuit.Ellevel.Audion8.TAudion8"));

            // Circuit for Auto Detect (for now).
            List<TCircuitID> AutoDetectCircuits = new List<TCircuitID>() { TCircuitID.Audion8 };
            // The indexer returns null for an ID that was not added above, so every ID in
            // AutoDetectCircuits must also appear in the Add calls. With only Audion8 listed,
            // AutoDetectList holds that single entry.
            AutoDetectCircuits.ForEach(AutoDetectCircuit => this[AutoDetectCircuit].UseforAutoDetect = true);
            TAppLog.LogMessage("TProductInfoList.PopulateCircuitList", "End.", "JALTENIX.Log.txt");
        }

        #endregion Public Method.
    }
}
