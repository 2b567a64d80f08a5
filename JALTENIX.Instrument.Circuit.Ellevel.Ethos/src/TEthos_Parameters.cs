/*
 * Adapts the Ethos circuit to the TEllevelBase programming model by forwarding each Lib_ override
 * to a TCircuit_DLL_Wrapper call and casting its numeric result to TErrorCode or TCircuitErrors.
 * Four cached structures hold the shared state: detect data, config, memory parameters and
 * frequency response. Get calls fill them from the device, Set calls send the whole structure
 * back, and the deserialization and scratch-memory methods replace or read them. Lib_Initialize
 * and Lib_SetToTest read the fields that Lib_Detect stores, so they see struct defaults unless a
 * detect has run, apart from the platform ID that Lib_Initialize writes itself on the acoustic
 * interface. The option lists are label sets built from localized resources for selection
 * controls.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    /// <summary>
    /// Ethos circuit class.
    /// It contains configuration properties and functions associated with the Ethos circuit.
    /// </summary>
    public partial class TEthos : TEllevelBase
    {
        #region Circuit Structure

        /// <summary>
        /// Structure holds Detect dll result data
        /// </summary>
        private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
        /// <summary>
        /// Structure holds Config dll data
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
        /// <summary>
        /// Structure holds Parameters dll data
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
        /// <summary>
        /// Structure holds frequency response dll data
        /// </summary>
        private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

        #endregion

        #region Properties                     
               
        // Drop down lists
        private List<string> m_SwitchModeLst = new List<string> { Resources.rsMomentary, Resources.rsStatic };
        /// <summary>
        /// Four labels for volume-control mapping. Like every list here, it is built by a field
        /// initializer, so resource strings are resolved once when the instance is created, and a
        /// later culture change does not relabel them.
        /// </summary>
        private List<string> m_VC_MapLst = new List<string> { Resources.rsDisabled, Resources.rsAnalogVCEnabled, Resources.rsDigitalVCEnabled, Resources.rsRockerVCEnabled };
        /// <summary>
        /// Five range labels, descending from 50 to 10 in steps of 10, kept as strings for display.
        /// </summary>
        private List<string> m_VC_RangeLst = new List<string> { "50", "40", "30", "20", "10" };
        /// <summary>
        /// Eight spacing labels: steps of 1 up to 10, then steps of 2 up to 14.
        /// </summary>
        private List<string> m_Dir_SpacingLst = new List<string> { "5", "6", "7", "8", "9", "10", "12", "14" };
        /// <summary>
        /// Four sensitivity labels ordered from maximum down to low.
        /// </summary>
        private List<string> m_AD_SensLst = new List<string> { Resources.rsMaximum, Resources.rsHigh, Resources.rsMid, Resources.rsLow };
        /// <summary>
        /// Four tone-frequency labels from 500 to 2000 in steps of 500.
        /// </summary>
        private List<string> m_Tone_FrequencyLst = new List<string> { "500", "1000", "1500", "2000" };
        /// <summary>
        /// Four tone-level labels from 90 to 105 in steps of 5.
        /// </summary>
        private List<string> m_Tone_LevelLst = new List<string> { "90", "95", "100", "105" };
        /// <summary>
        /// Each entry is formatted as "label (suffix)". The first takes its suffix from rsMuted,
        /// and the other three use the fixed text -10, -20 and -30.
        /// </summary>
        private List<string> m_POLLst = new List<string> { String.Format("{0} ({1})", Resources.rsNormal, Resources.rsMuted), 
            String.Format("{0} ({1})", Resources.rsComfortable, "-10"), 
            String.Format("{0} ({1})", Resources.rsSoft, "-20"), 
            String.Format("{0} ({1})", Resources.rsQuiet, "-30") };
        /// <summary>
        /// Four duration labels, each a number followed by a space and rsSeconds.
        /// </summary>
        private List<string> m_PODLst = new List<string> { "3 " + Resources.rsSeconds, "5 " + Resources.rsSeconds, "10 " + Resources.rsSeconds, "15 " + Resources.rsSeconds };
        /// <summary>
        /// Two entries that differ only in the trailing 0 or 1 after the preamp-gain abbreviation.
        /// </summary>
        private List<string> m_Cal_InputLst = new List<string> { String.Format("{0} 0", Resources.rsPreampGainAbbrev), String.Format("{0} 1", Resources.rsPreampGainAbbrev) };
        /// <summary>
        /// Eight level labels from 30 to 65 in steps of 5.
        /// </summary>
        private List<string> m_Noise_LevelLst = new List<string> { "30", "35", "40", "45", "50", "55", "60", "65" };
        /// <summary>
        /// Eight gain labels: 0, then 12 to 30 in steps of 3.
        /// </summary>
        private List<string> m_PreampGainLst = new List<string> { "0", "12", "15", "18", "21", "24", "27", "30" };
        /// <summary>
        /// Sixteen ratio labels rising from 1 : 1 to 4 : 1.
        /// </summary>
        private List<string> m_CompressionRatioLst = new List<string> { "1 : 1", "1.05 : 1", "1.11 : 1", "1.18 : 1", "1.25 : 1", "1.33 : 1", "1.43 : 1", "1.54 : 1", "1.67 : 1", "1.82 : 1", "2 : 1", "2.22 : 1", "2.5 : 1", "2.86 : 1", "3.33 : 1", "4 : 1" };
        /// <summary>
        /// Eight threshold labels from 40 to 75 in steps of 5.
        /// </summary>
        private List<string> m_CompressionTKLst = new List<string> { "40", "45", "50", "55", "60", "65", "70", "75" };
        /// <summary>
        /// Two entries, with Off first and On second.
        /// </summary>
        private List<string> m_Boollst = new List<string> { Resources.rsOff, Resources.rsOn };
        /// <summary>
        /// Twelve entries: the maximum abbreviation first, then 0 down to -20 in steps of 2.
        /// </summary>
        private List<string> m_MPOLst = new List<string> { Resources.rsMaximumAbbrev, "0", "-2", "-4", "-6", "-8", "-10", "-12", "-14", "-16", "-18", "-20" };
        /// <summary>
        /// Three time-constant labels.
        /// </summary>
        private List<string> m_TimeConstantsLst = new List<string> { Resources.rsTimeConstantSlow, Resources.rsTimeConstantDual, Resources.rsTimeConstantReach };
        /// <summary>
        /// Five entries: Off, then four levels, each with its dB amount in parentheses, from 7dB to
        /// 17dB.
        /// </summary>
        private List<string> m_NoiseReductionLst = new List<string> { Resources.rsOff, 
            String.Format("{0} ({1})", Resources.rsLow, "7dB"), 
            String.Format("{0} ({1})", Resources.rsMedium, "10dB"), 
            String.Format("{0} ({1})", Resources.rsHigh, "13dB"), 
            String.Format("{0} ({1})", Resources.rsMaximum, "17dB") };
        /// <summary>
        /// Twenty-one labels from -40 up to 0 in steps of 2.
        /// </summary>
        private List<string> m_EqualizerLst = new List<string> { "-40", "-38", "-36", "-34", "-32", "-30", "-28", "-26", "-24", "-22", "-20", "-18", "-16", "-14", "-12", "-10", "-8", "-6", "-4", "-2", "0" };
        /// <summary>
        /// Sixteen input labels. The last two are both rsOpen, so the text alone cannot tell those
        /// two positions apart.
        /// </summary>
        private List<string> m_MicInputLst = new List<string> { Resources.rsMicrophoneAbbrev, 
            Resources.rsDirectAudioInputDAIAbbrev, 
            Resources.rsTelecoil, 
            Resources.rsDirectional,
            Resources.rsCardioid, 
            Resources.rsSuperCardioid, 
            Resources.rsHyperCardioid,
            String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid),
            String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid), 
            String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid), 
            Resources.rsNoiseGenerator,
            Resources.rsMic1Telecoil,
            Resources.rsMic1DAI,
            Resources.rsMic1NoiseGenerator,
            Resources.rsOpen,
            Resources.rsOpen
        };
        /// <summary>
        /// Nine-entry subset of m_MicInputLst without Directional, the three adaptive entries, Mic1
        /// DAI and the two Open entries. Positions shift, so the same index names different inputs
        /// in the two lists.
        /// </summary>
        private List<string> m_I12MicInputLst = new List<string> { Resources.rsMicrophoneAbbrev, 
            Resources.rsDirectAudioInputDAIAbbrev, 
            Resources.rsTelecoil, 
            Resources.rsCardioid, 
            Resources.rsSuperCardioid, 
            Resources.rsHyperCardioid,
            Resources.rsNoiseGenerator,
            Resources.rsMic1Telecoil,
            Resources.rsMic1NoiseGenerator
        };
        /// <summary>
        /// Four entries. The first is formatted as Off with rsFixed in parentheses, and the rest
        /// name the three polar patterns.
        /// </summary>
        private List<string> m_AdaptiveDirLst = new List<string> { String.Format("{0} ({1})", Resources.rsOff, Resources.rsFixed), Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid };
        /// <summary>
        /// Three volume-control mode labels: analog, digital and rocker.
        /// </summary>
        private List<string> m_VCModeLst = new List<string> { Resources.rsAnalogVolumeControlAbbrev, Resources.rsDigitalVolumeControlAbbrev, Resources.rsRockerVolumeControlAbbrev };

        #endregion

        /// <summary>
        /// Ethos class constructor.
        /// </summary>
        public TEthos()
        {
        }

        #region Library Functions

        /// <summary>
        /// The cast depends on the wrapper's numeric return codes having the same values as
        /// TErrorCode members.
        /// </summary>
        protected override TErrorCode Lib_OpenProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
        }

        /// <summary>
        /// Closes the native interface, with the same direct cast of the result code.
        /// </summary>
        protected override TErrorCode Lib_CloseProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Close();
        }

        /// <summary>
        /// Narrows the interface enum to short for the native call, and returns its code unchanged.
        /// </summary>
        protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
        {
            TErrorCode _ERROR_CODE = (TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((short)a_ProgIntf);

            return _ERROR_CODE;
        }

        /// <summary>
        /// Narrows the channel enum to short for the native setter.
        /// </summary>
        protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((short)a_Channel);
        }

        /// <summary>
        /// The current value is copied into a short, passed by ref, and written back to a_Channel
        /// even when the call reports an error.
        /// </summary>
        protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
        {
            short _Channel = (short)a_Channel;

            TErrorCode _err = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref _Channel);

            a_Channel = (TRL_Channel)_Channel;

            return _err;
        }

        /// <summary>
        /// Fills m_Detect_Data_Struct. Lib_Initialize, Lib_SetToTest and
        /// Lib_ScratchMemoryFromDetectedData read it later.
        /// </summary>
        protected override TErrorCode Lib_Detect()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);  
        }

        /// <summary>
        /// Forwards directly to the native EEPROM read, and returns its code.
        /// </summary>
        protected override TErrorCode Lib_GetEEPROMData()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.GetEEPROMData();
        }

        /// <summary>
        /// Reads the device config into a temporary struct and copies only the three calibration
        /// fields into the cache. The other cached fields stay as they are, and the whole cached
        /// struct is then written back.
        /// </summary>
        protected override TErrorCode Lib_ReloadCalibrationParameters()
        {
            TErrorCode _ERROR_CODE;
            TCircuit_DLL_Wrapper.TParameters_Config _ParamConfigTemp = new TCircuit_DLL_Wrapper.TParameters_Config();

            _ERROR_CODE = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((short)TChannel.MainCh, ref _ParamConfigTemp);

            // If the read fails, the cache is untouched and the read error is returned without any
            // write.
            if (_ERROR_CODE == TErrorCode.errNone)
            {
                //Tranfer calibration parameters
                m_ParamConfig_Struct.Dir_Spacing = _ParamConfigTemp.Dir_Spacing;
                m_ParamConfig_Struct.Mic_Cal = _ParamConfigTemp.Mic_Cal;
                m_ParamConfig_Struct.Cal_Input = _ParamConfigTemp.Cal_Input;

                //Write to ram
                _ERROR_CODE = Lib_SetConfigMem();
            }

            return _ERROR_CODE;
        }

        /// <summary>
        /// Selects the programming side first, then overwrites the whole cached config with the
        /// device's main-channel config.
        /// </summary>
        protected override TErrorCode Lib_GetConfig()
        {
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_config((short)TChannel.MainCh, ref m_ParamConfig_Struct);
        }        

        /// <summary>
        /// On this circuit, custom data is the config struct, so this is a plain read of the
        /// config.
        /// </summary>
        protected TErrorCode Lib_GetCustomData()
        {
            return Lib_GetConfig();
        }

        /// <summary>
        /// With null, the current cache is sent as it is. A non-null argument replaces the cache
        /// first, and an object of another type makes the cast throw InvalidCastException.
        /// </summary>
        protected override TErrorCode Lib_SetConfigMem(object a_Config_Struct = null)
        {
            if (a_Config_Struct != null)
            {
                m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
            }

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((short)TChannel.MainCh, ref m_ParamConfig_Struct);
        }

        /// <summary>
        /// Custom memory maps onto config memory here, so the argument follows the same null and
        /// cast rules.
        /// </summary>
        protected override TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null)
        {
            return Lib_SetConfigMem(a_Custom_Struct);
        }

        /// <summary>
        /// Sets the side, then overwrites the cached memory parameters from the device.
        /// </summary>
        protected TErrorCode Lib_GetParams()
        {
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_params((short)TChannel.MainCh, ref m_ParamMemory_Struct);
        }

        /// <summary>
        /// Same pattern as Lib_SetConfigMem, but for memory parameters, sent through Set_params.
        /// </summary>
        protected override TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null)
        {
            if (a_Parameter_Struct != null)
            {
                m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
            }

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((short)TChannel.MainCh, ref m_ParamMemory_Struct);
        }

        /// <summary>
        /// A null deserialization result, or any exception, gives DeserialParamFail; this includes
        /// exceptions thrown by Set_params inside the try. The cache is replaced only when
        /// deserialization returns an object.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsMem(string XMLstr, int VersionNo)
        {
            try
            {
                //Deserialize the string into the memory parameters structure
                object _Params = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));

                if (_Params != null)
                {
                    m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)_Params;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((short)TChannel.MainCh, ref m_ParamMemory_Struct);
                }

                return TErrorCode.DeserialParamFail;
            }
            catch
            {
                return TErrorCode.DeserialParamFail;
            }
        }

        /// <summary>
        /// Mirrors the memory version, but targets the config struct and Set_config.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsConfig(string XMLstr, int VersionNo)
        {
            try
            {
                //Deserialize the string into the config parameters structure
                object _Params = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));

                if (_Params != null)
                {
                    m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)_Params;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((short)TChannel.MainCh, ref m_ParamConfig_Struct);
                }

                return TErrorCode.DeserialParamFail;
            }
            catch
            {
                return TErrorCode.DeserialParamFail;
            }
        }

        /// <summary>
        /// Custom deserialization always fails on this circuit, which matches
        /// Lib_GetParamCustomStruct returning null.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, int VersionNo)
        {
            return TErrorCode.DeserialParamFail;
        }

        /// <summary>
        /// Returns the cached memory struct as an object for the base class.
        /// </summary>
        protected override object Lib_GetParamMemoryStruct()
        {
            return m_ParamMemory_Struct;
        }

        /// <summary>
        /// Returns the cached config struct as an object for the base class.
        /// </summary>
        protected override object Lib_GetParamConfigStruct()
        {
            return m_ParamConfig_Struct;
        }

        protected override object Lib_GetParamCustomStruct()
        {
            return null;
        }

        /// <summary>
        /// Passes the platform ID from the last detect and the manufacturer ID narrowed to short.
        /// Both are struct defaults if neither detect nor initialize has run.
        /// </summary>
        protected override TErrorCode Lib_SetToTest()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (short)m_ManufacturerID);
        }

        /// <summary>
        /// Only SaveType reaches the native Load call.
        /// </summary>
        protected override TErrorCode Lib_SaveToRAM(short SaveType = -1, TParamType a_ParamType = TParamType.Undefined)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType);
        }

        /// <summary>
        /// Forwards to the native Lock call.
        /// </summary>
        protected override TErrorCode Lib_SaveToROM()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Lock();
        }

        /// <summary>
        /// Turns audio on for the memory in m_ActiveMemory, narrowed to short.
        /// </summary>
        protected override TErrorCode Lib_Audio_On()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Audio_on((short)m_ActiveMemory);
        }

        /// <summary>
        /// Forwards to the native Mute call.
        /// </summary>
        protected override TErrorCode Lib_Mute()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Mute();
        }

        /// <summary>
        /// Every ReadType other than -2 is turned into -1. For example, 0 or 5 are sent as -1, and
        /// -2 passes through unchanged.
        /// </summary>
        protected override TErrorCode Lib_Read(short ReadType = -1)
        {
            if (ReadType != -2)
                ReadType = -1;

            // On the acoustic interface no read is made and success is reported.
            if (m_ProgIntfaceType == TProgInterfaceType.Acoustic)
            {
                return TErrorCode.errNone;
            }
            else
            {
                return (TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType);
            }
        }

        /// <summary>
        /// The length must equal MAX_FREQ_VALUES, otherwise ArgumentException is thrown. A fresh
        /// float array is allocated, and each double is narrowed to float at the same index.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            if (a_Models.Length != TCircuit_DLL_Wrapper.MAX_FREQ_VALUES)
            {
                throw new ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);
            }

            a_ResponseValues.element = new float[TCircuit_DLL_Wrapper.MAX_FREQ_VALUES];

            for (int i = 0; i < a_Models.Length; i = i + 1)
            {
                a_ResponseValues.element[i] = (float)a_Models[i];
            }
        }

        /// <summary>
        /// Builds a new response from the receiver model, which may throw before any native call,
        /// then sends it.
        /// </summary>
        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            TCircuit_DLL_Wrapper.TResponse _ResponseValues = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref _ResponseValues, a_RecModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref _ResponseValues);
        }

        /// <summary>
        /// Same as the receiver path, but sent through Set_mic_response.
        /// </summary>
        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse _ResponseValues = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref _ResponseValues, a_MicModel);

            return (TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref _ResponseValues);
        }

        /// <summary>
        /// The native call fills the shared m_FreqResponse. The caller gets a cloned array, so
        /// later calls do not change what it holds, and the clone is made whatever the error code.
        /// </summary>
        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            TErrorCode _Err = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((short)a_inputlevel, ref m_FreqResponse);
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();
            return _Err;
        }

        /// <summary>
        /// The native return code is ignored, so if the call does not write _memory, the result is
        /// 0.
        /// </summary>
        protected override ushort Lib_GetActiveMemory()
        {
            short _memory = 0;

            TCircuit_DLL_Wrapper.Get_active_program(ref _memory);

            return (ushort)_memory;
        }

        /// <summary>
        /// Narrows the memory number to short for the native setter.
        /// </summary>
        protected override TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((short)a_MemoryNo);
        }

        /// <summary>
        /// Uses SetProgram rather than Set_active_program.
        /// </summary>
        protected override TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetProgram((short)a_MemoryNo);
        }

        /// <summary>
        /// Tone playback is always reported as supported here.
        /// </summary>
        protected override bool Lib_isPlayToneSupported()
        {
            return true;
        }

        /// <summary>
        /// Test tones are always reported as supported here.
        /// </summary>
        protected override bool Lib_isTestToneSupported()
        {
            return true;
        }

        /// <summary>
        /// Passes frequency, level and duration straight to the native tone call.
        /// </summary>
        protected override TCircuitErrors Lib_PlayTone(short Freq, short Level, short Duration)
        {
            return (TCircuitErrors)TCircuit_DLL_Wrapper.PlayTone(Freq, Level, Duration); ;
        }

        /// <summary>
        /// Forwards the beep count unchanged to the native call.
        /// </summary>
        protected override TCircuitErrors Lib_TestTone(short numofbeeps)
        {
            return (TCircuitErrors)TCircuit_DLL_Wrapper.TestTone((short)numofbeeps);
        }

        /// <summary>
        /// Returns None without calling the library.
        /// </summary>
        protected override TCircuitErrors Lib_GetDatalog()
        {
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Sends the TDatalogRes.Reset value to the native reset.
        /// </summary>
        protected override TCircuitErrors Lib_ResetDatalog()
        {
            return (TCircuitErrors)TCircuit_DLL_Wrapper.Reset_DataLog((short)TDatalogRes.Reset);
        }

        /// <summary>
        /// Index i receives MANF_reserve_(i+1) from the cached config, cast to ushort, in a freshly
        /// allocated ten-element array.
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
        /// Same mapping as the config version, but the source is the last detect result.
        /// </summary>
        protected override void Lib_ScratchMemoryFromDetectedData()
        {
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

        /// <summary>
        /// Reads the config first. If that fails, none of the fields below change and the read
        /// error is returned.
        /// </summary>
        protected override TErrorCode Lib_Initialize()
        {
            TErrorCode _errorCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((short)TChannel.MainCh, ref m_ParamConfig_Struct);
            if (_errorCode == TErrorCode.errNone)
            {
                //DetectedDataStruct doesn't have detect data with this interface type
                if (m_ProgIntfaceType == TProgInterfaceType.Acoustic)                    
                    m_Detect_Data_Struct.Platform_ID = (short)TCircuitID.Ethos;
                else
                {
                    // Non-acoustic path: clears the detected product ID and takes the major
                    // version from the detect data.
                    m_DetectedProductID = TProductID.PRODUCTID_NONE;
                    m_FirmwareMajor = (ushort)m_Detect_Data_Struct.AlgVer_Major;
                }

                m_Library_CircuitID = TCircuitID.Ethos;

                m_Channels = 8;

                m_IsDatalogSupported = true;

                m_AutoTelecoilMemory = 4;

                // The identity fields are taken from the detect struct after the branch, so on the
                // acoustic path the platform ID just written is used here.
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                m_ManufacturerID = (ushort)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = (ushort)m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = (ushort)m_Detect_Data_Struct.AlgVer_Minor;
                // Memory and frequency limits come from wrapper constants, and the same frequency
                // limit is checked by FillResponseValues.
                m_MaxMemoriesSupported = TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED;
                m_MaxFreqValues = TCircuit_DLL_Wrapper.MAX_FREQ_VALUES;

                _AutoTelecoilMemorySupported = true;

                // Runs last, after the config read has refreshed m_ParamConfig_Struct.
                LoadScratchData();
            }

            return _errorCode;
        }

        /// <summary>
        /// Packs fitting data into the config's MANF_reserve fields, and several setters share one
        /// field by ref. For example, eight write into MANF_reserve_9, and MANF_reserve_1 is passed
        /// to both SetSerialNumber and SetScratchMemAudiogram, so each sees the value left by the
        /// one before it.
        /// </summary>
        protected override void Lib_SaveScratchMemory()
        {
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

            // Sends the whole updated config to the device; the return code is not kept.
            Lib_SetConfigMem();
        }

        /// <summary>
        /// True only when the identity set in Lib_Initialize is Ethos.
        /// </summary>
        protected override bool Lib_ValidCircuit()
        {
            return m_CircuitID == TCircuitID.Ethos;
        }

        /// <summary>
        /// a_Param must be a field of m_ParamMemory_Struct or m_ParamConfig_Struct, matching
        /// a_ParamType. Because it is passed by ref, the assignment changes the cached struct,
        /// which is then sent whole. A failed send returns InvalidParamValue; otherwise the value returned
        /// is the SaveToRAM result, and a_ParamData.Update runs only when that is NoError.
        /// </summary>
        private TCircuitErrors SaveParameter(ref short a_Param, short a_Value, TParameter a_ParamData = null, TParamType a_ParamType = TParamType.Memory)
        {
            TCircuitErrors _Err = TCircuitErrors.InvalidParamValue;
            TErrorCode _errRealTime;

            // The side is selected before any write, as in the other get and set paths.
            SetProgInterfaceSide(m_ProgIntfaceSide);

            // The assignment comes before the send, so the cache holds a_Value even if the send
            // fails afterwards.
            a_Param = a_Value;

            if (a_ParamType == TParamType.Memory)
            {
                _errRealTime = (TErrorCode)TCircuit_DLL_Wrapper.Set_params((short)TChannel.MainCh, ref m_ParamMemory_Struct);
            }
            else if (a_ParamType == TParamType.Config)
            {
                _errRealTime = (TErrorCode)TCircuit_DLL_Wrapper.Set_config((short)TChannel.MainCh, ref m_ParamConfig_Struct);
            }
            else
            {
                // Types other than Memory and Config send nothing and get a failure code here.
                _errRealTime = TErrorCode.DeserialParamFail;
            }

            if (_errRealTime == TErrorCode.errNone)
            {
                _Err = TCircuitErrors.None;
            }

            // Those other types still reach SaveToRAM. For example, with TParamType.Undefined,
            // _Err starts as InvalidParamValue and is then replaced by the SaveToRAM result.
            if ((_errRealTime == TErrorCode.errNone) || ((a_ParamType != TParamType.Memory) && (a_ParamType != TParamType.Config)))
            {
                _Err = SaveToRAM(a_ParamType);
            }

            if ((_Err == TCircuitErrors.None) && (a_ParamData != null))
            {
                {
                    a_ParamData.Update();
                }
            }

            return _Err;
        }
        #endregion        
    }
}
