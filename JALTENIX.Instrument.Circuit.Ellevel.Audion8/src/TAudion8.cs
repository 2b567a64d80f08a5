/*
 * Binds the fitting parameters of one hearing-instrument circuit to the data structures of a
 * native circuit library, and wraps that library's calls for the base class. Input-selection
 * handlers translate between the displayed microphone choice, the adaptive-directional setting and
 * the single input_mux value stored per memory and indexed by m_ActiveMemory. Custom-field setters
 * store product, tubing and feature choices in member fields and pack them into reserved fields of
 * the cached config struct. The Lib_ overrides move the cached config and parameter structs to and
 * from the instrument, setting the programming side before each read, and can also load those
 * structs from XML. Edits to the cached structs reach the instrument only when a Set method sends
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Logging;


namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
	{
	public partial class TAudion8 : TEllevelBase
		{
		#region Constructors

		public TAudion8()
			{
			}

		#endregion Constructors

		#region Private Constants

		private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.Audion8;
		private const ushort LIBRARY_CHANNELS = 8;
		private const bool DATALOGSUPPORTED = true;
		private const bool DATALOGNOTSUPPORTED = false;
		private const ushort DEFAULT_AUTOTELECOILMEM = 5;

		#endregion

		#region Private Variables

		//Central data structures to hold parameters
		private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
		/// <summary>
		/// Cached configuration block: it holds the calibration values (Mic_Cal, Cal_Input,
		/// Dir_Spacing) and the MANF_reserve fields into which the custom-field setters pack their
		/// choices.
		/// </summary>
		private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
		/// <summary>
		/// Cached parameter block whose per-memory arrays, such as input_mux, are indexed by
		/// m_ActiveMemory; it is refreshed by Lib_GetParams and sent by Lib_SetParamsMem.
		/// </summary>
		private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
		private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();
		#endregion Private Variables

		#region Parameters_Config datastructure (External Controls)

		#region Input Selection

		/// <summary>
		/// Turns the raw input_mux code into a position in the parameter's filtered display list.
		/// Null is passed for the event args because GetMicInput does not read them.
		/// </summary>
		private ushort GetMicInputFilteredIndexValue(TParameter Param_Data)
			{
			return Param_Data.GetFilterListIndex(GetMicInput(Param_Data, null), false);
			}

		/// <summary>
		/// Returns the input code to display for the active memory. When the parameter has a filter
		/// list and the stored code is not in it, the code is mapped. Example with the filter
		/// {0,2,4,5,6,10,11,13}: a stored 7 becomes 4, and since 4 is in the filter it is returned
		/// without saving. A stored 12 falls to the default case, so 0 is written back to the
		/// instrument and returned. With no filter list, or an empty one, the raw code is returned
		/// unchanged.
		/// </summary>
		private ushort GetMicInput(TParameter Param_Data, TParamEventArgs e)
			{
			ushort Value = (ushort)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory];
			// The count check also protects SetValidInput, which reads element 0 of this same
			// list.
			if (Param_Data.DisplayValuesIndex != null && Param_Data.DisplayValuesIndex.Count > 0)
				{
				int FilterIndex = Param_Data.DisplayValuesIndex.FindIndex(a_FilterValue => a_FilterValue == Value);
				if (FilterIndex == -1)
					{
					//Adaptive directional inputs are shown as their fixed directional counterparts
					switch (Value)
						{
						case 7:
							Value = SetValidInput(Param_Data, 4);
							break;
						case 8:
							Value = SetValidInput(Param_Data, 5);
							break;
						case 9:
							Value = SetValidInput(Param_Data, 6);
							break;
						case 0:
							break;
						default:
							// Any other code that is not in the filter is reset to 0 and
							// persisted, so the stored value and the displayed value agree
							// afterwards.
							Value = 0;
							SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (short)Value, null, TParamType.Memory);
							break;
						}
					}
				}
			return Value;
			}

		/// <summary>
		/// Keeps the fixed-directional counterpart when the filter offers it. Otherwise it falls
		/// back to the first filtered code and saves that code to the instrument. Callers must
		/// ensure DisplayValuesIndex is non-empty.
		/// </summary>
		private ushort SetValidInput(TParameter Param_Data, ushort NewValue)
			{
			ushort ValidValue;
			if (Param_Data.DisplayValuesIndex.IndexOf(NewValue) > -1)
				{
				ValidValue = NewValue;
				}
			else
				{
				ValidValue = Param_Data.DisplayValuesIndex[0];
				SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (short)ValidValue, null, TParamType.Memory);
				}
			return ValidValue;
			}

		/// <summary>
		/// Runs before a new input choice is applied. When AdaptiveDir is enabled and nonzero,
		/// picking a fixed pattern 4, 5 or 6 writes the adaptive code 7, 8 or 9 itself and returns
		/// false. For example, choosing 5 with AdaptiveDir at 2 stores 8. Every other case returns
		/// true and leaves a_Value untouched.
		/// </summary>
		private bool BeforeSettingMicInput(TParameter Param_Data, ref ushort a_Value, TParamEventArgs e)
			{
			bool SetValue = true;
			TCircuitErrors ErrCode = TCircuitErrors.None;
			TParameter AdaptiveDirParam = m_ParametersCustom["AdaptiveDir"];
			if (AdaptiveDirParam != null && AdaptiveDirParam.IsEnabled)
				{
				try
					{
					ushort AdaptiveDir = AdaptiveDirParam.Value;
					switch (a_Value)
						{
						case 4:
							if (AdaptiveDir > 0)
								{
								ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 7, AdaptiveDirParam, TParamType.Memory);
								SetValue = false;
								}
							break;
						case 5:
							if (AdaptiveDir > 0)
								{
								ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 8, AdaptiveDirParam, TParamType.Memory);
								SetValue = false;
								}
							break;
						case 6:
							if (AdaptiveDir > 0)
								{
								ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 9, AdaptiveDirParam, TParamType.Memory);
								SetValue = false;
								}
							break;
						}
					// A failed save is raised here so that the catch below reports it once and
					// returns false.
					if (ErrCode != TCircuitErrors.None)
						{
						throw new Exception("BeforeSettingMicInput(): An error occurred saving the input value to the instrument");
						}
					return SetValue;
					}
				catch
					{
					// The catch handles both the exception thrown above and any exception raised
					// while reading or saving, so the caller only ever sees a boolean result.
					MessageBox.Show("BeforeSettingMicInput(): An error occurred setting the Input value");
					return false;
					}
				}
			else
				{
				return true;
				}
			}

		/// <summary>
		/// AdaptiveDir and the input selection share the same input_mux entry, so the adaptive
		/// parameter is refreshed after every input change to keep both displays in step.
		/// </summary>
		private bool AfterSettingMicInput(TParameter Param_Data, TParamEventArgs e)
			{
			if (m_ParametersCustom != null && m_ParametersCustom["AdaptiveDir"] != null)
				{
				m_ParametersCustom["AdaptiveDir"].Update();
				}
			return true;
			}

		/// <summary>
		/// Derives the adaptive mode from the stored input: 7, 8 and 9 give 1, 2 and 3. Every other
		/// code, including the fixed patterns 4 to 6, gives 0.
		/// </summary>
		private ushort GetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
			{
			ushort AdaptiveDir;
			switch (m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory])
				{
				case 7:
					AdaptiveDir = 1;
					break;
				case 8:
					AdaptiveDir = 2;
					break;
				case 9:
					AdaptiveDir = 3;
					break;
				default:
					AdaptiveDir = 0;
					break;
				}
			return AdaptiveDir;
			}

		/// <summary>
		/// Writes the input code that matches the chosen adaptive mode, so modes 1 to 3 store 7 to
		/// 9. Any other value stores 0, the microphone code, rather than the matching fixed
		/// pattern; for example, turning the mode off while 8 is stored leaves 0, not 5. Returns
		/// true only when the save reports no error, and returns false on an exception.
		/// </summary>
		private bool SetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
			{
			TCircuitErrors ErrCode;
			TParameter InputMuxParam = m_ParametersMemory["Input_mux"];
			try
				{
				switch (Param_Data.Value)
					{
					case 1:
						ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 7, InputMuxParam, TParamType.Memory);
						break;
					case 2:
						ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 8, InputMuxParam, TParamType.Memory);
						break;
					case 3:
						ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 9, InputMuxParam, TParamType.Memory);
						break;
					default:
						ErrCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], 0, InputMuxParam, TParamType.Memory);
						break;
					}
				return ErrCode == TCircuitErrors.None;
				}
			catch
				{
				return false;
				}
			}

		#endregion Input Selection

		#region Custom Fields

		/// <summary>
		/// Chooses the receiver model from the first style ID and the tubing type. For the two RIC
		/// styles it also reloads the DomeSize choices: high power gets its own tip list, and
		/// standard or power share the other list. Tubing types not listed, and styles not listed,
		/// leave the model unchanged. m_StyleIDs must contain at least one entry.
		/// </summary>
		private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
			{
			switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
				{
				case TCircuitProdStyle.Arro12_OTE:
					if (a_TubingType == TTubingType.ThinTube)
						{
						a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_ThinTube;
						}
					else
						{
						a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Standard;
						}
					break;
				case TCircuitProdStyle.Arro12_RIC:
				case TCircuitProdStyle.IRIC12_RIC:
					switch (a_TubingType)
						{
						case TTubingType.RIC_Standard:
							a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Standard;
							m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst, null, false, 0, false);
							break;
						case TTubingType.RIC_Power:
							a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Power;
							m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst, null, false, 0, false);
							break;
						case TTubingType.RIC_HighPower:
							a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_HighPower;
							m_ParametersCustom["DomeSize"].UpdateDisplayValues(_HightPower_ReceiverTipLst, null, false, 0, false);
							break;
						}
					break;
				}
			}

		/// <summary>
		/// The tubing type is packed into the config struct first and the receiver model is derived
		/// from it afterwards. For RIC styles this step also replaces the DomeSize list.
		/// </summary>
		private bool SetTubingType(TParameter Param_Data, TParamEventArgs e)
			{
			m_TubingType = (TTubingType)Param_Data.Value;
			// Several setters pass the same reserve field, for example MANF_reserve_8 here, for
			// the brand, the vent size and the directional-mic flag. Each base helper therefore
			// writes its value into a field shared with other settings.
			base.SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
			SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);
			return true;
			}

		private bool SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
			{
			// Like the other custom-field setters, this changes only the member field and the
			// cached config struct. The value reaches the instrument when Lib_SetConfigMem sends
			// that struct.
			m_ProductStyleID = Param_Data.Value;
			base.SetFieldProdAndStyleID(m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
			return true;
			}

		private bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
			{
			m_PrescriptionType = (TPrescriptionType)Param_Data.Value;
			base.SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
			return true;
			}

		private bool SetBrandID(TParameter Param_Data, TParamEventArgs e)
			{
			m_BrandID = Param_Data.Value;
			base.SetFieldBrandID(m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
			return true;
			}

		private bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
			{
			// Convert.ToBoolean treats any nonzero parameter value as true and 0 as false. The
			// same holds for the other Has setters below.
			m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
			base.SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8);
			return true;
			}

		private bool SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
			{
			m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
			base.SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
			{
			m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
			base.SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
			{
			m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
			base.SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
			{
			m_HasBuiltInAutoTelecoil = Convert.ToBoolean(Param_Data.Value);
			base.SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
			{
			// Besides packing the access type, this enables the memory button for every type
			// except None and passes the type on to the base class.
			m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
			base.SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);
			m_MemoryButtonEnabled = m_MemoryAccessType != TMemAccessType.None;
			base.SetMemoryAccessType(m_MemoryAccessType);
			return true;
			}

		private bool SetTubingLength(TParameter Param_Data, TParamEventArgs e)
			{
			m_TubingLength = Param_Data.Value;
			base.SetFieldTubingLength(m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetDomeSize(TParameter Param_Data, TParamEventArgs e)
			{
			m_DomeSize = Param_Data.Value;
			base.SetFieldDomeSize(m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9);
			return true;
			}

		private bool SetVentSize(TParameter Param_Data, TParamEventArgs e)
			{
			m_VentSize = Param_Data.Value;
			base.SetFieldVentSize(m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8);
			return true;
			}

		/// <summary>
		/// Finds the style entry by the text currently displayed and applies its style and power
		/// matrix. The result of SetInstrumentStyle is returned as this setter's outcome.
		/// </summary>
		private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
			{
			TInstrumentStyleInfo StyleInfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];
			return SetInstrumentStyle(StyleInfo.Style, StyleInfo.PowerMatrix, false);
			}

		/// <summary>
		/// Returns the position of the current style's title in m_InstrumentStyleTitles. When no
		/// title matches, FindIndex yields -1, and the ushort cast turns that into 65535.
		/// </summary>
		private ushort GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
			{
			int StyleIndex = m_InstrumentStyleTitles.FindIndex(a_StyleTitles => a_StyleTitles == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix].Title);
			if (StyleIndex < 0)
				{
				StyleIndex = -1;
				}
			return (ushort)StyleIndex;
			}

		/// <summary>
		/// The four environment setters differ only in the memory number, 1 to 4. Each one packs
		/// its autofit choice into MANF_reserve_1 and MANF_reserve_3 through the same base helper.
		/// </summary>
		private bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
			{
			base.SetFieldAutofitSettings(1, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
			return true;
			}

		private bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
			{
			base.SetFieldAutofitSettings(2, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
			return true;
			}

		private bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
			{
			base.SetFieldAutofitSettings(3, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
			return true;
			}

		private bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
			{
			base.SetFieldAutofitSettings(4, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
			return true;
			}

		/// <summary>
		/// The three calibration getters read the cached config struct. Their values change after
		/// Lib_GetConfig, a deserialized config, or Lib_ReloadCalibrationParameters.
		/// </summary>
		private ushort GetMicCal(TParameter Param_Data, TParamEventArgs e)
			{
			return (ushort)m_ParamConfig_Struct.Mic_Cal;
			}

		private ushort GetCalInput(TParameter Param_Data, TParamEventArgs e)
			{
			return (ushort)m_ParamConfig_Struct.Cal_Input;
			}

		private ushort GetDirSpacing(TParameter Param_Data, TParamEventArgs e)
			{
			return (ushort)m_ParamConfig_Struct.Dir_Spacing;
			}

		#endregion Custom Fields

		#endregion Parameters_Config datastructure (External Controls)

		#region TParameters_Custom

		#region Private Components

		private List<string> m_SwitchModeLst = new List<string>() { JALTENIX.App.Localization.Resources.rsMomentary, JALTENIX.App.Localization.Resources.rsStatic, JALTENIX.App.Localization.Resources.rsRocker };
		private List<string> m_VC_MapLst = new List<string>() { JALTENIX.App.Localization.Resources.rsDisabled, JALTENIX.App.Localization.Resources.rsAnalogVCEnabled, JALTENIX.App.Localization.Resources.rsDigitalVCEnabled, JALTENIX.App.Localization.Resources.rsRockerVCEnabled };
		/// <summary>
		/// Position 0 shows 50 and each later position is 10 lower, down to 10 at position 4.
		/// </summary>
		private List<string> m_VC_RangeLst = new List<string>() { "50", "40", "30", "20", "10" };
		private List<string> m_Dir_SpacingLst = new List<string>() { "5", "6", "7", "8", "9", "10", "12", "14"};
		private List<string> m_AD_SensLst = new List<string>() { JALTENIX.App.Localization.Resources.rsMaximum, JALTENIX.App.Localization.Resources.rsHigh, JALTENIX.App.Localization.Resources.rsMid, JALTENIX.App.Localization.Resources.rsLow };
		private List<string> m_Tone_FrequencyLst = new List<string>() { "500", "1000", "1500", "2000" };
		private List<string> m_Tone_LevelLst = new List<string>() { "90", "95", "100", "105" };
		/// <summary>
		/// Position 0 is the muted normal level, and positions 1 to 3 show reductions of 10, 20 and
		/// 30.
		/// </summary>
		private List<string> m_POLLst = new List<string>() { string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsNormal, JALTENIX.App.Localization.Resources.rsMuted),
																string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsComfortable, "-10"),
																string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsSoft, "-20"),
																string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsQuiet, "-30") };
		private List<string> m_PODLst = new List<string>() {"3 " + JALTENIX.App.Localization.Resources.rsSeconds,
															 "5 " + JALTENIX.App.Localization.Resources.rsSeconds,
															"10 " + JALTENIX.App.Localization.Resources.rsSeconds, 
															"15 " + JALTENIX.App.Localization.Resources.rsSeconds};
		private List<string> m_Cal_InputLst = new List<string>() { string.Format("{0} 0", JALTENIX.App.Localization.Resources.rsPreampGainAbbrev), string.Format("{0} 1", JALTENIX.App.Localization.Resources.rsPreampGainAbbrev) };
		private List<string> m_Noise_LevelLst = new List<string>() { "30", "35", "40", "45", "50", "55", "60", "65"};
		/// <summary>
		/// Position 0 shows 0; from position 1 onward the gain is 12 plus 3 per step, so position 7
		/// shows 30.
		/// </summary>
		private List<string> m_PreampGainLst = new List<string>() { "0", "12", "15", "18", "21", "24", "27", "30" };
		/// <summary>
		/// Position i shows 20/(20−i) : 1, rounded; for example position 10 gives 20/10 = 2 : 1 and
		/// position 15 gives 20/5 = 4 : 1.
		/// </summary>
		private List<string> m_CompressionRatioLst = new List<string>() { "1 : 1", "1.05 : 1", "1.11 : 1", "1.18 : 1", "1.25 : 1", "1.33 : 1", "1.43 : 1", "1.54 : 1", "1.67 : 1", "1.82 : 1", "2 : 1", "2.22 : 1", "2.5 : 1", "2.86 : 1", "3.33 : 1", "4 : 1"};
		/// <summary>
		/// Position i shows 40 + 5·i, so position 7 shows 75; the noise-level list below uses the
		/// same step size starting at 30.
		/// </summary>
		private List<string> m_CompressionTKLst = new List<string>() { "40", "45", "50", "55", "60", "65", "70", "75" };
		private List<string> m_Boollst = new List<string>() { JALTENIX.App.Localization.Resources.rsOff, JALTENIX.App.Localization.Resources.rsOn };
		/// <summary>
		/// Position 0 is the maximum; from position 1 onward the value is −2·(i−1), so position 11
		/// shows −20.
		/// </summary>
		private List<string> m_MPOLst = new List<string>() {JALTENIX.App.Localization.Resources.rsMaximumAbbrev , "0", "-2", "-4", "-6", "-8", "-10", "-12", "-14", "-16", "-18", "-20"};
		private List<string> m_TimeConstantsLst = new List<string> { JALTENIX.App.Localization.Resources.rsTimeConstantSlow, JALTENIX.App.Localization.Resources.rsTimeConstantDual, JALTENIX.App.Localization.Resources.rsTimeConstantReach };
		private List<string> m_NoiseReductionLst = new List<string> { JALTENIX.App.Localization.Resources.rsOff, string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsLow, "7dB"), 
		                                                              string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsMedium, "10dB"),
		                                                              string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsHigh, "13dB"), string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsMaximum, "17dB") };
		/// <summary>
		/// Twenty-one entries from −40 to 0 in steps of 2, so position i shows −40 + 2·i.
		/// </summary>
		private List<string> m_EqualizerLst = new List<string> { "-40", "-38", "-36", "-34", "-32", "-30", "-28", "-26", "-24", "-22", "-20", "-18", "-16", "-14", "-12", "-10", "-8", "-6", "-4", "-2", "0" };
		/// <summary>
		/// Position in this list equals the input_mux code: 4 to 6 are the fixed directional
		/// patterns and 7 to 9 their adaptive forms, which matches the mappings in GetMicInput and
		/// BeforeSettingMicInput.
		/// </summary>
		private List<string> m_MicInputLst =  new List<string>() {JALTENIX.App.Localization.Resources.rsMicrophoneAbbrev,  JALTENIX.App.Localization.Resources.rsDirectAudioInputDAIAbbrev, JALTENIX.App.Localization.Resources.rsTelecoil,
																	JALTENIX.App.Localization.Resources.rsMic2,  JALTENIX.App.Localization.Resources.rsCardioid, JALTENIX.App.Localization.Resources.rsSuperCardioid, 
																	JALTENIX.App.Localization.Resources.rsHyperCardioid, string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsAdaptiveDirectionalAbbrev, JALTENIX.App.Localization.Resources.rsCardioid),
																	string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsAdaptiveDirectionalAbbrev,JALTENIX.App.Localization.Resources.rsSuperCardioid),
																	string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsAdaptiveDirectionalAbbrev,JALTENIX.App.Localization.Resources.rsHyperCardioid),
                                 JALTENIX.App.Localization.Resources.rsNoiseGenerator, JALTENIX.App.Localization.Resources.rsMic1Telecoil, JALTENIX.App.Localization.Resources.rsMic1DAI,
                                 JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator,JALTENIX.App.Localization.Resources.rsOpen, JALTENIX.App.Localization.Resources.rsOpen };


		private List<string> m_I12MicInputLst =  new List<string>() {JALTENIX.App.Localization.Resources.rsMicrophoneAbbrev,  JALTENIX.App.Localization.Resources.rsDirectAudioInputDAIAbbrev, JALTENIX.App.Localization.Resources.rsTelecoil,
																	JALTENIX.App.Localization.Resources.rsCardioid, JALTENIX.App.Localization.Resources.rsSuperCardioid,
																	JALTENIX.App.Localization.Resources.rsHyperCardioid,
																	JALTENIX.App.Localization.Resources.rsNoiseGenerator, JALTENIX.App.Localization.Resources.rsMic1Telecoil, 
																	JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator};

		private List<string> m_OctaneInputLst =  new List<string>() {JALTENIX.App.Localization.Resources.rsMicrophoneAbbrev, JALTENIX.App.Localization.Resources.rsTelecoil,
																	JALTENIX.App.Localization.Resources.rsCardioid, JALTENIX.App.Localization.Resources.rsSuperCardioid,
																	JALTENIX.App.Localization.Resources.rsHyperCardioid,
																	JALTENIX.App.Localization.Resources.rsNoiseGenerator, JALTENIX.App.Localization.Resources.rsMic1Telecoil, 
																	JALTENIX.App.Localization.Resources.rsMic1NoiseGenerator};
		/// <summary>
		/// Each code here is the input_mux value for the label at the same position in
		/// m_OctaneInputLst; for example, the third label, Cardioid, is code 4.
		/// </summary>
		private List<ushort>  m_OctaneInputFilterLst = new List<ushort>() {0, 2, 4, 5, 6, 10, 11, 13};
		/// <summary>
		/// Position here matches the AdaptiveDir value: 0 is fixed (off), and 1 to 3 select the
		/// adaptive codes 7 to 9.
		/// </summary>
		private List<string> m_AdaptiveDirLst = new List<string>() { string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsOff, JALTENIX.App.Localization.Resources.rsFixed),
																JALTENIX.App.Localization.Resources.rsCardioid, JALTENIX.App.Localization.Resources.rsSuperCardioid, JALTENIX.App.Localization.Resources.rsHyperCardioid };
		private List<string> m_VCModeLst = new List<string> { JALTENIX.App.Localization.Resources.rsAnalogVolumeControlAbbrev, JALTENIX.App.Localization.Resources.rsDigitalVolumeControlAbbrev,
		                                                        JALTENIX.App.Localization.Resources.rsRockerVolumeControlAbbrev, JALTENIX.App.Localization.Resources.rsSinglePushButtonVC };

		#endregion Private Components

		#endregion TParameters_Custom

	
		#region External Control Data

		#region Program Interface

		//Corresponds to _WiredProg = 0, _WirelessProg = 1, [_NoProg]
		protected override TErrorCode Lib_OpenProgInterface()
			{
			// Every Lib_ wrapper in this region casts the library's numeric return straight to
			// TErrorCode.
			return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
			}

		//Corresponds to _CloseProgrammer()
		protected override TErrorCode Lib_CloseProgInterface()
			{
			return (TErrorCode)TCircuit_DLL_Wrapper.Close();
			}

		//Corresponds to _SetWired = 0, _SetWireless = 1, [_NoProgInterface]
		protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
			{
			TErrorCode TempErrCode = (TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((short)a_ProgIntf);
			return TempErrCode;
			}
		#endregion

		#region Get Data protocols
		// Corresponds to TEllevel_RLValues(_RightLeft=0, _Right=1, _Left=2)
		protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
			{
			return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((short)a_Channel);
			}

		// Corresponds to TEllevel_RLValues(_RightLeft=0, _Right=1, _Left=2)
		protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
			{
			// The current side is copied into a short for the by-reference library call and copied
			// back afterwards, so a_Channel reflects what the library reports.
			short _Channel = (short)a_Channel;
			TErrorCode TempErrCode = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref _Channel);
			a_Channel = (TRL_Channel)_Channel;
			return TempErrCode;
			}

		// Corresponds to Detect()
		protected override TErrorCode Lib_Detect()
			{
			// Fills m_Detect_Data_Struct with the detection results.
			return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
			}

		// Corresponds to GetEEPROMData()
		protected override TErrorCode Lib_GetEEPROMData()
			{
			return (TErrorCode)TCircuit_DLL_Wrapper.GetEEPROMData();
			}	

		/// <summary>
		/// Reads the instrument's config into a temporary struct and copies only the three
		/// calibration fields into the cache. It then sends the whole cached struct back, so every
		/// other cached field, including packed custom-field choices, overwrites what the
		/// instrument held. If the read fails, nothing is copied or sent and the read error is
		/// returned.
		/// </summary>
		protected override TErrorCode Lib_ReloadCalibrationParameters()
			{
			TErrorCode eRetErr;

			// Get calibration parameters from the config struct
			TCircuit_DLL_Wrapper.TParameters_Config paramConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
			eRetErr = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((short)1, ref paramConfig_Struct);
			if (eRetErr == TErrorCode.errNone)
				{
				m_ParamConfig_Struct.Dir_Spacing = paramConfig_Struct.Dir_Spacing;
				m_ParamConfig_Struct.Mic_Cal = paramConfig_Struct.Mic_Cal;
				m_ParamConfig_Struct.Cal_Input = paramConfig_Struct.Cal_Input;
				eRetErr = Lib_SetConfigMem();
				}
			return eRetErr;
			}


		//Get Config Mem from instrument.  Corresponds to _GetConfig
		protected override TErrorCode Lib_GetConfig()
			{
			// The side is set before reading so that the config is taken from the selected side.
			// The read replaces the whole cached config, discarding any unsent custom-field edits.
			SetProgInterfaceSide(m_ProgIntfaceSide);
			return (TErrorCode)TCircuit_DLL_Wrapper.Get_config((short)TMemID.Mem_1, ref m_ParamConfig_Struct);
			}



        protected TErrorCode Lib_GetCustomData()
		{
				// Custom fields live in the reserve fields of the config struct, so reading custom
				// data is the same as reading the config.
				return Lib_GetConfig();
		}
			
		#endregion Get Data

		#region Set Data protocols

		// Set the Config Mem structure.
		protected override TErrorCode Lib_SetConfigMem(object a_Config_Struct = null)
			{
			// A supplied struct replaces the cache before sending; a value of another type makes
			// the cast throw. With null, the current cache is sent as it stands.
			if (a_Config_Struct != null)
				{
				m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
				}
			return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((short)TMemID.Mem_1, ref m_ParamConfig_Struct);
			}

		// Set the Custom Mem structure.
		protected override TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null)
			{
			// Custom data shares the config struct, so it is sent through the config path.
			return Lib_SetConfigMem(a_Custom_Struct);
			}

        
		#endregion Set Data

		#endregion External controls Setter and Getter definitions

		#region Parameters and Memory Data

		#region Get Data

		//Get Param Mem from instrument.  Corresponds to _GetParams
		protected TErrorCode Lib_GetParams()
			{
			// As with Lib_GetConfig, the side is set first. The read replaces the cached parameter
			// memory, including every input_mux entry.
			SetProgInterfaceSide(m_ProgIntfaceSide);
			return (TErrorCode)TCircuit_DLL_Wrapper.Get_params((short)TMemID.Mem_1, ref m_ParamMemory_Struct);
			}
		#endregion Get Data

		#region Set Data

		//Set Parameter Mem.  Corresponds to _SetParams
		protected override TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null)
			{
			//Set mem
			if (a_Parameter_Struct != null)
				{
				// A supplied struct becomes the new cache; otherwise the current cache, including
				// any SaveParameter edits, is sent.
				m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
				}
			return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((short)TMemID.Mem_1, ref m_ParamMemory_Struct);
			}

		//Set Param Mem up for deserialization.  Corresponds to _SetParams
		protected override TErrorCode Lib_SetDeserializeParamsMem(string XMLstr, int VersionNo)
			{
			try
				{
			 // A null result or any exception, such as malformed XML, yields ERRCODE_Failed, and
			 // the cache is left unchanged in that case. Only a successful deserialization
			 // replaces the cache and sends it.
			 object obj = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
             if (obj != null)
                 {
				m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)obj;
				return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((short)TMemID.Mem_1, ref m_ParamMemory_Struct);
                }
				 return TErrorCode.ERRCODE_Failed;
				}
			catch
				{
				return TErrorCode.ERRCODE_Failed;
				}

			}

		//Set Config Mem up for deserialization.  Corresponds to _SetConfig
		protected override TErrorCode Lib_SetDeserializeParamsConfig(string XMLstr, int VersionNo)
			{
			try
				{
				// Follows the same rules as the parameter-memory version above: the cache is
				// replaced and sent only when the XML deserializes to a non-null object.
				object obj = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));
				if (obj != null)
					{
				m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)obj;
				return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((short)TMemID.Mem_1, ref m_ParamConfig_Struct);
					}
				return TErrorCode.ERRCODE_Failed;
				}
			catch
				{
				return TErrorCode.ERRCODE_Failed;
				}
			}

        //Custom Mem deserialization is not supported by this circuit
        protected override TErrorCode Lib_SetDeserializeParamsCustom(string XMLstr, int VersionNo)
        {
            return TErrorCode.ERRCODE_Failed;
        }

		#endregion Set Data


        /// <summary>
        /// Exposes the cached parameter memory, the same cache whose input_mux entries the
        /// input-selection methods pass by reference to SaveParameter.
        /// </summary>
        protected override object Lib_GetParamMemoryStruct()
        {
            return m_ParamMemory_Struct;
        }

        
		#endregion Parameters and Memory Data

		}//end class
	}//end namespace
