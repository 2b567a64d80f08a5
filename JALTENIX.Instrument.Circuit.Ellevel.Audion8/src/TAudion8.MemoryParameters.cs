/*
 * Builds a TParameterList with one entry for each adjustable setting of the active memory and
 * returns it. For each setting, a fresh TLib_ParameterData is filled with a name, display name,
 * range, units, index, display list, five test and five ship values, and a current value. Most
 * current values are read from m_ParamMemory_Struct at m_ActiveMemory, and the entry is then
 * passed to AddParameterSettings. Lib_GetParams runs before any value is read. For ratio,
 * kneepoint, MPO and equalizer, a global entry is added first, and each numbered entry after it is
 * also appended to that entry's ParameterItems, forming a parent with its children. Any exception
 * is logged and the method returns null rather than a partly built list.
 */
#region Namespaces

using System;
using System.Collections.Generic;

using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;
using JALTENIX.App.Logging;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.Patient.AudiologicalInfo;

#endregion

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    public partial class TAudion8 : TEllevelBase
    {
        #region SetMemoryParameters

        /// <summary>
        /// Fill the memory mock up parameter list for use in the memory editor. 
        /// </summary>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // Every step below runs inside one try. A failure at any point abandons the whole
            // list: the library read, a resource lookup, an array read with m_ActiveMemory past
            // the end, or a group lookup. The catch logs it and the caller gets null.
            try
            {
                // Collects every entry and is returned only after the last block finishes, so
                // callers never receive it half filled.
                TParameterList result = new TParameterList(); // create local parameter list
                // One variable is reused for every block, but each later block assigns a new
                // instance before filling it. Fields a block leaves unset, such as rw_LinkingType
                // or rw_Direction, therefore keep the new instance's defaults and are never
                // carried over from the previous block. This holds whatever AddParameterSettings
                // does with the instance it was given.
                TLib_ParameterData parameterDataStruct = new TLib_ParameterData();

                // All rw_Value reads below, direct or through helpers, come after this call, so
                // they see the state it leaves in m_ParamMemory_Struct. Moving a value read above
                // it would read the struct as it stood before the call.
                Lib_GetParams(); // read the product library and put it into memory

                #region MicInput Param

                // Microphone input selector with range 0 to 7, no units and index 0. It is the
                // only entry here whose current value comes from a helper given the entry itself,
                // rather than from a stored array.
                parameterDataStruct.rw_Name = TParamName.Input_mux.ToString();
                parameterDataStruct.rw_DisplayName = Resources.rsMicrophoneInput;
                // Every entry in this method gives both value lists five slots. Test and ship
                // lists are identical for all entries except the equalizer group and the matrix
                // gain.
                parameterDataStruct.m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 0;
                parameterDataStruct.m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 };
                // Assigned before rw_Value so that the helper called next, which receives this
                // same instance, already has the range and display list in place.
                parameterDataStruct.rw_DisplayValues = m_MicInputLst;
                // GetMicInputFilteredIndexValue is passed the partly filled instance, not a raw
                // stored value, so it must keep running after the fields it may read.
                parameterDataStruct.rw_Value = GetMicInputFilteredIndexValue(parameterDataStruct);
                // The only call that supplies delegates. The third argument stays null, and
                // GetMicInput, BeforeSettingMicInput and AfterSettingMicInput fill the last three
                // slots. Every other entry passes null for all four, so any get or set hooks for
                // the microphone input are in those methods.
                AddParameterSettings(parameterDataStruct, result, null, GetMicInput, BeforeSettingMicInput, AfterSettingMicInput);

                #endregion

                #region Preamp Gain region

                #region PreampGain Param Constructor (Global)

                // First of two preamp gain entries. Both are independent top-level entries with no
                // parent, sharing the 0 to 7 range, "dB" units, the default value 4 in every slot
                // and the m_PreampGainLst display list.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.Preamp_gain0.ToString();
                // The number follows the resource text, so the display name is that text, a space
                // and 0. The second preamp entry ends in 1 the same way.
                parameterDataStruct.rw_DisplayName = string.Format("{0} {1}", Resources.rsPreampGain, 0);
                parameterDataStruct.m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 1;
                parameterDataStruct.m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 };
                parameterDataStruct.rw_DisplayValues = m_PreampGainLst;
                // The stored array is indexed by the active memory cast to int. If that number is
                // past the array's end, the read throws and the catch turns the whole call into a
                // null result.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.preamp_gain0[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region PreampGain Param Constructor (Global)

                // Same as the first preamp entry except for its name, the display suffix 1, index
                // 2 and its source array.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.Preamp_gain1.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} {1}", Resources.rsPreampGain, 1);
                parameterDataStruct.m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 2;
                parameterDataStruct.m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 };
                parameterDataStruct.rw_DisplayValues = m_PreampGainLst;
                // Reads preamp_gain1, the array paired with this entry's name, at the same active
                // memory position as the first entry.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.preamp_gain1[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #endregion

                #region Ratio region

                #region Ratio Param Constructor (Global)

                // Global compression ratio entry, which becomes the parent of the eight numbered
                // ratio entries. It has to be added before them because each child block looks it
                // up by name.
                parameterDataStruct = new TLib_ParameterData();
                // TParamName.Ratio.ToString() gives the enum member name, "Ratio", which is the
                // literal key used by the child blocks. Renaming the enum member without changing
                // those strings would make their lookups miss.
                parameterDataStruct.rw_Name = TParamName.Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                // Ratio values run 0 to 15. Here the first four slots are 8 and the fifth is 0.
                // Later children keep that shape with falling defaults: 8 for C1 and C2, 7 for C3
                // and C4, 6 for C5 and C6, 5 for C7, and all zeros for C8.
                parameterDataStruct.m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                // The parent takes index 3, the same as the first numbered ratio. Indexes
                // therefore advance once per numbered entry, not once per entry, and run 3 to 10
                // across the eight ratios.
                parameterDataStruct.rw_Index = 3;
                parameterDataStruct.m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                // The parent has no array of its own; the value it shows is the first numbered
                // ratio of the active memory.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Ratio Param Constructor (Linking/Directional)

                // First numbered ratio. It is added as a top-level entry and then also appended to
                // the parent's group, so it can be reached by its own name and through "Ratio".
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C1_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                // Index 3 again, matching the parent; the next child continues at 4.
                parameterDataStruct.rw_Index = 3;
                parameterDataStruct.m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Both lookups must find their targets in result: the parent under "Ratio" and
                // this child under its own rw_Name. That is why AddParameterSettings must come
                // first and why the global block must stay above all eight children. The group's
                // order follows these calls, C1 through C8.
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 2

                // Second ratio. Its display name is the resource abbreviation, a space and 2, and
                // it reads C2_Ratio.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C2_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 4;
                parameterDataStruct.m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                // Each child reads its own numbered array. When copying a block, the numeral in
                // the name, the display suffix and the array must all change together.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C2_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 3

                // Third ratio, index 5, with defaults lowered to 7 in the first four slots and 0
                // in the fifth.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C3_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 3", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 5;
                parameterDataStruct.m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C3_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Appends C3_Ratio to the parent's group after C1 and C2, keeping the numbered
                // order.
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 4

                // Fourth ratio, index 6, with the same 7 defaults as the third.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C4_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 4", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 6;
                parameterDataStruct.m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C4_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 5

                // Fifth ratio, index 7, with defaults of 6 in the first four slots.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C5_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 5", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 6, 6, 6, 6, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 7;
                parameterDataStruct.m_ShipValues = new List<ushort> { 6, 6, 6, 6, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C5_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 6

                // Sixth ratio, index 8, reading C6_Ratio, also with defaults of 6.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C6_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 6", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 6, 6, 6, 6, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 8;
                parameterDataStruct.m_ShipValues = new List<ushort> { 6, 6, 6, 6, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C6_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 7

                // Seventh ratio, index 9, with defaults of 5 in the first four slots and 0 in the
                // fifth.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C7_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 7", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 5, 5, 5, 5, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 9;
                parameterDataStruct.m_ShipValues = new List<ushort> { 5, 5, 5, 5, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C7_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Ratio Param Constructor (Linking/Directional) - 8

                // Eighth and last ratio. All ten default slots are 0, unlike the other seven.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C8_Ratio.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 8", Resources.rsCompressionRatioAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 15;
                parameterDataStruct.rw_Units = "";
                // Index 10 closes the ratio group; the kneepoint group resumes at 11.
                parameterDataStruct.rw_Index = 10;
                parameterDataStruct.m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionRatioLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C8_Ratio[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // After this append, the "Ratio" parent holds eight children and the list also
                // holds each child at top level.
                result["Ratio"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #endregion

                #region Kneepoint region

                #region Threshold Kneepoint Param Constructor (Global)

                // Global threshold kneepoint entry, the parent under key "TK". It follows the
                // ratio pattern: its value comes from C1_TK and its index, 11, is shared with the
                // first child.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", Resources.rsThresholdKneepointAbbrev);
                // Kneepoint values run 0 to 7 in "dBSPL". Unlike ratio, the defaults do not fall:
                // every kneepoint entry has 2 in the first four slots and 0 in the fifth.
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 11;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional)

                // First numbered kneepoint. Its display name is the abbreviation followed by " 1",
                // and it reads the same C1_TK array as the parent.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C1_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                // Repeats the parent's index 11; the numbered kneepoints run 11 to 18.
                parameterDataStruct.rw_Index = 11;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Looks up the "TK" parent, which the global block added above. If that block were
                // moved below this one, the lookup would not find it.
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 2

                // Second kneepoint, index 12, reading C2_TK.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C2_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 2", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 12;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C2_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 3

                // Third kneepoint, index 13, reading C3_TK.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C3_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 3", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 13;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C3_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Each append places the child after the ones before it, so the group stays in C1
                // to C8 order only while the blocks stay in that order.
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 4

                // Fourth kneepoint, index 14.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C4_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 4", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 14;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C4_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 5

                // Fifth kneepoint, index 15.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C5_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 5", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 15;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C5_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 6

                // Sixth kneepoint, index 16, reading C6_TK.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C6_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 6", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 16;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C6_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 7

                // Seventh kneepoint, index 17.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C7_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 7", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 17;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C7_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Threshold Kneepoint Param Constructor (Linking/Directional) - 8

                // Eighth kneepoint, index 18, the last in the group; maximum power output starts
                // at 19.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C8_TK.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 8", Resources.rsThresholdKneepointAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 7;
                parameterDataStruct.rw_Units = "dBSPL";
                parameterDataStruct.rw_Index = 18;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 };
                parameterDataStruct.rw_DisplayValues = m_CompressionTKLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C8_TK[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["TK"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #endregion

                #region MaximumPowerOutput

                #region MaximumPowerOutput Param Constructor (Global) - 1

                // Global maximum power output entry, the parent under key "MPO". Its value comes
                // from C1_MPO and its index, 19, is shared with the first child. Here both the
                // parent and the first child show the abbreviation followed by " 1".
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev);
                // Values run 0 to 11 in dB, and every slot of every MPO entry defaults to 11, the
                // top of the range.
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 19;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                // The MPO entries are the only ones set to TParamDirection.Transmit. The matrix
                // gain is set to Both, and all other entries keep the new instance's default
                // direction.
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional)

                // First numbered MPO, sharing index 19 and the C1_MPO source with the parent.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C1_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 19;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C1_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Nests C1_MPO under the "MPO" parent; as in the other groups, the parent must
                // already be in result.
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 2

                // Second MPO, index 20, reading C2_MPO.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C2_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 2", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 20;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C2_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 3

                // Third MPO, index 21.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C3_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 3", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 21;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C3_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 4

                // Fourth MPO, index 22.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C4_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 4", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 22;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C4_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 5

                // Fifth MPO, index 23, reading C5_MPO.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C5_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 5", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 23;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C5_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 6

                // Sixth MPO, index 24.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C6_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 6", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 24;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C6_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 7

                // Seventh MPO, index 25.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C7_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 7", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 25;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C7_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region MaximumPowerOutput Param Constructor (Linking/Directional) - 8

                // Eighth MPO, index 26, the last MPO index before the equalizer group.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.C8_MPO.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0} 8", Resources.rsMaximumPowerOutputAbbrev);
                parameterDataStruct.m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 11;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 26;
                parameterDataStruct.m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 };
                parameterDataStruct.rw_DisplayValues = m_MPOLst;
                parameterDataStruct.rw_Direction = TParamDirection.Transmit;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.C8_MPO[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Leaves the "MPO" parent with eight children, C1 to C8.
                result["MPO"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #endregion

                #region Equalizer region

                #region Equalizer Param Constructor (Global)

                // Global equalizer entry, the parent under key "EQ", with twelve numbered bands
                // below it. Its value comes from BEQ1_gain and its index, 27, is shared with the
                // first band.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.EQ.ToString();
                // Equalizer display names are literal frequency strings, not Resources lookups.
                // The twelve bands run 200 Hz, 500 Hz, then 1.0, 1.5, 2.0, 2.5, 3.0, 3.5, 4.2,
                // 5.2, 6.2 and 7.2 kHz.
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "200 Hz");
                // Test values are 17 in all five slots, while ship values are 18 in the first four
                // and 17 in the fifth. Apart from the matrix gain, this is the only group whose
                // two lists differ.
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                // Range 0 to 20 in dB, with the display list m_EqualizerLst shared by all thirteen
                // equalizer entries.
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 27;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                // Name members use two digits (BEQ01_gain) while the arrays use one up to nine
                // (BEQ1_gain). A band's name and array must be matched by hand, not by copying the
                // digits.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Equalizer Param Constructor (Linking/Directional)

                // First band, sharing index 27, the 200 Hz label and BEQ1_gain with the parent.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ01_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "200 Hz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 27;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Appends the first band to "EQ"; the following bands are appended in frequency
                // order.
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 2

                // Second band, 500 Hz, index 28.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ02_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "500 Hz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 28;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ2_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 3

                // Third band, 1.0 kHz, index 29, reading BEQ3_gain.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ03_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "1.0 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 29;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ3_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 4

                // Fourth band, 1.5 kHz, index 30.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ04_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "1.5 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 30;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ4_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 5

                // Fifth band, 2.0 kHz, index 31.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ05_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "2.0 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 31;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ5_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 6

                // Sixth band, 2.5 kHz, index 32.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ06_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "2.5 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 32;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ6_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 7

                // Seventh band, 3.0 kHz, index 33.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ07_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "3.0 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 33;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ7_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 8

                // Eighth band, 3.5 kHz, index 34.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ08_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "3.5 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 34;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ8_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 9

                // Ninth band, 4.2 kHz, index 35, the last band whose array name uses a single
                // digit.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ09_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "4.2 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 35;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ9_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 10

                // Tenth band, 5.2 kHz, index 36, where name and array digits match again
                // (BEQ10_gain).
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ10_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "5.2 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 36;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ10_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 11

                // Eleventh band, 6.2 kHz, index 37.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ11_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "6.2 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 37;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ11_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #region Equalizer Param Constructor (Linking/Directional) - 12

                // Twelfth and last band, 7.2 kHz, index 38.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.BEQ12_gain.ToString();
                parameterDataStruct.rw_DisplayName = string.Format("{0}", "7.2 kHz");
                parameterDataStruct.m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 20;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 38;
                parameterDataStruct.m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 };
                parameterDataStruct.rw_DisplayValues = m_EqualizerLst;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.BEQ12_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);
                // Completes the "EQ" group with twelve children; later entries are top level only.
                result["EQ"].ParameterItems.Add(result[parameterDataStruct.rw_Name]); // Add to existing param

                #endregion

                #endregion

                #region Matrix

                // Matrix gain, a single top-level entry with no children. It is still set to
                // ShowLinking and is the only entry set to TParamDirection.Both.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.Matrix_gain.ToString();
                parameterDataStruct.rw_DisplayName = Resources.rsGain;
                // The test values differ in every slot (7, 15, 17, 16, 12), while all five ship
                // values are 27.
                parameterDataStruct.m_TestValues = new List<ushort> { 7, 15, 17, 16, 12 };
                parameterDataStruct.rw_Min = 0;
                // Set before the display list because that call reads rw_Max. Passing 47 there
                // works only because this assignment comes first.
                parameterDataStruct.rw_Max = 47;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 39;
                parameterDataStruct.m_ShipValues = new List<ushort> { 27, 27, 27, 27, 27 };
                // Unlike every other entry, the display list is built here by CreateItemsList
                // instead of taken from a prepared list field. It is given 0, 47, 1, the rw_Max
                // just set (47) and true.
                parameterDataStruct.rw_DisplayValues = CreateItemsList(0, 47, 1, parameterDataStruct.rw_Max, true);
                parameterDataStruct.rw_Direction = TParamDirection.Both;
                parameterDataStruct.rw_LinkingType = TParamLinkType.ShowLinking;
                // Reads matrix_gain at the active memory; any value from 0 to 47 fits the range
                // above.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.matrix_gain[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Noise Reduction

                // Noise reduction, range 0 to 4 in dB, with every default at 0. It sets neither
                // linking type nor direction, so both keep the new instance's defaults.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.Noise_Reduction.ToString();
                parameterDataStruct.rw_DisplayName = Resources.rsNoiseReduction;
                parameterDataStruct.m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 4;
                parameterDataStruct.rw_Units = "dB";
                parameterDataStruct.rw_Index = 40;
                parameterDataStruct.m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_DisplayValues = m_NoiseReductionLst;
                // Read straight from Noise_Reduction at the active memory, with no conversion.
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.Noise_Reduction[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Feedback Cancellation Poly

                // Feedback cancellation switch with range 0 to 1 and the shared m_Boollst display
                // list. Every default is 0, and it is stored in FBC_Enable.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.FBC_Enable.ToString();
                parameterDataStruct.rw_DisplayName = Resources.rsFeedbackCancellation;
                parameterDataStruct.m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 1;
                parameterDataStruct.rw_Units = "";
                parameterDataStruct.rw_Index = 41;
                parameterDataStruct.m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 };
                parameterDataStruct.rw_DisplayValues = m_Boollst;
                parameterDataStruct.rw_Value = m_ParamMemory_Struct.FBC_Enable[(int)m_ActiveMemory];
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #region Time Constants

                #region TimeConstants Param Constructor (Global)

                // Time constants entry, range 0 to 8 in "msec", with every default at 2. It has no
                // parent and no linking type.
                parameterDataStruct = new TLib_ParameterData();
                parameterDataStruct.rw_Name = TParamName.TimeConstants.ToString();
                parameterDataStruct.rw_DisplayName = Resources.rsTimeConstants;
                parameterDataStruct.m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 };
                parameterDataStruct.rw_Min = 0;
                parameterDataStruct.rw_Max = 8;
                parameterDataStruct.rw_Units = "msec";
                parameterDataStruct.rw_Index = 42;
                parameterDataStruct.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 };
                parameterDataStruct.rw_DisplayValues = m_TimeConstantsLst;
                // The only entry that sets rw_DisplayValuesIndex, here to 1, 4 and 7; nothing in
                // this method reads it afterwards.
                parameterDataStruct.rw_DisplayValuesIndex = new List<ushort> { 1, 4, 7 };
                // The stored TimeConstants value is passed through GetTimeConstVal before it
                // becomes rw_Value, so the stored value and the value shown here can differ.
                parameterDataStruct.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants[(int)m_ActiveMemory]);
                AddParameterSettings(parameterDataStruct, result, null, null, null, null);

                #endregion

                #endregion

                // Reached only after every block has run. Each parent and child is in the list at
                // top level, and the children are also nested under their four parents.
                return result;
            }
            catch (Exception error)
            {
                // Records the exception under the method's qualified name in the named log file;
                // it is not rethrown.
                TAppLog.LogException("TAudion8.SetMemoryParameters", error, "JALTENIX.Log.txt");
                // Null is this method's only failure signal, so callers must check for it before
                // using the list.
                return null;
            }
        }

        #endregion
    }
}
