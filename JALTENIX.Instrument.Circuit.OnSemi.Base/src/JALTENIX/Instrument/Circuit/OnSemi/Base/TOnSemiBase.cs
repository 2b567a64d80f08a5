#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

using ARK;

using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;

using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.OnSemi.Base
{
    /// <summary>
    /// The base class of all of the OnSemi circuit classes.
    /// </summary>
    public abstract class TOnSemiBase : TCircuit, ICloneable
    {
        protected const string rsIncompatibleParam = "You have selected a product component with incompatible parameters. The device will have to be re-initialized before you can access it again.";

        protected TLibraryInfo m_LibraryInfo;
        protected TLibraryInfoList m_LibraryInfoList;

        protected Core2 m_ARKCore;
        protected IProduct2 m_ARKProductStyle;
        protected ILibrary2 m_ARKLibrary;
        protected IProgrammer2 m_ARKProgInterface;
        protected II2CProgrammer m_ARKI2CProgInterface;

        protected Memory m_ARKMemory = null;
        protected ControllerInfo m_ARKchipInfo = null;
        protected Parameters m_ARKParamList;
        protected Parameters m_ARKExtParamList;
        protected IParameter2 m_ARKParameter;
        protected string m_LastParameterMap;

        protected short m_FirstAudioMemory;
        protected short m_ControlMemory;
        protected short m_StorageMemory;
        protected IGraph2 m_ARKGraph = null;

        protected int m_Timing = 0;

        protected Memory[] m_ARKMemories;
        protected Memory[] m_ARKLastSavedToRAM;
        protected Memory[] m_ARKLastSavedToEEPROM;

        protected byte[] m_ScratchMemory;

        protected bool[] m_ValidMemories;

        protected const int MAXBYTES = 128;
        protected const int AUDIOGRAM_VALUE_MAX = 120;
        protected const int AUDIOGRAM_LENGTH_MAX = 10;
        protected const int AUDIOGRAM_START_POS = 102;
                
        protected string m_DetectedLibController = "";
        protected UInt16 m_LibraryID = 0;

        /// <summary>
        /// The controller of the OnSemi libraries, and the control memory parameters holding the
        /// chip's hybrid (circuit), library, manufacturer and firmware IDs.
        /// </summary>
        protected const string LIBRARY_CONTROLLER = "Wolverine";
        protected const string HYBRIDID_PARAM = "HybridID";
        protected const string LIBRARYID_PARAM = "LibraryID";
        protected const string MANID_PARAM = "ManID";
        protected const string FIRMWARE_PARAM = "Firmware";

        /// <summary>
        /// Initializes the circuit library.
        /// </summary>
        /// <returns></returns>
        protected abstract TCircuitErrors Lib_Initialize();

        /// <summary>
        /// Gets the number of memories of the circuit library.
        /// </summary>
        /// <returns></returns>
        protected abstract short Lib_GetMemoryCount();

        /// <summary>
        /// Reads the specified memory.
        /// </summary>
        /// <param name="a_Memory"></param>
        /// <param name="a_MemoryNo"></param>
        /// <returns></returns>
        protected abstract bool Lib_Read(ref Memory a_Memory, short a_MemoryNo);

        /// <summary>
        /// Gets the controller memory for the specified location and memory type.
        /// </summary>
        /// <param name="a_Location"></param>
        /// <param name="a_MemType"></param>
        /// <param name="a_Memory"></param>
        /// <returns></returns>
        protected abstract Memory Lib_GetControllerMemory(LocationConstants a_Location, MemoryConstants a_MemType, ref Memory a_Memory);

        /// <summary>
        /// Gets the validity of the specified memory.
        /// </summary>
        /// <param name="a_Memory"></param>
        /// <param name="a_MemoryNo"></param>
        /// <returns></returns>
        protected abstract bool Lib_GetValidMemory(Memory a_Memory, short a_MemoryNo);

        /// <summary>
        /// Validates the circuit.
        /// </summary>
        /// <returns></returns>
        protected abstract bool Lib_ValidateCircuit();

        /// <summary>
        /// Sets the validity of the specified memory.
        /// </summary>
        /// <param name="a_Memory"></param>
        /// <param name="a_MemoryNo"></param>
        /// <param name="a_status"></param>
        /// <returns></returns>
        protected abstract bool Lib_SetValidMemory(ref Memory a_Memory, short a_MemoryNo, bool a_status);

        /// <summary>
        /// Creates the library list.
        /// </summary>
        /// <param name="a_LibraryList"></param>
        protected abstract void Lib_CreateLibraryList(ref TLibraryInfoList a_LibraryList);

        /// <summary>
        /// Loads the memory parameters.
        /// </summary>
        /// <returns></returns>
        protected abstract TParameterList Lib_LoadMemoryParameters();

        /// <summary>
        /// Updates the product style information.
        /// </summary>
        protected abstract void Lib_UpdateProductStyleInfo();

        /// <summary>
        /// Sets the memory parameters.
        /// </summary>
        /// <returns></returns>
        protected abstract TParameterList SetMemoryParameters();

        /// <summary>
        /// The constructor for the base class.
        /// </summary>
        public TOnSemiBase()
        {
        }

        /// <summary>
        /// The destructor for the base class.
        /// </summary>
        ~TOnSemiBase()
        {
            m_ARKCore = null;
        }

        /// <summary>
        /// Initializes the ARK Library.
        /// </summary>
        protected void InitArkLibrary()
        {
            // Where COM has no class for ARK, a managed ARK found beside the program serves instead
            // (the tests put their stand-in there: stubs/ARK).
            Type arkStandIn = (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\{4689781D-6EFD-41BC-950B-E6983890FA5C}") == null) ? Type.GetType("ARK.ArkCore, ARK") : null;
            if (arkStandIn != null)
                m_ARKCore = (Core2)Activator.CreateInstance(arkStandIn);
            else
                m_ARKCore = (Core2)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("4689781D-6EFD-41BC-950B-E6983890FA5C")));
            Lib_CreateLibraryList(ref m_LibraryInfoList);
        }

        /// <summary>
        /// Opens the ARK library with its password and takes its product at aProductIndex as the
        /// product style, with its parameters, and the programmer of the interface in use.
        /// </summary>
        /// <param name="aLibraryName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aProductIndex"></param>
        /// <returns>false when the library, product or programmer cannot be had</returns>
        protected bool SetLibrary(string aLibraryName, string aPassword, int aProductIndex)
        {
            try
            {
                m_ARKLibrary = m_ARKCore.OpenLibrary(aLibraryName, aPassword);
                m_ARKProductStyle = (IProduct2)m_ARKLibrary.Products[aProductIndex];
                m_ARKProgInterface = m_ARKCore.GetProgrammer(m_ProgIntfaceType.ToString());
                m_ARKParamList = m_ARKProductStyle.IntParameters;
                m_ARKExtParamList = m_ARKProductStyle.ExtParameters;
                m_LastParameterMap = m_ARKProductStyle.ParameterMap;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a parameter of the control memory (as the chip gave it to InitEx).
        /// </summary>
        /// <param name="aName"></param>
        /// <returns></returns>
        protected IParameter GetMemParam(string aName)
        {
            return m_ARKMemory.Parameters[aName];
        }

        /// <summary>
        /// Builds the parameter aParamName from the ARK parameter aArkName: memory parameters from
        /// the product's audio (Int) parameters, the others from its control (Ext) parameters. Its
        /// range, value, default and display values come from the ARK parameter, and a change of it
        /// is written there (and marks the active memory modified).
        /// </summary>
        /// <param name="aArkName"></param>
        /// <param name="aParamName"></param>
        /// <param name="aParamList">the list the parameter is built for</param>
        /// <param name="aParamType"></param>
        /// <param name="aDirection"></param>
        /// <returns></returns>
        protected TLib_ParameterData GetParamDataFromArkLib(string aArkName, TParamName aParamName, TParameterList aParamList, TParamType aParamType, TParamDirection aDirection)
        {
            IParameter3 arkParam = (aParamType == TParamType.Memory ? m_ARKParamList : m_ARKExtParamList)[aArkName];
            TLib_ParameterData pData = new TLib_ParameterData();
            pData.rw_Name = aParamName.ToString();
            pData.rw_DisplayName = aArkName;
            pData.rw_ParameterType = aParamType;
            pData.rw_Direction = aDirection;
            pData.rw_Units = arkParam.Units;
            pData.rw_DisplayValues = GetParamDisplayList(arkParam);
            pData.rw_Min = (UInt16)arkParam.Min;
            pData.rw_Max = (UInt16)arkParam.Max;
            pData.rw_Value = (UInt16)arkParam.Value;
            pData.m_TestValues = new List<UInt16>() { (UInt16)arkParam.DefaultValue };
            pData.m_ShipValues = new List<UInt16>() { (UInt16)arkParam.DefaultValue };
            pData.OnChanging += (sender, e) =>
            {
                (aParamType == TParamType.Memory ? m_ARKParamList : m_ARKExtParamList)[aArkName].Value = sender.Value;
                if (aParamType == TParamType.Memory)
                    m_ModifiedMemories[m_ActiveMemory] = true;
                return true;
            };
            return pData;
        }

        /// <summary>
        /// Initializes memory-specific member variables.
        /// </summary>
        private void InitializeMemoryVariables()
        {
            if (m_ProgIntfaceType == TProgInterfaceType.File)
                m_SerialNumber = DateTime.Now.ToString("yy") + "000000";
            m_ARKMemories = new Memory[m_MaxMemoriesSupported];
            m_ARKLastSavedToEEPROM = new Memory[m_MaxMemoriesSupported];
            m_ARKLastSavedToRAM = new Memory[m_MaxMemoriesSupported];
            m_ValidMemories = new bool[m_MaxMemoriesSupported];
            m_ModifiedMemories = new bool[m_MaxMemoriesSupported];
            m_ScratchMemory = new byte[MAXBYTES];
            for (int i = 0; i < m_MaxMemoriesSupported; i++)
            {
                m_ARKMemories[i] = null;
                m_ARKLastSavedToEEPROM[i] = null;
                m_ARKLastSavedToRAM[i] = null;
                m_ValidMemories[i] = true;
                m_ModifiedMemories[i] = false;
            }
        }
        
        /// <summary>
        /// Opens the circuit's programming interface.
        /// </summary>
        /// <param name="ForceOpen"></param>
        /// <returns></returns>
        public override TCircuitErrors OpenProgInterface(bool ForceOpen = false)
        {
            if (ForceOpen || (m_ProgIntfaceState == TProgInterfaceState.Closed))
            {
                // The programmer comes with a library: the first of the list until Detect finds the chip's own.
                if (m_ARKProgInterface == null)
                {
                    InitArkLibrary();
                    SetLibrary(m_LibraryInfoList[0].LibraryName, m_LibraryInfoList[0].Password, 0);
                }
                if (m_ARKProgInterface != null)
                {
                    try
                    {
                        if (m_ProgIntfaceType != TProgInterfaceType.File)
                        {
                            System.IntPtr ptrWnd = TSystemUtils.GetApplicationHandle();
                            if (ptrWnd == System.IntPtr.Zero)
                                return TCircuitErrors.CircuitOpenError;
                            m_ARKProgInterface.Close();
                            m_ARKProgInterface.Open(ptrWnd.ToInt32());
                            m_ARKI2CProgInterface = m_ARKProgInterface as II2CProgrammer;
                            if (m_ARKI2CProgInterface.IsI2CSupported)
                            {
                                m_ARKI2CProgInterface.SetProtocol(EarConstants.fLeft, CommProtocolConstants.fI2C);
                                m_ARKI2CProgInterface.SetProtocol(EarConstants.fRight, CommProtocolConstants.fI2C);
                            }
                            else
                            {
                                m_ARKI2CProgInterface.SetProtocol(EarConstants.fLeft, CommProtocolConstants.fSDA);
                                m_ARKI2CProgInterface.SetProtocol(EarConstants.fRight, CommProtocolConstants.fSDA);
                            }
                        }
                        m_ProgIntfaceState = TProgInterfaceState.GraphParamData;
                        return TCircuitErrors.None;
                    }
                    catch (Exception e)
                    {
#if DEBUG
                        Console.Write(string.Format("Exception: {0} {1} {2}", e.GetType(), e.Message, e.InnerException));
#endif
                        m_ProgIntfaceState = TProgInterfaceState.Closed;
                        return TCircuitErrors.CircuitOpenError;
                    }
                }
                return TCircuitErrors.CircuitOpenError;
            }
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Gets a power matrix value for the specified style name.
        /// </summary>
        /// <param name="a_StyleName"></param>
        /// <returns></returns>
        protected TPowerMatrix GetPowerMatrix(string a_StyleName)
        {
            TPowerMatrix[] rslt = (TPowerMatrix[])Enum.GetValues(typeof(TPowerMatrix));
            TPowerMatrix retval = (TPowerMatrix)0;
            foreach (TPowerMatrix power in rslt)
                if (!(a_StyleName.IndexOf(power.GetDescription(), StringComparison.OrdinalIgnoreCase) == -1))
                {
                    retval = power;
                    break;
                }
            return retval;
        }

        /// <summary>
        /// Gets the instrument style value for the specified style name.
        /// </summary>
        /// <param name="a_StyleName"></param>
        /// <returns></returns>
        protected TInstrumentStyle GetInstrumentStyle(string a_StyleName)
        {
            TInstrumentStyle[] rslt = (TInstrumentStyle[])Enum.GetValues(typeof(TInstrumentStyle));
            TInstrumentStyle retval = (TInstrumentStyle)0;
            foreach (TInstrumentStyle istyle in rslt)
                if (!(a_StyleName.IndexOf(istyle.GetDescription(), StringComparison.OrdinalIgnoreCase) == -1))
                {
                    retval = istyle;
                    break;
                }
            // some adjustment to read and catch older style definitions
            string[] styleswithnobreaks = new string[]
            { 
                "Mini Canal", "Mini_Canal", 
                "Half Shell", "Half_Shell", "HS",
                "Full Shell", "Full_Shell", "FSS",
                "Super 60", "Super_60"
            };
            int cnt = 0;
            foreach (string stylenotoriented in styleswithnobreaks)
            {
                if (a_StyleName.ToLower().Contains(stylenotoriented.ToLower()))
                {
                    switch (cnt)
                    {
                        case 0: retval = TInstrumentStyle.MiniCanal; break;
                        case 1: retval = TInstrumentStyle.MiniCanal; break;
                        case 2: retval = TInstrumentStyle.HalfShell; break;
                        case 3: retval = TInstrumentStyle.HalfShell; break;
                        case 4: retval = TInstrumentStyle.HalfShell; break;
                        case 5: retval = TInstrumentStyle.FullShell; break;
                        case 6: retval = TInstrumentStyle.FullShell; break;
                        case 7: retval = TInstrumentStyle.FullShell; break;
                        case 8: retval = TInstrumentStyle.Super60; break;
                        case 9: retval = TInstrumentStyle.Super60; break;
                    }
                    break;
                }
                cnt++;
            }
            return retval;
        }

        /// <summary>
        /// Refreshes the style list for the circuit.
        /// </summary>
        protected override void RefreshStyles()
        {
            SetInstrumentStyleList();
        }

        /// <summary>
        /// Simple method that returns parameter displays as a list of strings depending on whether they're
        /// fList, fTextList, or fDiscrete.
        /// </summary>
        /// <param name="a_ArkParam"></param>
        /// <returns></returns>
        protected List<string> GetParamDisplayList(IParameter3 a_ArkParam)
        {
            List<string> rslt = new List<string>();
            // Only fList, fTextList, and fDiscrete seem to have display strings
            if (a_ArkParam.Type == ParameterConstants.fList)
            {
                if (a_ArkParam.List.Count > 0)
                    for (int i = a_ArkParam.Min; i <= a_ArkParam.Max; i++)
                        rslt.Add(Convert.ToString(a_ArkParam.List[i]));
                else if ((a_ArkParam.Max - a_ArkParam.Min) > 0)                
                    for (int i = a_ArkParam.Min; i <= a_ArkParam.Max; i++)
                        rslt.Add(Convert.ToString(i));
            }
            else if ((a_ArkParam.Type == ParameterConstants.fTextList) || (a_ArkParam.Type == ParameterConstants.fDiscrete))
            {
                if (a_ArkParam.TextList.Count > 0)
                    for (int i = a_ArkParam.Min; i <= a_ArkParam.Max; i++)
                        rslt.Add(a_ArkParam.TextList[i]);
            }
            return rslt;
        }

        /// <summary>
        /// Gets the loaded memory parameters for the specified memory.
        /// </summary>
        /// <param name="srcMem"></param>
        /// <returns></returns>
        public override TParameterList GetParamMemory(UInt16 srcMem)
        {
            UInt16 currMem = m_ActiveMemory;
            try
            {
                SetActiveMemory(srcMem);
                return Lib_LoadMemoryParameters();
            }
            finally
            {
                SetActiveMemory(currMem);
            }
        }
        
        /// <summary>
        /// Gets the custom loaded memory parameters for the specified memory.
        /// </summary>
        /// <param name="srcMem"></param>
        /// <returns></returns>
        public override TParameterList GetParamCustom(UInt16 srcMem)
        {
            UInt16 currMem = m_ActiveMemory;
            try
            {
                SetActiveMemory(srcMem);
                return ParametersCustom;
            }
            finally
            {
                SetActiveMemory(currMem);
            }
        }

        /// <summary>
        /// Closes the current programming interface.
        /// </summary>
        /// <returns></returns>
        public override TCircuitErrors CloseProgInterface(bool ForceClose = false)
        {
            if (ForceClose || (m_ProgIntfaceState != TProgInterfaceState.Closed))
            {
                if (m_ARKProgInterface != null)
                {
                    try
                    {
                        m_ARKProgInterface.Close();
                        m_ProgIntfaceState = TProgInterfaceState.Closed;
                        return TCircuitErrors.None;
                    }
                    catch (Exception)
                    {
                        return TCircuitErrors.CircuitOpenError;
                    }
                }
                else
                    return TCircuitErrors.CircuitOpenError;
            }
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Sets the programming interface's side.
        /// </summary>
        /// <param name="newSide"></param>
        /// <returns></returns>
        public override TCircuitErrors SetProgInterfaceSide(TProgInterfaceSide newSide)
        {
            m_ProgIntfaceSide = newSide;
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Serializes the parameters for the specified type to a string.
        /// </summary>
        /// <param name="SerializedData"></param>
        /// <param name="aParamType"></param>
        /// <returns></returns>
        protected override bool SerializeParameters(ref string SerializedData, TParamType aParamType)
        {
            TParameterList paramlist = null;
            SerializedData = "";
            try
            {
                switch (aParamType)
                {
                    case TParamType.Custom: paramlist = m_ParametersCustom; break;
                    case TParamType.Memory: paramlist = m_ParametersMemory; break;
                    case TParamType.Config: paramlist = m_ParametersConfig; break;
                    default: return false;
                }
                List<TParameterSerializable> plist = new List<TParameterSerializable>();
                foreach (TParameter param in paramlist)
                    plist.Add(new TParameterSerializable(param.Name, param.Value));
                SerializedData = TSerialization.SerializeToXml(plist);
                return (!SerializedData.Equals(""));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deserializes parameters for the specified type from a string.
        /// </summary>
        /// <param name="XMLstr"></param>
        /// <param name="VersionNo"></param>
        /// <param name="aParamType"></param>
        /// <returns></returns>
        protected override bool DeserializeParameters(string XMLstr, int VersionNo, TParamType aParamType)
        {
            TParameterList paramlist = null;
            try
            {
                switch (aParamType)
                {
                    case TParamType.Custom:
                        paramlist = m_ParametersCustom;
                        m_SessionCustomParametersLoaded = (paramlist != null); 
                        break;
                    case TParamType.Memory:
                        paramlist = m_ParametersMemory;
                        m_SessionMemoryParametersLoaded = (paramlist != null); 
                        break;
                    case TParamType.Config:
                        paramlist = m_ParametersConfig;
                        m_SessionConfigParametersLoaded = (paramlist != null);
                        break;
                    default: return false;
                }
                List<TParameterSerializable> plist = (List<TParameterSerializable>)TSerialization.DeserializeFromXml(XMLstr, typeof(List<TParameterSerializable>));
                foreach (TParameterSerializable param in plist)
                    (paramlist[param.Name] as TLib_ParameterData).Value = param.Value;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Initializes the circuit library.
        /// </summary>
        /// <returns></returns>
        private TCircuitErrors Initialize()
        {
            TCircuitErrors fbError = this.Lib_Initialize();
            if (fbError == TCircuitErrors.None)
            {
                InitializeMemoryVariables();
                if (IsLibraryCompatible())
                {
                    if (m_ProgIntfaceType != TProgInterfaceType.File)
                    {
                        m_ARKProductStyle.SetControllerMemoryEx(m_ARKMemory);
                        m_ProgIntfaceState = TProgInterfaceState.DetectedGraphParamData;
                    }
                    m_ParametersData = new TParametersData();
                    m_ParametersData.OnGetXMLDataEvent -= new TParametersData.OnGetXMLDataNotifyHandler(base.GetXMLData_Event);
                    m_ParametersData.OnGetXMLDataEvent += new TParametersData.OnGetXMLDataNotifyHandler(base.GetXMLData_Event);
                    m_ParametersData.OnSetXMLDataEvent -= new TParametersData.OnSetXMLDataNotifyHandler(base.SetXMLData_Event);
                    m_ParametersData.OnSetXMLDataEvent += new TParametersData.OnSetXMLDataNotifyHandler(base.SetXMLData_Event);
                }

                m_MaxMemories = GetInitialMaxMemories();
                m_ModifiedMemories = new bool[m_MaxMemoriesSupported];
                m_ActiveMemory = m_FirstMemory;
            }
            else
                return TCircuitErrors.EACOpenError;
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Detects the circuit.
        /// </summary>
        /// <returns></returns>
        public override TCircuitErrors Detect()
        {
            try
            {
                if (m_ProgIntfaceType == TProgInterfaceType.File)
                {
                    m_FirstAudioMemory = 0;
                    m_ControlMemory = 0;
                    m_StorageMemory = 0;
                    m_ActiveMemory = 0;
                }
                else {
                    m_ARKchipInfo = m_ARKProgInterface.WhichChip((EarConstants)m_ProgIntfaceSide, "");
                    m_DetectedLibController = m_ARKchipInfo.Name;
                    m_FirstAudioMemory = -1;
                    m_ControlMemory = -1;
                    m_StorageMemory = -1;
                    m_MaxMemoriesSupported = (UInt16)Lib_GetMemoryCount();
                    for (short i = 0; i < m_ARKchipInfo.MemoryCount; i++)
                    {
                        IMemory EmptyMem = m_ARKProgInterface.GetEmpty((EarConstants)m_ProgIntfaceSide, i, "");
                        if (EmptyMem.Type == MemoryConstants.fPatient && m_FirstAudioMemory < 0)
                            m_FirstAudioMemory = i;
                        else if (EmptyMem.Type == MemoryConstants.fControl)
                            m_ControlMemory = i;
                        else if (EmptyMem.Type == MemoryConstants.fStorage)
                            m_StorageMemory = i;
                    }
                }
                m_ProgIntfaceState = TProgInterfaceState.Detected;

                m_FirstMemory = (UInt16)m_FirstAudioMemory;
                m_ActiveMemory = m_FirstMemory;
                return Initialize();
            }
            catch (Exception e)
            {
#if DEBUG
                Console.WriteLine(string.Format("{0} {1} {2}",
                    e.GetType(),
                    e.Message,
                    e.InnerException));
#endif
                return TCircuitErrors.CircuitOpenError;
            }
        }

        /// <summary>
        /// Sees if the library is compatible with the current selections.
        /// </summary>
        /// <returns></returns>
        private bool IsLibraryCompatible()
        {
            bool retval = true;
            if (Lib_ValidateCircuit() == true)
            {
                Lib_UpdateProductStyleInfo();
                return retval;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets the instrument style for the library.
        /// </summary>
        /// <param name="aStyle"></param>
        /// <param name="aPowerMatrix"></param>
        /// <param name="aLoadProductinfo"></param>
        /// <returns></returns>
        protected override bool SetInstrumentStyle(TInstrumentStyle aStyle, TPowerMatrix aPowerMatrix, bool aLoadProductinfo = true)
        {
            bool aResult = true;
            m_InstrumentStyle = aStyle;
            m_PowerMatrix = aPowerMatrix;

            if (aLoadProductinfo) 
                Lib_UpdateProductStyleInfo();
 
            return aResult;
        }

        /// <summary>
        /// Reads the circuit.
        /// </summary>
        /// <param name="GetEEPROMData"></param>
        /// <param name="LoadReadData"></param>
        /// <returns></returns>
        public override TCircuitErrors Read(bool GetEEPROMData = true, bool LoadReadData = true)
        {
            TCircuitErrors aResult = TCircuitErrors.None;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                try
                {
                    bool Success;
                    Memory aMemory = m_ARKMemories[m_ActiveMemory];
                    Success = Lib_Read(ref aMemory, (short)m_ActiveMemory);
                    if (Success)
                    {
                        m_ARKMemories[m_ActiveMemory] = aMemory;
                        m_ARKProductStyle.SetControllerMemoryEx(m_ARKMemories[m_ActiveMemory]);
                        m_ARKLastSavedToEEPROM[m_ActiveMemory] = (m_ARKMemories[m_ActiveMemory] as IMemory2).Copy(true);
                        Lib_GetValidMemory(m_ARKMemories[m_ActiveMemory], (short)m_ActiveMemory);
                        SaveToRAM();
                        if (m_ARKLastSavedToEEPROM[m_ActiveMemory] == null)
                            m_ARKLastSavedToRAM[m_ActiveMemory] = null;
                        else
                            m_ARKLastSavedToRAM[m_ActiveMemory] = (m_ARKLastSavedToEEPROM[m_ActiveMemory] as IMemory2).Copy(true);
                        RetrieveScratchMemory();
                        Lib_UpdateProductStyleInfo();
                    }
                    else
                        aResult = TCircuitErrors.EACReadError;
                }
                catch (Exception)
                {
                    aResult = TCircuitErrors.EACReadError;
                }
            }
            else if (m_ProgIntfaceType == TProgInterfaceType.File)
                Lib_UpdateProductStyleInfo();
            else
                aResult = TCircuitErrors.EACIsClosed;
            return aResult;
        }

        /// <summary>
        /// Reads all the circuit's memories.
        /// </summary>
        /// <param name="GetEEPROMData"></param>
        /// <param name="LoadReadData"></param>
        /// <returns></returns>
        public virtual TCircuitErrors ReadAll(bool GetEEPROMData = true, bool LoadReadData = true)
        {
            TCircuitErrors aResult = TCircuitErrors.None;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                try
                {
                    short LocalIndex = (short)m_FirstMemory;
                    bool Success = false;
                    Memory aMemory;
                    do
                    {
                        aMemory = m_ARKMemories[LocalIndex];
                        Success = Lib_Read(ref aMemory, LocalIndex);
                        if (Success)
                        {
                            m_ARKMemories[LocalIndex] = aMemory;
                            Lib_GetValidMemory(m_ARKMemories[LocalIndex], LocalIndex);
                            LocalIndex++;
                        }
                    }
                    while (((LocalIndex < m_MaxMemories) && Success));
                    if (Success)
                    {
                        m_ARKProductStyle.SetControllerMemoryEx(m_ARKMemories[m_ActiveMemory]);
                        for (LocalIndex = (short)m_FirstMemory; LocalIndex < m_MaxMemories; LocalIndex++)
                            m_ARKLastSavedToEEPROM[LocalIndex] = (m_ARKMemories[LocalIndex] as IMemory2).Copy(true);
                        SaveToRAM(TParamType.Undefined);
                        for (LocalIndex = (short)m_FirstMemory; LocalIndex < m_MaxMemories; LocalIndex++)
                        {
                            if (m_ARKLastSavedToEEPROM[LocalIndex] == null)
                                m_ARKLastSavedToRAM[LocalIndex] = null;
                            else
                                m_ARKLastSavedToRAM[LocalIndex] = (m_ARKLastSavedToEEPROM[LocalIndex] as IMemory2).Copy(true);
                        }
                        RetrieveScratchMemory();
                        Lib_UpdateProductStyleInfo();
                    }
                    else
                        aResult = TCircuitErrors.EACReadError;
                }
                catch (Exception)
                {
                    aResult = TCircuitErrors.EACReadError;
                }
            }
            else if (m_ProgIntfaceType == TProgInterfaceType.File)
                Lib_UpdateProductStyleInfo();
            else
                aResult = TCircuitErrors.EACIsClosed;
            return aResult;
        }

        /// <summary>
        /// Loads imported product information.
        /// </summary>
        /// <returns></returns>
        public override bool LoadImportedProductInformation()
        {
            TCircuitErrors aErr = TCircuitErrors.None;
            bool aResult = true;
            try
            {
                if (m_SessionMemoryParametersLoaded)
                {
                    Lib_UpdateProductStyleInfo();
                    if (!m_IsMuted)
                    {
                        aErr = SetMute(false);
                        m_IsMuted = false;
                    }
                    if (aErr != TCircuitErrors.None)
                        aResult = false;
                }
                else
                    aResult = false;
            }
            catch (Exception)
            {
                aResult = false;
            }
            return aResult;
        }
        
        /// <summary>
        /// Prepares the specified memory to save.
        /// </summary>
        /// <param name="a_LastSavedMemory"></param>
        /// <param name="a_Location"></param>
        /// <param name="a_MemType"></param>
        /// <param name="a_NewMemoryRef"></param>
        /// <returns></returns>
        private Memory PrepareMemoryToSave(Memory a_LastSavedMemory, LocationConstants a_Location, MemoryConstants a_MemType, ref Memory a_NewMemoryRef)
        {
            try
            {
                a_NewMemoryRef = null;
                if (a_LastSavedMemory != null)
                    a_NewMemoryRef = (a_LastSavedMemory as IMemory2).Copy(true);
                return Lib_GetControllerMemory(a_Location, a_MemType, ref a_NewMemoryRef);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the active memory to EEPROM.
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveActiveMemoryToEEPROM()
        {
            bool aResult = true;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                try
                {
                    if (m_ModifiedMemories[m_ActiveMemory] == true)
                    {
                        // Prepare the active memory
                        Memory NewMemory = null;
                        m_ARKMemories[m_ActiveMemory] = PrepareMemoryToSave(m_ARKLastSavedToEEPROM[m_ActiveMemory], LocationConstants.fROMandRegisters, MemoryConstants.fResistor, ref NewMemory);
                        if (Lib_SetValidMemory(ref m_ARKMemories[m_ActiveMemory], (short)m_ActiveMemory, true))
                        {
                            m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, (short)m_ActiveMemory, m_ARKMemories[m_ActiveMemory], false);
                            if (m_ARKLastSavedToEEPROM[m_ActiveMemory] == null)
                            {
                                Memory TempMemory = null; // Temporary memory to create a new reference
                                m_ARKLastSavedToEEPROM[m_ActiveMemory] = Lib_GetControllerMemory(LocationConstants.fROM, MemoryConstants.fResistor, ref TempMemory);
                            }
                            else
                                m_ARKLastSavedToEEPROM[m_ActiveMemory] = NewMemory;
                            m_ModifiedMemories[m_ActiveMemory] = false;
                        }
                        else
                            aResult = false;
                    }
                }
                catch (Exception)
                {
                    aResult = false;
                }
            }
            else if (m_ProgIntfaceType != TProgInterfaceType.File)
                aResult = false;
            return aResult;
        }

        /// <summary>
        /// Saves items to EEPROM.
        /// </summary>
        /// <param name="a_SaveType"></param>
        /// <param name="a_ParamType"></param>
        /// <param name="SaveCustomParamToScratch"></param>
        /// <returns></returns>
        protected override TCircuitErrors SaveToEEPROM(short a_SaveType = -1, TParamType a_ParamType = TParamType.Undefined, bool SaveCustomParamToScratch = true)
        {
            TCircuitErrors aResult = TCircuitErrors.None;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                try
                {
                    // Backup the current active memory
                    short LocalActiveMem = (short)m_ActiveMemory;
                    short LocalIndex = (short)m_FirstMemory;
                    // Save all the modified memories
                    for (; LocalIndex < m_MaxMemoriesSupported; LocalIndex++)
                    {
                        if (m_ARKMemories[LocalIndex] != null)
                        {
                            if (LocalIndex != LocalActiveMem)
                            {
                                SetActiveMemory((UInt16)LocalIndex);
                                if (m_ModifiedMemories[LocalIndex] == true)
                                {
                                    if (Lib_SetValidMemory(ref m_ARKMemories[LocalIndex], LocalIndex, true))
                                    {
                                        Memory NewMemory = null;
                                        m_ARKMemories[LocalIndex] = PrepareMemoryToSave(m_ARKLastSavedToEEPROM[m_ActiveMemory], LocationConstants.fROMandRegisters, MemoryConstants.fResistor, ref NewMemory);
                                        m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, LocalIndex, m_ARKMemories[LocalIndex], false);
                                        if (m_ARKLastSavedToEEPROM[LocalIndex] == null)
                                        {
                                            Memory TempMemory = null; // Temporary memory to create a new reference
                                            m_ARKLastSavedToEEPROM[LocalIndex] = Lib_GetControllerMemory(LocationConstants.fROM, MemoryConstants.fResistor, ref TempMemory);
                                        }
                                        else
                                            m_ARKLastSavedToEEPROM[LocalIndex] = NewMemory;
                                    }
                                    else
                                    {
                                        aResult = TCircuitErrors.SaveToEEPROMError;
                                        break;
                                    }
                                    m_ModifiedMemories[LocalIndex] = false;
                                }
                            }
                        }
                    }
                    // Restore the active memory
                    if (LocalActiveMem != m_ActiveMemory)
                        SetActiveMemory((UInt16)LocalActiveMem);
                    // Save the active memory
                    if (SaveActiveMemoryToEEPROM())
                    {
                        if (SaveControlMemory() && SaveScratchMemory())
                        {
                            FinalizeMaxMemories();
                        }
                        else
                            aResult = TCircuitErrors.SaveToEEPROMError;
                    }
                    else
                        aResult = TCircuitErrors.SaveToEEPROMError;
                }
                catch (Exception)
                {
                    aResult = TCircuitErrors.SaveToEEPROMError;
                }
            }
            else if (m_ProgIntfaceType != TProgInterfaceType.File)
                aResult = TCircuitErrors.EACIsClosed;
            return aResult;
        }

        /// <summary>
        /// Saves to RAM.
        /// </summary>
        /// <param name="a_ParamType"></param>
        /// <returns></returns>
        protected override TCircuitErrors SaveToRAM(TParamType a_ParamType = TParamType.Undefined)
        {
            TCircuitErrors aResult = TCircuitErrors.None;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                try
                {
                    // Prepare the active memory
                    Memory NewMemory = null;
                    m_ARKMemories[m_ActiveMemory] = PrepareMemoryToSave(m_ARKLastSavedToRAM[m_ActiveMemory], LocationConstants.fRegisters, MemoryConstants.fResistor, ref NewMemory);
                    m_ARKProgInterface.Write((EarConstants)m_ProgIntfaceSide, (short)m_ActiveMemory, m_ARKMemories[m_ActiveMemory]);
                    if (m_ARKLastSavedToRAM[m_ActiveMemory] == null)
                    {
                        Memory TempMemory = null; // Temporary memory to create a new reference
                        m_ARKLastSavedToRAM[m_ActiveMemory] = Lib_GetControllerMemory(LocationConstants.fROM, MemoryConstants.fResistor, ref TempMemory);
                    }
                    else
                        m_ARKLastSavedToRAM[m_ActiveMemory] = NewMemory;
                }
                catch (Exception)
                {
                    aResult = TCircuitErrors.SaveToRAMError;
                }
            }
            else if (m_ProgIntfaceType != TProgInterfaceType.File)
                aResult = TCircuitErrors.EACIsClosed;
            return aResult;
        }

        /// <summary>
        /// Saves the control memory.
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveControlMemory()
        {
            bool aResult = true;
            try {
                if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
				{ 
                    if (m_ARKMemory != null)
                        m_ARKMemory = Lib_GetControllerMemory(LocationConstants.fROM, MemoryConstants.fControl, ref m_ARKMemory);
                    if (m_ControlMemory != -1)
                        m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, m_ControlMemory, m_ARKMemory, false);
                }
                else if (m_ProgIntfaceType != TProgInterfaceType.File)
                    aResult = false;
            }
            catch (Exception)
            {
                aResult = false;
            }
            return aResult;
        }

        /// <summary>
        /// Gets the initial maximum memories.
        /// </summary>
        /// <returns></returns>
        protected virtual UInt16 GetInitialMaxMemories()
        {
            Memory mem;
            UInt16 aResult = m_MaxMemoriesSupported;
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                for (int i = m_FirstMemory; i < m_MaxMemoriesSupported; i++)
                {
                    mem = m_ARKProgInterface.Read((EarConstants)m_ProgIntfaceSide, (short)i);
                    Lib_GetValidMemory(mem, (short)i);
                    if (!m_ValidMemories[i])
                        aResult--;
                }
                if ((aResult <= 0) || (aResult > m_MaxMemoriesSupported))
                    aResult = m_MaxMemoriesSupported;
            }
            return aResult;
        }

        /// <summary>
        /// Finalizes the maximum memories.
        /// </summary>
        protected virtual void FinalizeMaxMemories()
        {
            if (m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData)
            {
                for (int i = m_FirstMemory; i < m_MaxMemoriesSupported; i++)
                {
                    if ((m_ARKMemories[i] != null) && (i < m_MaxMemories) && (!m_ValidMemories[i]))
                    {
                        Lib_SetValidMemory(ref m_ARKMemories[i], (short)i, true);
                        m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, (short)i, m_ARKMemories[i], false);
                    }
                    if ((m_ARKMemories[i] != null) && (i >= m_MaxMemories) && (m_ValidMemories[i]))
                    {
                        Lib_SetValidMemory(ref m_ARKMemories[i], (short)i, false);
                        m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, (short)i, m_ARKMemories[i], false);
                    }
                }
            }
        }

        /// <summary>
        /// Changes memory to the specified memory.
        /// </summary>
        /// <param name="a_MemoryNo"></param>
        /// <param name="SimulateMemoryChange"></param>
        /// <returns></returns>
        public override TCircuitErrors ChangeMemoryTo(UInt16 a_MemoryNo, bool SimulateMemoryChange = false)
        {
            TCircuitErrors retval = TCircuitErrors.None;
            if (ValidateMemoryRange(ref a_MemoryNo) == TCircuitErrors.None)
            {
                if (SetActiveMemory(a_MemoryNo))
                {
                    Lib_LoadMemoryParameters();
                    retval = TCircuitErrors.None;
                }
                else
                    retval = TCircuitErrors.ChangingMemoryError;
            }
            else
            {
                retval = TCircuitErrors.ChangingMemoryError;
                throw new ArgumentException(Resources.rsInvalidMemory);
            }
            return retval;
        }
        
        /// <summary>
        /// Sets the active memory.
        /// </summary>
        /// <param name="a_MemoryNo"></param>
        /// <returns></returns>
        protected bool SetActiveMemory(UInt16 a_MemoryNo)
        {
            bool aResult = true;
            Memory NewMemory = null;
            try
            {
                aResult = true;
                if (a_MemoryNo != m_ActiveMemory)
                {
                    // Prepare the current memory. We need to keep record of the modified memories. ARK does not have this
                    m_ARKMemories[m_ActiveMemory] = Lib_GetControllerMemory(LocationConstants.fROM, MemoryConstants.fResistor, ref NewMemory);
                    // Switch to the new memory
                    m_ActiveMemory = a_MemoryNo;
                    if ((m_ProgIntfaceState == TProgInterfaceState.DetectedGraphParamData) && (m_ValidMemories[a_MemoryNo]))
                    {
                        m_ARKProgInterface.SwitchToMemory((EarConstants)m_ProgIntfaceSide, (short)a_MemoryNo);
                        if (m_ARKMemories[a_MemoryNo] != null)
                            m_ARKProductStyle.SetControllerMemoryEx(m_ARKMemories[a_MemoryNo]);
                        else
                            Read();
                    }
                    else
                    {
                        if ((m_LastParameterMap == m_ARKProductStyle.ParameterMap) && (m_ARKMemories[a_MemoryNo] != null))
                            m_ARKProductStyle.SetControllerMemoryEx(m_ARKMemories[a_MemoryNo]);
                        else
                            aResult = SetDefaults(false);
                    }
                    aResult = true;
                }
            }
            catch (Exception)
            {
                aResult = false;
            }
            return aResult;
        }

        /// <summary>
        /// Swaps the memory parameters between two memory locations.
        /// </summary>
        /// <param name="MemoryA"></param>
        /// <param name="MemoryB"></param>
        /// <returns></returns>
        public override bool SwapMemoryParameters(UInt16 MemoryA, UInt16 MemoryB)
        {
            return false;
        }

        /// <summary>
        /// Copies the memory settings from one memory to another.
        /// </summary>
        /// <param name="MemoryFrom"></param>
        /// <param name="MemoryTo"></param>
        /// <returns></returns>
        public override bool CopyMemorySettings(UInt16 MemoryFrom, UInt16 MemoryTo)
        {
            return false;
        }

        /// <summary>
        /// Copies the memory settings from one memory to another.
        /// </summary>
        /// <param name="ParametersObjFrom"></param>
        /// <param name="MemoryFrom"></param>
        /// <param name="MemoryTo"></param>
        /// <returns></returns>
        public override bool CopyMemorySettings(object ParametersObjFrom, short MemoryFrom = -1, short MemoryTo = -1)
        {
            return false;
        }
        
        /// <summary>
        /// Gets the parameters memory object.
        /// </summary>
        /// <returns></returns>
        public override object ParametersMemoryObj()
        {
            return null;
        }

        /// <summary>
        /// Gets the parameters config object.
        /// </summary>
        /// <returns></returns>
        public override object ParametersConfigObj()
        {
            return null;
        }

        /// <summary>
        /// Query the library to see if "play tone" is supported by the instrument.
        /// </summary>
        /// <returns>TRUE if the library class supports "play tone" functionality</returns>
        public override bool IsPlayToneSupported()
        {
            return false;
        }

        /// <summary>
        /// Query the library to see if "test tone" is supported by the instrument.
        /// </summary>
        /// <returns>TRUE if the library class supports "test tone" functionality</returns>
        public override bool IsTestToneSupported()
        {
            return false;
        }

        /// <summary>
        /// Plays a tone.
        /// </summary>
        /// <param name="Freq"></param>
        /// <param name="Level"></param>
        /// <param name="Duration"></param>
        /// <returns></returns>
        public override TCircuitErrors PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        /// <summary>
        /// Updates the parametric EQs.
        /// </summary>
        /// <param name="Freq"></param>
        /// <param name="Gain"></param>
        protected override void UpdateEQs(Int32 Freq, Int32 Gain)
        {
        }

        /// <summary>
        /// Tests the hearing instrument's tone.
        /// </summary>
        /// <param name="numofbeeps"></param>
        /// <returns></returns>
        public override TCircuitErrors TestTone(Int16 numofbeeps)
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        /// <summary>
        /// Gets the instrument datalog.
        /// </summary>
        /// <returns></returns>
        public override TCircuitErrors GetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        /// <summary>
        /// Resets the instrument's datalog.
        /// </summary>
        /// <returns></returns>
        public override TCircuitErrors ResetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        /// <summary>
        /// Sets the external volume control position.
        /// </summary>
        /// <param name="aValue"></param>
        protected override void SetExternalVC_Position(UInt16 aValue)
        {
            // Do nothing
        }

        /// <summary>
        /// Shuts off all sound at the output of the instrument
        /// </summary>
        /// <param name="aMute">true to begin mute mode</param>
        /// <returns></returns>
        protected override TCircuitErrors SetMute(bool aMute)
        {
            return TCircuitErrors.EACWriteOutputLimitsError;
        }

        /// <summary>
        /// Gets a single point on the frequency response curve.
        /// </summary>
        /// <param name="a_InputLevel"></param>
        /// <param name="a_Frequency"></param>
        /// <param name="a_InputResponse"></param>
        /// <param name="a_AlwaysGetlatestValues"></param>
        /// <returns></returns>
        public override double GetFreqResponse(UInt16 a_InputLevel, UInt16 a_Frequency, bool a_InputResponse = true, bool a_AlwaysGetlatestValues = false)
        {
            UInt16 aInputLevel = 0;
            if ((m_ARKGraph != null) && (ValidateFreqInputData(a_InputLevel, a_Frequency)))
            {
                if (a_InputResponse)
                    aInputLevel = a_InputLevel;
                else
                    aInputLevel = 0;
                if (a_AlwaysGetlatestValues == true)
                    m_ARKGraph.Prepare();
                return m_ARKGraph.CalcPoint(aInputLevel, a_Frequency, 0) - aInputLevel;
            }
            else
                return -1;
        }

        /// <summary>
        /// Retrieves the instrument's scratch device.
        /// </summary>
        /// <returns></returns>
        private bool RetrieveScratchMemory()
        {
            bool aRslt;
            Memory ScratchMem;
            Array byteArray = null;
            m_ScratchMemory = new byte[MAXBYTES];
            IProductWithUtilities4 ARKProduct = (IProductWithUtilities4)m_ARKProductStyle;
            try
            {
                ARKProduct.InitScratch(MAXBYTES);
                ScratchMem = m_ARKProductStyle.GetFull(MemoryConstants.fScratch);
                m_ARKProgInterface.ReadEx((EarConstants)m_ProgIntfaceSide, -1, ref ScratchMem);                
                ARKProduct.MemoryToScratchArraySafe(ScratchMem, MAXBYTES, out byteArray);
                int iMin = byteArray.GetLowerBound(0);
                int iMax = byteArray.GetUpperBound(0);
                for (int Index = 0; Index < MAXBYTES; Index++)
                    m_ScratchMemory[Index] = (byte)byteArray.GetValue(Index);
                {
                    m_SerialNumber = GetSerialNumber();
                    GetScratchMemAudiogram(ref m_Audiogram);

                    m_PrescriptionType = GetPrescription();
                }
                aRslt = true;
            }
            catch
            {
                aRslt = false;
            }
            return aRslt;
        }

        /// <summary>
        /// Saves the scratch memory.
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveScratchMemory()
        {
            bool aRslt = true;
            Array aValues = Array.CreateInstance(typeof(byte), MAXBYTES);
            IProductWithUtilities ARKProduct = (IProductWithUtilities)m_ARKProductStyle;
            SetSerialNumber(m_SerialNumber);
            SetScratchMemAudiogram(m_Audiogram);
            SavePrescription(m_PrescriptionType);
            if (aValues != null)
            {
                for (int x = 0; x < MAXBYTES; x++)
                    aValues.SetValue(m_ScratchMemory[x], x);
                ARKProduct.InitScratch(MAXBYTES);
                Array aValuesCopy = aValues;
                Memory ScratchToSave = ARKProduct.ScratchArrayToMemorySafe(ref aValuesCopy, MAXBYTES);
                if (ScratchToSave != null)
                    m_ARKProgInterface.Burn((EarConstants)m_ProgIntfaceSide, (short)-1, ScratchToSave, false);
                else
                    aRslt = false;
            }
            return aRslt;
        }

        /// <summary>
        /// Gets the serial number (before read).
        /// </summary>
        private void GetSerialNumberBeforeRead()
        {
            RetrieveScratchMemory();
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <returns></returns>
        protected string GetSerialNumber()
        {
            string a_SerialNumString;
            int a_SerialNum = (m_ScratchMemory[3] + (m_ScratchMemory[2] << 8) + (m_ScratchMemory[1] << 16) +
                    (m_ScratchMemory[0] << 24));
            if (a_SerialNum == 0)
                a_SerialNumString = m_SerialNumber;
            else
                if (a_SerialNum < 0)
                    a_SerialNumString = "";
                else
                    a_SerialNumString = a_SerialNum.ToString();
            return a_SerialNumString;
        }

        /// <summary>
        /// Sets the serial number.
        /// </summary>
        /// <param name="aSerialNumString"></param>
        private void SetSerialNumber(string aSerialNumString)
        {
            int aSerialNum = -1;
            if (aSerialNumString != string.Empty) aSerialNum = Convert.ToInt32(aSerialNumString);
            m_ScratchMemory[3] = (byte)(aSerialNum);
            m_ScratchMemory[2] = (byte)(aSerialNum >> 8);
            m_ScratchMemory[1] = (byte)(aSerialNum >> 16);
            m_ScratchMemory[0] = (byte)(aSerialNum >> 24);
        }

        /// <summary>
        /// Sets the field auto-fit settings.
        /// </summary>
        /// <param name="aMemory"></param>
        /// <param name="Autofittype"></param>
        protected void SetFieldAutofitSettings(UInt16 aMemory, UInt16 Autofittype)
        {
            m_ScratchMemory[96] = (byte)1;
            switch (aMemory)
            {
                case 1:
                    m_ScratchMemory[97] = (byte)Autofittype;
                    break;
                case 2:
                    m_ScratchMemory[98] = (byte)Autofittype;
                    break;
                case 3:
                    m_ScratchMemory[99] = (byte)Autofittype;
                    break;
                case 4:
                    m_ScratchMemory[100] = (byte)Autofittype;
                    break;
            }
        }

        /// <summary>
        /// Gets the field auto-fit settings.
        /// </summary>
        /// <param name="aMemory"></param>
        /// <param name="aDefaultValue"></param>
        /// <returns></returns>
        protected UInt16 GetFieldAutofitSettings(UInt16 aMemory, UInt16 aDefaultValue)
        {
            if ((m_ProgIntfaceType == TProgInterfaceType.File) && (!m_SessionConfigParametersLoaded))
            {
                return aDefaultValue;
            }
            else
            {
                if (m_ScratchMemory[96] == (byte)1)
                {
                    switch (aMemory)
                    {
                        case 1:
                            return m_ScratchMemory[97];
                        case 2:
                            return m_ScratchMemory[98];
                        case 3:
                            return m_ScratchMemory[99];
                        case 4:
                            return m_ScratchMemory[100];
                        default:
                            return 255;
                    }
                }
                return 255;
            }
        }

        /// <summary>
        /// Gets the scratch memory audiogram.
        /// </summary>
        /// <param name="AnAudiogram"></param>
        /// <returns></returns>
        protected bool GetScratchMemAudiogram(ref TAudiogram AnAudiogram)
        {
            bool aRslt = false;
            ClearAudiogram();
            try
            {
                int AudioLength = Math.Min(AUDIOGRAM_LENGTH_MAX, (int)m_ScratchMemory[101]);
                if ((AudioLength > 0) && (AudioLength <= AUDIOGRAM_LENGTH_MAX))
                {
                    byte aValue;
                    for (int Index = 0; Index < AudioLength; Index++)
                    {
                        aValue = m_ScratchMemory[AUDIOGRAM_START_POS + Index];
                        if (aValue >= 0 && aValue <= AUDIOGRAM_VALUE_MAX)
                            AnAudiogram[Index] = (int)aValue;
                        else
                            AnAudiogram[Index] = -11;
                    }
                }
            }
            catch
            {
                aRslt = false;
            }
            return aRslt;
        }

        /// <summary>
        /// Sets the scratch memory's audiogram.
        /// </summary>
        /// <param name="AnAudiogram"></param>
        protected void SetScratchMemAudiogram(TAudiogram AnAudiogram)
        {
            if (!m_Audiogram.IsEmpty())
            {
                m_ScratchMemory[101] = (byte)AnAudiogram.StimulusUninterpolated.Length;
                int iMax = AUDIOGRAM_START_POS + AnAudiogram.StimulusUninterpolated.GetUpperBound(0);
                for (int Index = AUDIOGRAM_START_POS; Index <= iMax; Index++)
                    m_ScratchMemory[Index] = (byte)AnAudiogram[Index - AUDIOGRAM_START_POS];
            }
            else
                for (int Index = 101; Index <= 111; Index++)
                    m_ScratchMemory[Index] = 0;
        }

        /// <summary>
        /// Gets the prescription.
        /// </summary>
        /// <returns></returns>
        protected TPrescriptionType GetPrescription()
        {
            if (m_ScratchMemory[24] > Enum.GetNames(typeof(TPrescriptionType)).Length - 1)
                return TPrescriptionType.User;
            else
                return (TPrescriptionType)m_ScratchMemory[24];
        }

        /// <summary>
        /// Sets the prescription.
        /// </summary>
        /// <param name="aPrescription"></param>
        protected void SavePrescription(TPrescriptionType aPrescription)
        {
            m_ScratchMemory[24] = (byte)aPrescription;
        }

        /// <summary>
        /// Sets the field has external volume control.
        /// </summary>
        /// <param name="HasExternalVC"></param>
        protected void SetFieldHasExternalVC(bool HasExternalVC)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[27] & 0xFE);
            m_ScratchMemory[27] = (byte)(aWordLSB | (HasExternalVC == true ? 1 : 0));
        }

        /// <summary>
        /// Gets the field has external volume control.
        /// </summary>
        /// <returns></returns>
        protected bool GetFieldHasExternalVC()
        {
            int bToCheck = 0x01;
            return ((m_ScratchMemory[27] & bToCheck) == 1);
        }

        /// <summary>
        /// Sets the field has digital volume control.
        /// </summary>
        /// <param name="HasDigitalVC"></param>
        protected void SetFieldHasDigitalVC(bool HasDigitalVC)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[27] & 0xFD);
            m_ScratchMemory[27] = (byte)(aWordLSB | (HasDigitalVC == true ? 1 : 0) << 1);
        }

        /// <summary>
        /// Gets the field has digital volume control.
        /// </summary>
        /// <returns></returns>
        protected bool GetFieldHasDigitalVC()
        {
            int bToCheck = 0x02;
            return ((m_ScratchMemory[27] & bToCheck) > 0);
        }

        /// <summary>
        /// Sets the field has telecoil.
        /// </summary>
        /// <param name="HasTCoil"></param>
        protected void SetFieldHasTCoil(bool HasTCoil)
        {
            byte aWordLSB = m_ScratchMemory[27];
            aWordLSB = (byte)(m_ScratchMemory[27] & 0xFB);
            m_ScratchMemory[27] = (byte)(aWordLSB | (HasTCoil == true ? 1 : 0) << 2);
        }

        /// <summary>
        /// Gets the field has telecoil.
        /// </summary>
        /// <returns></returns>
        protected bool GetFieldHasTCoil()
        {
            int bToCheck = 0x04;
            return ((m_ScratchMemory[27] & bToCheck) > 0);
        }

        /// <summary>
        /// Sets the field has automatic telecoil.
        /// </summary>
        /// <param name="HasAutoTCoil"></param>
        protected void SetFieldHasAutoTCoil(bool HasAutoTCoil)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[27] & 0xF7);
            m_ScratchMemory[27] = (byte)(aWordLSB | (HasAutoTCoil == true ? 1 : 0) << 3);
        }

        /// <summary>
        /// Gets the field has automatic telecoil.
        /// </summary>
        /// <returns></returns>
        protected bool GetFieldHasAutoTCoil()
        {
            int bToCheck = 0x08;
            return ((m_ScratchMemory[27] & bToCheck) > 0);
        }

        /// <summary>
        /// Sets the field memory access type.
        /// </summary>
        /// <param name="MemoryAccessType"></param>
        protected void SetFieldMemoryAccessType(TMemAccessType MemoryAccessType)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[27] & 0xCF);
            m_ScratchMemory[27] = (byte)(aWordLSB | (byte)MemoryAccessType << 4);
        }

        /// <summary>
        /// Gets the field memory access type.
        /// </summary>
        /// <returns></returns>
        protected TMemAccessType GetFieldMemoryAccessType()
        {
            int bToCheck = 0x30;
            return (TMemAccessType)((m_ScratchMemory[27] & bToCheck) >> 4);
        }

        /// <summary>
        /// Sets the field's acclimatization.
        /// </summary>
        /// <param name="Acclimatization"></param>
        protected void SetFieldAcclimatization(TExperienceLevel Acclimatization)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[27] & 0x3F);
            m_ScratchMemory[27] = (byte)(aWordLSB | (byte)Acclimatization << 6);
        }

        /// <summary>
        /// Gets the field's acclimatization.
        /// </summary>
        /// <returns></returns>
        protected TExperienceLevel GetFieldAcclimatization()
        {
            int bToCheck = 0xC0;
            return (TExperienceLevel)((m_ScratchMemory[27] & bToCheck) >> 6);
        }

        /// <summary>
        /// Sets the field has directional mic
        /// </summary>
        /// <param name="HasDirMic"></param>
        protected void SetFieldHasDirMic(bool HasDirMic)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[28] & 0xFE);
            m_ScratchMemory[28] = (byte)(aWordLSB | (HasDirMic == true ? 1 : 0));
        }

        /// <summary>
        /// Gets the field has directional mic.
        /// </summary>
        /// <returns></returns>
        protected bool GetFieldHasDirMic()
        {
            int bToCheck = 0x01;
            return ((m_ScratchMemory[28] & bToCheck) == 1);
        }

        /// <summary>
        /// Sets the field's vent size.
        /// </summary>
        /// <param name="VentSize"></param>
        protected void SetFieldVentSize(UInt16 VentSize)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[29] & 0x07);
            m_ScratchMemory[29] = (byte)(aWordLSB | VentSize << 3);
        }

        /// <summary>
        /// Gets the field's vent size.
        /// </summary>
        /// <returns></returns>
        protected UInt16 GetFieldVentSize()
        {
            int bToCheck = 0xF8;
            return (UInt16)((m_ScratchMemory[29] & bToCheck) >> 3);
        }

        /// <summary>
        /// Sets the field's tubing type.
        /// </summary>
        /// <param name="a_TubingType"></param>
        protected void SetFieldTubingType(TTubingType a_TubingType)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[29] & 0xF8);
            m_ScratchMemory[29] = (byte)(aWordLSB | (UInt16)a_TubingType);
        }

        /// <summary>
        /// Gets the field's tubing type.
        /// </summary>
        /// <param name="Word8"></param>
        /// <returns></returns>
        protected TTubingType GetFieldTubingType(UInt16 Word8)
        {
            int bToCheck = 0x07;
            return (TTubingType)(m_ScratchMemory[29] & bToCheck);
        }

        /// <summary>
        /// Sets the field's tubing length.
        /// </summary>
        /// <param name="TubingLength"></param>
        protected void SetFieldTubingLength(UInt16 TubingLength)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[26] & 0xF0);
            m_ScratchMemory[26] = (byte)(aWordLSB | TubingLength);
        }

        /// <summary>
        /// Gets the field's tubing length.
        /// </summary>
        /// <returns></returns>
        protected UInt16 GetFieldTubingLength()
        {
            int bToCheck = 0x0F;
            return (UInt16)(m_ScratchMemory[26] & bToCheck);
        }

        /// <summary>
        /// Sets the field's dome size.
        /// </summary>
        /// <param name="DomeSize"></param>
        protected void SetFieldDomeSize(UInt16 DomeSize)
        {
            byte aWordLSB = (byte)(m_ScratchMemory[26] & 0x0F); ;
            m_ScratchMemory[26] = (byte)(aWordLSB | DomeSize << 4);
        }

        /// <summary>
        /// Gets the field's dome size.
        /// </summary>
        /// <returns></returns>
        protected UInt16 GetFieldDomeSize()
        {
            int bToCheck = 0xF0;
            return (UInt16)((m_ScratchMemory[26] & bToCheck) >> 4);
        }

        /// <summary>
        /// Sets the Zendevik parameters.
        /// </summary>
        /// <param name="aSelectedProgram"></param>
        /// <param name="aOrderNumber"></param>
        public override void SetZendevikParameters(TZendevikProgram aSelectedProgram, int aOrderNumber)
        {
            m_ScratchMemory[88] = ScratchUtils.SetPartialByte(m_ScratchMemory[88], (byte)aSelectedProgram, "1111");
            byte[] bytes = BitConverter.GetBytes(aOrderNumber);
            m_ScratchMemory[89] = bytes[0]; m_ScratchMemory[90] = bytes[1]; m_ScratchMemory[91] = bytes[2]; m_ScratchMemory[92] = bytes[3];
        }

        /// <summary>
        /// Gets the stock program.
        /// </summary>
        /// <returns></returns>
        public override TZendevikProgram GetStockProgram()
        {
            return (TZendevikProgram)ScratchUtils.GetPartialByte(m_ScratchMemory[88], "1111");
        }

        /// <summary>
        /// Gets the Zendevik order number.
        /// </summary>
        /// <returns></returns>
        public override int GetZendevikOrderNumber()
        {
            return BitConverter.ToInt32(new byte[] { m_ScratchMemory[89], m_ScratchMemory[90], m_ScratchMemory[91], m_ScratchMemory[92] }, 0);
        }

        /// <summary>
        /// Sets up for directional microphone calibration.
        /// </summary>
        public override void SetupForDirectionalMicCalibration()
        {
            // basic setup
            m_Parameters[TParamName.ProgramNumber].Value = (UInt16)0;
            ChangeMemoryTo(0);

            // MIC for directional test is selected based on external port, or calibration setting
            SetMicInputForDirectionalMicCalibration(TMicToCalibrate.Directional);

            // linear settings
            m_Parameters[TParamName.CompressionCR].Value = (UInt16)30;
            
            int iTwentyOne = 0;
            if (m_Parameters[TParamName.HighThroughFreq] != null)
            {
                iTwentyOne = m_Parameters[TParamName.HighThroughFreq].GetParamValueByDisplay("21 dB");
                if (iTwentyOne > -1)
                    m_Parameters[TParamName.HighThroughFreq].Value = (UInt16)iTwentyOne;
            }
            if (m_Parameters[TParamName.LowThroughFreq] != null)
            {
                iTwentyOne = m_Parameters[TParamName.LowThroughFreq].GetParamValueByDisplay("21 dB");
                if (iTwentyOne > -1)
                    m_Parameters[TParamName.LowThroughFreq].Value = (UInt16)iTwentyOne;
            }
            // override AFC
            for (int i = 0; i < m_Parameters[TParamName.FrequencyResponse].ParameterItems.Count; i++)
                m_Parameters[TParamName.FrequencyResponse].ParameterItems[i].Value = 0;

            // turn off noise reduction
            if (m_Parameters[TParamName.InputLevelMatrixPeakClippingMode] != null)
                m_Parameters[TParamName.InputLevelMatrixPeakClippingMode].Value = 0;
            // no perceptual automatics enable
            if (m_Parameters[TParamName.InputLevelMatrix] != null)
                m_Parameters[TParamName.InputLevelMatrix].Value = 0;
            // low freq system specific gain
            if (m_Parameters[TParamName.ImpulseNoiseExternalOutputLimit] != null)
                m_Parameters[TParamName.ImpulseNoiseExternalOutputLimit].Value = 29300;
            // Expander off
            if (m_Parameters[TParamName.CRForOHFInputs] != null)
                m_Parameters[TParamName.CRForOHFInputs].Value = 0;
        }

        /// <summary>
        /// Sets the microphone for input for directional microphone calibration.
        /// </summary>
        /// <param name="aMic"></param>
        public override void SetMicInputForDirectionalMicCalibration(TMicToCalibrate aMic)
        {
            int iMicInputLocationParam = m_Parameters[TParamName.MicInputLocation].GetParamValueByDisplay(Resources.rsMicrophoneAbbrev);

            switch (aMic)
            {
                case TMicToCalibrate.RearMic:
                    if (iMicInputLocationParam > -1)
                        m_Parameters[TParamName.MicInputLocation].Value = (UInt16)iMicInputLocationParam;
                    else
                        m_Parameters[TParamName.MicInputLocation].Value = (UInt16)0;
                    break;

                case TMicToCalibrate.Directional:

                    int iMicInputLocationParam_Directional = base.Parameters[TParamName.MicInputLocation].GetParamValueByDisplay(Resources.rsDirectional);
                    if (iMicInputLocationParam_Directional > -1) // Calibrate Directional mic
                        m_Parameters[TParamName.MicInputLocation].Value = (UInt16)iMicInputLocationParam_Directional;
                    else
                    {
                        // Directional not found to calibrate, try to calibrate Mic2
                        int iMicInputLocationParam_Mic2 = m_Parameters[TParamName.MicInputLocation].GetParamValueByDisplay(Resources.rsMic2);
                        if (iMicInputLocationParam_Mic2 > -1)
                            m_Parameters[TParamName.MicInputLocation].Value = (UInt16)iMicInputLocationParam_Mic2;
                        else
                        {
                            // even Mic2 is not found, just calibrate main mic
                            if (iMicInputLocationParam > -1)
                                m_Parameters[TParamName.MicInputLocation].Value = (UInt16)iMicInputLocationParam;
                            else
                                m_Parameters[TParamName.MicInputLocation].Value = (UInt16)0;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves directional microphone calibration data.
        /// </summary>
        /// <param name="CalculatedCalibrationInput"></param>
        /// <param name="CalculatedCalibrationValue"></param>
        /// <param name="DirectionalMicPortSpacing"></param>
        public override void SaveDirectionalMicCalibrationData(UInt16 CalculatedCalibrationInput, UInt16 CalculatedCalibrationValue, UInt16 DirectionalMicPortSpacing)
        {
            if (m_Parameters[TParamName.RMSInputLevelCapMemory1] != null)
                m_Parameters[TParamName.RMSInputLevelCapMemory1].Value = CalculatedCalibrationInput;
            if (m_Parameters[TParamName.CRForOHFInputs] != null)
                m_Parameters[TParamName.CRForOHFInputs].Value = CalculatedCalibrationValue;
            if (m_Parameters[TParamName.ImpulseOrWind] != null)
                m_Parameters[TParamName.ImpulseOrWind].Value = DirectionalMicPortSpacing;
            if (m_Parameters[TParamName.ImpulseNoiseExternalOutputLimit] != null)
                m_Parameters[TParamName.ImpulseNoiseExternalOutputLimit].Value = (UInt16)29300;
            Save(true);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gets the memory access type.
        /// </summary>
        /// <returns></returns>
        protected UInt16 GetMemoryAccessType()
        {
            if (m_MaxMemories == 2)
            {
                if (m_ParametersConfig != null &&
                    m_ParametersConfig["program_switch_mode"] != null &&
                    m_ParametersConfig["program_switch_mode"].Value == 1)
                {
                    m_MemoryAccessType = TMemAccessType.PushButton;
                }
                else
                {
                    m_MemoryAccessType = TMemAccessType.ToggleSwitch;
                }
            }
            else if (m_MaxMemories > 1)            
                m_MemoryAccessType = TMemAccessType.ToggleSwitch;            
            else            
                m_MemoryAccessType = TMemAccessType.None;
            return (UInt16)m_MemoryAccessType;
        }

        /// <summary>
        /// Sets the memory access type.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
        {
            m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
            SetFieldMemoryAccessType(m_MemoryAccessType);
            m_MemoryButtonEnabled = m_MemoryAccessType != TMemAccessType.None;
            SetMemoryAccessType(m_MemoryAccessType);
            return true;
        }

        /// <summary>
        /// Sets the memory access type.
        /// </summary>
        /// <param name="m_MemoryAccessType"></param>
        protected void SetMemoryAccessType(TMemAccessType m_MemoryAccessType)
        {
            switch (m_MemoryAccessType)
            {
                case TMemAccessType.ToggleSwitch:
                    m_ParametersConfig["program_switch_mode"].Value = (UInt16)0;
                    m_ParametersConfig["number_of_programs"].Value = (UInt16)3;
                    break;
                case TMemAccessType.PushButton:
                    m_ParametersConfig["program_switch_mode"].Value = (UInt16)1;
                    m_ParametersConfig["number_of_programs"].Value = (UInt16)1;
                    break;
                case TMemAccessType.None:
                    m_ParametersConfig["program_switch_mode"].Value = (UInt16)0;
                    m_ParametersConfig["number_of_programs"].Value = (UInt16)0;
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Sets the memory button.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool SetMemoryButton(TParameter Param_Data, TParamEventArgs e)
        {
            bool aResult = true;
            try
            {
                if (Param_Data.Value == 1)
                {
                    if (ParametersConfig["program_switch_mode"].Value == 1)
                    {
                        MaxMemories = 2;
                    }
                    else
                    {
                        if (m_MaxMemories == 1)
                        {
                            MaxMemories = (UInt16)(MaxMemoriesSupported - 1);
                        }
                    }
                }
                else
                {
                    // It was previously set up for memory access type == 2
                    if (m_MemoryAccessType == TMemAccessType.PushButton)
                        ParametersConfig["program_switch_mode"].Value = (UInt16)0;
                    MaxMemories = 1;
                }
            }
            catch
            {
                aResult = false;
            }
            return aResult;
        }

        /// <summary>
        /// Gets the has-built-in-auto-telecoil.
        /// </summary>
        /// <returns></returns>
        protected UInt16 GetHasBuiltInAutoTelecoil()
        {
            if (m_ParametersConfig["AutoTelecoil"] != null)
            {
                if (m_ParametersConfig["AutoTeleCoilMemory"] != null)
                    m_HasBuiltInAutoTelecoil = m_ParametersConfig["AutoTelecoil"].Value == 1 && m_AutoTelecoilMemory > 1;
                else
                    m_HasBuiltInAutoTelecoil = Convert.ToBoolean(m_ParametersConfig["AutoTelecoil"].Value);
            }
            else
                m_HasBuiltInAutoTelecoil = false;
            m_Default_HasBuiltInAutoTelecoil = m_HasBuiltInAutoTelecoil;
            return (UInt16)(m_HasBuiltInAutoTelecoil ? 1 : 0);
        }

        /// <summary>
        /// Sets up the class after setting external volume control.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool AfterSettingExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_ExternalVC = Convert.ToBoolean(m_ParametersConfig["ExternalVC"].Value);
            UpdateOverAllGainParameter(m_ExternalVC);
            return true;
        }
        
        /// <summary>
        /// Sets the parametric EQ's pairs after parameter is set.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetPairEQAfterParameterSetting(TParameter Param_Data, TParamEventArgs e)
        {
            try
            {
                switch ((TParamName)Enum.Parse(typeof(TParamName), Param_Data.Name))
                {
                    case TParamName.CorrectionFilterGain1: m_Parameters[TParamName.CorrectionFilterCenterFrequency1, false].Value = Param_Data.Value; break;
                    case TParamName.CorrectionFilterGain2: m_Parameters[TParamName.CorrectionFilterCenterFrequency2, false].Value = Param_Data.Value; break;
                    case TParamName.CorrectionFilterGain3: m_Parameters[TParamName.CorrectionFilterCenterFrequency3, false].Value = Param_Data.Value; break;
                    case TParamName.CorrectionFilterGain4: m_Parameters[TParamName.CorrectionFilterCenterFrequency4, false].Value = Param_Data.Value; break;
                }
            }
            catch // Typically if the name does not exist in the enum
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the maximum memory custom parameter.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected UInt16 GetMaxMemoryCustomParam(TParameter Param_Data, TParamEventArgs e)
        {
            return m_MaxMemories;
        }

        /// <summary>
        /// Sets the maximum memory custom parameter.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool SetMaxMemoryCustomParam(TParameter Param_Data, TParamEventArgs e)
        {
            bool aResult = true;
            try
            {
                MaxMemories = Param_Data.Value;
            }
            catch
            {
                aResult = false;
            }
            return aResult;
        }

        /// <summary>
        /// Sets the number of programs.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetNumberOfPrograms(TParameter Param_Data, TParamEventArgs e)
        {
            m_MaxMemories = (UInt16)(Param_Data.Value + 1);
            FinalizeMaxMemories();
            GetMemoryAccessType();
            return true;
        }

        /// <summary>
        /// Sets the type of the prescription.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
        {
            m_PrescriptionType = (TPrescriptionType)(Param_Data.Value);
            SavePrescription(m_PrescriptionType);
            return true;
        }

        /// <summary>
        /// Sets the directional mic.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic);
            return true;
        }

        /// <summary>
        /// Sets a value indicating whether it has external volume control.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC);
            return true;
        }

        /// <summary>
        /// Sets a value indicating whether it has digital volume control.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC);
            return true;
        }

        /// <summary>
        /// Sets a value indicating whether it has telecoil.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasTCoil(m_HasBuiltInTelecoil);
            return true;
        }

        /// <summary>
        /// Sets a value indicating whether it has automatic telecoil.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInAutoTelecoil = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil);
            return true;
        }

        /// <summary>
        /// Sets the custom field environment, memory 1.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(1, Param_Data.Value);
            return true;
        }

        /// <summary>
        /// Sets the custom field environment, memory 2.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(2, Param_Data.Value);
            return true;
        }

        /// <summary>
        /// Sets the custom field environment, memory 3.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(3, Param_Data.Value);
            return true;
        }

        /// <summary>
        /// Sets the custom field environment memory 4.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(4, Param_Data.Value);
            return true;
        }

        /// <summary>
        /// Sets the tubing length.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetTubingLength(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingLength = Param_Data.Value;
            SetFieldTubingLength(m_TubingLength);
            return true;
        }

        /// <summary>
        /// Sets the size of the dome.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetDomeSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_DomeSize = Param_Data.Value;
            SetFieldDomeSize(m_DomeSize);
            return true;
        }
        /// <summary>
        /// Sets the size of the vent.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetVentSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_VentSize = Param_Data.Value;
            SetFieldVentSize(m_VentSize);
            return true;
        }
        /// <summary>
        /// Sets the manufacturer ID.
        /// </summary>
        /// <param name="Param_Data"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool SetManID(TParameter Param_Data, TParamEventArgs e)
        {
            m_ManufacturerID = Param_Data.Value;
            return true;
        }
    }
}
