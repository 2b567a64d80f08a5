/*
 * Builds the list of custom parameters that describe the instrument's settings, such as
 * identifiers, style, feature flags, acoustic fittings, environment memories, memory handling,
 * prescription and manufacturer reserve words. It first prepares scratch data, then fills a new
 * TLib_ParameterData for each setting with its name, display text, range, index, test and ship
 * defaults, permission and current value. The current value comes from instance fields and from
 * m_ParamCustom_Struct and m_ParamConfig_Struct. Each entry is handed to AddParameterSettings
 * together with the handlers that apply a change. Some entries are also added to
 * m_ParametersConfig or copied from it. Any exception is logged and null is returned instead of a
 * partial list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Logging;
namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
	public partial class TAudion6 : TEllevelBase
	{
		#region IParameterCustomHandling Members

		/// <summary>
		///  Custom setting of parameters
		/// </summary>
		/// <param name="a_ProductStyleInfo">The style of the product</param>
		/// <returns>A parameter list</returns>
		private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
		{
			// The whole build sits in one try block, so a failure in any single parameter discards
			// every entry built before it and the caller receives null.
			try
			{
				// Collects every entry passed to AddParameterSettings below and is returned to the
				// caller at the end.
				TParameterList paramList = new TParameterList();

				TLib_ParameterData paramData = new TLib_ParameterData();

				// These two calls run before any value is read from m_ParamCustom_Struct or the
				// other instance fields below, so every rw_Value assigned in this method reflects
				// whatever state they leave in place.
				Lib_ScratchMemoryFromConfigData();
				LoadScratchData();

				//ManufacturerID
				paramData = new TLib_ParameterData();
				// Each rw_Name is the ToString text of a TParamName member; the same string is
				// used a few lines down to look this entry up in paramList.
				paramData.rw_Name = TParamName.MANF_ID.ToString();
				paramData.rw_DisplayName = Resources.rsManufacturerID;
				// Test and ship values are single-element lists; here both hold the same fixed
				// value, and the current value below comes from the custom struct instead.
				paramData.m_TestValues = new List<ushort> { 14 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 255;
				paramData.rw_Units = "";
				paramData.rw_Index = 3;
				paramData.m_ShipValues = new List<ushort> { 14 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				// Read from m_ParamCustom_Struct and narrowed to ushort; the declared range for
				// this entry is 0 to 255.
				paramData.rw_Value = (ushort)m_ParamCustom_Struct.ManufacturerID;
				// Across this method the third delegate slot of AddParameterSettings receives Set
				// handlers, the fourth receives Get handlers and the sixth receives AfterSetting
				// handlers, while the fifth is null in every call. This entry registers only an
				// AfterSetting handler.
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingManf_ID);
				
				// The flag is set on paramData after AddParameterSettings has already received it.
				// The entry is then looked up in paramList by its name and added to
				// m_ParametersConfig.
				paramData.rw_IsReferenceParameter = true;
				m_ParametersConfig.Add(paramList[paramData.rw_Name]);

				//PlatformID
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.PlatformID.ToString();
				paramData.rw_DisplayName = Resources.rsCircuitID;
				paramData.m_TestValues = new List<ushort> { 20 };
				paramData.rw_Min = 0;
				// Min and Max are both 0, and the entry is marked read-only, so the platform value
				// is only reported from the custom struct.
				paramData.rw_Max = 0;
				paramData.rw_Units = "";
				paramData.rw_Index = 6;
				paramData.m_ShipValues = new List<ushort> { 20 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadOnly;
				paramData.rw_Value = (ushort)m_ParamCustom_Struct.Platform_ID;
				AddParameterSettings(paramData, paramList, null, null, null, null);

				//Hearing Device Style
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.StyleID.ToString();
				paramData.rw_DisplayName = Resources.rsStyle;
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				// The upper bound follows the number of style titles; with five titles Max is 4.
				// When the list is empty, Count - 1 is -1, which wraps to 65535 under the default
				// unchecked conversion to ushort.
				paramData.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
				paramData.rw_Units = "";
				paramData.rw_Index = 8;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_DisplayValues = m_InstrumentStyleTitles;

				// The value is computed only after the range and display list have been set, so
				// the paramData handed to GetCustomFieldStyleID already carries them along with
				// the product style passed into this method.
				paramData.rw_Value = GetCustomFieldStyleID(paramData, a_ProductStyleInfo);
				AddParameterSettings(paramData, paramList, SetCustomFieldStyleID, null, null, null);

				//adaptive directionality
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.AdaptiveDir.ToString();
				paramData.rw_DisplayName = Resources.rsAdaptiveDirectionality;
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 4;
				paramData.rw_Units = "";
				paramData.rw_Index = 9;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_DisplayValues = m_AdaptiveDirLst;
				// GetAdaptiveDirectionality is called directly here with a null second argument to
				// seed the value, and it is also registered as this entry's getter in the call
				// below.
				paramData.rw_Value = (ushort)GetAdaptiveDirectionality(paramData, null);
				paramData.rw_IsReferenceParameter = true;
				AddParameterSettings(paramData, paramList, SetAdaptiveDirectionality, GetAdaptiveDirectionality, null, null);

				//vcrange
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.VCRangeInDb.ToString();
				paramData.rw_DisplayName = Resources.rsVolumeControlRangeValueAbbrev;
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 4;
				paramData.rw_Units = "";
				paramData.rw_Index = 10;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadOnly;
				// The configured analog VC range passes through two conversions: GetVCRange maps
				// the raw value, the result is narrowed to short for GetVCRangeinDb, and that
				// result is narrowed to ushort. The entry is read-only and has no setter.
				paramData.rw_Value = (ushort)GetVCRangeinDb((short)GetVCRange(m_ParamConfig_Struct.VC_AnalogRange));
                AddParameterSettings(paramData, paramList, null, null, null, null);

                //ProductStyleID
                paramData = new TLib_ParameterData();
                paramData.rw_Name = TParamName.ProductStyleID.ToString();
                paramData.rw_DisplayName = Resources.rsProductStyleID;
                paramData.m_TestValues = new List<ushort> { m_Default_ProductStyleID };
                paramData.rw_Min = 0;
                paramData.rw_Max = 18;
                paramData.rw_Units = "";
                paramData.rw_Index = 11;
                paramData.m_ShipValues = new List<ushort> { m_Default_ProductStyleID };
                paramData.rw_ParameterType = TParamType.ListParameter;
                paramData.rw_Permission = TParamPermissions.ReadWrite;
                paramData.rw_Value = (ushort)m_ProductStyleID;
                AddParameterSettings(paramData, paramList, SetProdAndStyleID, null, null, null);

                //TUBINGTYPE
                paramData = new TLib_ParameterData();
                // The display index list must be assigned first, because both the default and the
                // current tubing type are passed through GetParameterValue with this list.
                paramData.rw_DisplayValuesIndex = new List<ushort> { 0, 1, 3 };
                ushort _TubinTypeValue = GetParameterValue((ushort)m_Default_TubingType, paramData.rw_DisplayValuesIndex);

                paramData.rw_Name = TParamName.TubingType.ToString();
                paramData.rw_DisplayName = Resources.rsTubingType;
                paramData.m_TestValues = new List<ushort> { _TubinTypeValue };
                paramData.rw_Min = 0;
                // Enum.GetValues followed by Max gives the largest defined TTubingType member by
                // its underlying value; if that member is 3, Max is 3.
                paramData.rw_Max = (ushort)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();
                paramData.rw_Units = "";
                paramData.rw_Index = 12;
                paramData.m_ShipValues = new List<ushort> { _TubinTypeValue };
                paramData.rw_ParameterType = TParamType.ListParameter;
                paramData.rw_Permission = TParamPermissions.ReadWrite;
                paramData.rw_DisplayValues = _TubingTypesLst;
                // Tubing type is the only entry in this method that sets
                // rw_UpdatePrescriptionCurves.
                paramData.rw_UpdatePrescriptionCurves = true;

                // The current tubing type is mapped in the same way as the default above, so the
                // current value and the test and ship values use the same index list.
                paramData.rw_Value = GetParameterValue((ushort)m_TubingType, paramData.rw_DisplayValuesIndex);
                AddParameterSettings(paramData, paramList, SetTubingType, null, null, AfterSettingTubingType);

				//BrandID
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.BrandID.ToString();
				paramData.rw_DisplayName = Resources.rsBrandID;
				paramData.m_TestValues = new List<ushort> { m_Default_BrandID };
				paramData.rw_Min = 0;
				// The brand range is 0 to 126. The test and ship defaults come from
				// m_Default_BrandID and the current value from m_BrandID.
				paramData.rw_Max = 126;
				paramData.rw_Units = "";
				paramData.rw_Index = 13;
				paramData.m_ShipValues = new List<ushort> { m_Default_BrandID };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = m_BrandID;
				AddParameterSettings(paramData, paramList, SetBrandID, null, null, null);

				//directional mic
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                paramData.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 14;
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				// Each boolean feature flag is stored as 0 or 1, matching its Min of 0 and Max of
				// 1. The test and ship values are converted from the matching m_Default flag in
				// the same way.
				paramData.rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1 : 0);
				paramData.m_TestValues = new List<ushort> { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
				paramData.m_ShipValues = new List<ushort> { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
				AddParameterSettings(paramData, paramList, SetDirectionalMic, null, null, null);

				//extvc
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                paramData.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
				paramData.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 15;
				paramData.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0);
				AddParameterSettings(paramData, paramList, SetHasExternalVC, null, null, null);

				//digitalvc
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                paramData.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
				paramData.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 16;
				paramData.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0);
				AddParameterSettings(paramData, paramList, SetHasDigitalVC, null, null, null);

				//tcoil
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                paramData.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
				paramData.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 17;
				paramData.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0);
				AddParameterSettings(paramData, paramList, SetHasTCoil, null, null, null);

				//atcoil
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                paramData.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
				paramData.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 18;
				paramData.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				// Unlike the other feature flags, which convert a field directly, the auto
				// telecoil value is obtained from GetHasBuiltInAutoTelecoil.
				paramData.rw_Value = GetHasBuiltInAutoTelecoil();
				AddParameterSettings(paramData, paramList, SetHasAutoTCoil, null, null, null);


				//memoryaccess
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MemoryAccessType.ToString();
                paramData.rw_DisplayName = Resources.rsMemoryAccessType;
				paramData.m_TestValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
				paramData.rw_Min = 0;
				paramData.rw_Max = 2;
				paramData.rw_Units = "";
				paramData.rw_Index = 19;
				paramData.m_ShipValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				// The three display strings fill positions 0 to 2, which matches the declared Max
				// of 2.
				paramData.rw_DisplayValues = new List<string> { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch };
				paramData.rw_Value = GetMemoryAccessType();
				AddParameterSettings(paramData, paramList, SetMemoryAccessType, null, null, null);

                //TUBINGSIZE
                paramData = new TLib_ParameterData();
                paramData.rw_Name = TParamName.TubingSize.ToString();
                // The display name is built as the tubing size text followed by the length text in
                // parentheses.
                paramData.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                paramData.m_TestValues = new List<ushort> { m_Default_TubingLength };
                paramData.rw_Min = 0;
                paramData.rw_Max = 2;
                paramData.rw_Units = "";
                paramData.rw_Index = 20;
                paramData.m_ShipValues = new List<ushort> { m_Default_TubingLength };
                paramData.rw_ParameterType = TParamType.ListParameter;
                paramData.rw_Permission = TParamPermissions.ReadWrite;
                paramData.rw_DisplayValues = _TubingSizeLst;
                paramData.rw_Value = m_TubingLength;
                AddParameterSettings(paramData, paramList, SetTubingLength, null, null, null);

				//SUPERDOMESIZE
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.DomeSize.ToString();
                paramData.rw_DisplayName = Resources.rsDomeSize;
				paramData.m_TestValues = new List<ushort> { m_Default_DomeSize };
				paramData.rw_Min = 0;
				paramData.rw_Max = 4;
				paramData.rw_Units = "";
				paramData.rw_Index = 21;
				paramData.m_ShipValues = new List<ushort> { m_Default_DomeSize };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
                // There are five dome labels for positions 0 to 4, which matches the Max of 4. The
                // millimetre figures are literal text, and only the size words are localized.
                paramData.rw_DisplayValues = new List<string> { string.Format("04mm {0} ({1})", Resources.rsSleeve, Resources.rsXSmall), "05mm (" + Resources.rsSmall + ")", "07mm (" + Resources.rsMedium + ")", "10mm (" + Resources.rsLarge + ")", string.Format("{0} ({1})", Resources.rsTulip, Resources.rsClosed) };
				paramData.rw_Value = m_DomeSize;
				AddParameterSettings(paramData, paramList, SetDomeSize, null, null, null);

				//VENTSIZE
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.VentSize.ToString();
                paramData.rw_DisplayName = Resources.rsVentSize;
				paramData.m_TestValues = new List<ushort> { m_Default_VentSize };
				paramData.rw_Min = 0;
				paramData.rw_Max = 12;
				paramData.rw_Units = "";
				paramData.rw_Index = 22;
				paramData.m_ShipValues = new List<ushort> { m_Default_VentSize };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
                // There are thirteen vent labels, so their positions run from 0 to 12 and match
                // the Max of 12. A label at a given position is the display text for that stored
                // value, so inserting or reordering entries changes the meaning of stored values.
                paramData.rw_DisplayValues = new List<string>
                {
                    Resources.rsNoVent,
                    string.Format("{0} (0.070 {1})", Resources.rsOval, Resources.rsSculptedAtTip),
                    "0.050 (" + Resources.rsPressure + ")",
                    "0.070",
                    "0.100",
                    "0.120",
                    Resources.rsIROS,
                    Resources.rsSmallTube,
                    Resources.rsLargeTube,
                    Resources.rsSuperVent,
                    Resources.rsLargestVentPossible,
                    "0.040 (" + Resources.rsPinVent + ")",
                    string.Format("{0} (0.100 {1})", Resources.rsSemiIROS, Resources.rsSculptedAtTip),
                };
				paramData.rw_Value = m_VentSize;
                AddParameterSettings(paramData, paramList, SetVentSize, null, null, null);


				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.EnvironmentMemory1.ToString();
                paramData.rw_DisplayName = string.Format("{0} 1", Resources.rsEnvironmentMemory);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
				paramData.rw_Units = "";
				paramData.rw_Index = 23;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				// All four environment memories are derived from the same two reserve words,
				// MANF_reserve[0] and MANF_reserve[2], and differ only in the memory number, which
				// runs from 1 to 4. The ship value is read back from m_ShipValues[0], so
				// m_ShipValues has to be assigned before this call.
				paramData.rw_Value = GetFieldAutofitSettings(
						m_ParamCustom_Struct.MANF_reserve[0],
						m_ParamCustom_Struct.MANF_reserve[2],
						1,
						paramData.m_ShipValues[0]);
				AddParameterSettings(paramData, paramList, SetCustomFieldEnvironmentMem1, null, null, null);

				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.EnvironmentMemory2.ToString();
                paramData.rw_DisplayName = string.Format("{0} 2", Resources.rsEnvironmentMemory);
				// Memory 2 ships with 3, memory 3 with 4 and memory 4 with 5, while memory 1 ships
				// with 0. Each of these defaults is also passed on to GetFieldAutofitSettings.
				paramData.m_TestValues = new List<ushort> { 3 };
				paramData.rw_Min = 0;
				paramData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
				paramData.rw_Units = "";
				paramData.rw_Index = 24;
				paramData.m_ShipValues = new List<ushort> { 3 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = GetFieldAutofitSettings(
						m_ParamCustom_Struct.MANF_reserve[0],
						m_ParamCustom_Struct.MANF_reserve[2],
						2,
						paramData.m_ShipValues[0]);
				// Each memory has its own setter, SetCustomFieldEnvironmentMem1 to
				// SetCustomFieldEnvironmentMem4.
				AddParameterSettings(paramData, paramList, SetCustomFieldEnvironmentMem2, null, null, null);

				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.EnvironmentMemory3.ToString();
                paramData.rw_DisplayName = string.Format("{0} 3", Resources.rsEnvironmentMemory);
				paramData.m_TestValues = new List<ushort> { 4 };
				paramData.rw_Min = 0;
				paramData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
				paramData.rw_Units = "";
				paramData.rw_Index = 25;
				paramData.m_ShipValues = new List<ushort> { 4 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = GetFieldAutofitSettings(
						m_ParamCustom_Struct.MANF_reserve[0],
						m_ParamCustom_Struct.MANF_reserve[2],
						3,
						paramData.m_ShipValues[0]);
				AddParameterSettings(paramData, paramList, SetCustomFieldEnvironmentMem3, null, null, null);

				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.EnvironmentMemory4.ToString();
                paramData.rw_DisplayName = string.Format("{0} 4", Resources.rsEnvironmentMemory);
				paramData.m_TestValues = new List<ushort> { 5 };
				paramData.rw_Min = 0;
				paramData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
				paramData.rw_Units = "";
				paramData.rw_Index = 26;
				paramData.m_ShipValues = new List<ushort> { 5 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Permission = TParamPermissions.ReadWrite;
				paramData.rw_Value = GetFieldAutofitSettings(
						m_ParamCustom_Struct.MANF_reserve[0],
						m_ParamCustom_Struct.MANF_reserve[2],
						4,
						paramData.m_ShipValues[0]);
				AddParameterSettings(paramData, paramList, SetCustomFieldEnvironmentMem4, null, null, null);

				//memory button
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                paramData.rw_DisplayName = Resources.rsMemoryButton;
				paramData.m_TestValues = new List<ushort> { 1 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 1;
				paramData.rw_Units = "";
				paramData.rw_Index = 27;
				paramData.m_ShipValues = new List<ushort> { 1 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				// The value is derived from the memory count rather than stored separately: with
				// m_MaxMemories at 4 it is 1, and with 1 it is 0. No permission is assigned to
				// this entry.
				paramData.rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0);
				paramData.rw_DisplayValues = m_Boollst;
				AddParameterSettings(paramData, paramList, SetMemoryButton, null, null, null);

				//max memory button
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MaxMemories.ToString();
                paramData.rw_DisplayName = Resources.rsMaximumMemories;
				paramData.m_TestValues = new List<ushort> { 4 };
				// This is the only entry built here with a Min of 1, so the range is 1 to 5
				// memories. It is also the only entry with a linking type and a registered getter
				// besides adaptive directionality.
				paramData.rw_Min = 1;
				paramData.rw_Max = 5;
				paramData.rw_Units = "";
				paramData.rw_Index = 28;
				paramData.rw_LinkingType = TParamLinkType.SimpleToggle;
				paramData.m_ShipValues = new List<ushort> { 4 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_MaxMemories;
				AddParameterSettings(paramData, paramList, SetMaxMemoryCustomParam, GetMaxMemoryCustomParam, null, null);

				//prescription
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.PrescriptionType.ToString();
                paramData.rw_DisplayName = Resources.rsPrescription;
				paramData.m_TestValues = new List<ushort> { 2 };
				paramData.rw_Min = 0;
				// The upper bound is the largest defined TPrescriptionType member.
				paramData.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
				paramData.rw_Units = "";
				paramData.rw_Index = 29;
				paramData.m_ShipValues = new List<ushort> { 2 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = (ushort)m_PrescriptionType;
				paramData.rw_DisplayValues = _PrescriptionTypesLst;
				AddParameterSettings(paramData, paramList, SetPrescriptionType, null, null, null);

				// This takes a copy of the PrescriptionType entry already held in
				// m_ParametersConfig, not the entry built just above. If the lookup yields null,
				// the null-conditional Clone leaves paramData null and no reference copy is added.
				paramData = (TLib_ParameterData)m_ParametersConfig[TParamName.PrescriptionType]?.Clone();
				if (paramData != null)
				{
					// The copy is marked as a reference parameter and added with no handlers, so
					// changing it runs no Set or AfterSetting code from this class.
					paramData.rw_IsReferenceParameter = true;
					AddParameterSettings(paramData,
						paramList,
						null,
						null,
						null,
						null);
				}

				// Channel Impedance
				paramList.Add(m_ParametersConfig[TParamName.Out_Mode]);

				//custom 1
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_1.ToString();
                paramData.rw_DisplayName = string.Format("{0} 1", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				// Every reserve word accepts the full ushort range from 0 to 65535 and runs
				// AfterSettingScratch after it is changed.
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				// Reserve words 1 to 10 expose MANF_reserve[0] through MANF_reserve[9]. Words 1
				// and 3 are the same array slots that the four environment memories above read
				// their values from.
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[0];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 2
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_2.ToString();
                paramData.rw_DisplayName = string.Format("{0} 2", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				// rw_Index is assigned twice in a row, and the later assignment wins, so this
				// entry ends up with 33.
				paramData.rw_Index = 33;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[1];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 3
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_3.ToString();
                paramData.rw_DisplayName = string.Format("{0} 3", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				// Reserve words 3 to 10 all keep an rw_Index of 7, the same index as reserve word
				// 1.
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[2];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 4
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_4.ToString();
                paramData.rw_DisplayName = string.Format("{0} 4", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[3];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 5
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_5.ToString();
                paramData.rw_DisplayName = string.Format("{0} 5", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[4];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 6
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_6.ToString();
                paramData.rw_DisplayName = string.Format("{0} 6", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[5];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 7
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_7.ToString();
                paramData.rw_DisplayName = string.Format("{0} 7", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[6];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 8
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_8.ToString();
                paramData.rw_DisplayName = string.Format("{0} 8", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[7];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 9
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_9.ToString();
                paramData.rw_DisplayName = string.Format("{0} 9", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[8];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				//custom 10
				paramData = new TLib_ParameterData();
				paramData.rw_Name = TParamName.MANF_reserve_10.ToString();
                paramData.rw_DisplayName = string.Format("{0} 10", Resources.rsManufacturerReserve);
				paramData.m_TestValues = new List<ushort> { 0 };
				paramData.rw_Min = 0;
				paramData.rw_Max = 65535;
				paramData.rw_Units = "";
				paramData.rw_Index = 7;
				paramData.m_ShipValues = new List<ushort> { 0 };
				paramData.rw_ParameterType = TParamType.ListParameter;
				paramData.rw_Value = m_ParamCustom_Struct.MANF_reserve[9];
				AddParameterSettings(paramData, paramList, null, null, null, AfterSettingScratch);

				// The list holds only the entries that AddParameterSettings placed in it, plus the
				// Out_Mode entry added directly from m_ParametersConfig.
				return paramList;

			}
			catch (Exception ex)
			{
				// The exception is logged under this method's qualified name to the named log
				// file. Callers receive null, so they must check for it before using the result.
				TAppLog.LogException("TAudion6.SetCustomParameters", ex, "JALTENIX.Log.txt");
				return null;
			}
		} //SetCustomParameters
        #endregion
    }
}
