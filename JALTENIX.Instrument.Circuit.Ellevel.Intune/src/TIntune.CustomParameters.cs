/*
 * Builds the custom parameter list for this instrument: it calls LoadScratchData once, then fills
 * one TLib_ParameterData record per setting and registers each through AddParameterSettings along
 * with its setter and an optional getter. Each record carries a name, a display name, one-element
 * test and ship value lists, a Min/Max range, a fixed index from 0 to 22 and the list parameter
 * type. Its current value comes from instance fields, from the config struct or from getter
 * methods. Records at indices 0 to 18 are marked read-only, while the memory, prescription and
 * volume control records at 19 to 22 leave the permission unset. Any exception is logged and turns
 * the whole result into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using System.Windows.Forms;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Logging;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune : TEllevelBase
    {
        /// <summary>
        /// Runs the blocks in order of their rw_Index and returns the filled list. It returns null
        /// if any step throws, so callers never get a partly built list.
        /// </summary>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                // Collects every record handed to AddParameterSettings below; it is the object
                // returned on success.
                TParameterList l_List = new TParameterList();
                // This one variable is reused for every block. A new instance is assigned before
                // each block, so settings from one parameter never leak into the next.
                TLib_ParameterData lData;

                // Called once, ahead of every field read and getter call made by the blocks below.
                LoadScratchData();

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.ProductStyleID.ToString();
                lData.rw_DisplayName = Resources.rsStyle;
                lData.m_TestValues = new List<ushort> { 0 };
                lData.rw_Min = 0;
                // Max is the last valid position in m_InstrumentStyleTitles, so the value indexes
                // that list; for example, three titles give a range of 0 to 2. With an empty list,
                // the int result -1 cast to ushort becomes 65535 under C#'s default unchecked
                // conversion.
                lData.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                lData.rw_Units = "";
                lData.rw_Index = 0;
                lData.m_ShipValues = new List<ushort> { 0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_DisplayValues = m_InstrumentStyleTitles;
                // The current style is worked out from the product style info passed in, not from
                // a field. No getter is registered for this record, only SetCustomFieldStyleID.
                lData.rw_Value = GetCustomFieldStyleID(lData, a_ProductStyleInfo);
                AddParameterSettings(lData, l_List, SetCustomFieldStyleID, null);

                // Adaptive directionality: five choices (0 to 4), with their labels taken from
                // m_AdaptiveDirLst.
                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.AdaptiveDir.ToString();
                lData.rw_DisplayName = Resources.rsAdaptiveDirectionality;
                lData.m_TestValues = new List<ushort> { 0 };
                lData.rw_Min = 0;
                lData.rw_Max = 4;
                lData.rw_Units = "";
                lData.rw_Index = 1;
                lData.m_ShipValues = new List<ushort> { 0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_DisplayValues = m_AdaptiveDirLst;
                // GetAdaptiveDirectionality is called here with a null second argument to seed the
                // value. The same method is also passed below as the getter callback.
                lData.rw_Value = GetAdaptiveDirectionality(lData, null);
                // Of all the records built here, only this one is flagged as a reference
                // parameter.
                lData.rw_IsReferenceParameter = true;
                AddParameterSettings(lData, l_List, SetAdaptiveDirectionality, GetAdaptiveDirectionality);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.VCRangeInDb.ToString();
                lData.rw_DisplayName = Resources.rsVolumeControlRangeValueAbbrev;
                lData.m_TestValues = new List<ushort> { 0 };
                lData.rw_Min = 0;
                lData.rw_Max = 50;
                lData.rw_Units = "";
                lData.rw_Index = 2;
                lData.m_ShipValues = new List<ushort> { 0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // The value is derived from the VC_Range field of the config struct through
                // GetVCRangeinDb. No display values are set, and both callbacks are null, so this
                // record shows a value but has no setter or getter attached.
                lData.rw_Value = GetVCRangeinDb(m_ParamConfig_Struct.VC_Range); 
                AddParameterSettings(lData, l_List, null, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.ProdAndStyleID.ToString();
                lData.rw_DisplayName = Resources.rsProductStyleID;
                // The test and ship defaults come from m_Default_ProductStyleID, while the current
                // value comes from m_ProductStyleID, so the two can differ.
                lData.m_TestValues = new List<ushort> { m_Default_ProductStyleID };
                lData.rw_Min = 0;
                lData.rw_Max = 18;
                lData.rw_Units = "";
                lData.rw_Index = 3;
                lData.m_ShipValues = new List<ushort> { m_Default_ProductStyleID };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_ProductStyleID;
                AddParameterSettings(lData, l_List, SetProdAndStyleID, null);

                lData = new TLib_ParameterData();
                // The index list must be assigned before the next line, because GetParameterValue
                // reads it to map the raw tubing type.
                lData.rw_DisplayValuesIndex = new List<ushort>() { 0, 1, 2, 3 };
                // The default tubing type is mapped to its position in the index list. That
                // position is used as both the test and the ship value.
                ushort TubingTypeIndex = GetParameterValue((ushort)m_Default_TubingType, lData.rw_DisplayValuesIndex);

                lData.rw_Name = TParamName.TubingType.ToString();
                lData.rw_DisplayName = Resources.rsTubingType;
                lData.m_TestValues = new List<ushort> { TubingTypeIndex };
                lData.rw_Min = 0;
                // Max is the largest member of the TTubingType enum, cast to ushort. Adding an
                // enum member therefore widens the range without any change here.
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 4;
                lData.m_ShipValues = new List<ushort> { TubingTypeIndex };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_DisplayValues = _TubingTypesLst;
                // Marks that a change to this parameter should update the prescription curves.
                lData.rw_UpdatePrescriptionCurves = true;
                // The current value goes through the same mapping as the default, so value, test
                // and ship all share one index space.
                lData.rw_Value = GetParameterValue((ushort)m_TubingType, lData.rw_DisplayValuesIndex);
                // Uses the longer AddParameterSettings overload. It leaves the getter and the next
                // slot null and passes AfterSettingTubingType as an extra callback; only this
                // record supplies one.
                AddParameterSettings(lData, l_List, SetTubingType, null, null, AfterSettingTubingType);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.BrandID.ToString();
                lData.rw_DisplayName = Resources.rsBrandID;
                lData.m_TestValues = new List<ushort> { m_Default_BrandID };
                lData.rw_Min = 0;
                // Brand IDs are accepted from 0 to 126, and no display values are set for them.
                lData.rw_Max = 126;
                lData.rw_Units = "";
                lData.rw_Index = 5;
                lData.m_ShipValues = new List<ushort> { m_Default_BrandID };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_BrandID;
                AddParameterSettings(lData, l_List, SetBrandID, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                lData.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                // Flag parameters store a bool as 0 or 1 in a ushort, with a range of 0 to 1. The
                // same pattern repeats for the external VC, digital VC and telecoil flags below.
                lData.m_TestValues = new List<ushort> { m_Default_BuiltinDirectionalMic ? (ushort)1 : (ushort)0 };
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 6;
                lData.m_ShipValues = new List<ushort> { m_Default_BuiltinDirectionalMic ? (ushort)1 : (ushort)0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_HasBuiltInDirectionalMic ? (ushort)1 : (ushort)0;
                AddParameterSettings(lData, l_List, SetDirectionalMic, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                lData.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                lData.m_TestValues = new List<ushort> { m_Default_HasBuiltInExternalVC ? (ushort)1 : (ushort)0 };
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 7;
                lData.m_ShipValues = new List<ushort> { m_Default_HasBuiltInExternalVC ? (ushort)1 : (ushort)0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_HasBuiltInExternalVC ? (ushort)1 : (ushort)0;
                AddParameterSettings(lData, l_List, SetHasExternalVC, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                lData.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                lData.m_TestValues = new List<ushort> { m_Default_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0 };
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 8;
                lData.m_ShipValues = new List<ushort> { m_Default_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0;
                AddParameterSettings(lData, l_List, SetHasDigitalVC, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                lData.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                lData.m_TestValues = new List<ushort> { m_Default_HasBuiltInTelecoil ? (ushort)1 : (ushort)0 };
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 9;
                lData.m_ShipValues = new List<ushort> { m_Default_HasBuiltInTelecoil ? (ushort)1 : (ushort)0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                lData.rw_Value = m_HasBuiltInTelecoil ? (ushort)1 : (ushort)0;
                AddParameterSettings(lData, l_List, SetHasTCoil, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                lData.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 10;
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Unlike the other flags, the current value comes from GetHasBuiltInAutoTelecoil
                // rather than a bool field. The test and ship values are assigned after it, which
                // is harmless because these properties are set independently.
                lData.rw_Value = GetHasBuiltInAutoTelecoil();
                lData.m_TestValues = new List<ushort> { m_Default_HasBuiltInAutoTelecoil ? (ushort)1 : (ushort)0 };
                lData.m_ShipValues = new List<ushort> { m_Default_HasBuiltInAutoTelecoil ? (ushort)1 : (ushort)0 };
                AddParameterSettings(lData, l_List, SetHasAutoTCoil, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.MemoryAccessType.ToString();
                lData.rw_DisplayName = Resources.rsMemoryAccessType;
                lData.m_TestValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
                lData.rw_Min = 0;
                lData.rw_Max = 2;
                lData.rw_Units = "";
                lData.rw_Index = 11;
                lData.m_ShipValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // The order of these labels defines the stored value: 0 is none, 1 is push button
                // and 2 is toggle switch. That is why Max is 2.
                lData.rw_DisplayValues = new List<string> {
                                                    Resources.rsNone,
                                                    Resources.rsPushButton,
                                                    Resources.rsToggleSwitch
                                                  };
                // The current memory access type is read through GetMemoryAccessType, while the
                // defaults cast m_Default_MemoryAccessType directly.
                lData.rw_Value = GetMemoryAccessType();
                AddParameterSettings(lData, l_List, SetMemoryAccessType, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.TubingSize.ToString();
                // The display name joins two resources, giving a label of the form "size
                // (length)".
                lData.rw_DisplayName = String.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                lData.m_TestValues = new List<ushort> { m_Default_TubingLength };
                lData.rw_Min = 0;
                lData.rw_Max = 2;
                lData.rw_Units = "";
                lData.rw_Index = 12;
                lData.m_ShipValues = new List<ushort> { m_Default_TubingLength };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Three tubing lengths (0 to 2) are shown with labels from _TubingSizeLst.
                lData.rw_DisplayValues = _TubingSizeLst;
                lData.rw_Value = m_TubingLength;
                AddParameterSettings(lData, l_List, SetTubingLength, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.DomeSize.ToString();
                lData.rw_DisplayName = Resources.rsDomeSize;
                lData.m_TestValues = new List<ushort> { m_Default_DomeSize };
                lData.rw_Min = 0;
                lData.rw_Max = 4;
                lData.rw_Units = "";
                lData.rw_Index = 13;
                lData.m_ShipValues = new List<ushort> { m_Default_DomeSize };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Five dome sizes (0 to 4) are shown with labels from _DomeSizeLst.
                lData.rw_DisplayValues = _DomeSizeLst;
                lData.rw_Value = m_DomeSize;
                AddParameterSettings(lData, l_List, SetDomeSize, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.VentSize.ToString();
                lData.rw_DisplayName = Resources.rsVentSize;
                lData.m_TestValues = new List<ushort> { m_Default_VentSize };
                lData.rw_Min = 0;
                lData.rw_Max = 12;
                lData.rw_Units = "";
                lData.rw_Index = 14;
                lData.m_ShipValues = new List<ushort> { m_Default_VentSize };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // There are thirteen labels, one for each value from 0 to 12, so their order must
                // stay in step with rw_Max. Some labels are built from resources plus fixed
                // numeric strings.
                lData.rw_DisplayValues = new List<string> {
                                                    Resources.rsNoVent,
                                                    String.Format("{0} (0.070 {1})", Resources.rsOval, Resources.rsSculptedAtTip),
                                                    String.Format("0.050 ({0})", Resources.rsPressure),
                                                    "0.070",
                                                    "0.100",
                                                    "0.120",
                                                    Resources.rsIROS,
                                                    Resources.rsSmallTube,
                                                    Resources.rsLargeTube,
                                                    Resources.rsSuperVent,
                                                    Resources.rsLargestVentPossible,
                                                    String.Format("0.040 ({0})", Resources.rsPinVent),
                                                    String.Format("{0} (0.100 {1})", Resources.rsSemiIROS, Resources.rsSculptedAtTip)
                                                  };

                lData.rw_Value = m_VentSize;
                AddParameterSettings(lData, l_List, SetVentSize, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.EnvironmentMemory1.ToString();
                lData.rw_DisplayName = String.Format("{0} 1", Resources.rsEnvironmentMemory);
                lData.m_TestValues = new List<ushort> { 0 };
                lData.rw_Min = 0;
                // Each environment memory allows any TAutofitEnvironment value up to the enum's
                // largest member.
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 15;
                lData.m_ShipValues = new List<ushort> { 0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // The value is worked out from the two reserve fields of the config struct, the
                // memory number (1 here) and this record's ship value. The ship value must be set
                // before this line, because it is read from m_ShipValues[0].
                lData.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 1, lData.m_ShipValues[0]);
                AddParameterSettings(lData, l_List, SetCustomFieldEnvironmentMem1, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.EnvironmentMemory2.ToString();
                lData.rw_DisplayName = String.Format("{0} 2", Resources.rsEnvironmentMemory);
                // Memories 2, 3 and 4 follow the same pattern. Their defaults are 3, 4 and 5,
                // while memory 1 defaults to 0.
                lData.m_TestValues = new List<ushort> { 3 };
                lData.rw_Min = 0;
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 16;
                lData.m_ShipValues = new List<ushort> { 3 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Memory number 2 is passed, together with this record's ship value of 3.
                lData.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 2, lData.m_ShipValues[0]);
                AddParameterSettings(lData, l_List, SetCustomFieldEnvironmentMem2, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.EnvironmentMemory3.ToString();
                lData.rw_DisplayName = String.Format("{0} 3", Resources.rsEnvironmentMemory);
                lData.m_TestValues = new List<ushort> { 4 };
                lData.rw_Min = 0;
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 17;
                lData.m_ShipValues = new List<ushort> { 4 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Memory number 3 is passed, together with this record's ship value of 4.
                lData.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 3, lData.m_ShipValues[0]);
                AddParameterSettings(lData, l_List, SetCustomFieldEnvironmentMem3, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.EnvironmentMemory4.ToString();
                lData.rw_DisplayName = String.Format("{0} 4", Resources.rsEnvironmentMemory);
                lData.m_TestValues = new List<ushort> { 5 };
                lData.rw_Min = 0;
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 18;
                lData.m_ShipValues = new List<ushort> { 5 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Permission = TParamPermissions.ReadOnly;
                // Memory number 4 is passed, together with this record's ship value of 5.
                lData.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 4, lData.m_ShipValues[0]);
                AddParameterSettings(lData, l_List, SetCustomFieldEnvironmentMem4, null);

                // From here on no permission is assigned, so these records keep whatever default
                // TLib_ParameterData gives them.
                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                lData.rw_DisplayName = Resources.rsMemoryButton;
                lData.m_TestValues = new List<ushort> { 1 };
                lData.rw_Min = 0;
                lData.rw_Max = 1;
                lData.rw_Units = "";
                lData.rw_Index = 19;
                lData.m_ShipValues = new List<ushort> { 1 };
                lData.rw_ParameterType = TParamType.ListParameter;
                // The current value is derived rather than stored. It is 1 when m_MaxMemories is
                // above 1 and 0 otherwise; for example, 4 memories give 1 and a single memory
                // gives 0.
                lData.rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0);
                lData.rw_DisplayValues = m_Boollst;
                AddParameterSettings(lData, l_List, SetMemoryButton, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.MaxMemories.ToString();
                lData.rw_DisplayName = Resources.rsMaximumMemories;
                lData.m_TestValues = new List<ushort> { 4 };
                // This is the only range here that starts at 1, allowing one to five memories.
                lData.rw_Min = 1;
                lData.rw_Max = 5;
                lData.rw_Units = "";
                lData.rw_Index = 20;
                // This is the only record marked as linked. It is also registered with both a
                // setter and a getter.
                lData.rw_LinkingType = TParamLinkType.kLinked;
                lData.m_ShipValues = new List<ushort> { 4 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Value = m_MaxMemories;
                AddParameterSettings(lData, l_List, SetMaxMemoryCustomParam, GetMaxMemoryCustomParam);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.PrescriptionType.ToString();
                lData.rw_DisplayName = Resources.rsPrescription;
                lData.m_TestValues = new List<ushort> { 2 };
                lData.rw_Min = 0;
                // The range runs up to the largest member of TPrescriptionType. The current value
                // is m_PrescriptionType cast to ushort, and the labels come from
                // _PrescriptionTypesLst.
                lData.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                lData.rw_Units = "";
                lData.rw_Index = 21;
                lData.m_ShipValues = new List<ushort> { 2 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_Value = (ushort)m_PrescriptionType;
                lData.rw_DisplayValues = _PrescriptionTypesLst;
                AddParameterSettings(lData, l_List, SetPrescriptionType, null);

                lData = new TLib_ParameterData();
                lData.rw_Name = TParamName.VC_Mode.ToString();
                lData.rw_DisplayName = Resources.rsVolumeControlType;
                lData.m_TestValues = new List<ushort> { 0 };
                lData.rw_Min = 0;
                // Only one volume control type is offered, so Min, Max, test, ship and value are
                // all 0. The single label is the analog entry.
                lData.rw_Max = 0;
                lData.rw_Units = "";
                lData.rw_Index = 22;
                lData.m_ShipValues = new List<ushort> { 0 };
                lData.rw_ParameterType = TParamType.ListParameter;
                lData.rw_DisplayValues = new List<string>() { Resources.rsAnalogVolumeControlAbbrev };
                lData.rw_Value = 0;
                AddParameterSettings(lData, l_List, SetVCModeCustomParam, null);

                // The records were built with indices 0 through 22, in the order they were
                // created.
                return l_List;

            }
            catch (Exception ex)
            {
                // The exception is logged under the method name. Null is then returned instead of
                // rethrowing, so callers must check for null.
                TAppLog.LogException("TIntune.SetCustomParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
    }
}
