/*
 * Implements TIntune's device-library hooks by forwarding them to TCircuit_DLL_Wrapper calls and
 * casting the integer results to TErrorCode or TCircuitErrors. Lib_Initialize reads the config
 * struct, then takes the circuit, manufacturer and firmware IDs from the detect struct, sets
 * capability limits and loads scratch data. Later calls such as Lib_SetToTest use the IDs it
 * stores. m_ParamConfig_Struct and m_ParamMemory_Struct are shared state: the scratch-memory
 * methods copy or pack their reserve words, and SaveParameter writes one field, pushes the whole
 * struct and then saves to RAM. In simulation mode reads are skipped and the platform ID is
 * forced.
 */
namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    #region Directives

    using JALTENIX.App.Localization;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Types;
    using JALTENIX.Instrument.Circuit;
    using JALTENIX.Instrument.Circuit.Ellevel.Base;
    using System;

    #endregion Directives

    public partial class TIntune : TEllevelBase
    {
        #region Methods
        
        #region Lib Methods
    
        protected override TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, int VersionNo)
        {
            // Custom XML parameters are not accepted for this circuit: every input, whatever its
            // version number, gets errBadArgument.
            return TErrorCode.errBadArgument;
        }

        protected override Object Lib_GetParamMemoryStruct()
        {
            return m_ParamMemory_Struct;
        }

        protected override Object Lib_GetParamConfigStruct()
        {
            return m_ParamConfig_Struct;
        }

        protected override Object Lib_GetParamCustomStruct()
        {
            // There is no custom parameter struct for this circuit, so callers get null instead of
            // an object.
            return null;
        }

        #region CalveVia

        protected override TErrorCode Lib_SetToTest()
        {
            // Uses the platform ID and manufacturer ID that Lib_Initialize stores, so the values
            // here depend on that having run first.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (Int16)m_ManufacturerID);
        }

        protected override TErrorCode Lib_SaveToRAM(Int16 SaveType = -1, TParamType a_ParamType = TParamType.Undefined)
        {
            // Only SaveType reaches the wrapper. The default of -1 is passed through unchanged.
            return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
        }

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

        protected override TErrorCode Lib_Read(Int16 ReadType = -1)
        {
            // Any value other than readAllPatient, including the default -1, is turned into a
            // plain read. For example, -1 becomes Param_ReadType.read, while readAllPatient is
            // kept.
            ReadType = ReadType == (Int16)Param_ReadType.readAllPatient ? ReadType : (Int16)Param_ReadType.read;

            // In simulation nothing is read from the device, and success is reported
            // straight away.
            if (m_ProgIntfaceType == TProgInterfaceType.Simulation)
            {
                return TErrorCode.errNone;
            }

            return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
        }

        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            // The wrapper's response struct holds exactly 65 points. Any other length, including
            // an empty array, throws ArgumentException with a localized message, so the caller's
            // wrapper call never runs. A null array throws NullReferenceException here.
            if (a_Models.Length == 65)
            {
                a_ResponseValues.element = new float[65];
                for (int i = 0; i < a_Models.Length; i++)
                {
                    // Each double is narrowed to float, so precision beyond float is lost on the
                    // way to the library.
                    a_ResponseValues.element[i] = (float)a_Models[i];
                }
            }
            else
            {
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);
            }
        }

        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            // A new struct is built on every call, so nothing from a previous receiver or
            // microphone model carries over.
            TCircuit_DLL_Wrapper.TResponse Response_Values = new TCircuit_DLL_Wrapper.TResponse();
            FillResponseValues(ref Response_Values, a_RecModel);
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref Response_Values);
        }

        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse Response_Values = new TCircuit_DLL_Wrapper.TResponse();
            FillResponseValues(ref Response_Values, a_MicModel);
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref Response_Values);
        }

        protected override TErrorCode Lib_GetFreqResponse(UInt16 a_inputlevel, ref float[] a_FreqResponse)
        {
            // The wrapper fills the shared m_FreqResponse. The UInt16 input level is cast to
            // Int16, so values above 32767 wrap to negative numbers.
            TErrorCode Return = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((Int16)a_inputlevel, ref m_FreqResponse);
            // The copy is made whatever the return code is, so the caller gets an array
            // independent of m_FreqResponse that later reads cannot overwrite.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();

            return Return;
        }

        #region Memories
        
        protected override TErrorCode Lib_SetActiveMemory(UInt16 a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((Int16)a_MemoryNo);
        }

        protected override TErrorCode Lib_SetSimulatedActiveMemory(UInt16 a_MemoryNo)
        {
            // Uses a different wrapper entry point from Lib_SetActiveMemory for the simulated
            // memory selection.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetProgram((Int16)a_MemoryNo);
        }

        protected override UInt16 Lib_GetActiveMemory()
        {
            // Starts at 0, so if the wrapper leaves it untouched the result is memory 0.
            Int16 Memory = 0;
            // The wrapper's return code is not checked. A negative value would wrap when cast to
            // UInt16, for example -1 becomes 65535.
            TCircuit_DLL_Wrapper.Get_active_program(ref Memory);
            return (UInt16)Memory;
        }

        #region Sounds and Tones

        protected override bool Lib_isPlayToneSupported()
        {
            return true;
        }

        protected override bool Lib_isTestToneSupported()
        {
            return true;
        }

        protected override TCircuitErrors Lib_PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            // Results of the tone calls are cast to TCircuitErrors, not TErrorCode as the other
            // calls are.
            return (TCircuitErrors)TCircuit_DLL_Wrapper.PlayTone(Freq, Level, Duration);
        }

        protected override TCircuitErrors Lib_TestTone(Int16 numofbeeps)
        {
            return (TCircuitErrors)TCircuit_DLL_Wrapper.TestTone(numofbeeps);
        }

        #endregion
        #endregion
        
        #endregion
        
        #region Datalogging

        protected override TCircuitErrors Lib_GetDatalog()
        {
            // Datalogging is currently NOT supported for this device
            return TCircuitErrors.FeatureNOTSupported;
        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            // Datalogging is currently NOT supported for this device
            return TCircuitErrors.FeatureNOTSupported;
        }
        
        #endregion
        
        #region Serialization on Downloading

        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // A fresh ten-element array is allocated on every call. Each reserve word is copied in
            // order into indices 0 to 9, so index 0 holds MANF_reserve_1.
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
            // Mirrors the config copy, but reads the detect struct. Index n holds
            // MANF_reserve_(n+1).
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
            // Every later step depends on this config read. On any error code the method returns
            // at once and leaves the circuit IDs, capabilities and scratch data as they were.
            TErrorCode Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((int)Param_ReadType.read, ref m_ParamConfig_Struct);

            #region Define details based on Circuit

            if (Result == TErrorCode.errNone)
            {
                if (m_ProgIntfaceType == TProgInterfaceType.Simulation)
                {
                    // In simulation the platform ID is forced, so m_CircuitID below
                    // becomes ciUH_Intune and Lib_ValidCircuit passes. Otherwise m_CircuitID comes
                    // from whatever the detect struct holds.
                    m_Detect_Data_Struct.Platform_ID = (Int16)TCircuitID.InTune;
                }
                else
                {
                    m_DetectedProductID = TProductID.prod_Unknown;
                }

                m_Library_CircuitID = TCircuitID.InTune;
                // Channel count is fixed at 4. Nothing in this method reads it from the device.
                m_Channels = 4; // 2:SlopeIn and Slopeout, 4: DSP Flat, 5:DSP 12 Auto

                #region Capabilites
                
                m_IsDatalogSupported = true;
                m_AutoTelecoilMemory = (UInt16)TMemory.mA4; // This is probably needed for this circuit

                #endregion

                #region Initialize Variables

                // These IDs come from m_Detect_Data_Struct, which this method only changes in
                // simulation. Outside simulation they come from whatever the detect struct already
                // holds.
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                m_ManufacturerID = (UInt16)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = (UInt16)m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = (UInt16)m_Detect_Data_Struct.AlgVer_Minor;
                // Five memories, with memory 4 also used as the auto-telecoil memory set above.
                m_MaxMemoriesSupported = 5; //Manual says Memory 4 is AutoTelecoil and Memory 5 is the park memory
                m_MaxFreqValues = 65; //(SlopeIn:16, SlopeOut:65, DspFlat: 24 for 4K), (DspAuto:23 for 3.4k, 24 for 4K)

                _AutoTelecoilMemorySupported = true; //Histogram is only in A4 for now.
                
                // Runs last, after the IDs and capability fields above are set.
                LoadScratchData();

                #endregion

                #endregion
            }

            return Result;
        }
        
        protected override void Lib_SaveScratchMemory()
        {
            // Several settings share one reserve word. MANF_reserve_2 receives two fields,
            // MANF_reserve_8 four, and MANF_reserve_9 eight. The serial number spans reserve words
            // 1, 3 and 4.
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
            SetSerialNumber(m_SerialNumber, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3, ref m_ParamConfig_Struct.MANF_reserve_4);
            SetFieldBrandID((int)m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8); // Changed from MANF_reserve_9 to MANF_reserve_8

            //========================
            // PROGRAM CONFIG SETTINGS
            //========================
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8); // Changed from MANF_reserve_9 to MANF_reserve_8
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldTubingLength(m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldDomeSize(m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9);
            SetFieldAcclimatization(m_Acclimatization, ref m_ParamConfig_Struct.MANF_reserve_9); // Was using Reserve_5 but internally the CL code is using Reserve_9
            SetFieldVentSize(m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8); // Changed from MANF_reserve_9 to MANF_reserve_8
            // The audiogram is spread over reserve words 1, 5, 6 and 7. MANF_reserve_1 is also
            // passed to SetSerialNumber above.
            SetScratchMemAudiogram(m_Audiogram, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_5, ref m_ParamConfig_Struct.MANF_reserve_6, ref m_ParamConfig_Struct.MANF_reserve_7);

            // Called only after every field has been packed into m_ParamConfig_Struct, so the
            // config it writes includes all the settings above.
            Lib_SetConfigMem(null);
        }

        protected override bool Lib_ValidCircuit()
        {
            // False for any circuit ID other than InTune, including the value left from an ID read
            // outside simulation.
            return m_CircuitID == TCircuitID.InTune;
        }

        //=====================================
        // Helper Function
        //=====================================
        private TCircuitErrors SaveParameter(ref Int16 a_Param, Int16 a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Memory)
        {
            // Stays UnknownError if the struct push below fails, so a failed Set_params or
            // Set_config skips both the RAM save and the parameter update.
            TCircuitErrors Result = TCircuitErrors.UnknownError;
            TErrorCode ErrorCode = TErrorCode.errBadArgument;

            // The interface side is set before any write to the device.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            // a_Param is a ref to a field of one of the shared structs, so the new value is in
            // place before the whole struct is sent.
            a_Param = a_Value;

            if (a_ParamType == TParamType.Memory)
            {
                // The whole memory struct is sent, not only the changed field.
                ErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_params((int)Param_ReadType.read, ref m_ParamMemory_Struct);
            }
            else if (a_ParamType == TParamType.Config)
            {
                ErrorCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_config((int)Param_ReadType.read, ref m_ParamConfig_Struct);
            }

            if (ErrorCode == TErrorCode.errNone)
            {
                Result = TCircuitErrors.None;
            }

            // Types other than Memory and Config skip the struct push and go straight to
            // SaveToRAM. For example, with a Memory push that returns errNone, the result is then
            // whatever SaveToRAM reports.
            if ((ErrorCode == TErrorCode.errNone) || ((a_ParamType != TParamType.Memory) && (a_ParamType != TParamType.Config)))
            {
                Result = (TCircuitErrors)SaveToRAM(a_ParamType);
            }

            if ((Result == TCircuitErrors.None) && (a_ParamData != null))
            {
                // The parameter object is updated only after a fully successful save. A null
                // a_ParamData skips this step.
                a_ParamData.Update();
            }

            return Result;
        }

        #endregion

        #endregion

        #endregion
    }
}
