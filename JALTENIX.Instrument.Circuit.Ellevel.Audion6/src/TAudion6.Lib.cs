/*
 * Implements the base class's device-library hooks for one circuit by forwarding each call to
 * TCircuit_DLL_Wrapper and casting the numeric status it returns to TErrorCode or TCircuitErrors.
 * The class keeps cached structs as shared state: one each for memory, config and custom
 * parameters, plus the detection struct. Setters may replace a cached struct and then write it;
 * getters read from the device into it; the XML methods rebuild it before writing. Lib_Initialize
 * and several other methods read fields of the detection struct, which Lib_Detect fills. Tone
 * features are gated on the firmware version, and the scratch-memory methods move production data
 * between the MANF_reserve words and the scratch arrays.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6

{
    public partial class TAudion6 : TEllevelBase
    {

        #region Overrides
        protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
        {
            // The channel enum is sent as its Int16 value, and the library's numeric status is
            // cast directly to TErrorCode.
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((Int16)a_Channel);
        }

        protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
        {
            // The temporary is seeded with the caller's value and passed by reference; a_Channel
            // is written back whatever Result is.
            Int16 temp_rl_channel;
            TErrorCode Result = TErrorCode.errNone;
            temp_rl_channel = (Int16)a_Channel;
            Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref temp_rl_channel);
            a_Channel = (Ellevel.Base.TRL_Channel)temp_rl_channel;
            return Result;
        }

        protected override TErrorCode Lib_Detect()
        {
            // Fills m_Detect_Data_Struct by reference. Lib_Initialize, Lib_SetToTest, the custom
            // deserializer and Lib_ScratchMemoryFromDetectedData all read fields from it
            // afterwards.
            return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
        }

        protected override TErrorCode Lib_GetEEPROMData()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.GetEEPROMData();
        }

        protected override TErrorCode Lib_ReloadCalibrationParameters()
        {
            TErrorCode Result;
            TCircuit_DLL_Wrapper.TParameters_Config temp_paramConfig;
            // Reads config into a temporary so only Dir_Spacing, Mic_Cal and Cal_Input are copied
            // into the cached config, and its other fields stay as they were. The whole cached
            // config is then written back. If the read fails, the cache is untouched and nothing
            // is written.
            temp_paramConfig = new TCircuit_DLL_Wrapper.TParameters_Config();
            Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((Int16)1, ref temp_paramConfig);
            if (Result == TErrorCode.errNone)
            {
                m_ParamConfig_Struct.Dir_Spacing = temp_paramConfig.Dir_Spacing;
                m_ParamConfig_Struct.Mic_Cal = temp_paramConfig.Mic_Cal;
                m_ParamConfig_Struct.Cal_Input = temp_paramConfig.Cal_Input;
                Result = Lib_SetConfigMem();
            }
            return Result;
        }

        protected override TErrorCode Lib_GetConfig()
        {
            // Sets the interface side first so the read targets m_ProgIntfaceSide. The read
            // overwrites the whole cached config.
            this.SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_config((Int16)1, ref m_ParamConfig_Struct);
        }

        protected TErrorCode Lib_GetCustomData()
        {
            // Fills the cached custom struct from the device; Lib_ScratchMemoryFromConfigData
            // calls this before copying MANF_reserve.
            this.SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_Custom((Int16)0, (Int16)1, ref m_ParamCustom_Struct);
        }

        protected override TErrorCode Lib_SetConfigMem(object a_Config_Struct = null)
        {
            // With no argument, the cached struct is written as it is. This is how
            // Lib_ReloadCalibrationParameters calls it. Any other argument must be a
            // TParameters_Config or the cast throws.
            if (a_Config_Struct != null)
            {
                m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((Int16)1, ref m_ParamConfig_Struct);
        }

        protected override TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null)
        {
            // Same pattern as Lib_SetConfigMem, for the custom struct; Lib_SaveScratchMemory calls
            // it without an argument.
            if (a_Custom_Struct != null)
            {
                m_ParamCustom_Struct = (TCircuit_DLL_Wrapper.TParameters_Custom)a_Custom_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom((Int16)1, ref m_ParamCustom_Struct);
        }

        protected TErrorCode Lib_GetParams()
        {
            // Reads memory parameters into the cached struct after selecting the interface side.
            this.SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_params((Int16)1, ref m_ParamMemory_Struct);
        }

        protected override TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null)
        {
            // Same pattern as Lib_SetConfigMem, for the memory struct.
            if (a_Parameter_Struct != null)
            {
                m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((Int16)1, ref m_ParamMemory_Struct);
        }

        protected override TErrorCode Lib_SetDeserializeParamsMem(string XMLstr, Int32 VersionNo)
        {
            // A null result and any exception, whether from deserializing or from Set_params, both
            // give DeviceNACK. The cache is replaced before the write, so after a failed write it
            // still holds the XML values.
            try
            {
                object ParamsMem = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
                if (ParamsMem != null)
                {
                    m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)ParamsMem;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((Int16)1, ref m_ParamMemory_Struct);
                }
                else
                    return TErrorCode.DeviceNACK;
            }
            catch
            {
                return TErrorCode.DeviceNACK;
            }
        }

        protected override TErrorCode Lib_SetDeserializeParamsConfig(string XMLstr, Int32 VersionNo)
        {
            // Same flow as the memory deserializer, for the config struct.
            try
            {
                object ParamsConfig = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));
                if (ParamsConfig != null)
                {
                    m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)ParamsConfig;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((Int16)1, ref m_ParamConfig_Struct);
                }
                else
                    return TErrorCode.DeviceNACK;
            }
            catch
            {
                return TErrorCode.DeviceNACK;
            }
        }

        protected override TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, Int32 VersionNo)
        {
            try
            {
                object ParamsCustom = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Custom));
                if (ParamsCustom != null)
                {
                    m_ParamCustom_Struct = (TCircuit_DLL_Wrapper.TParameters_Custom)ParamsCustom;

                    // The XML values for these identity fields are replaced. The manufacturer ID
                    // comes from the cache, PassCode becomes 0, and the rest come from the last
                    // detection, so the struct written carries the connected device's identity.
                    m_ParamCustom_Struct.ManufacturerID = (Int16)m_ManufacturerID;
                    m_ParamCustom_Struct.PassCode = 0;
                    m_ParamCustom_Struct.Platform_ID = m_Detect_Data_Struct.Platform_ID;
                    m_ParamCustom_Struct.AlgVer_Major = m_Detect_Data_Struct.AlgVer_Major;
                    m_ParamCustom_Struct.AlgVer_Minor = m_Detect_Data_Struct.AlgVer_Minor;
                    m_ParamCustom_Struct.LayoutVersion = m_Detect_Data_Struct.LayoutVersion;
                    m_ParamCustom_Struct.ModelID = m_Detect_Data_Struct.ModelID;

                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom((Int16)1, ref m_ParamCustom_Struct);
                }
                else
                    return TErrorCode.DeviceNACK;
            }
            catch
            {
                return TErrorCode.DeviceNACK;
            }
        }

        protected override Object Lib_GetParamMemoryStruct()
        {
            // Returned as object; callers cast it back to TCircuit_DLL_Wrapper.TParameters_Memory.
            return m_ParamMemory_Struct;

        }

        protected override Object Lib_GetParamConfigStruct()
        {
            return m_ParamConfig_Struct;
        }

        protected override Object Lib_GetParamCustomStruct()
        {
            return m_ParamCustom_Struct;
        }

        protected override TErrorCode Lib_SetToTest()
        {
            // Uses Platform_ID from detection and m_ManufacturerID, which Lib_Initialize set from
            // the detection data.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (Int16)m_ManufacturerID);
        }

        protected override TErrorCode Lib_SaveToRAM(Int16 SaveType = -1, TParamType a_ParamType = TParamType.Undefined)
        {
            // When SaveType is -1, Load(-1) is called whatever a_ParamType is. Otherwise Custom
            // returns errNone with no device call, and Memory or Undefined load SaveType. Any
            // other type loads the enum's own numeric value. Example: SaveType 2 with Memory gives
            // Load(2).
            if (SaveType == -1)
            {
                return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
            }
            if (a_ParamType == TParamType.Custom)
            {
                return TErrorCode.errNone;
            }
            if ((a_ParamType == TParamType.Memory) || (a_ParamType == TParamType.Undefined))
            {
                return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
            }
            else
            {
                return (TErrorCode)TCircuit_DLL_Wrapper.Load((Int16)a_ParamType);
            }
        }

        protected override TErrorCode Lib_SaveToROM()
        {
            // The whole device state is locked with the argument -1.
            return (TErrorCode)TCircuit_DLL_Wrapper.Lock(-1);
        }

        protected override TErrorCode Lib_Audio_On()
        {
            // Audio on and mute both go through SetValidationMode: 0 here, 1 in Lib_Mute.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetValidationMode(0);
        }
        protected override TErrorCode Lib_Mute()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetValidationMode(1);
        }
        protected override TErrorCode Lib_Read(Int16 ReadType = -1)
        {
            // ReadType is passed through unchanged, defaulting to -1.
            return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
        }

        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            // Exactly 65 values are required, the same as m_MaxFreqValues set in Lib_Initialize;
            // any other count throws ArgumentException with a localized message. A null array
            // throws when Length is read.
            if (65 != a_Models.Length)
            {
                throw new System.ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);
            }

            // A new 65-element array is allocated on every call, and each double is narrowed to
            // float, so precision beyond float is lost.
            a_ResponseValues.element = new float[65];

            for (int i = 0; i < a_Models.Length; ++i)
            {
                a_ResponseValues.element[i] = (float)a_Models[i];
            }
        }

        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            // A fresh response struct is built on each call, so nothing is cached between receiver
            // uploads.
            TCircuit_DLL_Wrapper.TResponse RecResponseStruct = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref RecResponseStruct, a_RecModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref RecResponseStruct);
        }

        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            // Same as Lib_SetRecResponse but sent through Set_mic_response.
            TCircuit_DLL_Wrapper.TResponse MicResponseStruct = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref MicResponseStruct, a_MicModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref MicResponseStruct);
        }

        protected override TErrorCode Lib_GetFreqResponse(UInt16 a_inputlevel, ref float[] a_FreqResponse)
        {
            TErrorCode Result = TErrorCode.errNone;
            // The input level is cast from UInt16 to Int16, so values above 32767 wrap negative.
            // Get_FR_array fills the cached m_FreqResponse.
            Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((Int16)a_inputlevel, ref m_FreqResponse);
            // The clone means the caller's array does not alias the cached buffer. It is taken
            // whatever Result is, so after a failure the caller gets whatever the buffer held.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();
            return Result;
        }

        protected override UInt16 Lib_GetActiveMemory()
        {
            // The library status is discarded, so a failed read returns 0 unless the wrapper wrote
            // first. A negative value wraps, for example -1 becomes 65535.
            Int16 ActiveMemory = 0;
            // The memory number is read by reference and returned cast to UInt16.
            TCircuit_DLL_Wrapper.Get_active_program(ref ActiveMemory);
            return (UInt16)ActiveMemory;
        }

        protected override TErrorCode Lib_SetActiveMemory(UInt16 a_MemoryNo)
        {
            // The memory number is cast to Int16; numbers above 32767 wrap negative.
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((Int16)a_MemoryNo);
        }
        protected override TErrorCode Lib_SetSimulatedActiveMemory(UInt16 a_MemoryNo)
        {
            // Uses SetProgram rather than Set_active_program; the caller picks which of the two it
            // needs.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetProgram((Int16)a_MemoryNo);
        }
        protected override Boolean Lib_isPlayToneSupported()
        {
            // Reported as unsupported only for the firmware range matched by HasToneFirmwareBug.
            if (this.HasToneFirmwareBug())
                return false;
            return true;
        }
        private Boolean HasToneFirmwareBug()
        {
            // True only for major version exactly 1 with a minor version below 7. For example, 1.6
            // gives true, while 1.7, 2.0 and 0.5 give false.
            return this.FirmwareMajor == 1 && this.FirmwareMinor < 7;
        }

        protected override Boolean Lib_isTestToneSupported()
        {
            if (HasToneFirmwareBug())
                return false;
            return true;
        }

        protected override TCircuitErrors Lib_PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            // Returns FeatureNOTSupported without contacting the device, matching what
            // Lib_isPlayToneSupported reports.
            if (HasToneFirmwareBug())
                return TCircuitErrors.FeatureNOTSupported;
            return (TCircuitErrors)TCircuit_DLL_Wrapper.PlayTone(Freq, Level, Duration);
        }

        protected override TCircuitErrors Lib_TestTone(Int16 numofbeeps)
        {
            // Same firmware gate as Lib_PlayTone, applied to the test beeps.
            if (HasToneFirmwareBug())
                return TCircuitErrors.FeatureNOTSupported;
            return (TCircuitErrors)TCircuit_DLL_Wrapper.TestTone(numofbeeps);
        }

        protected override TCircuitErrors Lib_GetDatalog()
        {
            // Returns None without any device call.
            return TCircuitErrors.None;

        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            // Reset is always refused, with no device call.
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // The status of the custom read is ignored, so on failure the copy uses whatever the
            // cached struct already held. MANF_reserve must have at least ten elements, or
            // indexing throws.
            this.Lib_GetCustomData();
            m_ScratchMemory_Config = new UInt16[10];
            m_ScratchMemory_Config[0] = (UInt16)m_ParamCustom_Struct.MANF_reserve[0];
            m_ScratchMemory_Config[1] = (UInt16)m_ParamCustom_Struct.MANF_reserve[1];
            m_ScratchMemory_Config[2] = (UInt16)m_ParamCustom_Struct.MANF_reserve[2];
            m_ScratchMemory_Config[3] = (UInt16)m_ParamCustom_Struct.MANF_reserve[3];
            m_ScratchMemory_Config[4] = (UInt16)m_ParamCustom_Struct.MANF_reserve[4];
            m_ScratchMemory_Config[5] = (UInt16)m_ParamCustom_Struct.MANF_reserve[5];
            m_ScratchMemory_Config[6] = (UInt16)m_ParamCustom_Struct.MANF_reserve[6];
            m_ScratchMemory_Config[7] = (UInt16)m_ParamCustom_Struct.MANF_reserve[7];
            m_ScratchMemory_Config[8] = (UInt16)m_ParamCustom_Struct.MANF_reserve[8];
            m_ScratchMemory_Config[9] = (UInt16)m_ParamCustom_Struct.MANF_reserve[9];
        }

        protected override void Lib_ScratchMemoryFromDetectedData()
        {
            // Takes the ten reserve fields from the last detection, not from the device, so
            // Lib_Detect has to have run for these to be current.
            m_ScratchMemory_Detected = new UInt16[10];
            m_ScratchMemory_Detected[0] = (UInt16)m_Detect_Data_Struct.MANF_reserve_1;
            m_ScratchMemory_Detected[1] = (UInt16)m_Detect_Data_Struct.MANF_reserve_2;
            m_ScratchMemory_Detected[2] = (UInt16)m_Detect_Data_Struct.MANF_reserve_3;
            m_ScratchMemory_Detected[3] = (UInt16)m_Detect_Data_Struct.MANF_reserve_4;
            m_ScratchMemory_Detected[4] = (UInt16)m_Detect_Data_Struct.MANF_reserve_5;
            m_ScratchMemory_Detected[5] = (UInt16)m_Detect_Data_Struct.MANF_reserve_6;
            m_ScratchMemory_Detected[6] = (UInt16)m_Detect_Data_Struct.MANF_reserve_7;
            m_ScratchMemory_Detected[7] = (UInt16)m_Detect_Data_Struct.MANF_reserve_8;
            m_ScratchMemory_Detected[8] = (UInt16)m_Detect_Data_Struct.MANF_reserve_9;
            m_ScratchMemory_Detected[9] = (UInt16)m_Detect_Data_Struct.MANF_reserve_10;
        }

        protected override TErrorCode Lib_Initialize()
        {
            // The fields below are set only when this config read succeeds; otherwise the code is
            // returned and nothing else changes.
            TErrorCode ResultCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((Int16)1, ref m_ParamConfig_Struct);

            if (ResultCode == TErrorCode.errNone)						                                //0====>No Errors.
            {
                if (m_ProgIntfaceType == TProgInterfaceType.USB)
                {
                    // Over USB, Platform_ID is forced so that m_CircuitID below becomes Audion6
                    // and Lib_ValidCircuit passes. Over other interfaces, the circuit ID comes
                    // from the detected Platform_ID instead.
                    m_Detect_Data_Struct.Platform_ID = (Int16)TCircuitID.Audion6;
                }
                else
                {
                    m_DetectedProductID = TProductID.prod_Unknown;
                }
                m_Library_CircuitID = TCircuitID.Audion6;
                // These capability values are fixed for this circuit: 6 channels, 5 memories, 65
                // frequency values and telecoil memory 4.
                m_Channels = 6;
                m_IsDatalogSupported = true;
                m_AutoTelecoilMemory = 4;
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                m_ManufacturerID = (UInt16)m_Detect_Data_Struct.MANF_ID;
                // The firmware numbers are copied from detection; the tone gate in
                // HasToneFirmwareBug reads FirmwareMajor and FirmwareMinor.
                m_FirmwareMajor = (int)m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = (int)m_Detect_Data_Struct.AlgVer_Minor;
                m_MaxMemoriesSupported = 5;
                m_MaxFreqValues = 65;
                _AutoTelecoilMemorySupported = true;
                LoadScratchData();
                // A product style of 0 is replaced by 1 after the scratch data loads.
                if (m_ProductStyleID == 0)
                    m_ProductStyleID = 1;
            }

            return ResultCode;
        }

        protected override void Lib_SaveScratchMemory()
        {
            // Production Information
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamCustom_Struct.MANF_reserve[1]);
            // Product/style ID and prescription type both write into word 1 by reference, so the
            // two calls share that word.
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamCustom_Struct.MANF_reserve[1]);
            SetFieldTubingType(m_TubingType, ref m_ParamCustom_Struct.MANF_reserve[7]);
            // The serial number spans words 0, 2 and 3, and word 0 is written again by the
            // audiogram below.
            SetSerialNumber(m_SerialNumber, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2], ref m_ParamCustom_Struct.MANF_reserve[3]);
            SetFieldBrandID((int)m_BrandID, ref m_ParamCustom_Struct.MANF_reserve[7]);
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamCustom_Struct.MANF_reserve[7]);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamCustom_Struct.MANF_reserve[9]);
            // Word 8 receives seven fields, from digital VC through acclimatization, each passed
            // by reference to the same word.
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldTubingLength(m_TubingLength, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldDomeSize(m_DomeSize, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldAcclimatization(m_Acclimatization, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldVentSize(m_VentSize, ref m_ParamCustom_Struct.MANF_reserve[7]);
            // The audiogram spans words 0, 4, 5 and 6.
            SetScratchMemAudiogram(m_Audiogram, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[4], ref m_ParamCustom_Struct.MANF_reserve[5], ref m_ParamCustom_Struct.MANF_reserve[6]);

            // Writes the whole cached custom struct. Its status is discarded because this method
            // returns void.
            Lib_SetCustomMem();
        }

        protected override Boolean Lib_ValidCircuit()
        {
            // Matches only Audion6, which Lib_Initialize forces when the interface is USB.
            return (m_CircuitID == TCircuitID.Audion6);
        }

        #endregion

        #region Private Functions
        //Aux functions:
        private TCircuitErrors SaveParameter(ref Int16 a_Param, Int16 a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Memory)
        {
            // Starts as UnknownError, so a failed struct write returns UnknownError rather than
            // the device's own code.
            TCircuitErrors Result = TCircuitErrors.UnknownError;
            TErrorCode ErrorCode = TErrorCode.DeviceNACK;
            /*********************************
             * SAVE PARAMETER DATA TO DEVICE *
             *********************************/
            this.SetProgInterfaceSide(m_ProgIntfaceSide);
            // The value is stored through the reference before the write. For it to reach the
            // device, a_Param has to be a field of the struct that a_ParamType selects. After a
            // failed write, the cached field keeps the new value.
            a_Param = a_Value;
            // When a_ParamType is none of Memory, Config or Custom, nothing is sent, ErrorCode
            // stays DeviceNACK, and the RAM save below is skipped.
            if (a_ParamType == TParamType.Memory)
            {
                ErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_params((Int16)1, ref m_ParamMemory_Struct);
            }
            else if (a_ParamType == TParamType.Config)
            {
                ErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_config((Int16)1, ref m_ParamConfig_Struct);
            }
            else if (a_ParamType == TParamType.Custom)
            {
                ErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom((Int16)1, ref m_ParamCustom_Struct);
            }
            // Only errNone counts as success; any other device code leaves Result at UnknownError.
            if (ErrorCode == TErrorCode.errNone)						    //0====>No Errors.
            {
                Result = TCircuitErrors.None;
            }
            /****************************************************
             * APPLY THE NEW PARAMTER VALUE THE CIRCUIT'S MEMORY*
             ****************************************************/
            if (Result == TCircuitErrors.None)
                Result = this.SaveToRAM(a_ParamType);
            // The parameter object is updated only after both the struct write and the RAM save
            // succeed; a null a_ParamData skips this step.
            if (Result == TCircuitErrors.None && a_ParamData != null)
            {
                a_ParamData.Update(); //Update the parameter data object.
            }
            return Result;
        }
        #endregion
    } // class end
} //namespace end
