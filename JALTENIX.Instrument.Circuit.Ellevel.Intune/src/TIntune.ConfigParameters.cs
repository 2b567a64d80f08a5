/*
 * Builds the TIntune configuration parameter list from the fields of m_ParamConfig_Struct, with
 * one TLib_ParameterData per setting. SetConfigParameters first calls Lib_GetConfig. It then fills
 * in each entry's name, display name, range, units, index, test and ship values and current value,
 * and passes the entry with Params to AddParameterSettings. Entries that need extra work get hook
 * methods or getter methods in the trailing arguments. Indexes run from 0 to 33 in the order the
 * entries are built. Any exception is logged, and the method returns null instead of a partly
 * built list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune : TEllevelBase
    {
        #region Private methods
        /// <summary>
        /// Creates a new TParameterList on every call. The single Data variable is pointed at a new
        /// TLib_ParameterData before each setting is filled, so no two AddParameterSettings calls
        /// receive the same object and earlier entries are not overwritten by later assignments.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // One try block covers all 34 entries. If building, say, the twentieth entry throws,
            // the entries already added to Params are dropped along with it, and the caller sees
            // only null.
            try
            {
                TParameterList Params = new TParameterList();
                TLib_ParameterData Data;

                // Runs before any field of m_ParamConfig_Struct is read below, so every rw_Value
                // in this method is taken after this call has completed.
                Lib_GetConfig();

                // Number of programs
                Data = new TLib_ParameterData();
                // The stored name is the enum member's own name, for example "number_of_programs".
                // Each entry in this method gets its rw_Name the same way, so renaming an enum
                // member changes the parameter's name string.
                Data.rw_Name = TParamName.number_of_programs.ToString();
                Data.rw_DisplayName = Resources.rsNumberOfPrograms;
                // With 8 memories supported, the test value, ship value and rw_Max are all 7. The
                // range 0..7 covers 8 programs counted from zero.
                Data.m_TestValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) };
                Data.rw_Min = 0;
                // The subtraction is cast to ushort, so this entry relies on
                // m_MaxMemoriesSupported being at least 1 to give a range whose top is one less
                // than the supported count.
                Data.rw_Max = (ushort)(m_MaxMemoriesSupported - 1);
                Data.rw_Units = "";
                Data.rw_Index = 0;
                Data.rw_LinkingType = TParamLinkType.NotLinked;
                Data.m_ShipValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) };
                // CreateItemsList receives start 1, end m_MaxMemoriesSupported, step 1 and bound
                // rw_Max. Its labels therefore begin at 1, while the stored values begin at 0.
                Data.rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, Data.rw_Max);
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                // This parameter is used to determine the number of memories read in Lib_GetAllMemoryConfigs
                // It must read in any values ahead of time to avoid problems whereby the memory count
                // is read as zero during TParameter.ProcessDevConfig (when TEllevelBase.AddParameterSettings
                // executes with m_ProcessDevConfig = true)
                Data.rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs);

                // In simulation, before the session parameters have been loaded, the value just
                // computed is written back into the struct. Later reads of number_of_programs then
                // see the same count as this parameter. It must run before AddParameterSettings,
                // which is where the memory count is used during ProcessDevConfig.
                if ((m_ProgIntfaceType == TProgInterfaceType.Simulation) && (m_SessionConfigParametersLoaded == false))
                    m_ParamConfig_Struct.number_of_programs = (Int16)Data.rw_Value;

                // This entry and ExternalVC are the only ones given both a before hook and an
                // after hook. The call comes after the simulation write-back above, so
                // AddParameterSettings sees the struct and the parameter holding the same program
                // count.
                AddParameterSettings(Data, Params, null, null, BeforeSettingNumberOfPrograms, AfterSettingMaxMemory);
                
                // Switch Mode
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.program_switch_mode.ToString();
                Data.rw_DisplayName = Resources.rsToggleSwitch;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 1;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                // Switch_Mode is cast to ushort and allowed only 0 or 1. The labels for those two
                // values come from m_SwitchModeLst, not from the Off/On pair used by the toggles
                // further down.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Switch_Mode;
                Data.rw_DisplayValues = m_SwitchModeLst;
                AddParameterSettings(Data, Params);

                // Extern Volume Control Enable
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.ExternalVC.ToString();
                Data.rw_DisplayName = Resources.rsExternalVolumeControlAbbrev;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 2;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn };
                // The on/off state is not stored directly. GetExternalVC derives it from VC_MAP,
                // and the result indexes the Off/On list: 0 is Off and 1 is On.
                Data.rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_MAP);
                // BeforeSettingExternalVC and AfterSettingExternalVC are attached here because the
                // shown value is derived from VC_MAP and does not map one-to-one to a struct
                // field.
                AddParameterSettings(Data, Params, null, null, BeforeSettingExternalVC, AfterSettingExternalVC);

                // Volume Control Range
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.VC_Range.ToString();
                Data.rw_DisplayName = Resources.rsVolumeControlRangeAbbrev;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // A range of 0..4 allows five settings, labelled in dB by m_VC_RangeLst. The test
                // and ship value is the lowest setting, 0.
                Data.rw_Max = 4;
                Data.rw_Units = "dB";
                Data.rw_Index = 3;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_VC_RangeLst;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.VC_Range;
                AddParameterSettings(Data, Params);

                // Volume Control Volume Position
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.VC_Pos.ToString();
                Data.rw_DisplayName = Resources.rsVolumeControlPositionAbbrev;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // The position runs from 0 to 31, which is 32 steps. No display list is assigned,
                // so rw_DisplayValues keeps whatever TLib_ParameterData starts with.
                Data.rw_Max = 31;
                Data.rw_Units = "";
                Data.rw_Index = 4;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.VC_pos;
                AddParameterSettings(Data, Params);

                // Directional Mic Spacing
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Dir_Spacing.ToString();
                Data.rw_DisplayName = Resources.rsMicrophoneSpacingAbbrev;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 7;
                Data.rw_Units = "";
                Data.rw_Index = 5;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_Dir_SpacingLst;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Dir_Spacing;
                // GetDirSpacing goes in the fourth argument, with no before or after hook. Mic_Cal
                // and Cal_Input below use the same shape, each with its own getter.
                AddParameterSettings(Data, Params, null, GetDirSpacing);

                // Microphone Calibration
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Mic_Cal.ToString();
                Data.rw_DisplayName = Resources.rsMicrophoneCalibration;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 31;
                Data.rw_Units = "dB";
                Data.rw_Index = 6;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                // The labels start at 0 and step by -0.1 down to -3.1. That gives 32 labels for
                // the values 0..31: value 0 shows 0 dB, value 10 shows -1.0 dB and value 31 shows
                // -3.1 dB.
                Data.rw_DisplayValues = CreateItemsList(0, -3.1, -0.1, Data.rw_Max);
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Mic_Cal;
                AddParameterSettings(Data, Params, null, GetMicCal);

                // Calibration Input
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Cal_Input.ToString();
                Data.rw_DisplayName = Resources.rsCalibrationInput;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 7;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_Cal_InputLst;
                // Cal_Input takes one of two values, labelled by m_Cal_InputLst. GetCalInput is
                // passed in the same argument position as GetDirSpacing and GetMicCal.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Cal_Input;
                AddParameterSettings(Data, Params, null, GetCalInput);

                // POD
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.PowerOnDelay.ToString();
                Data.rw_DisplayName = Resources.rsPowerOnDelay;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // Power-on delay has four settings, 0..3, in seconds. Their labels come from
                // m_PODLst and the default is 0.
                Data.rw_Max = 3;
                Data.rw_Units = "sec";
                Data.rw_Index = 8;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_PODLst;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.POD;
                AddParameterSettings(Data, Params);

                // POL
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.PowerOnLevel.ToString();
                Data.rw_DisplayName = Resources.rsPowerOnLevel;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // Power-on level also has four settings, 0..3, in dB, labelled by m_POLLst. It has
                // the same shape as the delay entry above but uses a separate list.
                Data.rw_Max = 3;
                Data.rw_Units = "dB";
                Data.rw_Index = 9;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_POLLst;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.POL;
                AddParameterSettings(Data, Params);

                // Manufacturer ID
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_ID.ToString();
                Data.rw_DisplayName = Resources.rsManufacturerID;
                // The test and ship value is 14 rather than 0, and the range is a full byte,
                // 0..255. No display list is set, so the number itself is what is edited.
                Data.m_TestValues = new List<ushort>() { 14 };
                Data.rw_Min = 0;
                Data.rw_Max = 255;
                Data.rw_Units = "";
                Data.rw_Index = 10;
                Data.m_ShipValues = new List<ushort>() { 14 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_ID;
                // Only an after hook, AfterSettingManf_ID, is attached. The three earlier argument
                // slots are null.
                AddParameterSettings(Data, Params, null, null, null, AfterSettingManf_ID);

                // Output Mode
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Out_Mode.ToString();
                Data.rw_DisplayName = Resources.rsOutputMode;
                // Unlike the other on/off entries, Out_Mode has a test and ship value of 1, which
                // the Off/On list shows as On.
                Data.m_TestValues = new List<ushort>() { 1 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 11;
                Data.m_ShipValues = new List<ushort>() { 1 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn };
                // OutMode is cast straight to ushort. A struct value outside 0..1 would be carried
                // into rw_Value unchanged, because nothing here clamps it.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.OutMode;
                AddParameterSettings(Data, Params);

                // Switch Tone
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Switch_Tone.ToString();
                Data.rw_DisplayName = Resources.rsSwitchTone;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 12;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn };
                // Switch_Tone uses the same Off/On label pair as ExternalVC and Out_Mode, with 0
                // as its default.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Switch_Tone;
                AddParameterSettings(Data, Params);

                // Low Battery Warning
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Low_Batt_Warning.ToString();
                Data.rw_DisplayName = Resources.rsLowBatteryWarning;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 13;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                // This toggle has the same 0..1 range as Switch_Tone but no display list, so it
                // keeps the TLib_ParameterData default labels.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Low_Batt_Warning;
                AddParameterSettings(Data, Params);

                // Tone Frequency
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Tone_Frequency.ToString();
                Data.rw_DisplayName = Resources.rsToneFrequency;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 3;
                Data.rw_Units = "Hz";
                Data.rw_Index = 14;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_Tone_FrequencyLst;
                // Tone frequency has four settings, 0..3, whose Hz labels come from
                // m_Tone_FrequencyLst.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Tone_Frequency;
                AddParameterSettings(Data, Params);

                // Tone Level
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.Tone_Level.ToString();
                Data.rw_DisplayName = Resources.rsToneLevel;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 3;
                // The units string joins two unit names with a slash. The labels for the four
                // levels come from m_Tone_LevelLst.
                Data.rw_Units = "dB/dBSPL";
                Data.rw_Index = 15;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_DisplayValues = m_Tone_LevelLst;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.Tone_Level;
                AddParameterSettings(Data, Params);

                // AutoTelecoil Enable
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.AutoTelecoil.ToString();
                Data.rw_DisplayName = Resources.rsAutoTelecoil;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 1;
                Data.rw_Units = "";
                Data.rw_Index = 16;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.ATC;
                // AutoTelecoil has only an after hook, AfterSettingAutoTcoil, which follows the
                // same pattern as MANF_ID.
                AddParameterSettings(Data, Params, null, null, null, AfterSettingAutoTcoil);

                // Major firmware version
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.AlgVer_Major.ToString();
                Data.rw_DisplayName = Resources.rsFirmwareMajorVersion;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // For the read-only entries from here through reserved4, rw_Max is 0, so the
                // declared range holds a single value. rw_Value, however, is whatever the struct
                // field contains after Lib_GetConfig.
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 17;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                // ReadOnly permission is set on six entries: the two firmware version fields and
                // reserved1 to reserved4. It is set on no other entry.
                Data.rw_Permission = TParamPermissions.ReadOnly;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Major;
                AddParameterSettings(Data, Params);

                // Minor firmware version
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.AlgVer_Minor.ToString();
                Data.rw_DisplayName = Resources.rsFirmwareMinorVersion;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 18;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Permission = TParamPermissions.ReadOnly;
                // The minor version is read the same way as the major version: the AlgVer_Minor
                // struct field is cast to ushort.
                Data.rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Minor;
                AddParameterSettings(Data, Params);

                // Reserved 1
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.reserved1.ToString();
                Data.rw_DisplayName = Resources.rsReserved;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 19;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Permission = TParamPermissions.ReadOnly;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.reserved1;
                AddParameterSettings(Data, Params);

                // Checksum 1
                Data = new TLib_ParameterData();
                // The rw_Name is reserved2, while the display name is rsChecksum. Because display
                // names repeat (two rsReserved and two rsChecksum entries), only rw_Name and
                // rw_Index tell these four entries apart.
                Data.rw_Name = TParamName.reserved2.ToString();
                Data.rw_DisplayName = Resources.rsChecksum;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 20;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Permission = TParamPermissions.ReadOnly;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.reserved2;
                AddParameterSettings(Data, Params);

                // Reserved 2
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.reserved3.ToString();
                Data.rw_DisplayName = Resources.rsReserved;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 21;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Permission = TParamPermissions.ReadOnly;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.reserved3;
                AddParameterSettings(Data, Params);

                // Checksum 2
                Data = new TLib_ParameterData();
                // reserved4 pairs with reserved2 in the same way, named reserved4 and shown under
                // rsChecksum at index 22.
                Data.rw_Name = TParamName.reserved4.ToString();
                Data.rw_DisplayName = Resources.rsChecksum;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 0;
                Data.rw_Units = "";
                Data.rw_Index = 22;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Permission = TParamPermissions.ReadOnly;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.reserved4;
                AddParameterSettings(Data, Params);

                // Test flag
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.test.ToString();
                Data.rw_DisplayName = Resources.rsAccessFlag;
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // The range is 0..29300 with a default of 0. Unlike the reserved entries above,
                // this one has no ReadOnly permission and no hook.
                Data.rw_Max = 29300;
                Data.rw_Units = "";
                Data.rw_Index = 23;
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.test;
                AddParameterSettings(Data, Params);


                // Manufacturer reserved 1
                int index = 1;
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_1.ToString();
                // The display name is the resource text followed by a space and the entry number,
                // for example "<rsManufacturerReserve> 1". The number is written into each format
                // string, not taken from index.
                Data.rw_DisplayName = String.Format("{0} 1", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                // 65535 is the largest ushort value, so each manufacturer reserve accepts any
                // 16-bit value.
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                // The order of these blocks decides their indexes. Moving or deleting one shifts
                // every later reserve's index by one.
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_1;
                // Every one of the ten manufacturer reserve entries gets AfterSettingScratch as
                // its after hook, with no before hook and no getter.
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 2
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_2.ToString();
                Data.rw_DisplayName = String.Format("{0} 2", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_2;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 3
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_3.ToString();
                Data.rw_DisplayName = String.Format("{0} 3", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_3;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 4
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_4.ToString();
                Data.rw_DisplayName = String.Format("{0} 4", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_4;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 5
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_5.ToString();
                Data.rw_DisplayName = String.Format("{0} 5", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_5;
                // Reserve 5 takes index 28, because index is 5 when it is read and then goes up to
                // 6.
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 6
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_6.ToString();
                Data.rw_DisplayName = String.Format("{0} 6", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_6;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 7
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_7.ToString();
                Data.rw_DisplayName = String.Format("{0} 7", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_7;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 8
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_8.ToString();
                Data.rw_DisplayName = String.Format("{0} 8", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_8;
                // Reserve 8 takes index 31.
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 9
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_9.ToString();
                Data.rw_DisplayName = String.Format("{0} 9", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_9;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // Manufacturer reserved 10
                Data = new TLib_ParameterData();
                Data.rw_Name = TParamName.MANF_reserve_10.ToString();
                Data.rw_DisplayName = String.Format("{0} 10", Resources.rsManufacturerReserve);
                Data.m_TestValues = new List<ushort>() { 0 };
                Data.rw_Min = 0;
                Data.rw_Max = 65535;
                Data.rw_Units = "";
                // The last increment leaves index at 11. That value is not used again, and this
                // entry's rw_Index is 10 + 23 = 33.
                Data.rw_Index = (ushort)(index++ + 23);
                Data.m_ShipValues = new List<ushort>() { 0 };
                Data.rw_ParameterType = TParamType.dtypeDiscreet;
                Data.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_10;
                AddParameterSettings(Data, Params, null, null, null, AfterSettingScratch);

                // At this point Params has been handed all 34 entries, in index order from 0 to
                // 33.
                return Params;
            }
            catch (Exception ex)
            {
                // The exception is logged under the method's qualified name to JALTENIX.Log.txt
                // and is not rethrown.
                JALTENIX.App.Logging.TAppLog.LogException("TIntune.SetConfigParameters", ex, "JALTENIX.Log.txt");
                // Callers must check for null, because any failure above ends here instead of
                // returning an empty or partial list.
                return null;
            }
        }
        #endregion
    }
}
