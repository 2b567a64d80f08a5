/*
 * Builds the list of configuration parameters for a TAudion8 device from the fields of
 * m_ParamConfig_Struct, one TLib_ParameterData entry per field. SetConfigParameters first calls
 * Lib_GetConfig. It then fills each entry with a TParamName name, a localized display name, a raw
 * range, units, single-value test and ship defaults, optional display labels and the current value
 * read from the struct. Each entry goes to the base-class AddParameterSettings along with the
 * shared list, and some entries also pass method groups through the longer overload. Entries are
 * added in rw_Index order from 0 through 41, and any exception ends the build with a log entry and
 * a null result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using JALTENIX.App.Tools;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;


namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
	public partial class TAudion8 : TEllevelBase
	{
        #region Private Methods
        /// <summary>
        /// Returns the list only when every entry has been added. Any exception on the way,
        /// including one from Lib_GetConfig, sends control to the catch block, which returns null,
        /// so callers never receive a partly built list.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The try block covers the config read as well as all 42 AddParameterSettings calls,
            // so a failure at any of these steps is handled by the same catch.
            try
            {
                // parmList is the one collection passed to every AddParameterSettings call below,
                // and it is also the method's return value, so entries end up in it in the order
                // of the calls.
                TParameterList parmList = new TParameterList();
                TLib_ParameterData parmData = new TLib_ParameterData();

                // Lib_GetConfig runs before any initializer reads m_ParamConfig_Struct. Any update
                // it makes to that struct has to happen here, because moving the call below the
                // first block would let the earlier entries take their rw_Value from whatever the
                // struct held before.
                Lib_GetConfig();

                // Auto_Save_VC is a two-state entry with raw range 0..1. Like most entries below,
                // its test and ship values are one-element lists holding 0; only
                // number_of_programs, MANF_ID and PlatformID use other defaults. Every rw_Value in
                // this method is cast to UInt16 from a struct field.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Auto_Save_VC.ToString(),
                    rw_DisplayName =        Resources.rsRememberVCandMemory,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                1,
                    rw_Units =              "",
                    rw_Index =              0,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.AutoSave_Enable
                };
                // The two-argument overload attaches no method groups, so this entry has none of
                // the extra handlers that some later entries pass.
                base.AddParameterSettings(parmData, parmList);

                // AutoTelecoil is another 0..1 entry at index 1. Unlike the entry above, it goes
                // through the six-argument overload.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.AutoTelecoil.ToString(),
                    rw_DisplayName =        Resources.rsAutoTelecoil,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                1,
                    rw_Units =              "",
                    rw_Index =              1,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.ATC
                };
                // AfterSettingAutoTcoil goes in the sixth position. AfterSettingMaxMemory,
                // AfterSettingExternalVC, AfterSettingVCRange, AfterSettingVCNumSteps and
                // AfterSettingManf_ID use the same slot, and the null arguments leave the other
                // three slots empty.
                base.AddParameterSettings(parmData, parmList, null, null, null, AfterSettingAutoTcoil);
                
                // EnableHPmode is a 0..1 entry with no display list and no extra handlers.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.EnableHPmode.ToString(),
                    rw_DisplayName =        Resources.rsHighPowerMode,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                1,
                    rw_Units =              "",
                    rw_Index =              2,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.EnableHPmode
                };
                base.AddParameterSettings(parmData, parmList);
                
                // Noise_Level is built with rw_IsEnabled and rw_IsVisible both false, so it stays
                // in the list at index 3 but is flagged hidden and disabled. Tone_Frequency is the
                // only other entry set up this way. Its raw values 0..7 index the eight positions
                // of m_Noise_LevelLst.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Noise_Level.ToString(),
                    rw_DisplayName =        Resources.rsNoiseLevel,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                7,
                    rw_Units =              "dBSPL",
                    rw_Index =              3,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_Noise_LevelLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Noise_Level,
                    rw_IsEnabled =          false,
                    rw_IsVisible =          false
                }; 
                // The hidden entry is still added, so the indexes that follow stay consecutive.
                base.AddParameterSettings(parmData, parmList);
                
                // PowerOnLevel has raw values 0..3, which pick labels from m_POLLst by position,
                // with units given as dB.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.PowerOnLevel.ToString(),
                    rw_DisplayName =        Resources.rsPowerOnLevel,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "dB",
                    rw_Index =              4,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_POLLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.POL
                };
                base.AddParameterSettings(parmData, parmList); 

                
                // PowerOnDelay has the same 0..3 shape as the entry above, with labels from
                // m_PODLst and units given as sec.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.PowerOnDelay.ToString(),
                    rw_DisplayName =        Resources.rsPowerOnDelay,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "sec",
                    rw_Index =              5,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_PODLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.POD
                };
                base.AddParameterSettings(parmData, parmList);
                
                // AD_Sens and VCStartPos are the only entries that set rw_Direction. This one uses
                // singleDirection; VCStartPos uses increasingDirection.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.AD_Sens.ToString(),
                    rw_DisplayName =        Resources.rsAdaptiveDirectionalitySensitivity,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "",
                    rw_Index =              6,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_AD_SensLst,
                    rw_Direction =          TParamDirection.singleDirection,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.AD_Sens
                };
                base.AddParameterSettings(parmData, parmList); 
                
                // Cal_Input is a two-state entry whose labels come from m_Cal_InputLst instead of
                // an inline list.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Cal_Input.ToString(),
                    rw_DisplayName =        Resources.rsCalibrationInput,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                1,
                    rw_Units =              "",
                    rw_Index =              7,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_Cal_InputLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Cal_Input
                };
                // GetCalInput goes in the fourth position. GetDirSpacing and GetMicCal use the
                // same slot, and these three are the only entries that fill it.
                base.AddParameterSettings(parmData, parmList, null, GetCalInput, null, null);
                
                // Dir_Spacing has raw values 0..7, which index m_Dir_SpacingLst, with
                // GetDirSpacing attached in the fourth slot.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Dir_Spacing.ToString(),
                    rw_DisplayName =        Resources.rsMicrophoneSpacingAbbrev,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                7,
                    rw_Units =              "",
                    rw_Index =              8,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_Dir_SpacingLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Dir_Spacing
                };
                base.AddParameterSettings(parmData, parmList, null, GetDirSpacing, null, null); 
                
                // Mic_Cal has 32 raw values, 0..31. Its display labels are not set in the
                // initializer but are computed just after it from rw_Max.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Mic_Cal.ToString(),
                    rw_DisplayName =        Resources.rsMicrophoneCalibration,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                31,
                    rw_Units =              "dB",
                    rw_Index =              9,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Mic_Cal
                };
                // The span from 0 down to -3.1 in steps of -0.1 holds 32 values (0, -0.1, ...
                // -3.1), one for each raw index 0 through 31. Passing parmData.rw_Max ties the
                // label count to the range set above.
                parmData.rw_DisplayValues = CreateItemsList(0, -3.1, -0.1, parmData.rw_Max, false);
                // GetMicCal is attached in the fourth slot, like GetCalInput and GetDirSpacing.
                base.AddParameterSettings(parmData, parmList, null, GetMicCal, null, null);
                
                // This block does not create a new object; it reassigns the Mic_Cal instance field
                // by field. Every field that Mic_Cal set is assigned again here, and
                // rw_LinkingType is added, which no other entry sets.
                parmData.rw_Name = TParamName.number_of_programs.ToString();
                parmData.rw_DisplayName = Resources.rsNumberOfPrograms;
                // The test value, ship value and rw_Max are all m_MaxMemoriesSupported - 1, so the
                // default is the top raw index. For example, with 4 memories supported the range
                // is 0..3 and both defaults are 3.
                parmData.m_TestValues = new List<UInt16>() { (UInt16)(m_MaxMemoriesSupported - 1) };
                parmData.rw_Min = 0;
                parmData.rw_Max = (UInt16)(m_MaxMemoriesSupported - 1);
                parmData.rw_Units = "";
                parmData.rw_Index = 10;
                parmData.m_ShipValues = new List<UInt16>() { (UInt16)(m_MaxMemoriesSupported - 1) };
                parmData.rw_ParameterType = TParamType.dtypeDiscreet;
                // The span from 1 to m_MaxMemoriesSupported in steps of 1 holds as many values as
                // there are raw indexes. With 4 memories that is four values for raw 0..3.
                parmData.rw_DisplayValues = CreateItemsList(1, (double)m_MaxMemoriesSupported, 1, parmData.rw_Max, false);
                // GetMaxMemory turns the struct's number_of_programs into the raw value. It reads
                // the struct before the write-back below, so it always sees the field as loaded.
                parmData.rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs);
                // Channel linking is set only on this entry; every other entry leaves
                // rw_LinkingType unassigned.
                parmData.rw_LinkingType = TParamLinkType.Channel;

                // The write-back happens only when the programming interface is iProgRear and the
                // session configuration parameters have not been loaded yet. In every other case
                // the struct keeps its loaded number_of_programs.
                if ((m_ProgIntfaceType == TProgInterfaceType.iProgRear) && !m_SessionConfigParametersLoaded)
                {
                    // The struct field takes the converted raw value, cast back to short. Because
                    // this is done before AddParameterSettings, anything that reads the struct
                    // from then on sees the converted value.
                    m_ParamConfig_Struct.number_of_programs = (short)(parmData.rw_Value);
                }
                    
                // BeforeSettingNumberOfPrograms goes in the fifth position, and no other entry
                // fills that slot. AfterSettingMaxMemory takes the sixth.
                base.AddParameterSettings(parmData, parmList, null, null, BeforeSettingNumberOfPrograms, AfterSettingMaxMemory);
                
                // Program_StartUp has raw values 0..3 taken from PGM_Startup, and its labels are
                // computed just below.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Program_StartUp.ToString(),
                    rw_DisplayName =        Resources.rsStartup,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "",
                    rw_Index =              11,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.PGM_Startup
                };
                // The span from 1 to 4 in steps of 1 gives four values, one for each raw index
                // 0..3.
                parmData.rw_DisplayValues = CreateItemsList(1, 4, 1, parmData.rw_Max, false);
                base.AddParameterSettings(parmData, parmList);
                
                // program_switch_mode has raw values 0..2, which index m_SwitchModeLst. The labels
                // are set in the initializer after rw_Value, and order inside an initializer does
                // not matter for the result.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.program_switch_mode.ToString(),
                    rw_DisplayName =        Resources.rsToggleSwitch,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                2,
                    rw_Units =              "",
                    rw_Index =              12,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Switch_Mode,
                    rw_DisplayValues =      m_SwitchModeLst
                };
                base.AddParameterSettings(parmData, parmList);
                
                // By list position, the three labels None, Tones and Voice prompts match raw 0, 1
                // and 2, so rw_Max 2 is the list length minus one. Warning_Prompt_Mode and
                // VC_prompt_mode build an identical list of their own.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.paramProgUI_Mode.ToString(),
                    rw_DisplayName =        Resources.rsProgramPromptMode,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                2,
                    rw_Units =              "",
                    rw_Index =              13,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Program_Prompt_Mode,
                    rw_DisplayValues =      new List<string>() { Resources.rsNone, Resources.rsTones, Resources.rsVoicePrompts }
                };
                // Program_Prompt_Mode is added with no extra handlers, as are both other
                // prompt-mode entries.
                base.AddParameterSettings(parmData, parmList);
                
                // paramBatUI_Mode reads Warning_Prompt_Mode and uses the same 0..2 mapping to
                // None, Tones and Voice prompts as the entry above.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.paramBatUI_Mode.ToString(),
                    rw_DisplayName =        Resources.rsWarningPromptMode,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                2,
                    rw_Units =              "",
                    rw_Index =              14,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Warning_Prompt_Mode,
                    rw_DisplayValues =      new List<string>() { Resources.rsNone, Resources.rsTones, Resources.rsVoicePrompts }
                };
                base.AddParameterSettings(parmData, parmList);
                
                // Tone_Frequency is the second entry built hidden and disabled. It still takes
                // index 15, so Tone_Level keeps index 16.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Tone_Frequency.ToString(),
                    rw_DisplayName =        Resources.rsToneFrequency,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "Hz",
                    rw_Index =              15,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Tone_Frequency,
                    rw_DisplayValues =      m_Tone_FrequencyLst,
                    rw_IsEnabled =          false,
                    rw_IsVisible =          false
                };
                base.AddParameterSettings(parmData, parmList);
                
                // Tone_Level has raw values 0..3, which index m_Tone_LevelLst, with units written
                // as dB/dBSPL.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.Tone_Level.ToString(),
                    rw_DisplayName =        Resources.rsToneLevel,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "dB/dBSPL",
                    rw_Index =              16,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.Tone_Level,
                    rw_DisplayValues =      m_Tone_LevelLst
                };
                base.AddParameterSettings(parmData, parmList);
                
                // The value comes from GetExternalVC applied to VC_Enable, not from a direct cast
                // of the field. By list position, raw 0 shows Off and raw 1 shows On.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.ExternalVC.ToString(),
                    rw_DisplayName =        Resources.rsExternalVolumeControlAbbrev,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                1,
                    rw_Units =              "",
                    rw_Index =              17,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value =              (UInt16)GetExternalVC(m_ParamConfig_Struct.VC_Enable)
                };
                // AfterSettingExternalVC is attached in the sixth slot, so it follows this entry's
                // settings the same way AfterSettingAutoTcoil does for AutoTelecoil.
                base.AddParameterSettings(parmData, parmList, null, null, null, AfterSettingExternalVC); 

                // VC_Range reads VC_Analog_Range, and its five raw values 0..4 index
                // m_VC_RangeLst.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VC_Range.ToString(),
                    rw_DisplayName =        Resources.rsVolumeControlRangeAbbrev, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                4,
                    rw_Units =              "dB",
                    rw_Index =              18,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_VC_RangeLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_Analog_Range
                };
                // AfterSettingVCRange fills the sixth slot for this entry.
                base.AddParameterSettings(parmData, parmList, null, null, null, AfterSettingVCRange); 
                
                // Raw values 0..5 index the six literal labels "5" through "30", so the label
                // equals (raw + 1) * 5. The VCStartPos range below uses the same formula.
                parmData = new TLib_ParameterData
                {
                    rw_Name =                TParamName.VC_DigitalNumSteps.ToString(),
                    rw_DisplayName =         Resources.rsVCDigitalNumSteps, 
                    m_TestValues =           new List<UInt16>() { 0 },
                    rw_Min =                 0,
                    rw_Max =                 5,
                    rw_Units =               "",
                    rw_Index =               19,
                    m_ShipValues =           new List<UInt16>() { 0 },
                    rw_ParameterType =       TParamType.dtypeDiscreet,
                    rw_DisplayValues =       new List<string>() { "5", "10", "15", "20", "25", "30" },
                    rw_Value =               (UInt16)m_ParamConfig_Struct.VC_Digital_Numsteps
                };
                // AfterSettingVCNumSteps fills the sixth slot for this entry.
                base.AddParameterSettings(parmData, parmList, null, null, null, AfterSettingVCNumSteps); 
                
                // rw_Max is computed once here from VC_Digital_Numsteps as the struct holds it at
                // build time. For example, raw 2 gives (2 + 1) * 5 = 15 and raw 5 gives 30,
                // matching the step-count label chosen above.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VCStartPos.ToString(),
                    rw_DisplayName =        Resources.rsVolumeControlStartPosition,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                (UInt16)((m_ParamConfig_Struct.VC_Digital_Numsteps + 1) * 5),
                    rw_Units =              "",
                    rw_Index =              20,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_Digital_Startup
                };
                // The span from 0 to rw_Max in steps of 1 holds rw_Max + 1 values, for example 16
                // values for raw 0..15 when rw_Max is 15. This is the only CreateItemsList call
                // whose last argument is true.
                parmData.rw_DisplayValues = CreateItemsList(0, parmData.rw_Max, 1, parmData.rw_Max, true);
                parmData.rw_Direction = TParamDirection.increasingDirection;
                // increasingDirection is set after the initializer and before the entry is added,
                // so the entry is added with it.
                base.AddParameterSettings(parmData, parmList); 
                
                // Raw values 0..5 index the literal labels "1" through "6", with units in dB.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VC_DigitalStepSize.ToString(),
                    rw_DisplayName =        Resources.rsVCDigitalStepSize, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                5,
                    rw_Units =              "dB",
                    rw_Index =              21,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      new List<string>() { "1", "2", "3", "4", "5", "6" },
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_Digital_Stepsize
                };
                base.AddParameterSettings(parmData, parmList);  
                
                // VC_Mode has raw values 0..3, which index m_VCModeLst.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VC_Mode.ToString(),
                    rw_DisplayName =        Resources.rsVolumeControlType,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                3,
                    rw_Units =              "",
                    rw_Index =              22,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_DisplayValues =      m_VCModeLst,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_Mode
                };
                base.AddParameterSettings(parmData, parmList);   
                
                // VC_Pos has raw values 0..31 with no display list. Its range is fixed here and
                // does not follow the digital step count the way VCStartPos does.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VC_Pos.ToString(),
                    rw_DisplayName =        Resources.rsVolumeControlPositionAbbrev, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                31,
                    rw_Units =              "",
                    rw_Index =              23,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_pos
                };
                base.AddParameterSettings(parmData, parmList);  
                
                // VC_prompt_mode is the third entry with the None, Tones and Voice prompts labels
                // for raw 0..2.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.VC_prompt_mode.ToString(),
                    rw_DisplayName =        Resources.rsVCPromptMode,
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                2,
                    rw_Units =              "",
                    rw_Index =              24,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.VC_Prompt_Mode,
                    rw_DisplayValues =      new List<string>() { Resources.rsNone, Resources.rsTones, Resources.rsVoicePrompts}
                };
                base.AddParameterSettings(parmData, parmList); 
                
                // The firmware version entries are ReadOnly with rw_Max 0. rw_Value is still
                // copied from the struct field.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.AlgVer_Major.ToString(),
                    rw_DisplayName =        Resources.rsFirmwareMajorVersion, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                0,
                    rw_Units =              "",
                    rw_Index =              25,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Permission =         TParamPermissions.ReadOnly,
                    rw_Value =               (UInt16)m_ParamConfig_Struct.AlgVer_Major
                };
                base.AddParameterSettings(parmData, parmList); 
                
                // AlgVer_Minor is built with the same read-only shape as AlgVer_Major, at the next
                // index.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.AlgVer_Minor.ToString(),
                    rw_DisplayName =        Resources.rsFirmwareMinorVersion, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                0,
                    rw_Units =              "",
                    rw_Index =              26,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Permission =         TParamPermissions.ReadOnly,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.AlgVer_Minor
                };
                base.AddParameterSettings(parmData, parmList); 
                
                // MANF_ID stays writable with raw range 0..255, and its test and ship values are
                // 14 instead of 0.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_ID.ToString(),
                    rw_DisplayName =        Resources.rsManufacturerID, 
                    m_TestValues =          new List<UInt16>() { 14 },
                    rw_Min =                0,
                    rw_Max =                255,
                    rw_Units =              "",
                    rw_Index =              27,
                    m_ShipValues =          new List<UInt16>() { 14 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_ID
                };
                // AfterSettingManf_ID fills the sixth slot, making this the last entry in the list
                // with an extra handler.
                base.AddParameterSettings(parmData, parmList, null, null, null, AfterSettingManf_ID); 
                 
                // PlatformID is ReadOnly with rw_Max 0, and its test and ship values are 23.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.PlatformID.ToString(),
                    rw_DisplayName =        Resources.rsCircuitID, 
                    m_TestValues =          new List<UInt16>() { 23 },
                    rw_Min =                0,
                    rw_Max =                0,
                    rw_Units =              "",
                    rw_Index =              28,
                    m_ShipValues =          new List<UInt16>() { 23 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Permission =         TParamPermissions.ReadOnly,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.PlatformID
                };
                base.AddParameterSettings(parmData, parmList);
                
                // reserved1 is ReadOnly with rw_Max 0 and is shown under the reserved display
                // name.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.reserved1.ToString(),
                    rw_DisplayName =        Resources.rsReserved, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                0,
                    rw_Units =              "",
                    rw_Index =              29,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Permission =         TParamPermissions.ReadOnly,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.reserved1
                };
                base.AddParameterSettings(parmData, parmList);
                
                // The struct field reserved2 appears under the checksum display name. It is
                // ReadOnly with rw_Max 0, like the entries above it.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.reserved2.ToString(),
                    rw_DisplayName =        Resources.rsChecksum, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                0,
                    rw_Units =              "",
                    rw_Index =              30,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Permission =         TParamPermissions.ReadOnly,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.reserved2
                };
                base.AddParameterSettings(parmData, parmList);
                
                // The struct field test appears under the access-flag display name. It stays
                // writable, with raw values up to 29300.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.test.ToString(),
                    rw_DisplayName =        Resources.rsAccessFlag, 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                29300,
                    rw_Units =              "",
                    rw_Index =              31,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.test
                };
                base.AddParameterSettings(parmData, parmList);
                
                // The ten MANF_reserve entries differ only in field, index (32 through 41) and
                // display suffix. Each takes the full UInt16 range 0..65535 and stays writable.
                // The display name is the resource text followed by a space and the number.
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_1.ToString(),
                    rw_DisplayName =        string.Format("{0} 1", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              32,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_1
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_2.ToString(),
                    rw_DisplayName =        string.Format("{0} 2", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              33,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_2
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_3.ToString(),
                    rw_DisplayName =        string.Format("{0} 3", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              34,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_3
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_4.ToString(),
                    rw_DisplayName =        string.Format("{0} 4", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              35,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_4
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_5.ToString(),
                    rw_DisplayName =        string.Format("{0} 5", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              36,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_5
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_6.ToString(),
                    rw_DisplayName =        string.Format("{0} 6", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              37,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_6
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_7.ToString(),
                    rw_DisplayName =        string.Format("{0} 7", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              38,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_7
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_8.ToString(),
                    rw_DisplayName =        string.Format("{0} 8", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              39,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_8
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_9.ToString(),
                    rw_DisplayName =        string.Format("{0} 9", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              40,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_9
                };
                base.AddParameterSettings(parmData, parmList);
                
                parmData = new TLib_ParameterData
                {
                    rw_Name =               TParamName.MANF_reserve_10.ToString(),
                    rw_DisplayName =        string.Format("{0} 10", Resources.rsManufacturerReserve), 
                    m_TestValues =          new List<UInt16>() { 0 },
                    rw_Min =                0,
                    rw_Max =                65535,
                    rw_Units =              "",
                    rw_Index =              41,
                    m_ShipValues =          new List<UInt16>() { 0 },
                    rw_ParameterType =      TParamType.dtypeDiscreet,
                    rw_Value =              (UInt16)m_ParamConfig_Struct.MANF_reserve_10
                };
                // MANF_reserve_10 at index 41 is the last entry, so a complete list holds 42
                // entries with indexes 0 through 41, each used once.
                base.AddParameterSettings(parmData, parmList);
                
                // This is reached only after every AddParameterSettings call has returned without
                // throwing.
                return parmList;
            }
            catch (Exception ex)
            {
                // The exception is logged under the method's qualified name to the named log file.
                // It is not rethrown.
                TAppLog.LogException("TAudion8.SetConfigParameters", ex, "JALTENIX.Log.txt");
                // Returning null discards any entries already added to parmList, so callers have
                // to check for null before using the result.
                return null;
            }
        }        
        #endregion           
        
	}

}
