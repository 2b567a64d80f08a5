/*
 * Binds most of the Audion8 circuit's Lib_ hooks to TCircuit_DLL_Wrapper calls and casts each
 * native return code to TErrorCode or TCircuitErrors. Lib_Initialize reads the configuration block
 * into m_ParamConfig_Struct, takes the circuit identity from m_Detect_Data_Struct, sets fixed
 * capabilities and then loads scratch data. Lib_SaveScratchMemory packs the fitting fields back
 * into the configuration's MANF_reserve words before calling Lib_SetConfigMem. Both response
 * setters use FillResponseValues to build the wrapper's float buffer. SaveParameter writes one
 * value, sends the memory or configuration struct, and then saves to RAM.
 */
using System;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Localization;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    public partial class TAudion8 : TEllevelBase
    {
        protected override object Lib_GetParamConfigStruct()
        {
            return m_ParamConfig_Struct;
        }

        /// <summary>
        /// This circuit has no custom parameter block, so callers get null here.
        /// </summary>
        protected override object Lib_GetParamCustomStruct()
        {
            return null;
        }

        protected override TErrorCode Lib_SetToTest()
        {
            // Platform_ID and m_ManufacturerID are set by Lib_Initialize, so this is meaningful
            // only after it. The ushort-to-short cast turns IDs above 32767 negative.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (short)m_ManufacturerID);
        }

        protected override TErrorCode Lib_SaveToRAM(short SaveType = -1, TParamType a_ParamType = (TParamType)(-1))
        {
            // a_ParamType is ignored; only SaveType reaches Load.
            return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
        }

        protected override TErrorCode Lib_SaveToROM()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Lock();
        }

        protected override TErrorCode Lib_Audio_On()
        {
            // Passes the memory number stored on this instance; it does not read it back from the
            // device first.
            return (TErrorCode)TCircuit_DLL_Wrapper.Audio_on((short)m_ActiveMemory);
        }

        protected override TErrorCode Lib_Mute()
        {
            return (TErrorCode)(TCircuit_DLL_Wrapper.Mute());
        }

        protected override TErrorCode Lib_Read(short ReadType = -1) // for Testing mode 
        {
            // Every value except -2 becomes -1, so only these two reach Read. For example, 0 or 3
            // are both sent as -1.
            if (ReadType != (short)-2)
                ReadType = -1;

            // A wireless interface never reaches the wrapper and always reports errNoInstrument.
            if (m_ProgIntfaceType == TProgInterfaceType.WirelessProgInterface)
                return TErrorCode.errNoInstrument;
            else
                return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
        }

        /// <summary>
        /// Needs exactly MAX_FREQ_VALUES entries. Any other length throws ArgumentException before
        /// allocation, so the struct keeps its old buffer. Each double is narrowed to float.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            if (a_Models.Length != TCircuit_DLL_Wrapper.MAX_FREQ_VALUES)
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);

            // A fresh array is allocated on each call and replaces any buffer the struct already
            // held.
            a_ResponseValues.element = new float[TCircuit_DLL_Wrapper.MAX_FREQ_VALUES];
            for (int Index = 0; Index < a_Models.Length; Index++)
            {
                a_ResponseValues.element[Index] = (float)a_Models[Index];
            }
        }

        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            TCircuit_DLL_Wrapper.TResponse stResponse = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref stResponse, a_RecModel);

            // A wrong-length model surfaces as the exception from FillResponseValues, not as an
            // error code.
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref stResponse);
        }

        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse stResponse = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref stResponse, a_MicModel);

            return (TErrorCode)(TCircuit_DLL_Wrapper.Set_mic_response(ref stResponse));
        }


        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            // Get_FR_array fills the shared m_FreqResponse. Input levels above 32767 wrap negative
            // in the short cast.
            TErrorCode ReturnValue = (TErrorCode)(TCircuit_DLL_Wrapper.Get_FR_array((short)a_inputlevel, ref m_FreqResponse));
            // The copy is made even when the call failed, so the caller then gets whatever
            // m_FreqResponse last held. Cloning means a later call cannot change the array already
            // handed out.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();
            return ReturnValue;

        }

        protected override ushort Lib_GetActiveMemory()
        {
            short ActiveMemory = 0;
            // The wrapper's return code is discarded. If ActiveMemory is left untouched, 0 is
            // reported. A negative short wraps in the ushort cast, e.g. -1 becomes 65535.
            TCircuit_DLL_Wrapper.Get_active_program(ref ActiveMemory);
            return (ushort)ActiveMemory;
        }

        protected override TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((short)a_MemoryNo);
        }

        protected override TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo)
        {
            // Simulated selection goes through SetProgram rather than Set_active_program.
            return (TErrorCode)(TCircuit_DLL_Wrapper.SetProgram((short)a_MemoryNo));
        }


        protected override bool Lib_isPlayToneSupported()
        {
            return true;
        }

        protected override bool Lib_isTestToneSupported()
        {
            return true;
        }

        protected override TCircuitErrors Lib_PlayTone(short Freq, short Level, short Duration)
        {
            return (TCircuitErrors)(TCircuit_DLL_Wrapper.PlayTone(Freq, Level, Duration));
        }

        protected override TCircuitErrors Lib_TestTone(short numofbeeps)
        {
            // The two trailing arguments are fixed at 1; only the beep count varies.
            return (TCircuitErrors)(TCircuit_DLL_Wrapper.TestPrompt(numofbeeps, 1, 1));
        }

        protected override TCircuitErrors Lib_GetDatalog()
        {
            // Makes no device call and always reports None.
            TCircuitErrors ReturnValue = TCircuitErrors.None;

            return ReturnValue;
        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            return (TCircuitErrors)(TCircuit_DLL_Wrapper.Reset_DataLog(1));
        }
        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // Builds a new ten-word array each call, where index i holds MANF_reserve_(i+1) of the
            // configuration struct.
            m_ScratchMemory_Config = new UInt16[10];
            m_ScratchMemory_Config[0] = (UInt16)m_ParamConfig_Struct.MANF_reserve_1;
            m_ScratchMemory_Config[1] = (UInt16)m_ParamConfig_Struct.MANF_reserve_2;
            m_ScratchMemory_Config[2] = (UInt16)m_ParamConfig_Struct.MANF_reserve_3;
            m_ScratchMemory_Config[3] = (UInt16)m_ParamConfig_Struct.MANF_reserve_4;
            m_ScratchMemory_Config[4] = (UInt16)m_ParamConfig_Struct.MANF_reserve_5;
            m_ScratchMemory_Config[5] = (UInt16)m_ParamConfig_Struct.MANF_reserve_6;
            m_ScratchMemory_Config[6] = (UInt16)m_ParamConfig_Struct.MANF_reserve_7;
            m_ScratchMemory_Config[7] = (UInt16)m_ParamConfig_Struct.MANF_reserve_8;
            m_ScratchMemory_Config[8] = (UInt16)m_ParamConfig_Struct.MANF_reserve_9;
            m_ScratchMemory_Config[9] = (UInt16)m_ParamConfig_Struct.MANF_reserve_10;
        }

        protected override void Lib_ScratchMemoryFromDetectedData()
        {
            // Same layout as the configuration copy, but taken from the detected data.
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
            // On failure nothing below runs, so identity and capability fields keep their previous
            // values and only the error is returned.
            TErrorCode result = (TErrorCode)TCircuit_DLL_Wrapper.Get_config(1, ref m_ParamConfig_Struct);
            if (result == TErrorCode.errNone) //if success
            {
                // The diagnostic interface forces Platform_ID to the Audion8 ID. m_CircuitID then
                // matches and Lib_ValidCircuit returns true.
                if (m_ProgIntfaceType == TProgInterfaceType.DiagInterface)
                {
                    m_Detect_Data_Struct.Platform_ID = (int)TEllevelCircuitID.CIRCUIT_ID_ELLEVEL_AUDION8;
                }
                else
                {
                    // Other interfaces set the product ID to -2 through an unchecked cast. The
                    // firmware major assigned here is overwritten with the same value below.
                    m_DetectedProductID = unchecked((TProductID)(-2));
                    m_FirmwareMajor = m_Detect_Data_Struct.AlgVer_Major;

                }

                // Fixed capabilities for this circuit: 8 channels, datalog support and
                // auto-telecoil memory 4.
                m_Library_CircuitID = (TCircuitID)((int)TEllevelCircuitID.CIRCUIT_ID_ELLEVEL_AUDION8);
                m_Channels = 8;
                m_IsDatalogSupported = true;
                m_AutoTelecoilMemory = 4;

                // On non-diagnostic interfaces these come straight from m_Detect_Data_Struct, so
                // it must already hold detected data.
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                m_ManufacturerID = (ushort)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = m_Detect_Data_Struct.AlgVer_Minor;
                m_MaxMemoriesSupported = TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED;
                m_MaxFreqValues = TCircuit_DLL_Wrapper.MAX_FREQ_VALUES;  // 65 Frequency-Gain pairs
                _AutoTelecoilMemorySupported = true;

                //Call the EllevelBase LoadScratch method
                LoadScratchData();

            }

            return result;
        }

        protected override void Lib_SaveScratchMemory()
        {
            // Several fields share one reserve word: reserve_2 holds style and prescription,
            // reserve_8 four fields and reserve_9 eight. reserve_1 is shared by the serial number
            // and the audiogram. Each setter therefore has to change only its own bits of the word
            // it is given.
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

            SetScratchMemAudiogram(m_Audiogram, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_5, ref m_ParamConfig_Struct.MANF_reserve_6, ref m_ParamConfig_Struct.MANF_reserve_7);

            // Called only after every word has been packed, so it sees the complete configuration
            // struct.
            Lib_SetConfigMem(null);
        }

        protected override bool Lib_ValidCircuit()
        {
            // Compares the ID set by Lib_Initialize, which is forced to match under the diagnostic
            // interface.
            return (m_CircuitID == (TCircuitID)((int)(TEllevelCircuitID.CIRCUIT_ID_ELLEVEL_AUDION8)));
        }

        /// <summary>
        /// Rebuilds the memory parameters (and the base's entry when there is none), then the
        /// configuration and the custom parameters, which read the configuration's.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            a_ProductStyleInfo = base.Lib_UpdateProductStyleInfo(a_ProductStyleInfo);
            // The returned lists are cloned so the stored lists are separate copies.
            m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
            m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();
            return a_ProductStyleInfo;
        }


        /// <summary>
        /// a_Param is written before the struct named by a_ParamType is sent. It therefore has to
        /// refer to a field of that struct for the value to reach the device.
        /// </summary>
        private TCircuitErrors SaveParameter(ref short a_Param, short a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Memory)
        {
            // Both results start as failures and are cleared only by a successful step.
            TCircuitErrors Result = TCircuitErrors.Setting;
            TErrorCode CResult = TErrorCode.ERRCODE_Failed;

            // Selects the fitting or diagnostic side before the DLL call is made.
            SetProgInterfaceSide(m_ProgIntfaceSide); // added this to ensure the right DLL function for Fit/Diag

            // The new value stays in the struct even if the device call below fails.
            a_Param = a_Value;
            // For any type other than Memory or Config, nothing is sent and CResult stays
            // ERRCODE_Failed.
            if (a_ParamType == TParamType.Memory)
                CResult = (TErrorCode)TCircuit_DLL_Wrapper.Set_params(1, ref m_ParamMemory_Struct); //setting active memory
            else
                if (a_ParamType == TParamType.Config)
                    CResult = (TErrorCode)TCircuit_DLL_Wrapper.Set_config(1, ref m_ParamConfig_Struct);


            if (CResult == TErrorCode.errNone)
            {
                Result = TCircuitErrors.None;
            }

            // Memory and Config reach SaveToRAM only if the send succeeded. For example, a failed
            // Set_config returns Setting and skips the RAM save. Other types go to SaveToRAM
            // without any send.
            if ((CResult == TErrorCode.errNone) || ((a_ParamType != TParamType.Memory) && (a_ParamType != TParamType.Config)))
                Result = SaveToRAM(a_ParamType);

            if (Result == TCircuitErrors.None)
            {
                // a_ParamData is updated only after the RAM save reports None.
                if (a_ParamData != null)
                    a_ParamData.Update();
            }

            return Result;
        }

    }
}
