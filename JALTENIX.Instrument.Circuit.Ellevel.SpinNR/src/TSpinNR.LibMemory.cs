/*
 * Implements this circuit class's library-facing overrides by forwarding each request to
 * TCircuit_DLL_Wrapper and casting its integer result to TErrorCode or TCircuitErrors.
 * Lib_Initialize reads the configuration into m_ParamConfig_Struct, fills identity and capacity
 * fields from m_Detect_Data_Struct and constants, then calls LoadScratchData.
 * Lib_SaveScratchMemory works the other way, packing fitting settings into the configuration's
 * MANF_reserve words and then writing them through Lib_SetConfigMem. SaveParameter assigns one
 * value, pushes the whole memory or config structure to the library, saves to RAM and refreshes
 * the caller's parameter object. Tone play and datalog calls report FeatureNOTSupported, while
 * test tones reach the library.
 */
using System;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR : TEllevelBase
    {
        /// <summary>
        /// Any read type other than flash is coerced to a RAM read. In simulation, no
        /// library read is issued and the call always reports OK.
        /// </summary>
        protected override TErrorCode  Lib_Read(short ReadType = TConstants.READ_FROM_RAM)
        {
            if (ReadType != TCircuit_DLL_Wrapper.READ_FROM_FLASH)
                              ReadType = TConstants.READ_FROM_RAM;
            if (m_ProgIntfaceType == TProgInterfaceType.Simulation)
                       return TErrorCode.errNone;
            else            
            return (TErrorCode)(TCircuit_DLL_Wrapper.Read(ReadType));
        }

        /// <summary>
        /// Copies a model of exactly MAX_FREQ_VALUES doubles into the response struct, narrowing
        /// each to float; a length mismatch throws before the struct is touched, so neither
        /// response setter reaches the library.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            if (TConstants.MAX_FREQ_VALUES != a_Models.Length)
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);
            // A fresh array is allocated on every call, so the struct does not share storage with
            // any earlier response.
            a_ResponseValues.element = new float[TConstants.MAX_FREQ_VALUES];
            for (int i = 0;i < a_Models.Length;i++)
                a_ResponseValues.element[i] = (float)a_Models[i];
        }
        /// <summary>
        /// An ArgumentException from FillResponseValues propagates to the caller instead of
        /// becoming an error code; the microphone setter below behaves the same way.
        /// </summary>
        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            TCircuit_DLL_Wrapper.TResponse ResponseValues = new TCircuit_DLL_Wrapper.TResponse();
            FillResponseValues(ref ResponseValues, a_RecModel);                        
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref ResponseValues);
        }

        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse ResponseValues = new TCircuit_DLL_Wrapper.TResponse();
            FillResponseValues(ref ResponseValues, a_MicModel);
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref ResponseValues);
        }

        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            // The library fills the shared m_FreqResponse field. The level is narrowed to Int16,
            // so in an unchecked context 40000 becomes -25536.
            TErrorCode errorCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((Int16)a_inputlevel, ref m_FreqResponse);
            // The clone keeps the caller's array from aliasing m_FreqResponse, which the next call
            // overwrites; it is taken even when errorCode reports a failure.
            a_FreqResponse = (float[])(m_FreqResponse.element.Clone());
            return errorCode;
        }

        protected override ushort Lib_GetActiveMemory()
        {
            // Starts at 0, so if the library leaves it unwritten, memory 0 is returned; the
            // library's own return value is discarded.
            Int16 memoryNo = 0;
            // The program number is the value the library writes through ref.
            TCircuit_DLL_Wrapper.Get_active_program(ref memoryNo);
            // A negative program number becomes a large ushort, e.g. -1 gives 65535.
            return (ushort)memoryNo;
        }

        protected override TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo)
        {
            short memoryNo;
            // Values above 32767 wrap to negative in an unchecked context.
            memoryNo = (short)a_MemoryNo;
            return (TErrorCode)(TCircuit_DLL_Wrapper.Set_active_program(memoryNo));
        }

        protected override TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo)
        {
            short memoryNo;
            memoryNo = (short)a_MemoryNo;
            // The simulated path uses SetProgram rather than the Set_active_program call used
            // above.
            return (TErrorCode)(TCircuit_DLL_Wrapper.SetProgram(memoryNo));
        }

        protected TErrorCode Lib_SetVCMode(ushort mode)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_VC_Mode((short)mode);
        }

        /// <summary>
        /// Matches Lib_PlayTone, which returns FeatureNOTSupported without calling the library.
        /// </summary>
        protected override bool Lib_isPlayToneSupported()
        {
            return false;
        }

        protected override bool Lib_isTestToneSupported()
        {
            // Matches Lib_TestTone, which forwards the beep count to the library.
            return true;
        }

        protected override TCircuitErrors Lib_PlayTone(short Freq, short Level, short Duration)
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override TCircuitErrors Lib_TestTone(short numofbeeps)
        {
            return  (TCircuitErrors)(TCircuit_DLL_Wrapper.TestTone(numofbeeps));
        }

        protected override TCircuitErrors Lib_GetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // Snapshots the ten MANF_reserve words of the configuration read by Lib_Initialize,
            // index 0 holding MANF_reserve_1 through index 9 holding MANF_reserve_10; each call
            // replaces the previous array.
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

        protected override void Lib_ScratchMemoryFromDetectedData()
        {
            // Same layout as the configuration snapshot, taken from the detected data instead.
            m_ScratchMemory_Detected = new ushort[10];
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

        protected override TErrorCode Lib_Initialize()
        {
            TErrorCode errorCode;
            // On failure, none of the fields below are set, and the library's error is returned
            // unchanged.
            errorCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_config(TCircuit_DLL_Wrapper.COPY_2_SCRATCH, ref m_ParamConfig_Struct);
            if (errorCode == TErrorCode.errNone)
            {
                // In simulation the platform ID is forced to 16 instead of setting the
                // detected product ID, so the circuit ID taken from it below comes from that
                // forced value.
                if (m_ProgIntfaceType == TProgInterfaceType.Simulation)
                    m_Detect_Data_Struct.Platform_ID = 16;
                else
                    m_DetectedProductID = (JALTENIX.App.Types.TProductID)TCircuit_DLL_Wrapper.PID_TCValidation;
                // The library circuit ID is fixed, while m_CircuitID below comes from the detected
                // platform ID; Lib_ValidCircuit compares only m_CircuitID with SpinNR.
                m_Library_CircuitID = JALTENIX.App.Types.TCircuitID.SpinNR;
                m_Channels = TConstants.Channels;
                m_IsDatalogSupported = true;
                m_AutoTelecoilMemory = TConstants.AUTO_TELECOIL_MEMORY;
                // Read after the simulation override above, so the ordering of these two steps matters.
                m_CircuitID = (JALTENIX.App.Types.TCircuitID)m_Detect_Data_Struct.Platform_ID;
                m_ManufacturerID = (ushort)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = m_Detect_Data_Struct.AlgVer_Minor;
                m_MaxMemoriesSupported = TConstants.MAX_PROGRAMS_SUPPORTED;
                m_MaxFreqValues = TConstants.MAX_FREQ_VALUES;
                _AutoTelecoilMemorySupported = true;
                // LoadScratchData runs only on success, after every identity and capacity field
                // above has been set.
                LoadScratchData();
           }
            return errorCode;
        }

        protected override void Lib_SaveScratchMemory()
        {
            // Several settings share one MANF_reserve word, each passed by ref: reserve_2 holds
            // style and prescription type; reserve_8 holds tubing type, brand, directional mic and
            // vent size; reserve_9 holds VC, telecoil, access type, tubing length, dome and
            // acclimatization. The serial number spans reserve_1, 3 and 4, and the audiogram spans
            // reserve_1, 5, 6 and 7.
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetSerialNumber(m_SerialNumber, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3, ref m_ParamConfig_Struct.MANF_reserve_4);
            SetFieldBrandID((int)m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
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
            SetScratchMemAudiogram(m_Audiogram, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_5,ref m_ParamConfig_Struct.MANF_reserve_6, ref m_ParamConfig_Struct.MANF_reserve_7);
            // The packed structure reaches the circuit only here, after every field has been set.
            Lib_SetConfigMem(null);
        }

        protected override bool Lib_ValidCircuit()
        {
            return (m_CircuitID == TCircuitID.SpinNR);
        }

        /// <summary>
        /// a_Value is assigned through a_Param before any library call, so it stays assigned even
        /// if the library rejects the structure. For example, Memory with a library result of
        /// errNone returns SaveToRAM's result, while any library error returns UnknownError with no
        /// RAM save and no Update.
        /// </summary>
        private TCircuitErrors SaveParameter(ref short a_Param, short a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Memory)
        {
            TCircuitErrors Return = TCircuitErrors.UnknownError;
            TErrorCode libResult = TErrorCode.errBadArgument;
            SetProgInterfaceSide(m_ProgIntfaceSide);
            a_Param = a_Value;
            // Any parameter type other than Memory or Config skips the library call and leaves
            // libResult as InvalidType.
            if (a_ParamType == TParamType.Memory)
            {
                // The whole memory structure is sent with COMBINE_PARAMS_2_SCRATCH, not just the
                // changed field.
                libResult = (TErrorCode)TCircuit_DLL_Wrapper.Set_params(TCircuit_DLL_Wrapper.COMBINE_PARAMS_2_SCRATCH, ref m_ParamMemory_Struct);
            }
            else if (a_ParamType == TParamType.Config)
            {
                libResult = (TErrorCode)TCircuit_DLL_Wrapper.Set_config(TCircuit_DLL_Wrapper.COMBINE_PARAMS_2_SCRATCH, ref m_ParamConfig_Struct);
            }
            if (libResult == TErrorCode.errNone)
                Return = TCircuitErrors.None;

            // SaveToRAM runs only when the library step succeeded or was skipped, and then its
            // result is returned.
            if (Return == TCircuitErrors.None || (a_ParamType != TParamType.Memory && a_ParamType != TParamType.Config))
                Return = SaveToRAM(a_ParamType);
            // Update runs only after a complete success, so a failed save leaves the parameter
            // object unrefreshed.
            if (Return == TCircuitErrors.None && a_ParamData != null)
                a_ParamData.Update();
            return Return;
        }
    }
}
