/*
 * Adapts one circuit library, reached through TCircuit_DLL_Wrapper, to the TEllevelBase contract.
 * Most Lib_ overrides make one library call and cast its result to TErrorCode. The shared state is
 * three structs: detect data, config and per-memory parameters. Reads replace them, writes send a
 * whole struct back, and every config or params call passes the fixed first argument 1. Lib_Detect
 * fills the detect data that Lib_Initialize turns into circuit identity.
 * Lib_UpdateProductStyleInfo then rebuilds the memory, config and custom parameter lists from the
 * structs and tailors them by product and style, while event handlers pack custom values into the
 * config struct's MANF_reserve words.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3
{   
    /// <summary>
    /// Each instance keeps its own copies of the library structs in fields. Methods that read
    /// config or params, and SaveParameter, first call SetProgInterfaceSide with m_ProgIntfaceSide,
    /// so the library works on the side this instance was set to. Outside the constructor, no
    /// member of this class touches that side field except through that call.
    /// </summary>
    public class TClariDNZ3 : TEllevelBase
    {
        #region Circuit/Style Types
        /// <summary>
        /// Lib_Initialize copies this into m_Library_CircuitID. For the TProgInterfaceType.Noah3
        /// interface it is also written into Platform_ID as faked detection data. That makes
        /// m_CircuitID equal ClariDNZ3, so Lib_ValidCircuit passes.
        /// </summary>
        private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.ClariDNZ3;
        /// <summary>
        /// Lib_Initialize copies this into m_Channels. The C1 to C4 ratio and kneepoint parameters
        /// built in SetMemoryParameters also come in groups of four.
        /// </summary>
        private const ushort LIBRARY_CHANNELS = 4;
        /// <summary>
        /// Lib_Initialize copies this into m_IsDatalogSupported. The two datalog calls in this
        /// class answer FeatureNOTSupported without calling the library.
        /// </summary>
        private const Boolean DATALOGSUPPORTED = true;
        /// <summary>
        /// Lib_Initialize copies this into m_AutoTelecoilMemory, and in the same step sets
        /// _AutoTelecoilMemorySupported to false.
        /// </summary>
        private const ushort DEFAULT_AUTOTELECOILMEM = 4;
        /// <summary>
        /// These are the numeric style codes stored in TProductStyleInfo.m_StyleIDs.
        /// SetAdditionalStyleInfo and SetTubingTypeModels cast m_StyleIDs[0] back to this enum, so
        /// a code added to the product list needs a case there to get style-specific handling. A
        /// code with no name here, such as 3 or 20, matches no case and leaves the parameters as
        /// built.
        /// </summary>
        private enum TCircuitProdStyle { Undefined = 0, BTE_I4 = 1, BTE_I4D = 2, FSS_I4 = 6, ITC_I4 = 7, CIC_I4 = 8, HS_I4 = 9, MiniCanal_I4 = 10, Canal_I4 = 11, Super60_I4 = 12, ezHear_I4 = 13, PCIC_I4 = 14, Super70_I4 = 15, OTE_Sparo = 26, TransEar = 27, RIC_nVe_4 = 60 };
        /// <summary>
        /// These are the raw input_mux codes stored per memory in m_ParamMemory_Struct. The
        /// Input_mux parameter pairs each display label with one of these codes through its index
        /// list, so the UI position and the stored code differ. For example, FrontMic is code 1 but
        /// position 0 in the default list.
        /// </summary>
        private enum TInput_Mux { Telecoil = 0, FrontMic = 1, DAI = 2, RearMic = 3, FixedCardioid = 4, FixedSuperCardioid = 5, FixedHyperCardioid = 6}
        #endregion

        #region Circuit Variable Declarations        
        // Circuit parameter structures as defined in the Ellevel SDK
        private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
        /// <summary>
        /// Config struct used by the config parameters, the calibration reload and every custom
        /// scratch field. Custom values live in its MANF_reserve words, which is why the custom get
        /// and set paths forward to the config ones. Lib_GetConfig replaces the whole struct, so
        /// packed custom values that were not yet sent are lost when it runs.
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();   
        /// <summary>
        /// Per-memory parameter struct. SetMemoryParameters reads each array field at index
        /// m_ActiveMemory. SaveParameter and GetMicInput write into it before sending the whole
        /// struct with Set_params.
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
        /// <summary>
        /// Receive buffer that Get_FR_array reuses on every call. Lib_GetFreqResponse returns a
        /// clone of its element array, so a later call cannot change an array already handed out.
        /// </summary>
        private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

        // Display lists of the static configuration parameters of the ClariDNZ circuits. The correct display list is selected when
        //  the parameters are initialized based on the actual circuit type (identified during the detection phase at the start of the
        //  fitting session).  Configuration parameters are not memory specific and can only be changed when there is no active session 
        //  in the programmer.
        private List<String> m_SwitchModeLst = new List<String>() { Resources.rsMomentary, Resources.rsStatic };
        private List<String> m_VC_MapLst = new List<String>() { Resources.rsDisabled, Resources.rsAnalogVCEnabled, Resources.rsDigitalVCEnabled };
        private List<String> m_VC_RangeLst = new List<String>() { "50", "40", "30", "20", "10" };
        /// <summary>
        /// Eight spacing labels for Dir_Spacing, whose rw_Max is 7. When the stored value is used
        /// as the position, 3 shows "8" and 7 shows "14".
        /// </summary>
        private List<String> m_Dir_SpacingLst = new List<String>() { "5", "6", "7", "8", "9", "10", "12", "14" };
        private List<String> m_AD_SensLst = new List<String>() { Resources.rsMaximum, Resources.rsHigh, Resources.rsMid, Resources.rsLow };
        /// <summary>
        /// Four tone frequencies for Tone_Frequency, matching its range 0 to 3. The shipped value 0
        /// shows "500".
        /// </summary>
        private List<String> m_Tone_FrequencyLst = new List<String>() { "500", "1000", "1500", "2000" };
        /// <summary>
        /// Four tone levels for Tone_Level, positions 0 to 3. The shipped value 0 shows "90".
        /// </summary>
        private List<String> m_Tone_LevelLst = new List<String>() { "90", "95", "100", "105" };
        private List<String> m_POLLst = new List<String>() { String.Format("{0} ({1})", Resources.rsNormal, Resources.rsMuted), String.Format("{0} (-10)", Resources.rsComfortable), String.Format("{0} (-20)", Resources.rsSoft), String.Format("{0} (-30)", Resources.rsQuiet) };
        private List<String> m_PODLst = new List<String>() { "3 " + Resources.rsSeconds, "5 " + Resources.rsSeconds, "10 " + Resources.rsSeconds, "15 " + Resources.rsSeconds };
        /// <summary>
        /// Two labels built from the preamp gain abbreviation, one for each Cal_Input value 0 and
        /// 1.
        /// </summary>
        private List<String> m_Cal_InputLst = new List<String>() { Resources.rsPreampGainAbbrev + " 0", Resources.rsPreampGainAbbrev + " 1" };
        private List<String> m_Noise_LevelLst = new List<String>() { "30", "35", "40", "45", "50", "55", "60", "65" };

        // Building a list of the displayable values for the parameters based on the static ClariDNZ configuration.  These lists do not change
        //  throughout the lifetime of the program so they are created here to be used when the parameters are initially created
        private List<String> m_PreampGainLst = new List<String>() { "18", "21", "24", "27" };
        /// <summary>
        /// Sixteen ratios for positions 0 to 15, shared by Ratio and C1 to C4. The shipped value 8
        /// shows "1.67 : 1" and the value 7 used by bands 3 and 4 shows "1.54 : 1".
        /// </summary>
        private List<String> m_CompressionRatioLst = new List<String>() { "1 : 1", "1.05 : 1", "1.11 : 1", "1.18 : 1", "1.25 : 1", "1.33 : 1", "1.43 : 1", "1.54 : 1", "1.67 : 1", "1.82 : 1", "2 : 1", "2.22 : 1", "2.5 : 1", "2.86 : 1", "3.33 : 1", "4 : 1" };
        /// <summary>
        /// Seven kneepoints for positions 0 to 6. The shipped value 2 of every kneepoint parameter
        /// shows "50" in dBSPL.
        /// </summary>
        private List<String> m_CompressionTKLst = new List<String>() { "40", "45", "50", "55", "60", "65", "70" };
        /// <summary>
        /// Seven MPO labels, with "Max" at position 0. The shipped C1_MPO value 5 shows "-16".
        /// </summary>
        private List<String> m_MPOLst = new List<String>() { "Max", "0", "-4", "-8", "-12", "-16", "-20" };
        /// <summary>
        /// Three time constant names. Through the TimeConstants index list they pair with
        /// TTimeConstView Slow, Dual and Reach.
        /// </summary>
        private List<String> m_TimeConstantsLst = new List<String>() { "Slow", "Dual", "Reach" };
        /// <summary>
        /// Noise reduction choices for positions 0 to 3: position 0 is Off, and 1 to 3 carry 7, 10
        /// and 13 dB in their labels.
        /// </summary>
        private List<String> m_NoiseReductionLst = new List<String>() { Resources.rsOff, String.Format("{0} (7dB)",Resources.rsLow), String.Format("{0} (10dB)", Resources.rsMedium), String.Format("{0} (13dB)", Resources.rsHigh) };
        /// <summary>
        /// Off at position 0 and On at position 1. FBC_Enable and MemoryButtonEnabled use it, so a
        /// stored 1 shows On.
        /// </summary>
        private List<String> m_Boollst = new List<String>() { Resources.rsOff, Resources.rsOn };
        /// <summary>
        /// Sixteen equalizer gains from -39 up to 0 for positions 0 to 15. The shipped 200 Hz value
        /// 7 shows "-16", and the shipped value 4 of the higher bands shows "-24".
        /// </summary>
        private List<String> m_EqualizerLst = new List<String>() { "-39", "-35", "-31", "-27", "-24", "-21", "-18", "-16", "-14", "-12", "-10", "-8", "-6", "-4", "-2", "0" };
        private List<String> m_MicInputLst = new List<String>() { Resources.rsTelecoil, Resources.rsMicrophoneAbbrev, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsDirectional, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid, String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid), String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid), String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid), Resources.rsMic1Telecoil, Resources.rsMic1DAI, Resources.rsOpen };
        private List<String> m_I12MicInputLst = new List<String>() { Resources.rsTelecoil, Resources.rsMicrophoneAbbrev, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid, Resources.rsMic1Telecoil, Resources.rsMic1DAI };
        private List<String> m_AdaptiveDirLst = new List<String>() { string.Format("{0} ({1})", Resources.rsOff, Resources.rsFixed), Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid };
        #endregion

        #region Construction/Destruction

        public TClariDNZ3()
            : base()
        { }
        #endregion

        #region Ellevel Library Function Wrappers
        /// <summary>
        /// Opens the library session. The library's return value is cast to TErrorCode with no
        /// other mapping; the same holds for Lib_CloseProgInterface.
        /// </summary>
        protected override TErrorCode Lib_OpenProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
        }

        protected override TErrorCode Lib_CloseProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Close();
        }

        /// <summary>
        /// The enum value is cast straight to Int16, so its numeric value is exactly what the
        /// library receives as the interface type.
        /// </summary>
        protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
        {
            TErrorCode tmpErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((Int16)a_ProgIntf);

            return tmpErrorCode;
        }

        protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((Int16)a_Channel);
        }

        /// <summary>
        /// The library takes a short by reference. The current a_Channel is narrowed and sent in,
        /// and whatever the library leaves in it is cast back into a_Channel. The channel is
        /// written back whatever error code comes out.
        /// </summary>
        protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
        {
            short channel = (short)a_Channel;
            var value = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref channel);
            a_Channel = (TRL_Channel)channel;

            return value;
        }

        /// <summary>
        /// Fills m_Detect_Data_Struct. Lib_Initialize, Lib_ScratchMemoryFromDetectedData and
        /// Lib_SetToTest read that struct afterwards, so they see default or older values if this
        /// has not run.
        /// </summary>
        protected override TErrorCode Lib_Detect()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
        }

        /// <summary>
        /// That interface type gets IDLE_MODE_NASA without any library call, so its callers get
        /// that code rather than errNone. Every other interface type goes to GetEEPROMData.
        /// </summary>
        protected override TErrorCode Lib_GetEEPROMData()
        {
            if (m_ProgIntfaceType == TProgInterfaceType.Noah3) //Noah 3 has no SDK/EEPROM access.
                return TErrorCode.IDLE_MODE_NASA;

            return (TErrorCode)TCircuit_DLL_Wrapper.GetEEPROMData();
        }

        /// <summary>
        /// Refreshes only Dir_Spacing, Mic_Cal and Cal_Input in m_ParamConfig_Struct from a fresh
        /// read, then writes the whole struct back. All other fields, including unsent MANF_reserve
        /// scratch words, keep their in-memory values. If the read fails, the write is skipped and
        /// the read error is returned.
        /// </summary>
        protected override TErrorCode Lib_ReloadCalibrationParameters()
        {
            TErrorCode errorCode;
            // Reading into a separate struct keeps the read from overwriting the in-memory config
            // that is written back below.
            TCircuit_DLL_Wrapper.TParameters_Config calibrationParameters = new TCircuit_DLL_Wrapper.TParameters_Config();
            errorCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((UInt16)1, ref calibrationParameters);

            if (errorCode == TErrorCode.errNone)
            {
                m_ParamConfig_Struct.Dir_Spacing = calibrationParameters.Dir_Spacing;
                m_ParamConfig_Struct.Mic_Cal = calibrationParameters.Mic_Cal;
                m_ParamConfig_Struct.Cal_Input = calibrationParameters.Cal_Input;
                // The merged struct is sent, so the circuit gets its own calibration fields plus
                // every local config edit. GetDirSpacing, GetMicCal and GetCalInput read these
                // same three fields from the struct, so they reflect the reload.
                errorCode = Lib_SetConfigMem();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the side first so the read addresses the right side. The read then replaces
        /// m_ParamConfig_Struct wholesale, dropping any local changes that Lib_SetConfigMem had not
        /// yet sent.
        /// </summary>
        protected override TErrorCode Lib_GetConfig()
        {
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_config((UInt16)1, ref m_ParamConfig_Struct);
        }

        /// <summary>
        /// Custom data has no struct of its own; it lives in the config struct's MANF_reserve
        /// words, so reading custom data is a config read.
        /// </summary>
        protected TErrorCode Lib_GetCustomData()
        {
            return Lib_GetConfig();
        }

        /// <summary>
        /// With an argument, the struct is replaced before the write, and the cast throws
        /// InvalidCastException for anything that is not a TParameters_Config. With the default
        /// null, the current m_ParamConfig_Struct is sent as it stands.
        /// </summary>
        protected override TErrorCode Lib_SetConfigMem(object a_Config_Struct = null)
        {
            if (a_Config_Struct != null)
            {
                m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
            }

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((UInt16)1, ref m_ParamConfig_Struct);
        }

        /// <summary>
        /// Custom values are written as part of the config struct, so this forwards to
        /// Lib_SetConfigMem, including the optional replacement struct.
        /// </summary>
        protected override TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null)
        {
            return Lib_SetConfigMem(a_Custom_Struct);
        }

        /// <summary>
        /// Sets the side, then replaces m_ParamMemory_Struct with the circuit's values for all
        /// memories. SetMemoryParameters calls this before it reads any field.
        /// </summary>
        protected TErrorCode Lib_GetParams()
        {
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_params((UInt16)1, ref m_ParamMemory_Struct);
        }

        /// <summary>
        /// Same pattern as Lib_SetConfigMem: an argument replaces m_ParamMemory_Struct first, then
        /// the whole struct goes to Set_params.
        /// </summary>
        protected override TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null)
        {
            if (a_Parameter_Struct != null)
            {
                m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
            }

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((UInt16)1, ref m_ParamMemory_Struct);
        }
        
        /// <summary>
        /// Deserializes XML into a TParameters_Memory and, when a non-null object comes back,
        /// adopts it and sends it at once. A null result or any exception gives IDLE_MODE_NASA. An
        /// exception thrown during deserialization leaves m_ParamMemory_Struct untouched, because
        /// the assignment comes only after the object exists.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsMem(String XMLstr, int VersionNo)
        {
            try
            {
                object tmp_input = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
                
                if (tmp_input != null)
                {
                    m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)tmp_input;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((UInt16)1, ref m_ParamMemory_Struct);
                }
                else
                {
                    return TErrorCode.IDLE_MODE_NASA;
                }
            }
            catch
            {
                return TErrorCode.IDLE_MODE_NASA;
            }            
        }

        /// <summary>
        /// Same flow as Lib_SetDeserializeParamsMem, applied to TParameters_Config and Set_config.
        /// Success replaces every config field, including the MANF_reserve words that hold the
        /// custom data.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsConfig(String XMLstr, int VersionNo)
        {
            try
            {
                object tmp_input = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));

                if (tmp_input != null)
                {
                    m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)tmp_input;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((UInt16)1, ref m_ParamConfig_Struct);
                }
                else
                {
                    return TErrorCode.IDLE_MODE_NASA;
                }
            }
            catch
            {
                return TErrorCode.IDLE_MODE_NASA;
            }
        }

        /// <summary>
        /// Custom values travel inside the config XML, so there is no separate custom payload to
        /// read; this always answers IDLE_MODE_NASA.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsCustom(String XMLstr, int VersionNo)
        {
            return TErrorCode.IDLE_MODE_NASA;
        }

        protected override object Lib_GetParamMemoryStruct()
        {
            return m_ParamMemory_Struct;
        }

        protected override object Lib_GetParamConfigStruct()
        {
            return m_ParamConfig_Struct;
        }

        /// <summary>
        /// Null, matching Lib_SetDeserializeParamsCustom: custom values are reached through the
        /// config struct returned by Lib_GetParamConfigStruct.
        /// </summary>
        protected override object Lib_GetParamCustomStruct()
        {
            return null;
        }

        /// <summary>
        /// Needs Platform_ID from m_Detect_Data_Struct and m_ManufacturerID, both set in Lib_Detect
        /// and Lib_Initialize. The manufacturer ID is narrowed to Int16 for the call.
        /// </summary>
        protected override TErrorCode Lib_SetToTest()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (Int16)m_ManufacturerID);
        }

        /// <summary>
        /// SaveType goes straight to the library's Load, with -1 when the caller gives none.
        /// </summary>
        protected override TErrorCode Lib_SaveToRAM(Int16 SaveType = -1, TParamType a_ParamType = TParamType.Custom)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
        }

        /// <summary>
        /// Commits through the library's Lock call, whereas Lib_SaveToRAM uses Load.
        /// </summary>
        protected override TErrorCode Lib_SaveToROM()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Lock();
        }

        protected override TErrorCode Lib_Audio_On()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Audio_on();
        }

        protected override TErrorCode Lib_Mute()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Mute();
        }

        /// <summary>
        /// Any ReadType other than -2 becomes -1, so the library only ever receives -1 or -2. For
        /// example, 0 or 5 is sent as -1.
        /// </summary>
        protected override TErrorCode Lib_Read(Int16 ReadType = -1)
        {
            if (ReadType != -2)
                ReadType = -1;
            
            // Success is reported without touching the device, so the in-memory structs keep their
            // current values after this "read".
            if (m_ProgIntfaceType == TProgInterfaceType.Noah3) //Noah 3 doesn't perform reads
                return TErrorCode.errNone;

            return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
        }

        /// <summary>
        /// Copies exactly 65 model values into a new float array. Any other length throws
        /// ArgumentException before a_ResponseValues changes. The 65 matches m_MaxFreqValues set in
        /// Lib_Initialize, and each double is narrowed to float, keeping only single precision.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            if (a_Models.Length != 65)
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);

            // A new array replaces whatever element held, such as the empty placeholder the two
            // response setters create.
            a_ResponseValues.element = new float[65];

            // The loop bound is a_Models.Length, which the check above has fixed at 65, so it
            // fills the whole new array.
            for(int i=0;i<a_Models.Length;i++)            
                a_ResponseValues.element[i] = (float)a_Models[i];            
        }

        /// <summary>
        /// The struct starts with an empty element array and FillResponseValues fills it, so a
        /// model of the wrong length throws before the library is called.
        /// </summary>
        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            TCircuit_DLL_Wrapper.TResponse resParam_Struct = new TCircuit_DLL_Wrapper.TResponse() { element = new float[0] };

            FillResponseValues(ref resParam_Struct, a_RecModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref resParam_Struct);
        }

        /// <summary>
        /// Same path as Lib_SetRecResponse, but the filled struct goes to Set_mic_response.
        /// </summary>
        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse resParam_Struct = new TCircuit_DLL_Wrapper.TResponse() { element = new float[0] };
            
            FillResponseValues(ref resParam_Struct, a_MicModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref resParam_Struct);
        }

        /// <summary>
        /// Asks for the response at a_inputlevel into the shared m_FreqResponse, then hands back a
        /// copy. The level is narrowed from ushort to Int16, so 40000 would arrive as -25536. The
        /// copy is made whatever error code the call returns.
        /// </summary>
        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            var rslt = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((Int16)a_inputlevel, ref m_FreqResponse);
            // Clone gives the caller its own array, so the next Get_FR_array into m_FreqResponse
            // cannot alter it.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();

            return rslt;
        }

        protected override TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo)
        {
            var rslt = (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((Int16)a_MemoryNo);
            return rslt;
        }

        /// <summary>
        /// The simulated case uses SetProgram instead of Set_active_program; both get the memory
        /// number narrowed to Int16.
        /// </summary>
        protected override TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetProgram((Int16)a_MemoryNo);
        }

        /// <summary>
        /// The library's return code is dropped, so callers only get a number. program starts at 0,
        /// and its value after the call is cast to ushort and returned.
        /// </summary>
        protected override ushort Lib_GetActiveMemory()
        {
            short program = 0;
            TCircuit_DLL_Wrapper.Get_active_program(ref program);

            return (ushort)program;
        }

        /// <summary>
        /// Both tone queries return false, in line with Lib_PlayTone and Lib_TestTone, which answer
        /// FeatureNOTSupported without a library call.
        /// </summary>
        protected override bool Lib_isPlayToneSupported()
        {
            return false;
        }

        protected override bool Lib_isTestToneSupported()
        {
            return false;
        }

        protected override TCircuitErrors Lib_PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override TCircuitErrors Lib_TestTone(Int16 numofbeeps)
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        /// <summary>
        /// Datalog reads and resets return FeatureNOTSupported without a library call.
        /// </summary>
        protected override TCircuitErrors Lib_GetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }
        #endregion

        #region Circuit Configuration Functions
        /// <summary>
        /// Copies the ten MANF_reserve words of m_ParamConfig_Struct, in order, into a new
        /// ten-element m_ScratchMemory_Config, so word n lands at index n-1. Local edits not yet
        /// sent to the circuit are included, because the in-memory struct is the source.
        /// </summary>
        protected override void Lib_ScratchMemoryFromConfigData()
        {
            m_ScratchMemory_Config = new ushort[10];
            m_ScratchMemory_Config[0] = (ushort)m_ParamConfig_Struct.MANF_reserve_1;
            m_ScratchMemory_Config[1] = (ushort)m_ParamConfig_Struct.MANF_reserve_2;
            m_ScratchMemory_Config[2] = (ushort)m_ParamConfig_Struct.MANF_reserve_3;
            m_ScratchMemory_Config[3] = (ushort)m_ParamConfig_Struct.MANF_reserve_4;
            m_ScratchMemory_Config[4] = (ushort)m_ParamConfig_Struct.MANF_reserve_5;
            m_ScratchMemory_Config[5] = (ushort)m_ParamConfig_Struct.MANF_reserve_6;
            m_ScratchMemory_Config[6] = (ushort)m_ParamConfig_Struct.MANF_reserve_7;
            m_ScratchMemory_Config[7] = (ushort)m_ParamConfig_Struct.MANF_reserve_8;
            m_ScratchMemory_Config[8] = (ushort)m_ParamConfig_Struct.MANF_reserve_9;
            m_ScratchMemory_Config[9] = (ushort)m_ParamConfig_Struct.MANF_reserve_10;
        }

        /// <summary>
        /// Same mapping as Lib_ScratchMemoryFromConfigData, but the source is the detect struct, so
        /// it reflects what Lib_Detect reported rather than later local edits.
        /// </summary>
        protected override void Lib_ScratchMemoryFromDetectedData()
        {
            m_ScratchMemory_Detected = new ushort[10]; //10 reserved to match scratch memories.
            m_ScratchMemory_Detected[0] = (ushort)m_Detect_Data_Struct.MANF_reserve_1;
            m_ScratchMemory_Detected[1] = (ushort)m_Detect_Data_Struct.MANF_reserve_2;
            m_ScratchMemory_Detected[2] = (ushort)m_Detect_Data_Struct.MANF_reserve_3;
            m_ScratchMemory_Detected[3] = (ushort)m_Detect_Data_Struct.MANF_reserve_4;
            m_ScratchMemory_Detected[4] = (ushort)m_Detect_Data_Struct.MANF_reserve_5;
            m_ScratchMemory_Detected[5] = (ushort)m_Detect_Data_Struct.MANF_reserve_6;
            m_ScratchMemory_Detected[6] = (ushort)m_Detect_Data_Struct.MANF_reserve_7;
            m_ScratchMemory_Detected[7] = (ushort)m_Detect_Data_Struct.MANF_reserve_8;
            m_ScratchMemory_Detected[8] = (ushort)m_Detect_Data_Struct.MANF_reserve_9;
            m_ScratchMemory_Detected[9] = (ushort)m_Detect_Data_Struct.MANF_reserve_10;
        }

        /// <summary>
        /// Reads the config first and returns that error with nothing else changed if the read
        /// fails. On success it copies the library constants, takes circuit ID, manufacturer and
        /// firmware version from m_Detect_Data_Struct, fixes four memories and 65 response points,
        /// and finally runs LoadScratchData. LoadScratchData therefore runs after
        /// m_ParamConfig_Struct has just been refreshed.
        /// </summary>
        protected override TErrorCode Lib_Initialize()
        {
            TErrorCode err = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((UInt16)1, ref m_ParamConfig_Struct);            
            if (err == TErrorCode.errNone)
            {
                if (m_ProgIntfaceType == TProgInterfaceType.Noah3) //Fake the detection data if using a Noah3.
                {
                    m_Detect_Data_Struct.Platform_ID = (Int16)LIBRARY_CIRCUITID;
                }
                else
                    m_DetectedProductID = TProductID.PRODUCTID_NONE;
                
                // The four library constants reach the base-class fields only on this success
                // path.
                m_Library_CircuitID = LIBRARY_CIRCUITID;
                m_Channels = LIBRARY_CHANNELS;
                m_IsDatalogSupported = DATALOGSUPPORTED;
                m_AutoTelecoilMemory = DEFAULT_AUTOTELECOILMEM;
                
                // For interfaces other than TProgInterfaceType.Noah3 this is the Platform_ID
                // Lib_Detect reported, so a different circuit gives an m_CircuitID that
                // Lib_ValidCircuit rejects.
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                // Manufacturer and firmware values come from the detect struct. With the faked
                // detection path they are whatever that struct already held, because only
                // Platform_ID is set there.
                m_ManufacturerID = (UInt16)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = m_Detect_Data_Struct.AlgVer_Minor;
                // Four memories. SetConfigParameters uses this as number_of_programs' maximum,
                // test and ship value, and builds its display range as 1 to 4.
                m_MaxMemoriesSupported = 4;
                // Equals the length FillResponseValues demands of every microphone and receiver
                // model, 65.
                m_MaxFreqValues = 65;
                // Auto telecoil memory support is off, even though m_AutoTelecoilMemory is given
                // the default of 4 above. The HasBuiltInAutoTelecoil parameter and SetHasAutoTCoil
                // follow this with a fixed 0 and false.
                _AutoTelecoilMemorySupported = false;
                LoadScratchData();
            }

            return err;
        }

        /// <summary>
        /// Packs every custom field into the config struct's MANF_reserve words, then sends the
        /// struct with Lib_SetConfigMem, whose result is not returned. Helpers share words through
        /// ref. Word 2 takes product/style and prescription, word 8 takes tubing type, brand,
        /// directional mic and vent size, and word 9 takes the VC, telecoil, memory access, tubing
        /// length, dome and acclimatization fields. The serial number spans words 1, 3 and 4, and
        /// the audiogram words 1, 5, 6 and 7, so word 1 is written twice.
        /// </summary>
        protected override void Lib_SaveScratchMemory()
        {
            SetFieldProdAndStyleID(m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetSerialNumber(m_SerialNumber, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3, ref m_ParamConfig_Struct.MANF_reserve_4);
            SetFieldBrandID(m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldTubingLength(m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldDomeSize(m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldAcclimatization(m_Acclimatization, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldVentSize(m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetScratchMemAudiogram(m_Audiogram, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_5, ref m_ParamConfig_Struct.MANF_reserve_6, ref m_ParamConfig_Struct.MANF_reserve_7);

            Lib_SetConfigMem();
        }

        /// <summary>
        /// Passes only when m_CircuitID from Lib_Initialize is ClariDNZ3. With real detection, that
        /// depends on the Platform_ID the circuit reported.
        /// </summary>
        protected override bool Lib_ValidCircuit()
        {
            return (m_CircuitID == TCircuitID.ClariDNZ3);
        }


        /// <summary>
        /// Writes one value into its slot in a library struct and pushes the change. a_Param is a
        /// ref into m_ParamMemory_Struct or m_ParamConfig_Struct, so the assignment changes the
        /// struct that a_ParamType then selects to send. After a successful send, or for any type
        /// other than Memory and Config, SaveToRAM runs. a_ParamData is refreshed only when the
        /// final result is None.
        /// </summary>
        private TCircuitErrors SaveParameter(ref Int16 a_Param, Int16 a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Custom)
        {
            /* Saving parameters is done by sending the structure that contains that parameter back to the library and saving the full structure to RAM.
             */
            TCircuitErrors ret = TCircuitErrors.SaveToRAMError;
            // Starts as IDLE_MODE_NASA, so a Custom call, which sends no struct, never counts as a
            // library success in the first check below.
            TErrorCode tmp_err = TErrorCode.IDLE_MODE_NASA;
            SetProgInterfaceSide(m_ProgIntfaceSide);                                    // Set the noah channel (Left or Right)
            // The assignment comes before any library call, so the local struct holds the new
            // value even if the send below fails.
            a_Param = a_Value;

            if (a_ParamType == TParamType.Memory)
            {
                // The whole memory struct is sent, not only the changed slot, so every other
                // pending memory edit goes with it.
                tmp_err = (TErrorCode)TCircuit_DLL_Wrapper.Set_params((UInt16)1, ref m_ParamMemory_Struct);            
            }
            else if (a_ParamType == TParamType.Config)
            {
                tmp_err = (TErrorCode)TCircuit_DLL_Wrapper.Set_config((UInt16)1, ref m_ParamConfig_Struct);
            }

            if (tmp_err == TErrorCode.errNone)
            {
                ret = TCircuitErrors.None;
            }

            // Memory with a successful Set_params runs SaveToRAM. Memory with a failed Set_params
            // skips it and returns SaveToRAMError. Custom sends no struct and returns whatever
            // SaveToRAM gives.
            if ((tmp_err == TErrorCode.errNone) || ((a_ParamType != TParamType.Memory) && (a_ParamType != TParamType.Config)))
            {
                ret = SaveToRAM(a_ParamType);
            }
            if (ret == TCircuitErrors.None)
            {
                // The parameter object is refreshed only after a full save, so a failed send or
                // RAM save leaves it unrefreshed.
                if (a_ParamData != null)
                    a_ParamData.Update();
            }

            return ret;
        }

        /// <summary>
        /// Replaces the caller's list with twelve entries, one for each style code offered. Every
        /// entry carries manufacturer ID 14 and brand 0, and all use PowerMatrixA except the
        /// ezHear_I4 entry. Each entry is added as a Clone of tmpProdStyleInfo rather than the
        /// variable itself.
        /// </summary>
        protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            // The incoming list is not reused; because a_ProductStyleList is a ref, the caller's
            // variable ends up pointing at this new list.
            a_ProductStyleList = new TProductStyleList();
            this.CreateParametersAndHistoryList();

            TProductStyleInfo tmpProdStyleInfo = new TProductStyleInfo();

            //OTC1 PSP
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.OTE_Sparo }, m_ProductID = TProductID.OTC1 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            // The OTC1 entry is styled RIC and carries style code OTE_Sparo, which both
            // SetAdditionalStyleInfo and SetTubingTypeModels handle.
            tmpProdStyleInfo.m_Style = TInstrumentStyle.RIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //Unknown
            tmpProdStyleInfo = new TProductStyleInfo() {m_StyleIDs = new List<UInt16>(){(UInt16)TCircuitProdStyle.ITC_I4}, m_ProductID = TProductID.prod_Unknown};
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.ITC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //PC-IC PSIC
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.PCIC_I4 }, m_ProductID = TProductID.PCC1 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            // The PCC1, PCC2, PCC3, HS2, S3F, S660 and EzHear entries carry style codes for which
            // SetAdditionalStyleInfo turns tubing type, tubing size and dome size off.
            tmpProdStyleInfo.m_Style = TInstrumentStyle.PCIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //CIC PCC2
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.Canal_I4 }, m_ProductID = TProductID.PCC2 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.CIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //In the Canal PCS2
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.MiniCanal_I4 }, m_ProductID = TProductID.PCC3 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.MiniCIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //Half Shell HS2
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.HS_I4 }, m_ProductID = TProductID.HS2 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.HalfShell;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //FSS S3F
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.FSS_I4 }, m_ProductID = TProductID.S3F };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.FullShell;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //Super60 S6
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.Super60_I4 }, m_ProductID = TProductID.S660 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.CIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //Super70 S7
            tmpProdStyleInfo = new TProductStyleInfo(){m_StyleIDs = new List<UInt16>(){(UInt16)TCircuitProdStyle.Super70_I4}, m_ProductID = TProductID.S670};
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            // Super70_I4 has no case in SetAdditionalStyleInfo, so unlike the other shell entries
            // the S670 entry keeps tubing, size and dome parameters as built.
            tmpProdStyleInfo.m_Style = TInstrumentStyle.ITE;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //TransEar T7
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.TransEar }, m_ProductID = TProductID.T700 };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.BTE;
            // The TransEar entry is the only one with BTE microphone and receiver models; the
            // other entries share one microphone and receiver pair. SetAdditionalStyleInfo groups
            // TransEar with the BTE styles.
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_BTE_713_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_BTE_mis315;            
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //ezHear UHA2
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.ezHear_I4 }, m_ProductID = TProductID.EzHear };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.CIC;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            // The only entry on PowerMatrixExtra. GetCustomFieldStyleID looks titles up by style
            // and power matrix together, so this CIC entry is looked up separately from the CIC
            // entries on PowerMatrixA.
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixExtra;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());

            //nVersa RIC
            tmpProdStyleInfo = new TProductStyleInfo() { m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.RIC_nVe_4 }, m_ProductID = TProductID.IReA };
            tmpProdStyleInfo.m_ManID = 14;
            tmpProdStyleInfo.m_BrandID = 0;
            tmpProdStyleInfo.m_Style = TInstrumentStyle.RIC;
            // Only this entry presets m_Tubing. For this style, SetAdditionalStyleInfo rebuilds
            // the tubing, size, dome and vent parameters as receiver settings.
            tmpProdStyleInfo.m_Tubing = TTubingType.Youth;
            tmpProdStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
            tmpProdStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
            tmpProdStyleInfo.m_PowerMatrix = TPowerMatrix.PowerMatrixA;
            a_ProductStyleList.Add((TProductStyleInfo)tmpProdStyleInfo.Clone());
        }

        /// <summary>
        /// Rebuilds only the memory list, then reapplies the product and style changes. Those
        /// changes also edit m_ParametersConfig and m_ParametersCustom, which in this file only
        /// Lib_UpdateProductStyleInfo builds, so for most styles that method must have run first.
        /// </summary>
        protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();

            // Product changes come first. For BTE2 the Input_mux list is filtered here, and a BTE
            // style case can filter the same parameter again right after.
            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);
            
            return m_ParametersMemory;
        }

        /// <summary>
        /// Gets the entry for a_ProductStyle through the list's indexer and hands it to the other
        /// overload. The entry object itself is passed, so models later set by SetTubingTypeModels
        /// land on that list entry.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, ushort a_ProductStyle)
        {
            TProductStyleInfo tmpProdStyleInfo = new TProductStyleInfo();

            tmpProdStyleInfo = a_ProductStyleList[a_ProductStyle];

            return Lib_UpdateProductStyleInfo(tmpProdStyleInfo);
        }

        /// <summary>
        /// A null argument gets a default entry with style code Undefined, which matches no case in
        /// SetAdditionalStyleInfo. GetInstrumentStyleList runs before the lists are built because
        /// SetCustomParameters reads m_InstrumentStyleTitles for StyleID. The lists are rebuilt in
        /// memory, config, custom order, and the product and style changes run last because they
        /// edit all three.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            if (a_ProductStyleInfo == null)
            {
                a_ProductStyleInfo = new TProductStyleInfo();
                a_ProductStyleInfo.m_ProductID = TProductID.prod_Unknown;
                a_ProductStyleInfo.m_ManID = 14;
                a_ProductStyleInfo.m_BrandID = 0;
                a_ProductStyleInfo.m_Style = TInstrumentStyle.Undefined;                
                a_ProductStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_OTE_Sparo_711_mic;
                a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariCICPCIC_ITCITE_311_HA;
                a_ProductStyleInfo.m_StyleIDs = new List<UInt16>() { (UInt16)TCircuitProdStyle.Undefined };
            }

            GetInstrumentStyleList(); // Update the styling variables

            //Update all memory, configuration, and custom parameters based on the style of instrument    
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();                   //Memory Specific Properties
            // SetConfigParameters calls Lib_GetConfig, so unsent changes to m_ParamConfig_Struct,
            // including packed custom fields, are replaced by the circuit's values before
            // SetCustomParameters reloads scratch data.
            m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();                   //Config Properties
            m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();

            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);

            return a_ProductStyleInfo;
        }

        /// <summary>
        /// Only BTE2 changes anything here. The other listed products, and any product not listed,
        /// leave the lists as built.
        /// </summary>
        private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
        {            
            switch (a_ProductStyleInfo.m_ProductID)
            {
                //Nothing to do with the base products
                case TProductID.OTC1:
                case TProductID.ITC1:
                case TProductID.PCC1:
                case TProductID.PCC2:
                case TProductID.PCC3:
                case TProductID.HS2:                    
                case TProductID.S3F:
                case TProductID.S660:
                case TProductID.S670:
                case TProductID.T700:
                case TProductID.EzHear:
                    break;

                case TProductID.BTE2:
                    // This only sets the flag. MANF_reserve_8 receives it later through
                    // Lib_SaveScratchMemory or through the SetDirectionalMic handler.
                    m_HasBuiltInDirectionalMic = true;

                    TParameter tmpParamLstMicInput = m_ParametersMemory["Input_mux"];
                    // The label list and code list pair up position by position, so the choices
                    // become Microphone=1, Telecoil=0 and the fixed cardioid codes 4, 5 and 6. DAI
                    // (2) and the rear-mic Directional entry (3) drop out.
                    tmpParamLstMicInput.FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid }, new List<UInt16>() { 1, 0, 4, 5, 6 }, false);
                    break;
            }
        }

        /// <summary>
        /// Adjusts custom and config parameters by the first style code. The cast of m_StyleIDs[0]
        /// throws if an entry's style list is empty. The CIC, PCIC, Canal, MiniCanal, HS, FSS,
        /// Super60, ezHear, BTE and TransEar styles turn the three tubing-related parameters off.
        /// OTE_Sparo and RIC_nVe_4 disable ExternalVC, and RIC_nVe_4 turns the tubing, size, dome
        /// and vent parameters into receiver settings.
        /// </summary>
        private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            TLib_ParameterData tmpParam;

            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {        
                case TCircuitProdStyle.CIC_I4:                
                    // m_FilterInputValues comes from the base class. When it is false, the CIC
                    // style keeps the full Input_mux list.
                    if (m_FilterInputValues)
                    {
                        // Parameters are looked up by the same name string they were created with,
                        // here TParamName.Input_mux.ToString(), so renaming one needs both places
                        // changed.
                        TParameter tmpParamInput_Mux = m_ParametersMemory["Input_mux"];
                        // Microphone pairs with code 1 and Telecoil with code 0, so the CIC list
                        // keeps only those two inputs while m_FilterInputValues is set.
                        tmpParamInput_Mux.FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil }, new List<UInt16>() { 1, 0 }, false);
                    }

                    // SetStatus(false) is applied to these same three custom parameters for every
                    // shell style listed below as well.
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.PCIC_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.Canal_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.MiniCanal_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.HS_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.FSS_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.Super60_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.ezHear_I4:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;

                case TCircuitProdStyle.BTE_I4:
                case TCircuitProdStyle.BTE_I4D:
                case TCircuitProdStyle.TransEar:
                    //Telecoil should be included as a valid choice on a BTE circuit, but not normally on other Clari circuits.  Directionals
                    //  are also included.
                    TParameter tmpParamLstMicInput = m_ParametersMemory["Input_mux"];
                    // Seven labels paired with codes 1, 0, 2, 3, 4, 5 and 6, so every TInput_Mux
                    // code gets a choice, with FrontMic first and RearMic shown as Directional.
                    tmpParamLstMicInput.FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsDirectional, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid }, new List<UInt16>() { 1, 0, 2, 3, 4, 5, 6 }, false);

                    // BTE-type styles still turn the three tubing-related custom parameters off.
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;
               
                #region OTE Sparo
                case TCircuitProdStyle.OTE_Sparo:
                    // OTE_Sparo disables ExternalVC and VentSize. Its tubing parameters stay as
                    // SetCustomParameters built them, so SetTubingType can change this style's
                    // models.
                    m_ParametersConfig["ExternalVC"].SetStatus(false);
                    m_ParametersCustom["VentSize"].SetStatus(false);
                    break;
                #endregion

                #region nVe
                // Each lookup is cast to TLib_ParameterData and null-checked before use, and each
                // changed parameter has Update called once its fields are set.
                case TCircuitProdStyle.RIC_nVe_4:
                    m_ParametersConfig["ExternalVC"].SetStatus(false);

                    tmpParam = (TLib_ParameterData)m_ParametersCustom["TubingType"];
                    if (tmpParam != null)
                    {
                        tmpParam.rw_IsVisible = true;
                        tmpParam.rw_IsEnabled = true;
                        // The display list is swapped for the receiver tubing list, and rw_Max
                        // follows its size (a two-entry list gives 1). The index list {0, 1} pairs
                        // those positions with tubing codes 0 and 1.
                        tmpParam.rw_DisplayValues = _Nve_TubingTypesLst;
                        tmpParam.rw_Max = (UInt16)(tmpParam.rw_DisplayValues.Count - 1);
                        tmpParam.rw_DisplayValuesIndex = new List<UInt16>() { 0, 1 };
                        // The test and ship values are both the position GetParameterValue finds
                        // for the default tubing type in that index list.
                        UInt16 maxIndex = GetParameterValue((UInt16)m_Default_TubingType, tmpParam.rw_DisplayValuesIndex);
                        tmpParam.m_TestValues = new List<UInt16>() { maxIndex };
                        tmpParam.m_ShipValues = new List<UInt16>() { maxIndex };
                        // The stored tubing type is mapped the same way. SetTubingTypeModels then
                        // updates the product entry's microphone and receiver models before Update
                        // refreshes the parameter.
                        tmpParam.rw_Value = GetParameterValue((UInt16)m_TubingType, tmpParam.rw_DisplayValuesIndex);

                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                        ((TParameter)tmpParam).Update();
                    }

                    tmpParam = (TLib_ParameterData)m_ParametersCustom["TubingSize"];
                    if (tmpParam != null)
                    {
                        tmpParam.rw_IsVisible = true;
                        tmpParam.rw_IsEnabled = true;
                        // Only the label changes to a receiver length. The range and list set in
                        // SetCustomParameters remain.
                        tmpParam.rw_DisplayName = String.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver);
                        ((TParameter)tmpParam).Update();
                    }

                    tmpParam = (TLib_ParameterData)m_ParametersCustom["DomeSize"];
                    if (tmpParam != null)
                    {
                        tmpParam.rw_IsVisible = true;
                        tmpParam.rw_IsEnabled = true;
                        tmpParam.rw_DisplayName = String.Format("{0} ({1})", Resources.rsTip, Resources.rsReceiver);
                        // Three receiver tip choices, 0 to 2, with test and ship value 0. The
                        // current value is m_DomeSize taken directly as the position.
                        tmpParam.rw_Max = 2;
                        tmpParam.rw_Index = 14; //Change the sorting index to be after tubing size (Size of receiver)
                        tmpParam.m_TestValues = new List<UInt16>() { 0 };
                        tmpParam.m_ShipValues = new List<UInt16>() { 0 };
                        tmpParam.rw_DisplayValues = _ReceiverTipLst;
                        tmpParam.rw_Value = m_DomeSize;
                        ((TParameter)tmpParam).Update();
                    }

                    tmpParam = (TLib_ParameterData)m_ParametersCustom["VentSize"];
                    if (tmpParam != null)
                    {                         
                        // Relabelled as venting and limited to four choices, 0 to 3, with
                        // m_Default_VentSize as test and ship value and m_VentSize as the
                        // position.
                        tmpParam.rw_DisplayName = Resources.rsVenting;
                        tmpParam.rw_Max = 3;
                        tmpParam.rw_Index = 15;
                        tmpParam.m_TestValues = new List<UInt16>() { m_Default_VentSize };
                        tmpParam.m_ShipValues = new List<UInt16>() { m_Default_VentSize };
                        tmpParam.rw_DisplayValues = _ZipTipVentingLst;
                        tmpParam.rw_Value = m_VentSize;
                        ((TParameter)tmpParam).Update();
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Builds the memory list from a fresh read of the active memory. Every value is read at
        /// index m_ActiveMemory, so values of other memories are not read here. The combined Ratio,
        /// TK and EQ parameters collect their members as those are added, so each combined entry
        /// must be added before its members. Any exception is logged and null is returned.
        /// </summary>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                TLib_ParameterData tmp_Param = new TLib_ParameterData();            
                TParameterList tmp_ParameterList = new TParameterList();            
                // The return code is not checked, so on a failed read the values below come from
                // whatever m_ParamMemory_Struct already held.
                Lib_GetParams();            

                #region Default Settings
                //Setup the parameters for a CD product.  Depending on the manager type (OTC,ITC,PC,BTE,CIC,IIC), additional properties will
                //  be set after the default values are filled in.

                #region Mic Setup
                //Choose the given microphone or a modifiable directional microphone.
                tmp_Param = new TLib_ParameterData();
                // Input_mux offers six of the seven codes. DAI is absent, so a memory stored on
                // DAI is moved to the front microphone by GetMicInput.
                tmp_Param.rw_Name = TParamName.Input_mux.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMicrophoneInput;
                tmp_Param.m_TestValues = new List<UInt16>()               {0, 0, 0, 0, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 0;
                tmp_Param.m_ShipValues = new List<UInt16>()               {0, 0, 0, 0, 0 };
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectional, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid };
                tmp_Param.rw_DisplayValuesIndex = new List<UInt16> { (UInt16)TInput_Mux.FrontMic, (UInt16)TInput_Mux.Telecoil, (UInt16)TInput_Mux.RearMic, (UInt16)TInput_Mux.FixedCardioid, (UInt16)TInput_Mux.FixedSuperCardioid, (UInt16)TInput_Mux.FixedHyperCardioid };
                tmp_Param.rw_Max = (UInt16)(tmp_Param.rw_DisplayValues.Count - 1);
                // GetMicInput turns the stored code into a list position. In the fallback case it
                // also saves a new code to the circuit while this list is being built.
                tmp_Param.rw_Value = GetMicInput(tmp_Param, null);
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Preamp_gain0.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 0", Resources.rsPreampGain);
                tmp_Param.m_TestValues = new List<UInt16>()               {3, 3, 3, 3, 3 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 3;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 1;
                tmp_Param.m_ShipValues = new List<UInt16>()               {3, 3, 3, 3, 3 };
                // Position 3 of the four preamp gains is "27", the test and ship value for every
                // memory.
                tmp_Param.rw_DisplayValues = m_PreampGainLst; 
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.preamp_gain[(int)m_ActiveMemory] ;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                //1
                tmp_Param = new TLib_ParameterData();
                // This plain Ratio entry becomes the combined ratio parameter. Its ParameterItems
                // is cast to TMMIParameter and receives C1 to C4 below, so it has to be in the
                // list first.
                tmp_Param.rw_Name = TParamName.Ratio.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 2;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionRatioLst;  
                // The ratio, kneepoint, EQ, matrix gain and MPO entries are linked with
                // TParamLinkType.Memories. Input_mux, preamp gain, time constants, noise reduction
                // and FBC set no linking type.
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                // This reads the same C1_Ratio field as the "Ratio" entry above. Only this
                // variant joins the combined "Ratio" parameter.
                tmp_Param.rw_Name = TParamName.C1_Ratio.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 2;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionRatioLst;            
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory];
                // Adding comes before the ParameterItems step because the member is fetched back
                // from the list by its name.
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                ((TMMIParameter)tmp_ParameterList["Ratio"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //2
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C2_Ratio.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 2", Resources.rsCompressionRatioAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 3;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 8, 8, 8, 8, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionRatioLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C2_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to ratio combined parameter
                ((TMMIParameter)tmp_ParameterList["Ratio"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //3
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C3_Ratio.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 3", Resources.rsCompressionRatioAbbrev);
                // Bands 3 and 4 ship at 7, one step below bands 1 and 2, that is "1.54 : 1"
                // instead of "1.67 : 1".
                tmp_Param.m_TestValues = new List<UInt16>()               { 7, 7, 7, 7, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 4;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 7, 7, 7, 7, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionRatioLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C3_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                ((TMMIParameter)tmp_ParameterList["Ratio"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //4
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C4_Ratio.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 4", Resources.rsCompressionRatioAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 7, 7, 7, 7, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 5;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 7, 7, 7, 7, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionRatioLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C4_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                ((TMMIParameter)tmp_ParameterList["Ratio"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);
               
                //1
                tmp_Param = new TLib_ParameterData();
                // Plain TK becomes the combined kneepoint parameter, and C1_TK to C4_TK are
                // attached to it in the same pattern as Ratio.
                tmp_Param.rw_Name = TParamName.TK.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsThresholdKneepointAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 6;
                tmp_Param.rw_Units = "dBSPL";
                tmp_Param.rw_Index = 6;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionTKLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                // This reads the same C1_TK field as the "TK" entry above. This variant is the one
                // added to the combined "TK" parameter.
                tmp_Param.rw_Name = TParamName.C1_TK.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsThresholdKneepointAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 6;
                tmp_Param.rw_Units = "dBSPL";
                tmp_Param.rw_Index = 6;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionTKLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to tk combined parameter
                ((TMMIParameter)tmp_ParameterList["TK"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //2
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C2_TK.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 2", Resources.rsThresholdKneepointAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 6;
                tmp_Param.rw_Units = "dBSPL";
                tmp_Param.rw_Index = 7;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionTKLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C2_TK[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to tk combined parameter
                ((TMMIParameter)tmp_ParameterList["TK"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //3
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C3_TK.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 3", Resources.rsThresholdKneepointAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 6;
                tmp_Param.rw_Units = "dBSPL";
                tmp_Param.rw_Index = 8;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionTKLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C3_TK[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to tk combined parameter
                ((TMMIParameter)tmp_ParameterList["TK"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                //4
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C4_TK.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 4", Resources.rsThresholdKneepointAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 6;
                tmp_Param.rw_Units = "dBSPL";
                tmp_Param.rw_Index = 9;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 0 };
                tmp_Param.rw_DisplayValues = m_CompressionTKLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.C4_TK[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to tk combined parameter
                ((TMMIParameter)tmp_ParameterList["TK"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.TimeConstants.ToString();
                tmp_Param.rw_DisplayName = Resources.rsTimeConstants;
                tmp_Param.m_TestValues = new List<UInt16>()               { 2, 2, 2, 2, 2 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 8;
                tmp_Param.rw_Units = "msec";
                tmp_Param.rw_Index = 10;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 2, 2, 2, 2, 2 };
                tmp_Param.rw_DisplayValues = m_TimeConstantsLst;
                // The three names pair with TTimeConstView Slow, Dual and Reach through this index
                // list, and GetTimeConstVal converts the stored TimeConstants value for display.
                tmp_Param.rw_DisplayValuesIndex = new List<UInt16> {(UInt16)TTimeConstView.Slow, (UInt16)TTimeConstView.Dual, (UInt16)TTimeConstView.Reach};
                tmp_Param.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants[(int)m_ActiveMemory]);
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Noise_Reduction.ToString();
                tmp_Param.rw_DisplayName = Resources.rsNoiseReduction;
                tmp_Param.m_TestValues = new List<UInt16>()               {0,0,0,0,0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 3;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 11;
                tmp_Param.m_ShipValues = new List<UInt16>()               {0,0,0,0,0 };
                tmp_Param.rw_DisplayValues = m_NoiseReductionLst;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.Noise_Reduction[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                // EQ reads BEQ1_gain as its own value and becomes the combined equalizer. The
                // twelve bands BEQ01 to BEQ12 are attached below, with BEQ01 reading the same
                // field again.
                tmp_Param.rw_Name = TParamName.EQ.ToString();
                tmp_Param.rw_DisplayName = "200 Hz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 7, 7, 7, 7, 7 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 12;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 7, 7, 7, 7, 7 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ01_gain.ToString();
                tmp_Param.rw_DisplayName = "200 Hz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 7, 7, 7, 7, 7 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 12;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 7, 7, 7, 7, 7 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to eq combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ02_gain.ToString();
                tmp_Param.rw_DisplayName = "500 Hz";
                // The bands from 500 Hz up ship at 4 ("-24"), while the 200 Hz band ships at 7
                // ("-16").
                tmp_Param.m_TestValues = new List<UInt16>()               { 4,4,4,4,4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 13;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4,4,4,4,4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ2_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ03_gain.ToString();
                tmp_Param.rw_DisplayName = "1.0 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 14;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ3_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ04_gain.ToString();
                tmp_Param.rw_DisplayName = "1.5 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 15;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ4_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ05_gain.ToString();
                tmp_Param.rw_DisplayName = "2.0 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 16;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ5_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ06_gain.ToString();
                tmp_Param.rw_DisplayName = "2.5 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 17;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ6_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ07_gain.ToString();
                tmp_Param.rw_DisplayName = "3.0 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 18;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ7_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ08_gain.ToString();
                tmp_Param.rw_DisplayName = "3.5 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 19;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ8_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ09_gain.ToString();
                tmp_Param.rw_DisplayName = "4.2 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 20;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ9_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ10_gain.ToString();
                tmp_Param.rw_DisplayName = "5.2 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 21;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ10_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ11_gain.ToString();
                tmp_Param.rw_DisplayName = "6.2 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 22;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ11_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BEQ12_gain.ToString();
                tmp_Param.rw_DisplayName = "7.2 kHz";
                tmp_Param.m_TestValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 15;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 23;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 4, 4, 4, 4, 4 };
                tmp_Param.rw_DisplayValues = m_EqualizerLst;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.BEQ12_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                //Add to EQ combined parameter
                ((TMMIParameter)tmp_ParameterList["EQ"].ParameterItems).Add(tmp_ParameterList[tmp_Param.rw_Name]);

                // Matrix_gain is the only memory parameter whose test values (7, 15, 17, 16, 12)
                // differ from its ship values (27 each).
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Matrix_gain.ToString();
                tmp_Param.rw_DisplayName = Resources.rsGain;
                tmp_Param.m_TestValues = new List<UInt16>()               { 7, 15, 17, 16, 12 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 47;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 24;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 27, 27, 27, 27, 27 };
                // CreateItemsList is given the range 0 to 47 in steps of 1, matching rw_Max 47.
                tmp_Param.rw_DisplayValues = CreateItemsList(0, 47, 1, tmp_Param.rw_Max, true);
                tmp_Param.rw_Direction = TParamDirection.READ;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.matrix_gain[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);


                //AGCo
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.C1_MPO.ToString();
                // Despite the C1 prefix, this reads the struct's single MPO array.
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev);
                tmp_Param.m_TestValues = new List<UInt16>()               { 5, 5, 5, 5, 5 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 11;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 25;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 5, 5, 5, 5, 5 };
                tmp_Param.rw_DisplayValues = m_MPOLst;
                tmp_Param.rw_Direction = TParamDirection.WRITE;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.MPO[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                //Feedback Cancellation
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.FBC_Enable.ToString();
                tmp_Param.rw_DisplayName = Resources.rsFeedbackCancellation;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0, 0, 0, 0, 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 26;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0, 0, 0, 0, 0 };
                tmp_Param.rw_DisplayValues = m_Boollst;
                // FBC_Enable uses the Off/On list, so a stored 0 shows Off and 1 shows On.
                tmp_Param.rw_Value = (UInt16)m_ParamMemory_Struct.FBC_Enable[(int)m_ActiveMemory];
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                #endregion

                #endregion

                return tmp_ParameterList;
            }
            catch (Exception ex)
            {
                // The caller gets null rather than the exception; the log entry names the method.
                TAppLog.LogException("TClariDNZ3.SetMemoryParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }

        /// <summary>
        /// Builds the config list from a fresh config read, with number_of_programs first.
        /// Dir_Spacing, Mic_Cal and Cal_Input get get-handlers that read m_ParamConfig_Struct
        /// directly. number_of_programs, ExternalVC and MANF_ID get pre or post handlers. Any
        /// exception is logged and null is returned.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                TLib_ParameterData tmp_Param = new TLib_ParameterData();
                TParameterList tmp_ParameterList = new TParameterList();
                // The return code is not checked, so after a failed read the values below are the
                // config struct as it stood.
                Lib_GetConfig();

                #region Default Settings

                #region Configuration

                //The number of programs must be the first parameter set.  During the rest of the parameter settings are created the display lists rely on the max memory being correct.
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.number_of_programs.ToString();
                tmp_Param.rw_DisplayName = Resources.rsNumberOfPrograms;            
                // The test value, ship value and maximum are all m_MaxMemoriesSupported, which is
                // 4 after Lib_Initialize, and the display list runs from 1 to 4.
                tmp_Param.m_TestValues = new List<UInt16>() { m_MaxMemoriesSupported };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = m_MaxMemoriesSupported;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 0;
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.m_ShipValues = new List<UInt16>()               { m_MaxMemoriesSupported};
                tmp_Param.rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, tmp_Param.rw_Max, false);            
                tmp_Param.rw_ParameterType = TParamType.Config;
                // GetMaxMemory converts the stored number_of_programs into the value shown.
                tmp_Param.rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs);

                // Only want to change the system value of Number of Programs if a session is not active.  If a session
                //  is active, skip this portion.  This will prevent the ProgrammingPort in a session to be changed in the path between here
                //  and the parameters.  Configuration parameters are writable, but not Memory parameters.
                if (m_ProgIntfaceType == TProgInterfaceType.Noah3 && !m_SessionConfigParametersLoaded)
                { 
                    // The converted value is written back and the config sent at once, so the
                    // circuit matches the parameter before session config is loaded.
                    m_ParamConfig_Struct.number_of_programs = (Int16)tmp_Param.rw_Value;
                    Lib_SetConfigMem();
                }

                // Added post event handling for changes to the number of memories to adjust the visible parameters based on the max memory count.
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, null, new TParameter.OnPreConditionHandler(this.BeforeSettingNumberOfPrograms), new TParameter.OnPostConditionHandler(this.AfterSettingMaxMemory));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.program_switch_mode.ToString();
                // The toggle switch choices come from m_SwitchModeLst: 0 is Momentary and 1 is
                // Static.
                tmp_Param.rw_DisplayName = Resources.rsToggleSwitch;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 1;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Switch_Mode;
                tmp_Param.rw_DisplayValues = m_SwitchModeLst;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.ExternalVC.ToString();
                tmp_Param.rw_DisplayName = Resources.rsExternalVolumeControlAbbrev;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 2;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsOff, Resources.rsOn };
                // GetExternalVC reduces VC_MAP to an Off/On position, and BeforeSettingExternalVC
                // and AfterSettingExternalVC run around each change.
                tmp_Param.rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_MAP);
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, null, new TParameter.OnPreConditionHandler(this.BeforeSettingExternalVC), new TParameter.OnPostConditionHandler(this.AfterSettingExternalVC));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.VC_Pos.ToString();
                tmp_Param.rw_DisplayName = Resources.rsVolumeControlPositionAbbrev;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 31;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 3;            
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                // VC_Pos has a range of 0 to 31 and no display list, so the raw position is shown.
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.VC_pos;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Dir_Spacing.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMicrophoneSpacingAbbrev;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 7;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 4;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = m_Dir_SpacingLst;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Dir_Spacing;
                // GetDirSpacing reads m_ParamConfig_Struct.Dir_Spacing, so the value follows the
                // struct after Lib_ReloadCalibrationParameters refreshes it.
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, new TParameter.OnGetHandler(this.GetDirSpacing));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Mic_Cal.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMicrophoneCalibration;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 31;
                tmp_Param.rw_Units = "dB";
                tmp_Param.rw_Index = 5;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                // The arguments run from 0 to -3.1 in steps of -0.1, which is 32 values and
                // matches positions 0 to 31. Following those arguments, position 10 would read
                // -1.0.
                tmp_Param.rw_DisplayValues = CreateItemsList(0, -3.1, -0.1, tmp_Param.rw_Max, false);
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Mic_Cal;
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, new TParameter.OnGetHandler(this.GetMicCal));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Cal_Input.ToString();
                tmp_Param.rw_DisplayName = Resources.rsCalibrationInput;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 6;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = m_Cal_InputLst;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Cal_Input;
                // Same getter pattern as Dir_Spacing and Mic_Cal. These three fields are the ones
                // Lib_ReloadCalibrationParameters refreshes.
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, new TParameter.OnGetHandler(this.GetCalInput));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.FB_Filter_Config.ToString();
                tmp_Param.rw_DisplayName = Resources.rsFBFilterConfig;
                // FB_Filter_Config ships at 2, and its labels simply repeat the numbers 0 to 3.
                tmp_Param.m_TestValues = new List<UInt16>() { 2 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 3;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 7;
                tmp_Param.m_ShipValues = new List<UInt16>() { 2 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = new List<String>() { "0", "1", "2", "3"};
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.FB_Filter_Config;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                #endregion

                #region Other HA Data
                //Not needed for programming, but retrieved for completeness.
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_ID.ToString();
                tmp_Param.rw_DisplayName = Resources.rsManufacturerID;
                // The test and ship value is 14, the same manufacturer ID every entry in
                // Lib_CreateProductList carries. Changes run AfterSettingManf_ID afterwards.
                tmp_Param.m_TestValues = new List<UInt16>()               { 14 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 255;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 8;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 14 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_ID;
                AddParameterSettings(tmp_Param, tmp_ParameterList, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingManf_ID));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Out_Mode.ToString();
                tmp_Param.rw_DisplayName = Resources.rsOutputMode;
                // Out_Mode ships as 1, which shows On.
                tmp_Param.m_TestValues = new List<UInt16>()               { 1 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 9;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 1 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsOff, Resources.rsOn };
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.OutMode;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Switch_Tone.ToString();
                tmp_Param.rw_DisplayName = Resources.rsSwitchTone;
                tmp_Param.m_TestValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 10;
                tmp_Param.m_ShipValues = new List<UInt16>()               { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsOff, Resources.rsOn };
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Switch_Tone;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Low_Batt_Warning.ToString();
                tmp_Param.rw_DisplayName = Resources.rsLowBatteryWarning;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 11;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                // Unlike the other Off/On config entries, Low_Batt_Warning sets no display list.
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Low_Batt_Warning;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Tone_Frequency.ToString();
                tmp_Param.rw_DisplayName = Resources.rsToneFrequency;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 3;
                tmp_Param.rw_Units = "Hz";
                tmp_Param.rw_Index = 12;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = m_Tone_FrequencyLst;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Tone_Frequency;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.Tone_Level.ToString();
                tmp_Param.rw_DisplayName = Resources.rsToneLevel;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 3;
                tmp_Param.rw_Units = "dB/dBSPL";
                tmp_Param.rw_Index = 13;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_DisplayValues = m_Tone_LevelLst;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.Tone_Level;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                #endregion

                #region Version Information
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.AlgVer_Major.ToString();
                tmp_Param.rw_DisplayName = Resources.rsFirmwareMajorVersion;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 14;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                // Firmware major and minor are read-only with range 0 to 0, so they only show what
                // was read from the circuit.
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.AlgVer_Major;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.AlgVer_Minor.ToString();
                tmp_Param.rw_DisplayName = Resources.rsFirmwareMinorVersion;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 15;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.AlgVer_Minor;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                #endregion

                #region Reserve/Unmapped
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.reserved1.ToString();
                tmp_Param.rw_DisplayName = Resources.rsReserved;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 16;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.reserved1;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.reserved2.ToString();
                // reserved2 is shown under the checksum label and is read-only.
                tmp_Param.rw_DisplayName = Resources.rsChecksum;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 17;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.reserved2;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.reserved3.ToString();
                tmp_Param.rw_DisplayName = Resources.rsReserved;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 18;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.reserved3;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.test.ToString();
                tmp_Param.rw_DisplayName = Resources.rsAccessFlag;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                // The access flag takes 0 to 29300 and, unlike the reserved entries, is not
                // read-only.
                tmp_Param.rw_Max = 29300;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 19;            
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.test;            
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_1.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                // The MANF_reserve words take the full ushort range 0 to 65535. They hold the
                // packed custom fields written by Lib_SaveScratchMemory and the custom handlers,
                // so editing one here can change several custom values at once.
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 20;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_1;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_2.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 2", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 21;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_2;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
               
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_3.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 3", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 22;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_3;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_4.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 4", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 23;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_4;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_5.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 5", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 24;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_5;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_6.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 6", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 25;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_6;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
               
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_7.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 7", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 26;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_7;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_8.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 8", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 27;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_8;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_9.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 9", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 28;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_9;
                AddParameterSettings(tmp_Param, tmp_ParameterList);

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MANF_reserve_10.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 10", Resources.rsManufacturerReserve);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 65535;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 29;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Config;            
                tmp_Param.rw_Value = (UInt16)m_ParamConfig_Struct.MANF_reserve_10;
                AddParameterSettings(tmp_Param, tmp_ParameterList);
                #endregion

                #endregion

                return tmp_ParameterList;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TClariDNZ3.SetConfigParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }

        /// <summary>
        /// Builds the custom list after LoadScratchData, taking current values from the m_ fields
        /// and the config struct's MANF_reserve words. Each entry's notify handler stores the new
        /// value in its field and packs it into a MANF_reserve word. Seventeen of the twenty-one
        /// entries are read-only. Any exception is logged and null is returned.
        /// </summary>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                TLib_ParameterData tmp_Param = new TLib_ParameterData();
                TParameterList tmp_ParameterList = new TParameterList();
                LoadScratchData();

                #region Default Settings

                #region Custom
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.StyleID.ToString();
                tmp_Param.rw_DisplayName = Resources.rsStyle;
                tmp_Param.m_TestValues = new List<UInt16>()    {0};
                tmp_Param.rw_Min = 0;
                // The maximum follows m_InstrumentStyleTitles (five titles give 4), which is why
                // GetInstrumentStyleList runs before this builder.
                tmp_Param.rw_Max = (UInt16)(m_InstrumentStyleTitles.Count - 1);
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 0;
                tmp_Param.m_ShipValues = new List<UInt16>(){0};
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_DisplayValues = m_InstrumentStyleTitles;
                // A style missing from the titles yields (ushort)-1, that is 65535, as the value.
                tmp_Param.rw_Value = GetCustomFieldStyleID(tmp_Param, a_ProductStyleInfo);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetCustomFieldStyleID));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.ProductStyleID.ToString();
                tmp_Param.rw_DisplayName = Resources.rsProductStyleID;
                tmp_Param.m_TestValues = new List<UInt16>() { m_Default_ProductStyleID };
                tmp_Param.rw_Min = 0;
                // ProductStyleID takes 0 to 18, and SetProdAndStyleID packs it into
                // MANF_reserve_2.
                tmp_Param.rw_Max = 18;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 1;
                tmp_Param.m_ShipValues = new List<UInt16>() { m_Default_ProductStyleID };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = m_ProductStyleID;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetProdAndStyleID));

                tmp_Param = new TLib_ParameterData();
                // The index list is set first because GetParameterValue uses it below. Positions 0
                // to 3 pair with tubing codes 0 to 3.
                tmp_Param.rw_DisplayValuesIndex = new List<UInt16> { 0, 1, 2, 3 };
                UInt16 maxTubingIndex = GetParameterValue((UInt16)m_Default_TubingType, tmp_Param.rw_DisplayValuesIndex);
                tmp_Param.rw_Name = TParamName.TubingType.ToString();
                tmp_Param.rw_DisplayName = Resources.rsTubingType;
                tmp_Param.m_TestValues = new List<UInt16>() { maxTubingIndex };
                tmp_Param.rw_Min = 0;
                // The maximum is the largest defined TTubingType value, found by casting every
                // enum value and taking Max.
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 2;
                tmp_Param.m_ShipValues = new List<UInt16>() { maxTubingIndex }; 
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_DisplayValues = _TubingTypesLst;
                tmp_Param.rw_UpdatePrescriptionCurves = true;
                tmp_Param.rw_Value = GetParameterValue((UInt16)m_TubingType, tmp_Param.rw_DisplayValuesIndex);
                // Besides SetTubingType as notify handler, AfterSettingTubingType runs after a
                // change.
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetTubingType), null, null, new TParameter.OnPostConditionHandler(this.AfterSettingTubingType));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.BrandID.ToString();
                tmp_Param.rw_DisplayName = Resources.rsBrandID;
                tmp_Param.m_TestValues = new List<UInt16>()               {m_Default_BrandID};
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 126;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 3;
                tmp_Param.m_ShipValues = new List<UInt16>()               {m_Default_BrandID}; 
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = m_BrandID;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetBrandID));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                tmp_Param.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                // Boolean defaults and current flags become 1 or 0 for the test, ship and current
                // values.
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 4;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)(m_HasBuiltInDirectionalMic ? 1 : 0);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetDirectionalMic));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                tmp_Param.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 5;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)(m_HasBuiltInExternalVC ? 1 : 0);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetHasExternalVC));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                tmp_Param.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 6;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)(m_HasBuiltInDigitalVC ? 1 : 0);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetHasDigitalVC));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                tmp_Param.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 7;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = (UInt16)(m_HasBuiltInTelecoil ? 1 : 0);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetHasTCoil));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                tmp_Param.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 8;
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = 0;
                tmp_Param.m_TestValues = new List<ushort>() { (UInt16)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                tmp_Param.m_ShipValues = new List<ushort>() { (UInt16)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetHasAutoTCoil));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MemoryAccessType.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMemoryAccessType;
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)m_Default_MemoryAccessType };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 2;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 9;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)m_Default_MemoryAccessType };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch };
                // GetMemoryAccessType supplies a position in the list None, PushButton,
                // ToggleSwitch.
                tmp_Param.rw_Value = GetMemoryAccessType();
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetMemoryAccessType));
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.TubingSize.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                tmp_Param.m_TestValues = new List<UInt16>() { m_Default_TubingLength };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 2;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 10;
                tmp_Param.m_ShipValues = new List<UInt16>() { m_Default_TubingLength }; 
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_DisplayValues = _TubingSizeLst;
                // The stored tubing length is used directly as the position in _TubingSizeLst,
                // range 0 to 2.
                tmp_Param.rw_Value = m_TubingLength;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetTubingLength));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.DomeSize.ToString();
                tmp_Param.rw_DisplayName = Resources.rsDomeSize;
                tmp_Param.m_TestValues = new List<UInt16>() { m_Default_DomeSize };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 4;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 11;
                tmp_Param.m_ShipValues = new List<UInt16>() { m_Default_DomeSize };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                // Dome sizes 0 to 4 from _DomeSizeLst. For RIC_nVe_4, SetAdditionalStyleInfo later
                // narrows this parameter to three tip choices.
                tmp_Param.rw_DisplayValues = _DomeSizeLst;
                tmp_Param.rw_Value = m_DomeSize;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetDomeSize));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.VentSize.ToString();
                tmp_Param.rw_DisplayName = Resources.rsVentSize;
                tmp_Param.m_TestValues = new List<UInt16>() { m_Default_VentSize };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 12;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 12;
                tmp_Param.m_ShipValues = new List<UInt16>() { m_Default_VentSize };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                // Thirteen labels, one for each vent size 0 to 12.
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsNoVent,
                                                                  String.Format("{0} (0.070 {1})", Resources.rsOval, Resources.rsSculptedAtTip),
                                                                  String.Format("0.050 ({0})", Resources.rsPressure),
                                                                  "0.070",
                                                                  "0.100",
                                                                  "0.120",
                                                                  Resources.rsIROS,
                                                                  Resources.rsSmallTube,
                                                                  Resources.rsLargeTube,
                                                                  Resources.rsSuperVent,
                                                                  Resources.rsLargestVentPossible,
                                                                  String.Format("0.040 ({0})", Resources.rsPinVent),
                                                                  String.Format("{0} (0.100 {1})", Resources.rsSemiIROS, Resources.rsSculptedAtTip)
                                                                };
                tmp_Param.rw_Value = m_VentSize;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetVentSize));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.EnvironmentMemory1.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 1", Resources.rsEnvironmentMemory);
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 13;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                // Each environment memory is read from MANF_reserve_1 and MANF_reserve_3 by memory
                // number (1 here, 2 to 4 below), with its ship value passed in as well. Per
                // Lib_SaveScratchMemory, word 1 also carries serial number and audiogram data, and
                // word 3 serial number data.
                tmp_Param.rw_Value = GetFieldAutofitSettings((UInt16)m_ParamConfig_Struct.MANF_reserve_1, (UInt16)m_ParamConfig_Struct.MANF_reserve_3, 1, tmp_Param.m_ShipValues[0]);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem1));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.EnvironmentMemory2.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 2", Resources.rsEnvironmentMemory);
                tmp_Param.m_TestValues = new List<UInt16>() { 3 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 14;
                // The shipped environments differ per memory: 0, 3, 4 and 5 for memories 1 to 4.
                tmp_Param.m_ShipValues = new List<UInt16>() { 3 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = GetFieldAutofitSettings((UInt16)m_ParamConfig_Struct.MANF_reserve_1, (UInt16)m_ParamConfig_Struct.MANF_reserve_3, 2, tmp_Param.m_ShipValues[0]);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem2));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.EnvironmentMemory3.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 3", Resources.rsEnvironmentMemory);
                tmp_Param.m_TestValues = new List<UInt16>() { 4 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 15;
                tmp_Param.m_ShipValues = new List<UInt16>() { 4 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = GetFieldAutofitSettings((UInt16)m_ParamConfig_Struct.MANF_reserve_1, (UInt16)m_ParamConfig_Struct.MANF_reserve_3, 3, tmp_Param.m_ShipValues[0]);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem3));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.EnvironmentMemory4.ToString();
                tmp_Param.rw_DisplayName = String.Format("{0} 4", Resources.rsEnvironmentMemory);
                tmp_Param.m_TestValues = new List<UInt16>() { 5 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 16;
                tmp_Param.m_ShipValues = new List<UInt16>() { 5 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                tmp_Param.rw_Permission = TParamPermissions.ReadOnly;
                tmp_Param.rw_Value = GetFieldAutofitSettings((UInt16)m_ParamConfig_Struct.MANF_reserve_1, (UInt16)m_ParamConfig_Struct.MANF_reserve_3, 4, tmp_Param.m_ShipValues[0]);
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem4));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMemoryButton;
                tmp_Param.m_TestValues = new List<UInt16>() { 1 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 1;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 17;
                tmp_Param.m_ShipValues = new List<UInt16>() { 1 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                    //Depends on max memory...
                tmp_Param.rw_Value = (UInt16)(m_MaxMemories > 1 ? 1 : 0);
                // With four memories the value is 1 (On); with one memory it is 0 (Off).
                tmp_Param.rw_DisplayValues = m_Boollst;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetMemoryButton));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.MaxMemories.ToString();
                tmp_Param.rw_DisplayName = Resources.rsMaximumMemories;
                tmp_Param.m_TestValues = new List<UInt16>() { 4 };
                tmp_Param.rw_Min = 1;
                tmp_Param.rw_Max = 5;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 18;
                // The range is 1 to 5, with 4 as test and ship value. GetMaxMemoryCustomParam
                // supplies the value when it is read, and SetMaxMemoryCustomParam handles changes.
                tmp_Param.rw_LinkingType = TParamLinkType.Memories;
                tmp_Param.m_ShipValues = new List<UInt16>() { 4 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                // Depends on max memory

                tmp_Param.rw_Value = m_MaxMemories; 
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetMaxMemoryCustomParam), new TParameter.OnGetHandler(this.GetMaxMemoryCustomParam));

                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.PrescriptionType.ToString();
                tmp_Param.rw_DisplayName = Resources.rsPrescription;
                tmp_Param.m_TestValues = new List<UInt16>() { (UInt16)m_Default_PrescriptionType };
                tmp_Param.rw_Min = 0;
                // The maximum is the largest defined TPrescriptionType value, and
                // SetPrescriptionType packs changes into MANF_reserve_2.
                tmp_Param.rw_Max = (UInt16)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 19;
                tmp_Param.m_ShipValues = new List<UInt16>() { (UInt16)m_Default_PrescriptionType };
                tmp_Param.rw_ParameterType = TParamType.Custom;           
                tmp_Param.rw_Value = (UInt16)m_PrescriptionType;
                tmp_Param.rw_DisplayValues = _PrescriptionTypesLst;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(this.SetPrescriptionType));

                #region Volume Control Positions
                
                tmp_Param = new TLib_ParameterData();
                tmp_Param.rw_Name = TParamName.VC_Mode.ToString();
                tmp_Param.rw_DisplayName = Resources.rsVolumeControlType;
                tmp_Param.m_TestValues = new List<UInt16>() { 0 };
                tmp_Param.rw_Min = 0;
                tmp_Param.rw_Max = 0;
                tmp_Param.rw_Units = "";
                tmp_Param.rw_Index = 20;
                tmp_Param.m_ShipValues = new List<UInt16>() { 0 };
                tmp_Param.rw_ParameterType = TParamType.Custom;
                // A single choice, so 0 is the only value. SetVCModeCustomParam receives
                // notifications.
                tmp_Param.rw_DisplayValues = new List<String>() { Resources.rsAnalogVolumeControlAbbrev };
                tmp_Param.rw_Value = 0;
                AddParameterSettings(tmp_Param, tmp_ParameterList, new TParameter.OnNotifyHandler(SetVCModeCustomParam));
                #endregion

                #endregion

                #endregion

                return tmp_ParameterList; 
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TClariDNZ3.SetCustomParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
        #endregion

        #region Parameter Event Handlers
        /// <summary>
        /// Turns the active memory's raw input_mux code into a position in the parameter's index
        /// list. An unlisted code is replaced by 1 and saved through SaveParameter before the
        /// lookup. With the default list {1, 0, 3, 4, 5, 6}, stored 3 gives position 2, and stored
        /// 2 is replaced by 1 and gives position 0. Without an index list the raw code is returned.
        /// </summary>
        private ushort GetMicInput(TParameter Param_Data, TParamEventArgs e)
        {
            ushort value = (ushort)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory];

            if (Param_Data.DisplayValuesIndex != null && Param_Data.DisplayValuesIndex.Count > 0)
            {
                // FindIndex compares codes, so the position of the first matching code is
                // returned.
                int micIndex = Param_Data.DisplayValuesIndex.FindIndex(filterValue => filterValue == value);
                if (micIndex == -1)
                {
                    // Unsupported input, fall back to the front microphone
                    value = 1;
                    // Saved as a Memory parameter with no parameter object to refresh. The memory
                    // struct is sent, and SaveToRAM runs if that succeeds.
                    SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)value, null, TParamType.Memory);

                    // If code 1 is not in the list either, the raw code 1 itself is returned as
                    // the position.
                    int fallbackIndex = Param_Data.DisplayValuesIndex.IndexOf(value);
                    if (fallbackIndex >= 0)
                        value = (ushort)fallbackIndex;
                }
                else
                {
                    value = (ushort)micIndex;
                }
            }

            return value;
        }

        /// <summary>
        /// Sets the microphone and receiver models on the given product entry from its first style
        /// code and the tubing type. Only OTE_Sparo and RIC_nVe_4 have cases, so other styles keep
        /// their models.
        /// </summary>
        private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
        {
            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {
                // Youth uses the RIC microphone and standard receiver, SlimTube the 713 microphone
                // with the slim-tube receiver, and any other tubing the 713 microphone with the
                // power receiver.
                case TCircuitProdStyle.OTE_Sparo:
                    switch (a_TubingType)
                    {
                        case TTubingType.Youth:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_RIC_mic;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_RIC_Standard_rec;
                            break;
                        case TTubingType.SlimTube:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_BTE_713_mic;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_OTE_SlimTube_rec;
                            break;
                        default:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_BTE_713_mic;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_RIC_Power_rec;
                            break;
                    }
                    break;

                // Youth and SlimTube both give the RIC microphone and standard receiver. Other
                // tubing only swaps the receiver to power and keeps the microphone model already
                // set.
                case TCircuitProdStyle.RIC_nVe_4:
                    switch (a_TubingType)
                    {
                        case TTubingType.Youth:
                        case TTubingType.SlimTube:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.ClariDNZ_RIC_mic;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_RIC_Standard_rec;
                            break;
                        default:
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.ClariDNZ_RIC_Power_rec;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Casts the value straight to TTubingType, packs it into MANF_reserve_8 and updates models
        /// on m_ProductStyleInfo, not on a passed entry. Like the other custom handlers it makes no
        /// library call and returns true. m_ParamConfig_Struct reaches the circuit only through a
        /// later config write such as Lib_SetConfigMem.
        /// </summary>
        private bool SetTubingType(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingType = (TTubingType)Param_Data.Value;
            SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);
            return true;
        }

        /// <summary>
        /// Stores the ID and packs it into MANF_reserve_2, the word shared with the prescription
        /// type.
        /// </summary>
        private bool SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            m_ProductStyleID = Param_Data.Value;
            SetFieldProdAndStyleID(m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
            return true;
        }

        /// <summary>
        /// Shares MANF_reserve_2 with the product and style ID.
        /// </summary>
        private bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
        {
            m_PrescriptionType = (TPrescriptionType)Param_Data.Value;
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            return true;
        }

        /// <summary>
        /// The brand ID goes into MANF_reserve_8 alongside tubing type, directional mic and vent
        /// size.
        /// </summary>
        private bool SetBrandID(TParameter Param_Data, TParamEventArgs e)
        {
            m_BrandID = Param_Data.Value;
            SetFieldBrandID(m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
            return true;
        }

        /// <summary>
        /// Convert.ToBoolean makes any nonzero value true, so 1 gives true and 0 false.
        /// </summary>
        private bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8);
            return true;
        }

        /// <summary>
        /// Same nonzero rule, packed into MANF_reserve_9 with the other VC and telecoil flags.
        /// </summary>
        private bool SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        private bool SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        private bool SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        /// <summary>
        /// Always stores false, whatever the fitter picks. This matches
        /// _AutoTelecoilMemorySupported = false in Lib_Initialize and the fixed rw_Value of 0 on
        /// the HasAutoTCoil parameter.
        /// </summary>
        private bool SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInAutoTelecoil = false;
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        /// <summary>
        /// Stores the access type, packs it into MANF_reserve_9, and enables the memory button for
        /// any type other than 0, which is None in the display list; PushButton (1) therefore
        /// enables it. The base-class version then receives the same type.
        /// </summary>
        private bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
        {
            m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);
            m_MemoryButtonEnabled = (int)m_MemoryAccessType != 0;
            base.SetMemoryAccessType(m_MemoryAccessType);
            return true;
        }

        /// <summary>
        /// Tubing length and dome size both go into MANF_reserve_9.
        /// </summary>
        private bool SetTubingLength(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingLength = Param_Data.Value;
            SetFieldTubingLength(m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        private bool SetDomeSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_DomeSize = Param_Data.Value;
            SetFieldDomeSize(m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9);
            return true;
        }

        /// <summary>
        /// The vent size goes into MANF_reserve_8.
        /// </summary>
        private bool SetVentSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_VentSize = Param_Data.Value;
            SetFieldVentSize(m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8);
            return true;
        }

        /// <summary>
        /// Looks up the chosen style by its displayed title, not its numeric position, then applies
        /// its style and power matrix. The handler returns whatever SetInstrumentStyle returns.
        /// </summary>
        private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            TInstrumentStyleInfo styleInfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];
            return SetInstrumentStyle(styleInfo.Style, styleInfo.PowerMatrix, false);
        }

        /// <summary>
        /// Finds the position of the product's style title among m_InstrumentStyleTitles. When the
        /// style and matrix pair has no entry, ?. gives null, and FindIndex then finds no title
        /// unless a title is itself null. A miss returns (ushort)-1, which is 65535.
        /// </summary>
        private ushort GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
        {
            int styleIndex = m_InstrumentStyleTitles.FindIndex(styleTitle => styleTitle == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix]?.Title);
            if (styleIndex < 0)
                styleIndex = -1;

            return (ushort)styleIndex;
        }

        /// <summary>
        /// Each environment handler passes its fixed memory number (1 to 4) with the new value, and
        /// the packed setting lands in MANF_reserve_1 and MANF_reserve_3.
        /// </summary>
        private bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)1, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)2, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)3, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)4, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// These three getters read the live config struct, so after
        /// Lib_ReloadCalibrationParameters or Lib_GetConfig they report the updated fields.
        /// </summary>
        private ushort GetMicCal(TParameter Param_Data, TParamEventArgs e)
        {
            return (ushort)m_ParamConfig_Struct.Mic_Cal;
        }

        private ushort GetCalInput(TParameter Param_Data, TParamEventArgs e)
        {
            return (ushort)m_ParamConfig_Struct.Cal_Input;
        }

        private ushort GetDirSpacing(TParameter Param_Data, TParamEventArgs e)
        {
            return (ushort)m_ParamConfig_Struct.Dir_Spacing;
        }
        #endregion
    }
}
