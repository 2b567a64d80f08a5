using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Base
{
    /// <summary>
    /// The base of the Ellevel chip drivers. A driver wraps the chip vendor's library in the Lib_*
    /// methods and builds its parameter lists; this class runs the fitting operations over them.
    /// A parameter's rw_Index is the position of its field in the driver's parameter block
    /// (Lib_GetParam*Struct); array fields hold one value per memory.
    /// With TProgInterfaceType.Simulation no programming interface or instrument is used: the
    /// operations that would reach the instrument succeed without calling the library, while the
    /// driver still keeps its parameter blocks through the library's data calls.
    /// </summary>
    public abstract class TEllevelBase : TCircuit
    {
        #region - Fields -

        /// <summary>
        /// The low 16 bits of MANF_reserve_1..10, as read from the configuration and from
        /// detection. The product fields are packed there (see LoadScratchData).
        /// </summary>
        protected UInt16[] m_ScratchMemory_Config = new UInt16[10];
        protected UInt16[] m_ScratchMemory_Detected = new UInt16[10];

        protected TProductStyleList m_ProductStyleList = new TProductStyleList();
        protected TProductStyleInfo m_ProductStyleInfo = new TProductStyleInfo();
        protected TCircuitID m_Library_CircuitID = TCircuitID.Unknown;
        protected UInt16 m_MaxFreqValues = 0;
        protected bool _AutoTelecoilMemorySupported = false;

        private float[] m_FreqResponse = null;
        private UInt16 m_FreqResponseLevel = 0;

        /// <summary>
        /// Labels of every TTubingType value, at the position of its value.
        /// </summary>
        protected static List<string> _TubingTypesLst = Enumerable.Range(0, (int)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max() + 1).Select(a_Value => ((TTubingType)a_Value).ToString()).ToList();
        protected static List<string> _TubingSizeLst = new List<string> { Resources.rsSmall, Resources.rsMedium, Resources.rsLarge };
        /// <summary>
        /// Labels of every TPrescriptionType value, at the position of its value.
        /// </summary>
        protected static List<string> _PrescriptionTypesLst = Enumerable.Range(0, (int)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max() + 1).Select(a_Value => TTypeTools.GetPrescriptionStringFromType((TPrescriptionType)a_Value)).ToList();
        protected static List<string> _ReceiverTipLst = new List<string> { Resources.rsXSmall, Resources.rsSmall, Resources.rsMedium, Resources.rsLarge, Resources.rsXLarge };
        protected static List<string> _HightPower_ReceiverTipLst = new List<string> { Resources.rsSmall, Resources.rsMedium, Resources.rsLarge };
        protected static List<string> _DomeSizeLst = new List<string> { Resources.rsXSmall, Resources.rsSmall, Resources.rsMedium, Resources.rsLarge, Resources.rsXLarge };
        /// <summary>
        /// The receivers of the RIC products: tubing types 5, 6 and 7 (standard, power, high power).
        /// </summary>
        protected static List<string> _IRIC_TubingTypesLst = new List<string> { Resources.rsStandard, Resources.rsPower, Resources.rsHighPower };
        protected static List<string> _Nve_TubingTypesLst = new List<string> { Resources.rsStandard, Resources.rsPower };
        protected static List<string> _ZipTipVentingLst = new List<string> { Resources.rsOpen, "8", "6", Resources.rsClosed };
        /// <summary>
        /// The tubing of the OTE/BTE styles (thin tube, earhook) and the TTubingType values they store.
        /// </summary>
        protected static List<ushort> _OTE_BTE_TubingValuesList = new List<ushort> { (ushort)TTubingType.ThinTube, (ushort)TTubingType.ClosedBTEEarHook };
        protected static List<string> _OTE_BTE_TubingTypesList = _OTE_BTE_TubingValuesList.Select(a_Value => ((TTubingType)a_Value).ToString()).ToList();
        /// <summary>
        /// Whether the drivers narrow the input choices to what the product has.
        /// </summary>
        protected bool m_FilterInputValues = true;

        #endregion

        #region - Vendor library calls the drivers implement -

        protected abstract TErrorCode Lib_OpenProgInterface();
        protected abstract TErrorCode Lib_CloseProgInterface();
        protected abstract TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf);
        protected abstract TErrorCode Lib_SetSide(TRL_Channel a_Channel);
        protected abstract TErrorCode Lib_GetSide(ref TRL_Channel a_Channel);
        protected abstract TErrorCode Lib_Detect();
        /// <summary>
        /// Reads the configuration and sets the circuit's fields (IDs, channels, memories).
        /// </summary>
        protected abstract TErrorCode Lib_Initialize();
        protected abstract bool Lib_ValidCircuit();
        protected abstract TErrorCode Lib_GetEEPROMData();
        protected abstract TErrorCode Lib_Read(short ReadType = -1);
        protected abstract TErrorCode Lib_GetConfig();
        protected abstract TErrorCode Lib_ReloadCalibrationParameters();
        /// <summary>
        /// Sends the parameter block to the library, after taking a_Parameter_Struct as the block
        /// when one is given.
        /// </summary>
        protected abstract TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null);
        protected abstract TErrorCode Lib_SetConfigMem(object a_Config_Struct = null);
        protected abstract TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null);
        /// <summary>
        /// The driver's parameter block, boxed; null when the chip has none of that kind.
        /// </summary>
        protected abstract object Lib_GetParamMemoryStruct();
        protected abstract object Lib_GetParamConfigStruct();
        protected abstract object Lib_GetParamCustomStruct();
        protected abstract TErrorCode Lib_SetDeserializeParamsMem(string XMLstr, int VersionNo);
        protected abstract TErrorCode Lib_SetDeserializeParamsConfig(string XMLstr, int VersionNo);
        protected abstract TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, int VersionNo);
        protected abstract TErrorCode Lib_SetToTest();
        /// <summary>
        /// Writes the library's blocks to the instrument's RAM; SaveType is a TEllevelDataPass.
        /// </summary>
        protected abstract TErrorCode Lib_SaveToRAM(short SaveType = -1, TParamType a_ParamType = TParamType.Undefined);
        protected abstract TErrorCode Lib_SaveToROM();
        protected abstract TErrorCode Lib_Audio_On();
        protected abstract TErrorCode Lib_Mute();
        protected abstract TErrorCode Lib_SetRecResponse(double[] a_RecModel);
        protected abstract TErrorCode Lib_SetMicResponse(double[] a_MicModel);
        protected abstract TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse);
        protected abstract TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo);
        protected abstract TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo);
        protected abstract bool Lib_isPlayToneSupported();
        protected abstract bool Lib_isTestToneSupported();
        protected abstract TCircuitErrors Lib_PlayTone(short Freq, short Level, short Duration);
        protected abstract TCircuitErrors Lib_TestTone(short numofbeeps);
        protected abstract TCircuitErrors Lib_GetDatalog();
        protected abstract TCircuitErrors Lib_ResetDatalog();
        /// <summary>
        /// Copy the low 16 bits of the MANF_reserve words into m_ScratchMemory_Config /
        /// m_ScratchMemory_Detected.
        /// </summary>
        protected abstract void Lib_ScratchMemoryFromConfigData();
        protected abstract void Lib_ScratchMemoryFromDetectedData();
        /// <summary>
        /// Packs the product fields into the configuration block and sends it to the library.
        /// </summary>
        protected abstract void Lib_SaveScratchMemory();
        /// <summary>
        /// Builds the memory parameters of the active memory from the library's parameter block.
        /// </summary>
        protected abstract TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo);

        protected virtual ushort Lib_GetActiveMemory()
        {
            return m_ActiveMemory;
        }

        /// <summary>
        /// The chip's product catalogue; here none, and new empty parameter lists.
        /// </summary>
        protected virtual void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            a_ProductStyleList = new TProductStyleList();
            CreateParametersAndHistoryList();
        }

        /// <summary>
        /// Rebuilds the memory parameters for the active memory; here an empty list when the
        /// driver could not build them.
        /// </summary>
        protected virtual TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            m_ParametersMemory = SetMemoryParameters(a_ProductStyleInfo) ?? new TParameterList();
            return m_ParametersMemory;
        }

        protected virtual TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, UInt16 a_ProductStyle)
        {
            return Lib_UpdateProductStyleInfo(a_ProductStyleList[a_ProductStyle]);
        }

        /// <summary>
        /// Rebuilds the parameter lists for a catalogue entry. Without one (a chip not in the
        /// catalogue) an entry of the detected product and current style stands in.
        /// </summary>
        protected virtual TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            if (a_ProductStyleInfo == null)
            {
                a_ProductStyleInfo = new TProductStyleInfo();
                a_ProductStyleInfo.m_ProductID = m_DetectedProductID;
                a_ProductStyleInfo.m_ManID = m_ManufacturerID;
                a_ProductStyleInfo.m_BrandID = m_BrandID;
                a_ProductStyleInfo.m_Style = m_InstrumentStyle;
                a_ProductStyleInfo.m_PowerMatrix = m_PowerMatrix;
                a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Undefined;
                a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Undefined;
                a_ProductStyleInfo.m_StyleIDs = new List<UInt16> { m_ProductStyleID };
            }
            GetInstrumentStyleList();
            Lib_LoadMemoryParameters(a_ProductStyleInfo);
            return a_ProductStyleInfo;
        }

        #endregion

        #region - TCircuit operations -

        /// <summary>
        /// Selects the programming interface of ProgIntfaceType in the library and opens it.
        /// </summary>
        public override TCircuitErrors OpenProgInterface(bool ForceOpen = false)
        {
            if (!ForceOpen && m_ProgIntfaceState != TProgInterfaceState.Closed)
                return TCircuitErrors.None;
            try
            {
                if (!IsSimulation)
                {
                    if (Lib_SetProgrammerInterface(GetEllevelProgInterface(m_ProgIntfaceType)) != TErrorCode.errNone || Lib_OpenProgInterface() != TErrorCode.errNone)
                        return TCircuitErrors.NoProgrammer;
                }
                m_ProgIntfaceState = TProgInterfaceState.Open;
                return TCircuitErrors.None;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.OpenProgInterface", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.NoProgrammer;
            }
        }

        public override TCircuitErrors CloseProgInterface(bool ForceClose = false)
        {
            if (!ForceClose && m_ProgIntfaceState == TProgInterfaceState.Closed)
                return TCircuitErrors.None;
            m_ProgIntfaceState = TProgInterfaceState.Closed;
            try
            {
                return (IsSimulation || Lib_CloseProgInterface() == TErrorCode.errNone) ? TCircuitErrors.None : TCircuitErrors.ProgrammerError;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.CloseProgInterface", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.ProgrammerError;
            }
        }

        public override TCircuitErrors SetProgInterfaceSide(TProgInterfaceSide newSide)
        {
            m_ProgIntfaceSide = newSide;
            try
            {
                return Lib_SetSide(newSide == TProgInterfaceSide.Left ? TRL_Channel.channelLeft : TRL_Channel.channelRight) == TErrorCode.errNone ? TCircuitErrors.None : TCircuitErrors.NoProgIntfaceSide;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.SetProgInterfaceSide", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.NoProgIntfaceSide;
            }
        }

        /// <summary>
        /// Detects the instrument on the open interface, then initializes the circuit: checks it
        /// is this driver's chip and builds the parameter lists. In simulation nothing is detected,
        /// the circuit is the driver's own and the library computes the first memory.
        /// </summary>
        public override TCircuitErrors Detect()
        {
            if (m_ProgIntfaceState == TProgInterfaceState.Closed)
                return TCircuitErrors.NoProgrammer;
            try
            {
                SetProgInterfaceSide(m_ProgIntfaceSide);
                if (!IsSimulation)
                {
                    if (Lib_Detect() != TErrorCode.errNone)
                        return TCircuitErrors.NoInstrument;
                    Lib_ScratchMemoryFromDetectedData();
                }
                m_ProgIntfaceState = TProgInterfaceState.Detected;

                if (Lib_Initialize() != TErrorCode.errNone)
                    return TCircuitErrors.NotInitialized;
                if (IsSimulation)
                    m_CircuitID = m_Library_CircuitID;
                if (!Lib_ValidCircuit())
                    return TCircuitErrors.WrongInstrument;

                if (m_MaxMemories < 1 || m_MaxMemories > m_MaxMemoriesSupported)
                    m_MaxMemories = m_MaxMemoriesSupported;
                m_ModifiedMemories = new bool[m_MaxMemoriesSupported];
                m_ActiveMemory = m_FirstMemory;
                if (IsSimulation)
                    Lib_SetSimulatedActiveMemory(m_ActiveMemory);
                Lib_CreateProductList(ref m_ProductStyleList);
                LoadSimulatedProduct(true);
                m_ProductStyleInfo = AddStyleID(Lib_UpdateProductStyleInfo(m_ProductStyleList, m_ProductStyleID));
                if (m_InstrumentStyle == TInstrumentStyle.Undefined)
                    SetInstrumentStyle(m_ProductStyleInfo.m_Style, m_ProductStyleInfo.m_PowerMatrix, false);
                m_ProgIntfaceState = TProgInterfaceState.Initialized;
                return TCircuitErrors.None;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.Detect", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.NotDetected;
            }
        }

        /// <summary>
        /// Reads the instrument into the library, then rebuilds the product fields and the
        /// parameter lists from it when LoadReadData is set.
        /// </summary>
        public override TCircuitErrors Read(bool GetEEPROMData = true, bool LoadReadData = true)
        {
            if (m_ProgIntfaceState != TProgInterfaceState.Initialized)
                return TCircuitErrors.NotInitialized;
            try
            {
                if (!IsSimulation)
                {
                    SetProgInterfaceSide(m_ProgIntfaceSide);
                    if ((GetEEPROMData && Lib_GetEEPROMData() != TErrorCode.errNone) || Lib_Read() != TErrorCode.errNone)
                        return TCircuitErrors.NotRead;
                }
                if (LoadReadData)
                {
                    Lib_GetConfig();
                    LoadScratchData();
                    m_ProductStyleInfo = AddStyleID(Lib_UpdateProductStyleInfo(m_ProductStyleList, m_ProductStyleID));
                }
                return TCircuitErrors.None;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.Read", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.NotRead;
            }
        }

        /// <summary>
        /// Switches the instrument to a_MemoryNo (only the library's view of it when simulated: the
        /// library computes that memory's response) and loads that memory's parameters.
        /// </summary>
        public override TCircuitErrors ChangeMemoryTo(UInt16 a_MemoryNo, bool SimulateMemoryChange = false)
        {
            if (ValidateMemoryRange(ref a_MemoryNo) != TCircuitErrors.None)
                return TCircuitErrors.InvalidMemory;
            try
            {
                SetProgInterfaceSide(m_ProgIntfaceSide);
                TErrorCode l_Err = SimulateMemoryChange || IsSimulation ? Lib_SetSimulatedActiveMemory(a_MemoryNo) : Lib_SetActiveMemory(a_MemoryNo);
                if (l_Err != TErrorCode.errNone)
                    return TCircuitErrors.ChangingMemoryError;
                m_ActiveMemory = a_MemoryNo;
                Lib_LoadMemoryParameters(m_ProductStyleInfo);
                return TCircuitErrors.None;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.ChangeMemoryTo", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.ChangingMemoryError;
            }
        }

        protected override TCircuitErrors SaveToRAM(TParamType a_ParamType = TParamType.Undefined)
        {
            if (IsSimulation)
                return TCircuitErrors.None;
            if (m_ProgIntfaceState != TProgInterfaceState.Initialized)
                return TCircuitErrors.NotInitialized;
            TEllevelDataPass l_Pass = a_ParamType == TParamType.Memory ? TEllevelDataPass.passParams
                : (a_ParamType == TParamType.Config || a_ParamType == TParamType.Custom) ? TEllevelDataPass.passConfig : TEllevelDataPass.passAll;
            try
            {
                SetProgInterfaceSide(m_ProgIntfaceSide);
                return Lib_SaveToRAM((short)l_Pass, a_ParamType) == TErrorCode.errNone ? TCircuitErrors.None : TCircuitErrors.SaveToRAMError;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.SaveToRAM", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.SaveToRAMError;
            }
        }

        /// <summary>
        /// Packs the product fields into the configuration (when SaveCustomParamToScratch is set),
        /// writes everything to the instrument's RAM and then to its EEPROM.
        /// </summary>
        protected override TCircuitErrors SaveToEEPROM(short a_SaveType = -1, TParamType a_ParamType = TParamType.Undefined, bool SaveCustomParamToScratch = true)
        {
            if (IsSimulation)
                return TCircuitErrors.None;
            try
            {
                SetProgInterfaceSide(m_ProgIntfaceSide);
                if (SaveCustomParamToScratch)
                    Lib_SaveScratchMemory();
                TCircuitErrors l_Result = SaveToRAM(a_ParamType);
                if (l_Result != TCircuitErrors.None)
                    return l_Result;
                if (Lib_SaveToROM() != TErrorCode.errNone)
                    return TCircuitErrors.SaveToEEPROMError;
                m_ModifiedMemories = new bool[m_MaxMemoriesSupported];
                return TCircuitErrors.None;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.SaveToEEPROM", ex, "JALTENIX.Log.txt");
                return TCircuitErrors.SaveToEEPROMError;
            }
        }

        protected override TCircuitErrors SetMute(bool aMute)
        {
            if (!IsSimulation && (aMute ? Lib_Mute() : Lib_Audio_On()) != TErrorCode.errNone)
                return TCircuitErrors.ProgrammerError;
            m_IsMuted = aMute;
            return TCircuitErrors.None;
        }

        public override bool IsPlayToneSupported()
        {
            return Lib_isPlayToneSupported();
        }

        public override bool IsTestToneSupported()
        {
            return Lib_isTestToneSupported();
        }

        public override TCircuitErrors PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            if (!Lib_isPlayToneSupported())
                return TCircuitErrors.FeatureNOTSupported;
            return IsSimulation ? TCircuitErrors.None : Lib_PlayTone(Freq, Level, Duration);
        }

        public override TCircuitErrors TestTone(Int16 numofbeeps)
        {
            if (!Lib_isTestToneSupported())
                return TCircuitErrors.FeatureNOTSupported;
            return IsSimulation ? TCircuitErrors.None : Lib_TestTone(numofbeeps);
        }

        public override TCircuitErrors GetDatalog()
        {
            if (!m_IsDatalogSupported)
                return TCircuitErrors.FeatureNOTSupported;
            return IsSimulation ? TCircuitErrors.None : Lib_GetDatalog();
        }

        public override TCircuitErrors ResetDatalog()
        {
            if (!m_IsDatalogSupported)
                return TCircuitErrors.FeatureNOTSupported;
            return IsSimulation ? TCircuitErrors.None : Lib_ResetDatalog();
        }

        /// <summary>
        /// The library gives the gain at m_MaxFreqValues frequencies, taken here as 0 Hz upward in
        /// 125 Hz steps (65 values reach 8 kHz). The curve of a level is kept until another level
        /// is asked for or a_AlwaysGetlatestValues is set.
        /// </summary>
        public override double GetFreqResponse(UInt16 a_InputLevel, UInt16 a_Frequency, bool a_InputResponse = true, bool a_AlwaysGetlatestValues = false)
        {
            if (m_MaxFreqValues == 0 || !ValidateFreqInputData(a_InputLevel, a_Frequency))
                return -1;
            try
            {
                if (m_FreqResponse == null || a_AlwaysGetlatestValues || m_FreqResponseLevel != a_InputLevel)
                {
                    float[] l_Response = new float[m_MaxFreqValues];
                    SetProgInterfaceSide(m_ProgIntfaceSide);
                    if (Lib_GetFreqResponse(a_InputLevel, ref l_Response) != TErrorCode.errNone)
                        return -1;
                    m_FreqResponse = l_Response;
                    m_FreqResponseLevel = a_InputLevel;
                }
                int l_Index = Math.Min(m_FreqResponse.Length - 1, (int)Math.Round(a_Frequency / 125.0));
                return m_FreqResponse[l_Index] + (a_InputResponse ? 0 : a_InputLevel);
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEllevelBase.GetFreqResponse", ex, "JALTENIX.Log.txt");
                return -1;
            }
        }

        /// <summary>
        /// The memory parameters of srcMem, loaded as the active memory's are (their values are
        /// positions in the same filtered lists) and kept apart from the active memory's list.
        /// </summary>
        public override TParameterList GetParamMemory(UInt16 srcMem)
        {
            UInt16 l_ActiveMemory = m_ActiveMemory;
            TParameterList l_Shown = m_ParametersMemory;
            try
            {
                m_ActiveMemory = srcMem;
                return Lib_LoadMemoryParameters(m_ProductStyleInfo);
            }
            finally
            {
                m_ActiveMemory = l_ActiveMemory;
                m_ParametersMemory = l_Shown;
            }
        }

        /// <summary>
        /// The chip keeps each threshold in 10 dB steps, as SetScratchMemAudiogram packs it.
        /// </summary>
        public override int[] GetStoredThresholds(TAudiogram anAudiogram)
        {
            return Enumerable.Range(0, 10).Select(a_Band => FromScratchThreshold(ToScratchThreshold(anAudiogram[a_Band]))).ToArray();
        }

        /// <summary>
        /// The custom parameters hold for every memory.
        /// </summary>
        public override TParameterList GetParamCustom(UInt16 srcMem)
        {
            return m_ParametersCustom;
        }

        protected override bool SetInstrumentStyle(TInstrumentStyle aStyle, TPowerMatrix aPowerMatrix, bool aLoadProductinfo = true)
        {
            base.SetInstrumentStyle(aStyle, aPowerMatrix, aLoadProductinfo);
            if (aLoadProductinfo)
                m_ProductStyleInfo = AddStyleID(Lib_UpdateProductStyleInfo(m_ProductStyleList[aStyle, m_DetectedProductID, aPowerMatrix]));
            return true;
        }

        /// <summary>
        /// The styles of the chip's catalogue, and the current style when the catalogue lacks it.
        /// </summary>
        protected override void SetInstrumentStyleList()
        {
            m_InstrumentStyleAllList.Clear();
            foreach (TProductStyleInfo l_ProductStyleInfo in m_ProductStyleList)
                AddInstrumentStyle(l_ProductStyleInfo.m_Style, l_ProductStyleInfo.m_PowerMatrix);
            if (m_InstrumentStyleAllList[m_InstrumentStyle, m_PowerMatrix] == null)
                AddInstrumentStyle(m_InstrumentStyle, m_PowerMatrix);
        }

        /// <summary>
        /// The parameter block of a_ParamType as XML.
        /// </summary>
        protected override bool SerializeParameters(ref string SerializedData, TParamType aParamType)
        {
            object l_Struct = GetParamStruct(aParamType);
            SerializedData = l_Struct == null ? "" : TSerialization.SerializeToXml(l_Struct);
            return SerializedData != "";
        }

        /// <summary>
        /// Loads a parameter block from XML into the library and rebuilds the parameter lists.
        /// </summary>
        protected override bool DeserializeParameters(string XMLstr, int VersionNo, TParamType aParamType)
        {
            TErrorCode l_Err;
            switch (aParamType)
            {
                case TParamType.Memory: l_Err = Lib_SetDeserializeParamsMem(XMLstr, VersionNo); m_SessionMemoryParametersLoaded = l_Err == TErrorCode.errNone; break;
                case TParamType.Config: l_Err = Lib_SetDeserializeParamsConfig(XMLstr, VersionNo); m_SessionConfigParametersLoaded = l_Err == TErrorCode.errNone; break;
                case TParamType.Custom: l_Err = Lib_SetDeserializeParamsCustom(XMLstr, VersionNo); m_SessionCustomParametersLoaded = l_Err == TErrorCode.errNone; break;
                default: return false;
            }
            if (l_Err == TErrorCode.errNone)
                m_ProductStyleInfo = AddStyleID(Lib_UpdateProductStyleInfo(m_ProductStyleInfo));
            return l_Err == TErrorCode.errNone;
        }

        /// <summary>
        /// Writes a parameter without a handler of its own into its field of the driver's block
        /// (the element of the active memory for an array field), sends the block to the library
        /// and, when WriteImmediately asks for it, to the instrument's RAM. A parameter of a block
        /// the chip does not have is accepted as it is. A configuration parameter that the driver
        /// also lists among the memory parameters (TimeConstants) goes to the configuration block.
        /// </summary>
        protected override bool OnParameterChanging(TParameter a_Param, TParamEventArgs e)
        {
            TParamType l_ParamType = m_ParametersConfig.Contains(a_Param) ? TParamType.Config
                : m_ParametersMemory.Contains(a_Param) ? TParamType.Memory : TParamType.Custom;
            object l_Struct = GetParamStruct(l_ParamType);
            if (l_Struct == null)
                return true;
            FieldInfo[] l_Fields = l_Struct.GetType().GetFields();
            if (a_Param.Index >= l_Fields.Length)
                return false;
            FieldInfo l_Field = l_Fields[a_Param.Index];
            if (l_Field.FieldType.IsArray)
            {
                Array l_Values = (Array)l_Field.GetValue(l_Struct);
                l_Values.SetValue(Convert.ChangeType(a_Param.Value, l_Field.FieldType.GetElementType()), m_ActiveMemory);
            }
            else
                l_Field.SetValue(l_Struct, Convert.ChangeType(a_Param.Value, l_Field.FieldType));

            // The library holds both ears; this instrument's ear is selected before each write.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            TErrorCode l_Err = l_ParamType == TParamType.Memory ? Lib_SetParamsMem(l_Struct)
                : l_ParamType == TParamType.Config ? Lib_SetConfigMem(l_Struct) : Lib_SetCustomMem(l_Struct);
            if (l_Err != TErrorCode.errNone)
                return false;
            m_ModifiedMemories[m_ActiveMemory] = true;
            return m_WriteImmediately != TWriteImmediately.ToInstrumentRAM || SaveToRAM(l_ParamType) == TCircuitErrors.None;
        }

        #endregion

        #region - Helpers -

        protected bool IsSimulation
        {
            get { return m_ProgIntfaceType == TProgInterfaceType.Simulation; }
        }

        private object GetParamStruct(TParamType a_ParamType)
        {
            switch (a_ParamType)
            {
                case TParamType.Memory: return Lib_GetParamMemoryStruct();
                case TParamType.Config: return Lib_GetParamConfigStruct();
                case TParamType.Custom: return Lib_GetParamCustomStruct();
                default: return null;
            }
        }

        private static TEllevel_ProgInterfaceType GetEllevelProgInterface(TProgInterfaceType a_ProgInterfaceType)
        {
            switch (a_ProgInterfaceType)
            {
                case TProgInterfaceType.MicroCard: return TEllevel_ProgInterfaceType.typeMicrocard;
                case TProgInterfaceType.NOAHlink: return TEllevel_ProgInterfaceType.typeNoahlink;
                case TProgInterfaceType.CF2: return TEllevel_ProgInterfaceType.typeCF2;
                case TProgInterfaceType.EMiniTec: return TEllevel_ProgInterfaceType.typeEMiniTec;
                default: return TEllevel_ProgInterfaceType.typeHipro;
            }
        }

        /// <summary>
        /// The position of a_Value in a_IndexList (0 when it is not there), or a_Value itself
        /// without a list.
        /// </summary>
        protected ushort GetParameterValue(ushort a_Value, List<ushort> a_IndexList)
        {
            if (a_IndexList == null)
                return a_Value;
            return (ushort)Math.Max(0, a_IndexList.IndexOf(a_Value));
        }

        /// <summary>
        /// The number-of-programs value (programs - 1) within the chip's memories; MaxMemories
        /// follows it.
        /// </summary>
        protected ushort GetMaxMemory(short a_NumberOfPrograms)
        {
            ushort l_Value = (ushort)Math.Max(0, Math.Min((int)a_NumberOfPrograms, m_MaxMemoriesSupported - 1));
            m_MaxMemories = (ushort)(l_Value + 1);
            return l_Value;
        }

        /// <summary>
        /// The time constants are nine raw steps in three groups (slow, dual, reach); the
        /// parameter shows the group.
        /// </summary>
        protected ushort GetTimeConstVal(ushort a_Value)
        {
            return (ushort)Math.Min(2, a_Value / 3);
        }

        protected ushort GetTimeConstVal(short a_Value)
        {
            return GetTimeConstVal((ushort)Math.Max((short)0, a_Value));
        }

        /// <summary>
        /// The external volume control mode (0 is none); ExternalVC follows it.
        /// </summary>
        protected ushort GetExternalVC(short a_VC_Enable)
        {
            m_ExternalVC = a_VC_Enable > 0;
            return (ushort)a_VC_Enable;
        }

        /// <summary>
        /// The analog volume control range, a position 0..4 in its list.
        /// </summary>
        protected short GetVCRange(short a_VC_Analog_Range)
        {
            return (short)Math.Max(0, Math.Min((int)a_VC_Analog_Range, 4));
        }

        protected ushort GetVCRangeinDb(short a_VCRange)
        {
            return (ushort)a_VCRange;
        }

        /// <summary>
        /// Whether the auto telecoil is fitted: switched on in the configuration and supported by
        /// the chip.
        /// </summary>
        protected UInt16 GetHasBuiltInAutoTelecoil()
        {
            TParameter l_AutoTelecoil = m_ParametersConfig[TParamName.AutoTelecoil];
            if (l_AutoTelecoil != null)
                m_HasBuiltInAutoTelecoil = l_AutoTelecoil.Value == 1 && _AutoTelecoilMemorySupported;
            return (UInt16)(m_HasBuiltInAutoTelecoil ? 1 : 0);
        }

        protected UInt16 GetMemoryAccessType()
        {
            return (UInt16)m_MemoryAccessType;
        }

        /// <summary>
        /// Sets the program switch mode for a memory access type: push button is momentary,
        /// toggle switch static, rocker a rocker; without access only one memory is used.
        /// </summary>
        protected void SetMemoryAccessType(TMemAccessType a_MemoryAccessType)
        {
            TParameter l_SwitchMode = m_ParametersConfig[TParamName.program_switch_mode];
            if (a_MemoryAccessType == TMemAccessType.None)
                m_MaxMemories = 1;
            else if (l_SwitchMode != null && (int)a_MemoryAccessType - 1 <= l_SwitchMode.Max)
                l_SwitchMode.Value = (UInt16)(a_MemoryAccessType - 1);
        }

        #endregion

        #region - Parameter handlers -

        protected bool AfterSettingAutoTcoil(TParameter Param_Data, TParamEventArgs e)
        {
            GetHasBuiltInAutoTelecoil();
            return true;
        }

        protected bool BeforeSettingNumberOfPrograms(TParameter Param_Data, ref ushort a_Value, TParamEventArgs e)
        {
            return a_Value < m_MaxMemoriesSupported;
        }

        protected bool AfterSettingMaxMemory(TParameter Param_Data, TParamEventArgs e)
        {
            m_MaxMemories = (UInt16)(Param_Data.Value + 1);
            return true;
        }

        /// <summary>
        /// Before the external volume control mode is set; here every mode is accepted.
        /// </summary>
        protected virtual bool BeforeSettingExternalVC(TParameter Param_Data, ref ushort a_Value, TParamEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// The volume control type has no field in the chip's blocks: the parameter keeps it.
        /// </summary>
        protected virtual bool SetVCModeCustomParam(TParameter Param_Data, TParamEventArgs e)
        {
            return true;
        }

        protected bool AfterSettingExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_ExternalVC = Param_Data.Value > 0;
            UpdateOverAllGainParameter(m_ExternalVC);
            return true;
        }

        /// <summary>
        /// Keeps the custom volume control range in step with the configuration's.
        /// </summary>
        protected bool AfterSettingVCRange(TParameter Param_Data, TParamEventArgs e)
        {
            TLib_ParameterData l_VCRange = m_ParametersCustom[TParamName.VCRangeInDb] as TLib_ParameterData;
            if (l_VCRange != null)
                l_VCRange.rw_Value = GetVCRangeinDb(GetVCRange((short)Param_Data.Value));
            return true;
        }

        /// <summary>
        /// The digital volume control has (steps + 1) * 5 positions, which the start position
        /// offers.
        /// </summary>
        protected bool AfterSettingVCNumSteps(TParameter Param_Data, TParamEventArgs e)
        {
            TParameter l_StartPos = m_ParametersConfig[TParamName.VCStartPos];
            if (l_StartPos != null)
            {
                ushort l_Max = (ushort)((Param_Data.Value + 1) * 5);
                l_StartPos.FilterDisplayValues(CreateItemsList(0, l_Max, 1, l_Max, true));
            }
            return true;
        }

        protected bool AfterSettingManf_ID(TParameter Param_Data, TParamEventArgs e)
        {
            m_ManufacturerID = Param_Data.Value;
            return true;
        }

        /// <summary>
        /// The drivers' own handler stores the tubing type; the base has nothing to add.
        /// </summary>
        protected bool AfterSettingTubingType(TParameter Param_Data, TParamEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Switching the memory button on gives the wearer all memories but the auto telecoil
        /// one; off leaves one memory.
        /// </summary>
        protected bool SetMemoryButton(TParameter Param_Data, TParamEventArgs e)
        {
            try
            {
                if (Param_Data.Value == 1)
                {
                    if (m_MaxMemories == 1)
                        MaxMemories = (UInt16)Math.Max(1, m_MaxMemoriesSupported - 1);
                }
                else
                    MaxMemories = 1;
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected bool SetMaxMemoryCustomParam(TParameter Param_Data, TParamEventArgs e)
        {
            try
            {
                MaxMemories = Param_Data.Value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected UInt16 GetMaxMemoryCustomParam(TParameter Param_Data, TParamEventArgs e)
        {
            return m_MaxMemories;
        }

        /// <summary>
        /// ezFIT's screens read the style as the custom parameter StyleID: the position of the
        /// entry's style title among the circuit's styles, as TClariDNZ3 builds it. The custom
        /// parameters just rebuilt for a_ProductStyleInfo get it when the driver's have none;
        /// a_ProductStyleInfo is returned.
        /// </summary>
        private TProductStyleInfo AddStyleID(TProductStyleInfo a_ProductStyleInfo)
        {
            if (m_ParametersCustom[TParamName.StyleID] != null)
                return a_ProductStyleInfo;
            TLib_ParameterData l_Style = new TLib_ParameterData();
            l_Style.rw_Name = TParamName.StyleID.ToString();
            l_Style.rw_DisplayName = Resources.rsStyle;
            l_Style.m_TestValues = new List<UInt16> { 0 };
            l_Style.m_ShipValues = new List<UInt16> { 0 };
            l_Style.rw_Min = 0;
            l_Style.rw_Max = (UInt16)(m_InstrumentStyleTitles.Count - 1);
            l_Style.rw_Units = "";
            l_Style.rw_ParameterType = TParamType.Custom;
            l_Style.rw_Permission = TParamPermissions.ReadOnly;
            l_Style.rw_DisplayValues = m_InstrumentStyleTitles;
            l_Style.rw_Value = (UInt16)m_InstrumentStyleTitles.IndexOf(m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix]?.Title);
            AddParameterSettings(l_Style, m_ParametersCustom, SetStyleID);
            return a_ProductStyleInfo;
        }

        /// <summary>
        /// The style chosen by its title: that style and power matrix.
        /// </summary>
        private bool SetStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            TInstrumentStyleInfo l_StyleInfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];
            return SetInstrumentStyle(l_StyleInfo.Style, l_StyleInfo.PowerMatrix, false);
        }

        #endregion

        #region - Product fields in the MANF_reserve words -

        // The fields are packed in the low 16 bits of the configuration's MANF_reserve words:
        //   1: environments of memories 1..3 (5 bits each, value + 1, 0 = not set), bit 15 audiogram kept
        //   2: product style ID (bits 0-9), prescription type (bits 10-15)
        //   3: serial number bits 16-26 (bits 0-10), environment of memory 4 (bits 11-15)
        //   4: serial number bits 0-15
        //   5..7: audiogram, 4 bits a band in 10 dB steps (15 = not measured), bands 0-3, 4-7, 8-9
        //   8: tubing type (bits 0-4), brand ID (5-10), directional mic (11), vent size (12-15)
        //   9: external VC (0), digital VC (1), telecoil (2), auto telecoil (3), memory access type
        //      (4-6), tubing length (7-9), dome size (10-12), acclimatization (13-14)

        private static uint GetBits(uint a_Word, int a_Shift, int a_Bits)
        {
            return (a_Word >> a_Shift) & ((1u << a_Bits) - 1);
        }

        private static void SetBits(ref uint a_Word, int a_Shift, int a_Bits, uint a_Value)
        {
            uint l_Mask = ((1u << a_Bits) - 1) << a_Shift;
            a_Word = (a_Word & ~l_Mask) | ((a_Value << a_Shift) & l_Mask);
        }

        /// <summary>
        /// The brand ID in word 8.
        /// </summary>
        protected virtual ushort GetFieldBrandID(ushort a_Word8) { return (ushort)GetBits(a_Word8, 5, 6); }

        protected void SetFieldProdAndStyleID(int a_ProductStyleID, ref uint a_Word) { SetBits(ref a_Word, 0, 10, (uint)a_ProductStyleID); }
        protected void SetFieldPrescriptionType(TPrescriptionType a_Prescription, ref uint a_Word) { SetBits(ref a_Word, 10, 6, (uint)a_Prescription); }
        protected void SetFieldTubingType(TTubingType a_TubingType, ref uint a_Word) { SetBits(ref a_Word, 0, 5, (uint)a_TubingType); }
        protected void SetFieldBrandID(int a_BrandID, ref uint a_Word) { SetBits(ref a_Word, 5, 6, (uint)a_BrandID); }
        protected void SetFieldHasDirMic(bool a_HasDirMic, ref uint a_Word) { SetBits(ref a_Word, 11, 1, a_HasDirMic ? 1u : 0u); }
        protected void SetFieldVentSize(int a_VentSize, ref uint a_Word) { SetBits(ref a_Word, 12, 4, (uint)a_VentSize); }
        protected void SetFieldHasExternalVC(bool a_HasExternalVC, ref uint a_Word) { SetBits(ref a_Word, 0, 1, a_HasExternalVC ? 1u : 0u); }
        protected void SetFieldHasDigitalVC(bool a_HasDigitalVC, ref uint a_Word) { SetBits(ref a_Word, 1, 1, a_HasDigitalVC ? 1u : 0u); }
        protected void SetFieldHasTCoil(bool a_HasTCoil, ref uint a_Word) { SetBits(ref a_Word, 2, 1, a_HasTCoil ? 1u : 0u); }
        protected void SetFieldHasAutoTCoil(bool a_HasAutoTCoil, ref uint a_Word) { SetBits(ref a_Word, 3, 1, a_HasAutoTCoil ? 1u : 0u); }
        protected void SetFieldMemoryAccessType(TMemAccessType a_MemoryAccessType, ref uint a_Word) { SetBits(ref a_Word, 4, 3, (uint)a_MemoryAccessType); }
        protected void SetFieldTubingLength(int a_TubingLength, ref uint a_Word) { SetBits(ref a_Word, 7, 3, (uint)a_TubingLength); }
        protected void SetFieldDomeSize(int a_DomeSize, ref uint a_Word) { SetBits(ref a_Word, 10, 3, (uint)a_DomeSize); }
        protected void SetFieldAcclimatization(TExperienceLevel a_Acclimatization, ref uint a_Word) { SetBits(ref a_Word, 13, 2, (uint)a_Acclimatization); }

        /// <summary>
        /// A serial number is a whole number below 2^27 (0 or text that is none: no serial number).
        /// </summary>
        protected void SetSerialNumber(string a_SerialNumber, ref uint a_Word1, ref uint a_Word3, ref uint a_Word4)
        {
            uint l_Serial;
            if (!uint.TryParse(a_SerialNumber, out l_Serial))
                l_Serial = 0;
            SetBits(ref a_Word4, 0, 16, l_Serial);
            SetBits(ref a_Word3, 0, 11, l_Serial >> 16);
        }

        protected void SetScratchMemAudiogram(TAudiogram a_Audiogram, ref uint a_Word1, ref uint a_Word5, ref uint a_Word6, ref uint a_Word7)
        {
            uint[] l_Words = new uint[] { a_Word5, a_Word6, a_Word7 };
            for (int Index = 0; Index < 10; Index++)
                SetBits(ref l_Words[Index / 4], (Index % 4) * 4, 4, ToScratchThreshold(a_Audiogram[Index]));
            a_Word5 = l_Words[0];
            a_Word6 = l_Words[1];
            a_Word7 = l_Words[2];
            SetBits(ref a_Word1, 15, 1, a_Audiogram.IsEmpty() ? 0u : 1u);
        }

        /// <summary>
        /// The autofit environment of memory a_Memory (1..4).
        /// </summary>
        protected void SetFieldAutofitSettings(int a_Memory, ushort a_Environment, ref uint a_Word1, ref uint a_Word3)
        {
            if (a_Memory >= 1 && a_Memory <= 3)
                SetBits(ref a_Word1, (a_Memory - 1) * 5, 5, (uint)a_Environment + 1);
            else if (a_Memory == 4)
                SetBits(ref a_Word3, 11, 5, (uint)a_Environment + 1);
        }

        // The same for the drivers whose MANF_reserve words are 16 bits: the word is widened, set
        // as above and narrowed back.
        private delegate void TWordSetter(ref uint a_Word);
        private static void SetWord(ref ushort a_Word, TWordSetter a_Setter) { uint l_Word = a_Word; a_Setter(ref l_Word); a_Word = (ushort)l_Word; }
        protected void SetFieldProdAndStyleID(int a_ProductStyleID, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldProdAndStyleID(a_ProductStyleID, ref w)); }
        protected void SetFieldPrescriptionType(TPrescriptionType a_Prescription, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldPrescriptionType(a_Prescription, ref w)); }
        protected void SetFieldTubingType(TTubingType a_TubingType, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldTubingType(a_TubingType, ref w)); }
        protected void SetFieldBrandID(int a_BrandID, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldBrandID(a_BrandID, ref w)); }
        protected void SetFieldHasDirMic(bool a_HasDirMic, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldHasDirMic(a_HasDirMic, ref w)); }
        protected void SetFieldVentSize(int a_VentSize, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldVentSize(a_VentSize, ref w)); }
        protected void SetFieldHasExternalVC(bool a_HasExternalVC, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldHasExternalVC(a_HasExternalVC, ref w)); }
        protected void SetFieldHasDigitalVC(bool a_HasDigitalVC, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldHasDigitalVC(a_HasDigitalVC, ref w)); }
        protected void SetFieldHasTCoil(bool a_HasTCoil, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldHasTCoil(a_HasTCoil, ref w)); }
        protected void SetFieldHasAutoTCoil(bool a_HasAutoTCoil, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldHasAutoTCoil(a_HasAutoTCoil, ref w)); }
        protected void SetFieldMemoryAccessType(TMemAccessType a_MemoryAccessType, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldMemoryAccessType(a_MemoryAccessType, ref w)); }
        protected void SetFieldTubingLength(int a_TubingLength, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldTubingLength(a_TubingLength, ref w)); }
        protected void SetFieldDomeSize(int a_DomeSize, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldDomeSize(a_DomeSize, ref w)); }
        protected void SetFieldAcclimatization(TExperienceLevel a_Acclimatization, ref ushort a_Word) { SetWord(ref a_Word, (ref uint w) => SetFieldAcclimatization(a_Acclimatization, ref w)); }
        protected void SetSerialNumber(string a_SerialNumber, ref ushort a_Word1, ref ushort a_Word3, ref ushort a_Word4)
        {
            uint w1 = a_Word1, w3 = a_Word3, w4 = a_Word4;
            SetSerialNumber(a_SerialNumber, ref w1, ref w3, ref w4);
            a_Word1 = (ushort)w1; a_Word3 = (ushort)w3; a_Word4 = (ushort)w4;
        }
        protected void SetScratchMemAudiogram(TAudiogram a_Audiogram, ref ushort a_Word1, ref ushort a_Word5, ref ushort a_Word6, ref ushort a_Word7)
        {
            uint w1 = a_Word1, w5 = a_Word5, w6 = a_Word6, w7 = a_Word7;
            SetScratchMemAudiogram(a_Audiogram, ref w1, ref w5, ref w6, ref w7);
            a_Word1 = (ushort)w1; a_Word5 = (ushort)w5; a_Word6 = (ushort)w6; a_Word7 = (ushort)w7;
        }
        protected void SetFieldAutofitSettings(int a_Memory, ushort a_Environment, ref ushort a_Word1, ref ushort a_Word3)
        {
            uint w1 = a_Word1, w3 = a_Word3;
            SetFieldAutofitSettings(a_Memory, a_Environment, ref w1, ref w3);
            a_Word1 = (ushort)w1; a_Word3 = (ushort)w3;
        }

        /// <summary>
        /// The autofit environment stored for a_Memory (1..4), or a_Default when none is.
        /// </summary>
        protected ushort GetFieldAutofitSettings(uint a_Word1, uint a_Word3, int a_Memory, ushort a_Default)
        {
            uint l_Value = (a_Memory >= 1 && a_Memory <= 3) ? GetBits(a_Word1, (a_Memory - 1) * 5, 5) : (a_Memory == 4 ? GetBits(a_Word3, 11, 5) : 0);
            return l_Value == 0 ? a_Default : (ushort)(l_Value - 1);
        }

        /// <summary>
        /// Takes the product fields, serial number and audiogram from the configuration the
        /// library holds.
        /// </summary>
        protected void LoadScratchData()
        {
            Lib_ScratchMemoryFromConfigData();
            uint[] w = Array.ConvertAll(m_ScratchMemory_Config, a_Word => (uint)a_Word);
            m_ProductStyleID = (UInt16)GetBits(w[1], 0, 10);
            m_PrescriptionType = (TPrescriptionType)GetBits(w[1], 10, 6);
            uint l_Serial = GetBits(w[3], 0, 16) | (GetBits(w[2], 0, 11) << 16);
            m_SerialNumber = l_Serial == 0 ? "" : l_Serial.ToString();
            m_TubingType = (TTubingType)GetBits(w[7], 0, 5);
            m_BrandID = GetFieldBrandID((ushort)w[7]);
            m_HasBuiltInDirectionalMic = GetBits(w[7], 11, 1) == 1;
            m_VentSize = (UInt16)GetBits(w[7], 12, 4);
            m_HasBuiltInExternalVC = GetBits(w[8], 0, 1) == 1;
            m_HasBuiltInDigitalVC = GetBits(w[8], 1, 1) == 1;
            m_HasBuiltInTelecoil = GetBits(w[8], 2, 1) == 1;
            m_HasBuiltInAutoTelecoil = GetBits(w[8], 3, 1) == 1;
            m_MemoryAccessType = (TMemAccessType)GetBits(w[8], 4, 3);
            m_MemoryButtonEnabled = m_MemoryAccessType != TMemAccessType.None;
            m_TubingLength = (UInt16)GetBits(w[8], 7, 3);
            m_DomeSize = (UInt16)GetBits(w[8], 10, 3);
            m_Acclimatization = (TExperienceLevel)GetBits(w[8], 13, 2);
            ClearAudiogram();
            if (GetBits(w[0], 15, 1) == 1)
                for (int Index = 0; Index < 10; Index++)
                    m_Audiogram[Index] = FromScratchThreshold(GetBits(w[4 + Index / 4], (Index % 4) * 4, 4));
            LoadSimulatedProduct(false);
        }

        /// <summary>
        /// A threshold in 10 dB steps, 15 when it is not measured (outside 0..120 dB HL).
        /// </summary>
        private static uint ToScratchThreshold(int a_Value)
        {
            return (a_Value < 0 || a_Value > 120) ? 15u : (uint)Math.Round(a_Value / 10.0);
        }

        private static int FromScratchThreshold(uint a_Value)
        {
            return a_Value == 15 ? -1 : (int)a_Value * 10;
        }

        /// <summary>
        /// A simulated instrument is the product chosen (SimulatedProductID): the product, style
        /// ID and, when a_SetStyle (at detection), style of its entry in the chip's catalogue, when
        /// the catalogue has one. A style chosen afterwards holds: the style ID is then that of
        /// the catalogue's entry in the style, and the product stays.
        /// </summary>
        private void LoadSimulatedProduct(bool a_SetStyle)
        {
            TProductStyleInfo l_Entry = m_ProductStyleList.Find(a_Entry => a_Entry.m_ProductID == SimulatedProductID);
            if (!IsSimulation || l_Entry == null)
                return;
            m_DetectedProductID = l_Entry.m_ProductID;
            if (a_SetStyle)
                SetInstrumentStyle(l_Entry.m_Style, l_Entry.m_PowerMatrix, false);
            else if (l_Entry.m_Style != m_InstrumentStyle || l_Entry.m_PowerMatrix != m_PowerMatrix)
                l_Entry = m_ProductStyleList.Find(a_Entry => a_Entry.m_Style == m_InstrumentStyle && a_Entry.m_PowerMatrix == m_PowerMatrix) ?? l_Entry;
            m_ProductStyleID = l_Entry.m_StyleIDs[0];
        }

        #endregion
    }
}
