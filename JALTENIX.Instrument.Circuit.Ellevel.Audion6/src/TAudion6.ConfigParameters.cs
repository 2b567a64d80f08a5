/*
 * Builds the list of device configuration settings for the Audion 6 circuit, twenty entries with
 * rw_Index 0 through 19 plus one memory parameter. Each entry gets its name and label, a value
 * range, test and ship values and, in most cases, display strings. Its current value comes from
 * m_ParamConfig_Struct after Lib_GetConfig has run. Every entry goes through AddParameterSettings,
 * which may attach a getter, a precondition or a postcondition handler. Some settings depend on
 * others, so the order matters: VCStartPos takes its range from VC_DigitalNumSteps, and
 * number_of_programs can write back into the struct.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
  /// <summary>
  /// The Audion 6 Circuit Transport Layer and Access Layer.
  /// </summary>
  public partial class TAudion6 : TEllevelBase
  {
    #region Set Config Parameters
    /// <summary>
    /// Returns the filled TParameterList, or null if any step throws. a_ProductStyleInfo is not
    /// read in this method.
    /// </summary>
    private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
    {
      try
      {
        // Entries are appended in rw_Index order, so list position and rw_Index agree for the
        // config entries.
        TParameterList paramList = new TParameterList();
        TLib_ParameterData _Parameter = new TLib_ParameterData();
        // Runs before any field of m_ParamConfig_Struct is read below, so every rw_Value reflects
        // the state after this call.
        Lib_GetConfig();
        // AddParameterSettings takes four handler slots after the list: the second is an
        // OnGetHandler, the third an OnPreConditionHandler and the fourth an
        // OnPostConditionHandler. Entries passing null in a slot get no handler of that kind.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.AutoTelecoil.ToString(), rw_DisplayName = Resources.rsAutoTelecoil, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 0, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_Value = (UInt16)m_ParamConfig_Struct.Auto_Telecoil_Enable };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        // Unlike Auto Telecoil, this entry registers GetCalInput as its getter, so reading it goes
        // through that method rather than only the stored value.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Cal_Input.ToString(), rw_DisplayName = Resources.rsCalibrationInput, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 1, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_Cal_InputLst, rw_Value = (UInt16)m_ParamConfig_Struct.Cal_Input };
        AddParameterSettings(_Parameter, paramList, null, new TParameter.OnGetHandler(this.GetCalInput), null, null);

        // The range 0 to 7 gives eight positions, which must match the entries in
        // m_Dir_SpacingLst; GetDirSpacing serves reads.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Dir_Spacing.ToString(), rw_DisplayName = Resources.rsMicrophoneSpacingAbbrev, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)7, rw_Units = "", rw_Index = 2, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_Dir_SpacingLst, rw_Value = (UInt16)m_ParamConfig_Struct.Dir_Spacing };
        AddParameterSettings(_Parameter, paramList, null, new TParameter.OnGetHandler(this.GetDirSpacing), null, null);


        // Low Battery Warning
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Low_Batt_Warning.ToString(), rw_DisplayName = Resources.rsLowBatteryWarning, m_TestValues = new List<UInt16> { 1 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 3, m_ShipValues = new List<UInt16> { 1 }, rw_ParameterType = TParamType.ptSetting };
        // Index 0 shows Off and index 1 shows On. The test and ship values of 1 make this warning
        // default to On, unlike most entries here.
        _Parameter.rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn };
        _Parameter.rw_Value = (UInt16)m_ParamConfig_Struct.Low_Battery_Warning;
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Mic_Cal.ToString(), rw_DisplayName = Resources.rsMicrophoneCalibration, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)31, rw_Units = "dB", rw_Index = 4, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_Value = (UInt16)m_ParamConfig_Struct.Mic_Cal };
        // The labels run from 0.0 down to -3.1 in steps of -0.1, which is 32 values, one for each
        // index 0 to 31. For example, stored value 5 shows as -0.5.
        _Parameter.rw_DisplayValues = CreateItemsList(0.0, -3.1, -0.1, _Parameter.rw_Max);
        AddParameterSettings(_Parameter, paramList, null, new TParameter.OnGetHandler(this.GetMicCal), null, null);

        // The range is zero-based: with m_MaxMemoriesSupported = 4, rw_Max is 3, and both the test
        // and ship values are 3.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.number_of_programs.ToString(), rw_DisplayName = Resources.rsNumberOfPrograms, m_TestValues = new List<UInt16> { (UInt16)(m_MaxMemoriesSupported - 1) }, rw_Min = (UInt16)0, rw_Max = (UInt16)(m_MaxMemoriesSupported - 1), rw_Units = "", rw_Index = 5, rw_LinkingType = TParamLinkType.gtProgram, m_ShipValues = new List<UInt16> { (UInt16)(m_MaxMemoriesSupported - 1) } };
        // Labels run from 1 to m_MaxMemoriesSupported, so index 0 shows "1". With 4 memories,
        // index 3 shows "4" programs.
        _Parameter.rw_DisplayValues = CreateItemsList(1.0, (Double)m_MaxMemoriesSupported, 1.0, _Parameter.rw_Max);
        _Parameter.rw_ParameterType = TParamType.ptSetting;
        // The value is converted through GetMaxMemory rather than cast directly, unlike the other
        // entries.
        _Parameter.rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs);
        // This applies only under the Noah3 interface and only while session config parameters
        // have not yet been loaded. In that case the converted value is written back into the
        // struct, so the struct and the parameter start out in agreement.
        if ((m_ProgIntfaceType == TProgInterfaceType.Noah3) && (m_SessionConfigParametersLoaded == false))
        {
          m_ParamConfig_Struct.number_of_programs = (short)_Parameter.rw_Value;
        }
        // This is the only entry with both a precondition and a postcondition handler, so changes
        // to the program count are checked before and handled after they are set.
        AddParameterSettings(_Parameter, paramList, null, null, new TParameter.OnPreConditionHandler(BeforeSettingNumberOfPrograms), new TParameter.OnPostConditionHandler(AfterSettingMaxMemory));

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Out_Mode.ToString(), rw_DisplayName = Resources.rsOutputMode, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 6, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn }, rw_Value = (UInt16)m_ParamConfig_Struct.Output_Mode };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        // Four positions, 0 to 3, shown through m_PODLst in seconds. Power-on level below works
        // the same way with m_POLLst in dB.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.PowerOnDelay.ToString(), rw_DisplayName = Resources.rsPowerOnDelay, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)3, rw_Units = "sec", rw_Index = 7, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_PODLst, rw_Value = (UInt16)m_ParamConfig_Struct.Power_On_Delay };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.PowerOnLevel.ToString(), rw_DisplayName = Resources.rsPowerOnLevel, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)3, rw_Units = "dB", rw_Index = 8, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_POLLst, rw_Value = (UInt16)m_ParamConfig_Struct.Power_On_Level };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Switch_Tone.ToString(), rw_DisplayName = Resources.rsSwitchTone, m_TestValues = new List<UInt16> { 1 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 9, m_ShipValues = new List<UInt16> { 1 }, rw_ParameterType = TParamType.ptSetting };
        _Parameter.rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn };
        _Parameter.rw_Value = (UInt16)m_ParamConfig_Struct.Program_Beep_Enable;
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Program_StartUp.ToString(), rw_DisplayName = Resources.rsStartup, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)3, rw_Units = "", rw_Index = 10, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_Value = (UInt16)m_ParamConfig_Struct.Program_StartUp };
        // Indices 0 to 3 show as programs 1 to 4.
        _Parameter.rw_DisplayValues = CreateItemsList(1.0, 4.0, 1.0, _Parameter.rw_Max);
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        // Three positions, 0 to 2, labelled from m_SwitchModeLst.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.program_switch_mode.ToString(), rw_DisplayName = Resources.rsToggleSwitch, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)2, rw_Units = "", rw_Index = 11, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_Value = (UInt16)m_ParamConfig_Struct.Switch_Mode, rw_DisplayValues = m_SwitchModeLst };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);


        // Tone frequency and tone level each have four positions and default to index 1 for both
        // test and ship values.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Tone_Frequency.ToString(), rw_DisplayName = Resources.rsToneFrequency, m_TestValues = new List<UInt16> { 1 }, rw_Min = (UInt16)0, rw_Max = (UInt16)3, rw_Units = "Hz", rw_Index = 12, m_ShipValues = new List<UInt16> { 1 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_Tone_FrequencyLst, rw_Value = (UInt16)m_ParamConfig_Struct.Tone_Frequency };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.Tone_Level.ToString(), rw_DisplayName = Resources.rsToneLevel, m_TestValues = new List<UInt16> { 1 }, rw_Min = (UInt16)0, rw_Max = (UInt16)3, rw_Units = "dB/dBSPL", rw_Index = 13, m_ShipValues = new List<UInt16> { 1 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_Tone_LevelLst, rw_Value = (UInt16)m_ParamConfig_Struct.Tone_Level };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.VC_Range.ToString(), rw_DisplayName = Resources.rsVolumeControlRangeAbbrev, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)4, rw_Units = "dB", rw_Index = 14, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_VC_RangeLst, rw_Value = (UInt16)m_ParamConfig_Struct.VC_AnalogRange };
        // AfterSettingVCRange runs after this value changes.
        AddParameterSettings(_Parameter, paramList, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingVCRange));

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.ExternalVC.ToString(), rw_DisplayName = Resources.rsExternalVolumeControlAbbrev, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)1, rw_Units = "", rw_Index = 15, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting };
        _Parameter.rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn };
        // The value is converted from VC_Enable through GetExternalVC, and AfterSettingExternalVC
        // runs after each change.
        _Parameter.rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_Enable);
        AddParameterSettings(_Parameter, paramList, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingExternalVC));

        _Parameter = new TLib_ParameterData { rw_Name = TParamName.VC_Mode.ToString(), rw_DisplayName = Resources.rsVolumeControlType, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)2, rw_Units = "", rw_Index = 16, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = m_VCModeLst, rw_Value = (UInt16)m_ParamConfig_Struct.VC_Mode };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        // Index i means (i + 1) * 5 steps, so index 0 is 5 steps and index 5 is 30 steps.
        // AfterSettingVCNumSteps runs after each change.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.VC_DigitalNumSteps.ToString(), rw_DisplayName = Resources.rsVCDigitalNumSteps, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)5, rw_Units = "", rw_Index = 17, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = new List<string> { "5", "10", "15", "20", "25", "30" }, rw_Value = (UInt16)m_ParamConfig_Struct.VC_DigitalNumSteps };
        AddParameterSettings(_Parameter, paramList, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingVCNumSteps));

        // The maximum start position uses the same (steps + 1) * 5 rule, read from the struct when
        // this list is built. For example, VC_DigitalNumSteps = 2 gives 15 steps, so rw_Max is 15.
        // This entry must stay after Lib_GetConfig, and its range does not change here if the step
        // count is set later.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.VCStartPos.ToString(), rw_DisplayName = Resources.rsVolumeControlStartPosition, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)((m_ParamConfig_Struct.VC_DigitalNumSteps + 1) * 5), rw_Units = "", rw_Index = 18, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_Direction = TParamDirection.rlDownSep, rw_Value = (UInt16)m_ParamConfig_Struct.VC_StartUp };
        // The labels cover 0 to rw_Max in steps of 1, one for each allowed position.
        _Parameter.rw_DisplayValues = CreateItemsList(0, (Double)_Parameter.rw_Max, 1, _Parameter.rw_Max, true);
        AddParameterSettings(_Parameter, paramList, null, null, null, null);

        // Indices 0 to 5 show as step sizes of 1 to 6 dB.
        _Parameter = new TLib_ParameterData { rw_Name = TParamName.VC_DigitalStepSize.ToString(), rw_DisplayName = Resources.rsVCDigitalStepSize, m_TestValues = new List<UInt16> { 0 }, rw_Min = (UInt16)0, rw_Max = (UInt16)5, rw_Units = "dB", rw_Index = 19, m_ShipValues = new List<UInt16> { 0 }, rw_ParameterType = TParamType.ptSetting, rw_DisplayValues = new List<string> { "1", "2", "3", "4", "5", "6" }, rw_Value = (UInt16)m_ParamConfig_Struct.VC_DigitalStepSize };
        AddParameterSettings(_Parameter, paramList, null, null, null, null);
        // VC_Pos is not built here. The existing entry from m_ParametersMemory is appended after
        // the twenty config entries, so it sits at list position 20.
        paramList.Add(m_ParametersMemory["VC_Pos"]);


        return paramList;
      }
      catch (Exception ex)
      {
        // Any failure while building is logged under this method's name, and the partly built list
        // is discarded. Callers must handle a null result.
        TAppLog.LogException("TAudion6.SetConfigParameters", ex, "JALTENIX.Log.txt");
        return null;
      }
    }
    #endregion // Set Config Parameters
  }
} // namespace 
