/*
 * Adapts the shared Ellevel circuit base to the Audion4 platform by answering each Lib_ hook with
 * static calls on TCircuit_DLL_Wrapper, whose numeric results are cast to TErrorCode or
 * TCircuitErrors. The memory, config and custom parameter structs and the detection struct are
 * fields shared across these methods. Lib_Initialize reads config and copies identity values out
 * of the detection struct, and later custom writes stamp those values back in. Scratch information
 * is unpacked from ten reserve words into UInt16 arrays and packed back into custom reserve words
 * before Lib_SetCustomMem. SaveParameter assigns one struct field, sends the whole struct to the
 * wrapper, then calls SaveToRAM to commit it.
 */
using System;
using System.Linq;
using JALTENIX.Instrument;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Logging;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public partial class TAudion4 : TEllevelBase
    {
        /// <summary>
        /// Load and deserializes parameter custom object
        /// </summary>
        /// <param name="XMLstr">XML circuit custom data to deserialize</param>
        /// <returns>TErrorCode</returns>
        protected override TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, int VersionNo)
        {
            // Any exception from deserialization or from the wrapper call becomes
            // DeserializationError, so callers only ever see an error code here.
            try
            {
                Object paramCustomObj = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Custom));
                // A null result returns DeserializationError without assigning
                // m_ParamCustom_Struct, so the custom data held before the call is kept.
                if (paramCustomObj != null)
                {
                    m_ParamCustom_Struct = (TCircuit_DLL_Wrapper.TParameters_Custom)paramCustomObj;
                    // The identity fields are overwritten after deserializing. The struct sent to
                    // the device therefore carries the manufacturer ID set in Lib_Initialize and
                    // the detected platform, version, layout and model, whatever the XML held.
                    // PassCode is forced to zero.
                    m_ParamCustom_Struct.ManufacturerID = (short)m_ManufacturerID;
                    m_ParamCustom_Struct.PassCode = 0x00;
                    m_ParamCustom_Struct.Platform_ID = m_Detect_Data_Struct.Platform_ID;
                    m_ParamCustom_Struct.AlgVer_Major = m_Detect_Data_Struct.AlgVer_Major;
                    m_ParamCustom_Struct.AlgVer_Minor = m_Detect_Data_Struct.AlgVer_Minor;
                    m_ParamCustom_Struct.LayoutVersion = m_Detect_Data_Struct.LayoutVersion;
                    m_ParamCustom_Struct.ModelID = (UInt32)m_Detect_Data_Struct.ModelID;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom(1, ref m_ParamCustom_Struct);
                }

                return TErrorCode.DeserializationError;
            }
            catch
            {
                return TErrorCode.DeserializationError;
            }
        }

        /// <summary>
        /// Each struct is returned as object, so the base class receives it without referring to
        /// wrapper types.
        /// </summary>
        protected override object Lib_GetParamMemoryStruct()
        {
            return (object)m_ParamMemory_Struct;
        }

        protected override object Lib_GetParamConfigStruct()
        {
            return (object)m_ParamConfig_Struct;
        }

        protected override object Lib_GetParamCustomStruct()
        {
            return (object)m_ParamCustom_Struct;
        }

        protected override TErrorCode Lib_SetToTest()
        {
            // Reads the platform ID from the detection struct and the manufacturer ID set in
            // Lib_Initialize, so it depends on that method having run.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (short)m_ManufacturerID);
        }

        /// <summary>
        /// Tells the hearing aid to save the parameter in the RAM memory.
        /// </summary>
        protected override TErrorCode Lib_SaveToRAM(short SaveType = -1, TParamType a_ParamType = (TParamType)(-1))
        {
            // Cases: SaveType -1 calls Load(-1). Custom calls nothing and succeeds. Memory or the
            // unset type -1 calls Load(SaveType). Config or any other type calls Load(0). For
            // example, SaveType 3 with Config calls Load(0).
            if (SaveType == -1)
            {
                // If SaveType is not specified then the first two byte are interpreted as the savetype.
                return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
            }
            else
            {
                // This here is the new save procedure with parametrised save commands
                if (a_ParamType == TParamType.Custom)
                {
                    // No Load call is made for custom data, because SaveParameter and
                    // Lib_SetDeserializeParamsCustom send it through Set_Custom themselves.
                    return TErrorCode.errNone;
                }
                else if ((a_ParamType == TParamType.Memory) || (a_ParamType == (TParamType)(-1)))
                {
                    // Calculated memory values.
                    return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
                }
                else
                {
                    // Config data will be saved
                    return (TErrorCode)TCircuit_DLL_Wrapper.Load(0);
                }
            }
        }
        /// <summary>
        /// Tells the hearing aid to save the parameter in the ROM memory.
        /// </summary>
        protected override TErrorCode Lib_SaveToROM()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Lock(-1);
        }

        protected override TErrorCode Lib_Audio_On()
        {
            // m_ActiveMemory is narrowed to short before it is passed.
            return (TErrorCode)TCircuit_DLL_Wrapper.Audio_on((short)m_ActiveMemory);
        }

        protected override TErrorCode Lib_Mute()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Mute();
        }

        protected override TErrorCode Lib_Read(short ReadType = -1)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
        }

        /// <summary>
        /// Converts a 65-entry double model into the float element array of a response struct. Any
        /// other length throws ArgumentException, and each value is narrowed to float. The count 65
        /// matches m_MaxFreqValues set in Lib_Initialize.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            if (a_Models.Length != 65)
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);

            // A new array is allocated on every call, so a response never shares storage with an
            // earlier one.
            a_ResponseValues.element = new float[65];

            for (int i = 0; i < a_Models.Length; i++)
            {
                a_ResponseValues.element[i] = (float)a_Models[i];
            }
        }

        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {         
            // Set receiver responses
            TCircuit_DLL_Wrapper.TResponse recResponse = new TCircuit_DLL_Wrapper.TResponse ();
            // FillResponseValues throws before the wrapper call, so a wrong-length model never
            // reaches the device.
            FillResponseValues(ref recResponse, a_RecModel);
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref recResponse);
        }

        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            // Set microphone responses
            TCircuit_DLL_Wrapper.TResponse micResponse = new TCircuit_DLL_Wrapper.TResponse ();
            // Uses the same 65-value rule as the receiver response.
            FillResponseValues(ref micResponse, a_MicModel);
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref micResponse);
        }

        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            TErrorCode retVal = TErrorCode.errNone;

            // The result is written into the m_FreqResponse field, which every call reuses.
            retVal = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((short)a_inputlevel, ref m_FreqResponse);
            // The clone gives the caller its own array, so a later call that refills
            // m_FreqResponse does not change it. The copy is made whatever retVal is, so callers
            // must check the returned code.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();
            
			return retVal;
        }

        protected override UInt16 Lib_GetActiveMemory()
        {
            // memory starts at 0, so 0 is returned if the wrapper leaves it unchanged. The
            // wrapper's return code is not used.
            short memory = 0;

            TCircuit_DLL_Wrapper.Get_active_program(ref memory);
            return (UInt16)memory;
        }

        protected override TErrorCode Lib_SetActiveMemory(UInt16 a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((short)a_MemoryNo);
        }
        protected override TErrorCode Lib_SetSimulatedActiveMemory(UInt16 a_MemoryNo)
        {
            // Uses SetProgram rather than the Set_active_program call made by Lib_SetActiveMemory.
            return (TErrorCode)TCircuit_DLL_Wrapper.SetProgram((short)a_MemoryNo);
        }        
        #region Test Methods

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
            return TCircuitErrors.LibraryError;
        }

        protected override TCircuitErrors Lib_TestTone(Int16 numofbeeps)
        {
            // numofbeeps is passed through as short, and the wrapper result is cast to
            // TCircuitErrors.
            return (TCircuitErrors)TCircuit_DLL_Wrapper.TestTone((short)numofbeeps);
        }

        #endregion

        #region Datalog Methods

        protected override TCircuitErrors Lib_GetDatalog()
        {
            // This operation is currently not available for this platform. It always returns noerrors.
            return TCircuitErrors.None;
        }

        protected override TCircuitErrors Lib_ResetDatalog()
        {
            // Returns LibraryError without calling the library.
            return TCircuitErrors.LibraryError;
        }
        #endregion

        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // Lib_GetCustomData runs before the copy, so the reserve words are read after that
            // call has completed.
            Lib_GetCustomData();
            // Read scratch memory information from Custom
            m_ScratchMemory_Config = new UInt16[10];
            // Custom reserve entries 0 to 9 map one to one, in order, to scratch entries 0 to 9.
            // These are the same indices Lib_SaveScratchMemory writes.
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
            // Read scratch memory information from the DetectedData
            m_ScratchMemory_Detected = new UInt16[10];
            // The detection struct has ten separately named reserve fields, and they map in order
            // to entries 0 to 9.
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
        #region Lib specifc region

        protected override TErrorCode Lib_Initialize()
        {
            // Every field below is set only when the config read returns errNone. Otherwise the
            // state is left as it was and the error is returned.
            TErrorCode retVal = (TErrorCode)TCircuit_DLL_Wrapper.Get_config(1, ref m_ParamConfig_Struct);
            if (retVal == TErrorCode.errNone)
            {
                // For recipes, Platform_ID is forced so that m_CircuitID becomes Audion4 further
                // down and Lib_ValidCircuit passes.
                if (m_ProgIntfaceType == TProgInterfaceType.Recipe)
                {
                    //This would normally be read from the device, but for recipe uploads we fake it.
                    m_Detect_Data_Struct.Platform_ID = (Int16)TCircuitID.Audion4;   
                }
                else
                {
                    // For normal (device) uploads the library needs to specifically identify the product
                    // so that the correct translationsare done.
                    // Device identification is only needed in the case of device uploads and not for
                    // recipe uploads since there is no tranlation (only recipe ingredients need translating)
                    m_DetectedProductID = TProductID.PRODUCTID_NONE;
                }
                // m_Library_CircuitID is fixed, while m_CircuitID comes from the detected
                // Platform_ID. Lib_ValidCircuit checks only the detected one.
                m_Library_CircuitID = TCircuitID.Audion4;                
                // Fixed platform limits: 4 channels, 5 memories, 65 frequency values and auto
                // telecoil in memory 4.
                m_Channels = 4;

                m_IsDatalogSupported = false;
                m_AutoTelecoilMemory = 4;
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                // This manufacturer ID is the one later stamped by Lib_SetDeserializeParamsCustom
                // and passed by Lib_SetToTest.
                m_ManufacturerID = (ushort)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = (byte)m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = (byte)m_Detect_Data_Struct.AlgVer_Minor;
                m_MaxMemoriesSupported = 5;
                m_MaxFreqValues = 65;
                _AutoTelecoilMemorySupported = true;
                // Load data from ScratchMemory
                base.LoadScratchData();
            }
            return retVal;

        }

        protected override void Lib_SaveScratchMemory()
        {
            // Reserve words are shared. Word 1 holds product/style and prescription type. Word 7
            // holds tubing type, brand, directional mic and vent size. Word 8 holds the digital
            // VC, telecoil, auto telecoil, memory access, tubing length, dome size and
            // acclimatization fields. Each word is passed by ref, so every setter works on the
            // value left by the previous one.
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamCustom_Struct.MANF_reserve[1]);
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamCustom_Struct.MANF_reserve[1]);
            SetFieldTubingType(m_TubingType, ref m_ParamCustom_Struct.MANF_reserve[7]);
            
            // The serial number spans words 0, 2 and 3. Word 0 is passed again with the audiogram
            // below.
            SetSerialNumber(m_SerialNumber, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2],ref m_ParamCustom_Struct.MANF_reserve[3]);
            
            SetFieldBrandID((int)m_BrandID, ref m_ParamCustom_Struct.MANF_reserve[7]);
            
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamCustom_Struct.MANF_reserve[7]);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamCustom_Struct.MANF_reserve[9]);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldTubingLength(m_TubingLength, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldDomeSize(m_DomeSize, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldAcclimatization(m_Acclimatization, ref m_ParamCustom_Struct.MANF_reserve[8]);
            SetFieldVentSize(m_VentSize, ref m_ParamCustom_Struct.MANF_reserve[7]);
            
            // The audiogram uses words 0, 4, 5 and 6, and is written after every other field.
            SetScratchMemAudiogram(m_Audiogram, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[4], ref m_ParamCustom_Struct.MANF_reserve[5], ref m_ParamCustom_Struct.MANF_reserve[6]);

            // Sends the custom struct once all reserve words have been packed.
            Lib_SetCustomMem(null);
        }

        protected override bool Lib_ValidCircuit()
        {
            // Compares the circuit ID derived from detection, not the library constant.
            return m_CircuitID == TCircuitID.Audion4;
        }
        #endregion

        /// <summary>
        /// a_Param is expected to refer to a field inside one of the three parameter structs.
        /// Assigning it before the wrapper call is what puts the new value into the struct that
        /// gets sent. a_ParamType selects which struct is sent and defaults to Memory.
        /// </summary>
        private TCircuitErrors SaveParameter(ref Int16 a_Param, Int16 a_Value, TParameter a_ParamData = (TParameter)null, TParamType a_ParamType = TParamType.Memory)
        {
            TCircuitErrors retVal = TCircuitErrors.InvalidParamValue;
            //0001: Onlchange logging of saved parameter happens in the TEllevelBase
            TErrorCode CircuitAnsTelegram = TErrorCode.DeserializationError;

            // Sets the programming interface side before any data goes to the wrapper.
            SetProgInterfaceSide(m_ProgIntfaceSide);

            a_Param = a_Value;

            // Any other parameter type makes no call, so CircuitAnsTelegram stays
            // DeserializationError, the result stays InvalidParamValue and SaveToRAM is skipped.
            switch (a_ParamType)
            {
                case TParamType.Memory:       
                    
                    CircuitAnsTelegram = (TErrorCode)TCircuit_DLL_Wrapper.Set_params(1, ref m_ParamMemory_Struct);
                    break;
                case TParamType.Config:
                    CircuitAnsTelegram = (TErrorCode)TCircuit_DLL_Wrapper.Set_config(1, ref m_ParamConfig_Struct);
                    break;
                case TParamType.Custom:
                    CircuitAnsTelegram = (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom(1, ref m_ParamCustom_Struct);
                    break;
                default:
                    break;
            }


            // Any wrapper code other than errNone is reported as InvalidParamValue, and the
            // wrapper's specific code is not returned.
            if (CircuitAnsTelegram == JALTENIX.Instrument.Circuit.Ellevel.Base.TErrorCode.errNone)
            {
                retVal = TCircuitErrors.None;
            }

            // When the write succeeded, the status returned is the one from SaveToRAM.
            if (retVal == TCircuitErrors.None)
                retVal = SaveToRAM(a_ParamType);

            // Update runs only after both the write and SaveToRAM succeed. The object cast makes
            // the null test a reference check even if TParameter overloads the operator.
            if (retVal == TCircuitErrors.None && (object)a_ParamData != null)
            {
                a_ParamData.Update();
            }
            return retVal;
        }
    }
}
