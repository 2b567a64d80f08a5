/*
 * Builds the Audion4 list of configuration parameters. It first reads the instrument
 * configuration. It then turns fields of m_ParamConfig_Struct into TLib_ParameterData descriptors,
 * each with a name, localized label, raw range, ship and test values and a current value. Each
 * descriptor goes to AddParameterSettings with the shared result list. Some entries also pass
 * handlers for fetching data, for running before or after a change, or for notification. The
 * instance counter m_ParamIndex is reset at the start and advanced once per descriptor, so indices
 * follow build order. The time-constant entry is also placed in m_ParametersMemory, and any
 * exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;
using Resources = JALTENIX.App.Localization.Resources;


namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public partial class TAudion4 : TEllevelBase
    {
        /// <summary>
        /// Builds 34 descriptors, indexed 0 to 33 in the order they appear below, and returns the
        /// list that AddParameterSettings filled. If anything throws, it returns null instead, so
        /// callers must check for null before using the result. Each call resets m_ParamIndex and
        /// reads the configuration again, so a second call rebuilds the same indices from the
        /// current struct values.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // One try block covers the configuration read and every descriptor, so a failure at
            // any entry abandons the whole list rather than returning part of it.
            try
            {
                // A new list for each call; it is returned only if the method reaches its end
                // without an exception.
                TParameterList retParameters = new TParameterList();
                // Reused variable only: each block assigns a fresh object to it, so settings from
                // one descriptor do not carry into the next.
                TLib_ParameterData paramData;
                // Must be zero before the first descriptor because rw_Index takes the
                // post-increment value. AutoTelecoil gets 0, Auto_Save_VC gets 1, and so on until
                // VC_Pos gets 33. Inserting or moving an entry shifts the index of every entry
                // after it.
                m_ParamIndex = 0;

                // Get Instrument Configuration
                Lib_GetConfig();


                // Every rw_Value below is taken from m_ParamConfig_Struct, so all descriptors are
                // built after the configuration read above. AutoTelecoil is a plain 0..1 switch
                // with no display list and default 0.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.AutoTelecoil.ToString(),
                    rw_DisplayName = Resources.rsAutoTelecoil,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_Value = (ushort)m_ParamConfig_Struct.Auto_Telecoil_Enable,
                };

                // Passes only the descriptor and the target list, with no handlers; most entries
                // in this method register this way.
                AddParameterSettings(paramData, retParameters);


                // The parameter name and the struct field differ here (Auto_Save_VC versus
                // Auto_Save). Several later entries do the same:
                // Low_Batt_Warning/Low_Battery_Warning, Out_Mode/Output_Mode,
                // program_switch_mode/Switch_Mode, VC_Range/VC_AnalogRange and
                // VCStartPos/VC_StartUp. Search by both names when tracing a value.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Auto_Save_VC.ToString(),
                    rw_DisplayName = Resources.rsRememberVCandMemory,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_Value = (ushort)m_ParamConfig_Struct.Auto_Save,
                };

                AddParameterSettings(paramData, retParameters);


                // Labels for raw values 0 and 1 come from the shared list m_Cal_InputLst instead
                // of an inline list.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Cal_Input.ToString(),
                    rw_DisplayName = Resources.rsCalibrationInput,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_Cal_InputLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Cal_Input,
                };

                // This is one of three entries, with Dir_Spacing and Mic_Cal, that register a
                // getDataHandler; here it is GetCalInput.
                AddParameterSettings(paramData, retParameters, getDataHandler: GetCalInput);


                // Raw range 0..7 gives eight spacing choices, labelled from m_Dir_SpacingLst.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Dir_Spacing.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneSpacingAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_Dir_SpacingLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Dir_Spacing,
                };

                // Registers GetDirSpacing as the data handler for this entry.
                AddParameterSettings(paramData, retParameters, getDataHandler: GetDirSpacing);


                // Ships and tests at 1, which the inline list below shows as On (index 0 is Off,
                // index 1 is On). Most other entries here default to 0.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Low_Batt_Warning.ToString(),
                    rw_DisplayName = Resources.rsLowBatteryWarning,
                    m_TestValues = new List<ushort> { 1 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 1 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        Resources.rsOff,
                        Resources.rsOn
                    },
                    rw_Value = (ushort)m_ParamConfig_Struct.Low_Battery_Warning,
                };

                AddParameterSettings(paramData, retParameters);


                // HC_MAP, LC_MAP, MPO_MAP and TK_MAP share one shape: raw values 0..2, default 0
                // and no display list. They differ only in name, label and struct field.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.HC_MAP.ToString(),
                    rw_DisplayName = Resources.rsHighCut,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.HC_MAP,
                };

                AddParameterSettings(paramData, retParameters);


                // Same shape as HC_MAP; reads the LC_MAP field.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.LC_MAP.ToString(),
                    rw_DisplayName = Resources.rsLowCut,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.LC_MAP,
                };

                AddParameterSettings(paramData, retParameters);


                // Same shape as HC_MAP; reads the MPO_MAP field.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MPO_MAP.ToString(),
                    rw_DisplayName = Resources.rsMPO,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.MPO_MAP,
                };

                AddParameterSettings(paramData, retParameters);


                // Same shape as HC_MAP; reads the TK_MAP field.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.TK_MAP.ToString(),
                    rw_DisplayName = Resources.rsThresholdKneepointAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.TK_MAP,
                };

                AddParameterSettings(paramData, retParameters);


                // Mic_Cal covers raw 0..31 in dB. The start, end and step passed to
                // CreateItemsList span 32 values, from 0 down to -3.1 in steps of -0.1, which
                // lines up with those 32 raw indices.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Mic_Cal.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneCalibration,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "dB",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = CreateItemsList(0, -3.1, -0.1, 31, false),
                    rw_Value = (ushort)m_ParamConfig_Struct.Mic_Cal,
                };

                // Registers GetMicCal as the data handler, the last of the three entries that use
                // one.
                AddParameterSettings(paramData, retParameters, getDataHandler: GetMicCal);


                // The range depends on m_MaxMemoriesSupported. With 4 memories, rw_Max and the
                // ship and test values are all 3, and the display list is built from 1 to 4, so
                // labels run one above the raw value. A value of 0 would make the unchecked ushort
                // cast of -1 wrap to 65535.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.number_of_programs.ToString(),
                    rw_DisplayName = Resources.rsNumberOfPrograms,
                    m_TestValues = new List<ushort> { (ushort)(m_MaxMemoriesSupported - 1) },
                    rw_Min = 0,
                    rw_Max = (ushort)(m_MaxMemoriesSupported - 1),
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    rw_LinkingType = TParamLinkType.PROGRAM_MEMORY,
                    m_ShipValues = new List<ushort> { (ushort)(m_MaxMemoriesSupported - 1) },

                    rw_ParameterType = TParamType.BIT,
                    rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, (ushort)(m_MaxMemoriesSupported - 1), false),
                    rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs),
                };

                // This is a hack to allow the number of programs being overwritten during Import Session
                if ((m_ProgIntfaceType == TProgInterfaceType.HIGHSIDE) && (m_SessionConfigParametersLoaded == false))
                {
                    // Copies the descriptor's value, as returned by GetMaxMemory, back into the
                    // struct as a short. This happens only for the HIGHSIDE interface while
                    // session parameters are not yet loaded; otherwise the struct keeps the value
                    // it already held. The write happens before AddParameterSettings runs.
                    m_ParamConfig_Struct.number_of_programs = (short)paramData.rw_Value;
                }

                // This is the only entry with a preConditionHandler
                // (BeforeSettingNumberOfPrograms), and it is paired with the postConditionHandler
                // AfterSettingMaxMemory.
                AddParameterSettings(paramData, retParameters,
                    preConditionHandler: BeforeSettingNumberOfPrograms,
                    postConditionHandler: AfterSettingMaxMemory);


                // PowerOnLevel and PowerOnDelay both use raw 0..3 and default 0. They take labels
                // from separate lists, m_POLLst and m_PODLst, and their units are dB and sec.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.PowerOnLevel.ToString(),
                    rw_DisplayName = Resources.rsPowerOnLevel,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_POLLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Power_On_Level,
                };

                AddParameterSettings(paramData, retParameters);


                // Reads the Power_On_Delay field; its four labels come from m_PODLst.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.PowerOnDelay.ToString(),
                    rw_DisplayName = Resources.rsPowerOnDelay,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "sec",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_PODLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Power_On_Delay,
                };

                AddParameterSettings(paramData, retParameters);


                // The display list is built from 1 to 4 for raw values 0..3, so the startup labels
                // count from 1 while the stored value counts from 0.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Program_StartUp.ToString(),
                    rw_DisplayName = Resources.rsStartup,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = CreateItemsList(1, 4, 1, 3, false),
                    rw_Value = (ushort)m_ParamConfig_Struct.Program_StartUp,
                };

                AddParameterSettings(paramData, retParameters);


                // A two-state Off/On entry that reads the struct field Output_Mode.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Out_Mode.ToString(),
                    rw_DisplayName = Resources.rsOutputMode,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        Resources.rsOff,
                        Resources.rsOn
                    },
                    rw_Value = (ushort)m_ParamConfig_Struct.Output_Mode,
                };

                AddParameterSettings(paramData, retParameters);


                // Three switch modes, raw 0..2, labelled from m_SwitchModeLst and read from the
                // Switch_Mode field.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.program_switch_mode.ToString(),
                    rw_DisplayName = Resources.rsToggleSwitch,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_Value = (ushort)m_ParamConfig_Struct.Switch_Mode,
                    rw_DisplayValues = m_SwitchModeLst
                };

                AddParameterSettings(paramData, retParameters);


                // Like Low_Batt_Warning, this ships and tests at 1, which the inline list shows as
                // On.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Switch_Tone.ToString(),
                    rw_DisplayName = Resources.rsSwitchTone,
                    m_TestValues = new List<ushort> { 1 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 1 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        Resources.rsOff,
                        Resources.rsOn
                    },
                    rw_Value = (ushort)m_ParamConfig_Struct.Switch_Tone,
                };

                AddParameterSettings(paramData, retParameters);


                // T1_DIR and T2_DIR differ only in the trimmer number inserted into the localized
                // format string and in their struct fields. Both take labels from
                // m_TrimmerDirectionLst.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.T1_DIR.ToString(),
                    rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 1),
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_Value = (ushort)m_ParamConfig_Struct.T1_DIR,
                    rw_DisplayValues = m_TrimmerDirectionLst
                };

                AddParameterSettings(paramData, retParameters);


                // Second trimmer; the number 2 goes into the same format string and the value
                // comes from T2_DIR.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.T2_DIR.ToString(),
                    rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 2),
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_Value = (ushort)m_ParamConfig_Struct.T2_DIR,
                    rw_DisplayValues = m_TrimmerDirectionLst
                };

                AddParameterSettings(paramData, retParameters);


                // The raw range 0..29300 is the widest in this method, and this entry has no
                // display list.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.test.ToString(),
                    rw_DisplayName = Resources.rsAccessFlag,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 29300,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.test,
                };

                AddParameterSettings(paramData, retParameters);


                // Tone_Frequency and Tone_Level each have four raw values, 0..3, and ship and test
                // at 1 rather than 0.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Tone_Frequency.ToString(),
                    rw_DisplayName = Resources.rsToneFrequency,
                    m_TestValues = new List<ushort> { 1 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "Hz",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 1 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_Tone_FrequencyLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Frequency,
                };

                AddParameterSettings(paramData, retParameters);


                // The unit string covers both dB and dBSPL; labels come from m_Tone_LevelLst.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Tone_Level.ToString(),
                    rw_DisplayName = Resources.rsToneLevel,
                    m_TestValues = new List<ushort> { 1 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB/dBSPL",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 1 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_Tone_LevelLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Level,
                };

                AddParameterSettings(paramData, retParameters);


                // TimeConstants spans raw 0..8 with default 2. The current value passes through
                // GetTimeConstVal instead of the plain cast used by most entries.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.TimeConstants.ToString(),
                    rw_DisplayName = Resources.rsTimeConstants,
                    m_TestValues = new List<ushort> { 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 2 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_TimeConstantsLst,

                    // Allowed display Values that are used to set the referenced parameters.
                    rw_DisplayValuesIndex = new List<ushort> { 1, 4, 7 },

                    // Create this parameter as a ReferenceParameter
                    rw_IsReferenceParameter = true,

                    rw_Value = GetTimeConstVal(m_ParamConfig_Struct.TimeConstants)
                };

                // rw_IsReferenceParameter is still true during this call, so AddParameterSettings
                // receives the descriptor marked as a reference parameter.
                AddParameterSettings(paramData, retParameters);
                // Clears the flag on this descriptor object only after it has been registered. The
                // following line then fetches the stored entry from retParameters by the same
                // rw_Name string and adds it to m_ParametersMemory, so that name must match the
                // key the entry was stored under.
                paramData.rw_IsReferenceParameter = false;

                // Add the Analog Time constants to the memory list enabling the reference parameter.
                m_ParametersMemory.Add(retParameters[paramData.rw_Name]);

                // Raw 0..4 with dB labels from m_VC_RangeLst. The current value is read from
                // VC_AnalogRange, and AfterSettingVCRange is attached as the postConditionHandler.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Range.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlRangeAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "dB",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_VC_RangeLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_AnalogRange,
                };

                AddParameterSettings(paramData, retParameters,
                    postConditionHandler: AfterSettingVCRange);


                // Uses the shared m_Boollst for its two raw values instead of an inline Off/On
                // list.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Beep_Enable.ToString(),
                    rw_DisplayName = Resources.rsDigitalVCBeep,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,
                    rw_DisplayValues = m_Boollst,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_Beep_Enable,
                };

                AddParameterSettings(paramData, retParameters);
                

                // Going by the inline labels, raw index n stands for (n + 1) * 5 steps: 0 is 5 and
                // 5 is 30. VCStartPos below derives its range from the same formula, using the
                // struct value read when this method runs.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_DigitalNumSteps.ToString(),
                    rw_DisplayName = Resources.rsVCDigitalNumSteps,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 5,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        "5", "10", "15", "20", "25", "30"
                    },
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_DigitalNumSteps,
                };

                // AfterSettingVCNumSteps is attached as the postConditionHandler for the step
                // count.
                AddParameterSettings(paramData, retParameters,
                    postConditionHandler: AfterSettingVCNumSteps);


                // Labels 1 to 6 dB sit on raw 0..5, so each label is the raw value plus 1.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_DigitalStepSize.ToString(),
                    rw_DisplayName = Resources.rsVCDigitalStepSize,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 5,
                    rw_Units = "dB",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        "1", "2", "3", "4", "5", "6"
                    },
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_DigitalStepSize,
                };

                AddParameterSettings(paramData, retParameters);


                // The current value comes from GetExternalVC applied to VC_Enable rather than a
                // direct cast. The Off/On labels map to raw 0 and 1.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.ExternalVC.ToString(),
                    rw_DisplayName = Resources.rsExternalVolumeControlAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = new List<string>
                    {
                        Resources.rsOff,
                        Resources.rsOn
                    },
                    rw_Value = (ushort)GetExternalVC(m_ParamConfig_Struct.VC_Enable),
                };

                // AfterSettingExternalVC is attached as the postConditionHandler.
                AddParameterSettings(paramData, retParameters,
                    postConditionHandler: AfterSettingExternalVC);


                // Three volume-control types, raw 0..2, labelled from m_VCModeLst.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Mode.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlType,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = m_VCModeLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_Mode,
                };

                AddParameterSettings(paramData, retParameters);


                // The range follows VC_DigitalNumSteps as read from the struct: a field value of 3
                // gives (3 + 1) * 5 = 20, so rw_Max is 20 and the list runs from 0 to 20 in steps
                // of 1. A field value of 5 gives 30. This is the only CreateItemsList call here
                // with true as its last argument, and the entry is marked High_to_Low.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VCStartPos.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlStartPosition,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)((m_ParamConfig_Struct.VC_DigitalNumSteps + 1) * 5),
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = CreateItemsList(0, (ushort)((m_ParamConfig_Struct.VC_DigitalNumSteps + 1) * 5), 1, (ushort)((m_ParamConfig_Struct.VC_DigitalNumSteps + 1) * 5), true),
                    rw_Direction = TParamDirection.High_to_Low,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_StartUp,
                };

                AddParameterSettings(paramData, retParameters);


                // Active_PGM, T1_Pos and T2_Pos have rw_Max 0, so 0 is their only in-range raw
                // value, and all three carry the Initial_Fitting permission. Active_PGM still
                // builds a display list from 1 to 4, with 0 as the last argument.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Active_PGM.ToString(),
                    rw_DisplayName = Resources.rsDefaultActiveMemory,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_DisplayValues = CreateItemsList(1, 4, 1, 0, false),
                    rw_Value = (ushort)m_ParamConfig_Struct.Active_PGM,
                    rw_Permission = TParamPermissions.Initial_Fitting
                };

                AddParameterSettings(paramData, retParameters);


                // The label joins the localized trimmer text with the number 1 through a plain
                // format string; T2_Pos below uses 2.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.T1_Pos.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsTrimmer),
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Permission = TParamPermissions.Initial_Fitting,
                    rw_Value = (ushort)m_ParamConfig_Struct.T1_POS
                };

                AddParameterSettings(paramData, retParameters);


                // Same as T1_Pos, but reads T2_POS.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.T2_Pos.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsTrimmer),
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Permission = TParamPermissions.Initial_Fitting,
                    rw_Value = (ushort)m_ParamConfig_Struct.T2_POS
                };

                AddParameterSettings(paramData, retParameters);


                // VC_Pos covers raw 0..31 and has no display list.
                paramData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Pos.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlPositionAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "",
                    rw_Index = m_ParamIndex++,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.BIT,

                    rw_Value = (ushort)m_ParamConfig_Struct.VC_Pos,
                };

                // This is the only entry with a notifyHandler, SetActiveVCPosition.
                AddParameterSettings(paramData, retParameters,
                    notifyHandler: SetActiveVCPosition);

                // Reached only when every descriptor has been built and registered without an
                // exception.
                return retParameters;
            }
            catch (Exception exc)
            {
                // Any exception from the configuration read, a descriptor build or an
                // AddParameterSettings call lands here. The log entry names this method as its
                // source.
                TAppLog.LogException("TAudion4.SetConfigParameters", exc, "JALTENIX.Log.txt");
                // Returns null rather than a partial list. Work done before the failure stays in
                // place: m_ParamIndex, m_ParametersMemory and the struct's number_of_programs may
                // already have changed.
                return null;
            }
        }
    }
}
