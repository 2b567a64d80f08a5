/*
 * Connects one hearing-instrument circuit to the shared TEllevelBase framework by keeping four
 * wrapper structs (detect data, configuration, per-memory parameters, frequency response) that
 * mirror the instrument, plus the option lists that parameter controls show. Getter and setter
 * callbacks translate between control values and fields of those structs, and the Lib_ overrides
 * move whole structs to and from the instrument through TCircuit_DLL_Wrapper. Microphone input and
 * adaptive directionality share one value, input_mux of the active memory: the mic-input callbacks
 * may rewrite it, and the AdaptiveDir control derives its value from it. Product, fitting and
 * calibration setters change the in-memory config struct, which reaches the instrument when
 * Lib_SetConfigMem sends it to Set_config.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Instrument.Circuit.Ellevel.Intune;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
  public partial class TIntune : TEllevelBase
  {
    #region Constants 
    const TCircuitID LIBRARY_CIRCUITID = TCircuitID.InTune;
    const UInt16 LIBRARY_CHANNELS = 4;
    const bool DATALOGSUPPORTED = true;   
    const UInt16 DEFAULT_AUTOTELECOILMEM = 5;
    #endregion 

    #region Variables 
    /// <summary>
    /// Filled in place by Lib_Detect through the wrapper's Detect call.
    /// </summary>
    private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
    /// <summary>
    /// Working copy of the instrument configuration. The property setters pack values into its
    /// MANF_reserve fields, and Lib_GetConfig, Lib_SetConfigMem, Lib_ReloadCalibrationParameters
    /// and the XML loader read or replace it.
    /// </summary>
    private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
    /// <summary>
    /// Working copy of the memory parameters. The mic-input and adaptive-directionality callbacks
    /// index its input_mux array by m_ActiveMemory, so each memory keeps its own input.
    /// </summary>
    private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
    private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

    /// <summary>
    /// Display lists for the parameter controls, in the order the options are offered.
    /// </summary>
    private List<string> m_SwitchModeLst = new List<string> { Resources.rsMomentary, Resources.rsStatic };
    private List<string> m_VC_MapLst = new List<string> { Resources.rsDisabled, Resources.rsAnalogVCEnabled, Resources.rsDigitalVCEnabled };
    /// <summary>
    /// Listed in descending order, from 50 down to 10.
    /// </summary>
    private List<string> m_VC_RangeLst = new List<string> { "50", "40", "30", "20", "10" };
    private List<string> m_Dir_SpacingLst = new List<string> { "5", "6", "7", "8", "9", "10", "12", "14" };
    private List<string> m_AD_SensLst = new List<string> { Resources.rsMaximum, Resources.rsHigh, Resources.rsMid, Resources.rsLow };
    private List<string> m_Tone_FrequencyLst = new List<string> { "500", "1000", "1500", "2000" };
    private List<string> m_Tone_LevelLst = new List<string> { "90", "95", "100", "105" };
    /// <summary>
    /// The level labels carry offsets of 0 (muted), -10, -20 and -30.
    /// </summary>
    private List<string> m_POLLst = new List<string> { string.Format("{0} ({1})", Resources.rsNormal, Resources.rsMuted), string.Format("{0} ({1})", Resources.rsComfortable, "-10"), string.Format("{0} ({1})", Resources.rsSoft, "-20"), string.Format("{0} ({1})", Resources.rsQuiet, "-30") };
    private List<string> m_PODLst = new List<string> { "3 " + Resources.rsSeconds, "5 " + Resources.rsSeconds, "10 " + Resources.rsSeconds, "15 " + Resources.rsSeconds };
    private List<string> m_Cal_InputLst = new List<string> { string.Format("{0} 0", Resources.rsPreampGainAbbrev), string.Format("{0} 1", Resources.rsPreampGainAbbrev) };
    private List<string> m_Noise_LevelLst = new List<string> { "30", "35", "40", "45", "50", "55", "60", "65" };

    private List<string> m_PreampGainLst = new List<string> { "18", "21", "24", "27" };
    /// <summary>
    /// Sixteen ratio steps, from 1 : 1 up to 4 : 1.
    /// </summary>
    private List<string> m_CompressionRatioLst = new List<string> { "1 : 1", "1.05 : 1", "1.11 : 1", "1.18 : 1", "1.25 : 1", "1.33 : 1", "1.43 : 1", "1.54 : 1", "1.67 : 1", "1.82 : 1", "2 : 1", "2.22 : 1", "2.5 : 1", "2.86 : 1", "3.33 : 1", "4 : 1" };
    private List<string> m_CompressionTKLst = new List<string> { "45", "50", "55", "60", "65", "70", "75" };
    /// <summary>
    /// First entry is "Max", followed by values from 0 down to -20 in steps of 2.
    /// </summary>
    private List<string> m_MPOLst = new List<string> { "Max", "0", "-2", "-4", "-6", "-8", "-10", "-12", "-14", "-16", "-18", "-20" };

    private List<string> m_TimeConstantsLst = new List<string> { "Slow", "Dual", "Reach" };
    private List<string> m_NoiseReductionLst = new List<string> { Resources.rsOff, string.Format("{0} ({1})", Resources.rsLow, "7dB"), string.Format("{0} ({1})", Resources.rsMedium, "10dB"), string.Format("{0} ({1})", Resources.rsHigh, "13dB") };
    private List<string> m_Boollst = new List<string> { Resources.rsOff, Resources.rsOn };
    /// <summary>
    /// Twenty-one values from -40 up to 0 in steps of 2.
    /// </summary>
    private List<string> m_EqualizerLst = new List<string> { "-40", "-38", "-36", "-34", "-32", "-30", "-28", "-26", "-24", "-22", "-20", "-18", "-16", "-14", "-12", "-10", "-8", "-6", "-4", "-2", "0" };
    private List<string> m_MicInputLst = new List<string> {Resources.rsTelecoil, Resources.rsMicrophoneAbbrev, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsDirectional, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid, string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid), string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid), string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid), string.Format("{0} ({1})", Resources.rsCardioid, Resources.rsBassBoost), string.Format("{0} ({1})", Resources.rsSuperCardioid, Resources.rsBassBoost), string.Format("{0} ({1})", Resources.rsHyperCardioid, Resources.rsBassBoost), Resources.rsMic1Telecoil, Resources.rsMic1DAI, Resources.rsOpen };
    /// <summary>
    /// Reduced set of the same labels, without the plain directional, the three adaptive, the three
    /// bass-boost and the open entries.
    /// </summary>
    private List<string> m_I12MicInputLst = new List<string> { Resources.rsTelecoil, Resources.rsMicrophoneAbbrev, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid, Resources.rsMic1Telecoil, Resources.rsMic1DAI };
    /// <summary>
    /// Choices for the AdaptiveDir control, whose value GetAdaptiveDirectionality and
    /// SetAdaptiveDirectionality translate to and from input_mux codes.
    /// </summary>
    private List<string> m_AdaptiveDirLst = new List<string> { string.Format("{0} ({1})", Resources.rsOff, Resources.rsFixed), Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid };
    #endregion

    public TIntune()
    {

    }

    #region Object Read/Write Methods

    /// <summary>
    /// Read and convert the data as needed for the field.
    /// </summary>
    private UInt16 GetMicInputFilteredIndexValue(TParameter Param_Data)
    {
      // GetMicInput runs first, so any correction it writes back to input_mux is in place before
      // the code is turned into a position in the parameter's filtered list.
      return Param_Data.GetFilterListIndex(GetMicInput(Param_Data, null));
    }
    /// <summary>
    /// This method reads in the Mic Input value of the active memory and converts it to the value the control expects for display.
    /// </summary>
    /// <param name="Param_Data">The TParameter object. Contains the parameter object that is linked to the control.</param>
    /// <param name="e">TParamEventArgs. Event arguments that set special events.</param>
    /// <returns>UInt16. Value of the mic input for the control.</returns>
    private UInt16 GetMicInput(TParameter Param_Data, TParamEventArgs e)
    {
      // Raw input code of the active memory. With no display filter on the parameter it is
      // returned unchanged.
      UInt16 Value = (UInt16)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory];
      if (Param_Data.DisplayValuesIndex != null && Param_Data.DisplayValuesIndex.Count > 0)
      {
        // The filter holds the input codes the control can currently show, so -1 means the stored
        // code has no entry in it.
        int MicInputIndex = Param_Data.DisplayValuesIndex.FindIndex(a_FilterValue => a_FilterValue == Value);
        //these are inputs that have been selected by disabled options (e.g. adaptive directionality has been disabled and mic input was left in adaptive position. 
        if (MicInputIndex == -1)
        {
          switch (Value)
          {
            case 7://Adaptive Cardioid
            case 10://Adaptive Cardioid Bass
              // The fixed counterpart is returned for display only when it is in the filter. In
              // that case input_mux keeps the adaptive code, so GetAdaptiveDirectionality still
              // reports the adaptive setting. Example: stored 8 with SuperCardioid allowed shows
              // SuperCardioid and leaves 8 stored.
              Value = SetValidInput(Param_Data, (UInt16)TMicInputType.Cardioid);
              break;
            case 8://Adaptive Supercardioid
            case 11://Adaptive Supercardioid Bass
              Value = SetValidInput(Param_Data, (UInt16)TMicInputType.SuperCardioid);
              break;
            case 9://Adaptive Hypercardioid
            case 12://Adaptive Hypercardioid Bass
              Value = SetValidInput(Param_Data, (UInt16)TMicInputType.HyperCardioid);
              break;
            case 1://Microphone
              // Left as it is, even when the filter does not contain it.
              break;
            default:
              // Any other code outside the filter is replaced by Microphone, and the new value is
              // also written back to the active memory.
              Value = (UInt16)TMicInputType.Microphone;
              SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)Value);
              break;
          }
        }
      }
      return Value;
    }

    /// <summary>
    /// Sets a valid input value for the instrument and saves the input value. 
    /// </summary>
    private UInt16 SetValidInput(TParameter Param_Data, UInt16 NewValue)
    {
      // Only called from GetMicInput after it has checked that DisplayValuesIndex is non-empty, so
      // index 0 below exists.
      UInt16 Value = 0;
      //If the logic input is in the list, ok to also use it as display input
      if (Param_Data.DisplayValuesIndex.IndexOf(NewValue) > -1)
      {
        Value = NewValue;
      }
      //If it is not, set the defaulted input to the first input available 
      else
      {
        // Fallback when the fixed counterpart is not offered either. The first filtered code is
        // stored, so the instrument and the display agree again.
        Value = Param_Data.DisplayValuesIndex[0];
        SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)Value);
      }
      return Value;
    }

    /// <summary>
    /// Prior to setting the newly selected microphone mode, check whether adaptive directionality is enabled and active. If so, a directional selection is saved as its adaptive counterpart and false is returned so the selected value itself is not set. 
    /// </summary>
    private bool BeforeSettingMicInput(TParameter Param_Data, ref UInt16 a_Value, TParamEventArgs e)
    {
      bool Ok = true;
      TCircuitErrors ErrorCode = TCircuitErrors.None;
      // The adaptive setting decides whether a fixed directional pick is stored as-is or as its
      // adaptive form.
      TParameter ParamADir = m_ParametersCustom["AdaptiveDir"];
      if (ParamADir != null && ParamADir.IsEnabled)
      {
        try
        {
          // Any value above Off means an adaptive pattern is active. Only the three fixed
          // directional codes are redirected, and every other input passes through with Ok still
          // true.
          UInt16 DirValue = ParamADir.Value;
          switch (a_Value)
          {
            case (UInt16)TMicInputType.Cardioid://Cardioid
              if (DirValue > (UInt16)TAdaptiveDirType.Off)
              {
                // The adaptive code is written straight into input_mux, and returning false stops
                // the caller from then storing the fixed Cardioid code over it.
                ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirCardioid, ParamADir);
                Ok = false;
              }
              break;
            case (UInt16)TMicInputType.SuperCardioid://Supercardioid
              if (DirValue > (UInt16)TAdaptiveDirType.Off)
              {
                ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirSuperCard, ParamADir);
                Ok = false;
              }
              break;
            case (UInt16)TMicInputType.HyperCardioid://Hypercardioid
              if (DirValue > (UInt16)TAdaptiveDirType.Off)
              {
                ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirHypercard, ParamADir);
                Ok = false;
              }
              break;
          }                             
          if (ErrorCode != TCircuitErrors.None)
          {
            // A failed save is thrown so that it ends in the catch block below, which shows a
            // message and returns false.
            throw new Exception("BeforeSettingMicInput(): An error occurred saving the input value to the instrument");
          }
          return Ok;
        }
        catch
        {
          MessageBox.Show("BeforeSettingMicInput(): An error occurred setting the Input value");
          return false;
        }
      }
      else
        return true;  
    }

    private bool AfterSettingMicInput(TParameter Param_Data, TParamEventArgs e)
    {
      // The input change may have switched between fixed and adaptive codes, so the AdaptiveDir
      // parameter is updated to follow input_mux. This indexer result is not null-checked here,
      // unlike in BeforeSettingMicInput.
      m_ParametersCustom["AdaptiveDir"].Update();
      return true;
    }

    //Relies on the Input_mux being updated prior to reading if there is an adaptive direct size set 
    private UInt16 GetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
    {
      // There is no separate field for this setting: it is read back from the input code. Example:
      // AdaptiveDirHypercard gives HyperCardioid, while Microphone or any non-adaptive code gives
      // Off.
      UInt16 Value = 0;
      switch ((TMicInputType)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory])
      {
        case TMicInputType.AdaptiveDirCardioid: Value = (UInt16)TAdaptiveDirType.Cardioid; break;
        case TMicInputType.AdaptiveDirSuperCard: Value = (UInt16)TAdaptiveDirType.SuperCardioid; break;
        case TMicInputType.AdaptiveDirHypercard: Value = (UInt16)TAdaptiveDirType.HyperCardioid; break;
        default: Value = (UInt16)TAdaptiveDirType.Off; break;
      }    
      return Value;
    }

    //Updates preset chosen but does not update the ADir spacing as well
    private bool SetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
    {
      TCircuitErrors ErrorCode;
      // Passed to each save below along with the new code, next to the write into input_mux.
      TParameter ParamInputMux = m_ParametersMemory["Input_mux"];
      try
      {
        switch (Param_Data.Value)
        {
          // Turning adaptive off, and any unrecognised value, stores plain Microphone rather than
          // the fixed pattern that matches the previous adaptive one.
          case (UInt16)TAdaptiveDirType.Off://off
            ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.Microphone, ParamInputMux);
            break;
          case (UInt16)TAdaptiveDirType.Cardioid://Cardioid
            ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirCardioid, ParamInputMux);
            break;
          case (UInt16)TAdaptiveDirType.SuperCardioid://Supercardioid
            ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirSuperCard, ParamInputMux);
            break;
          case (UInt16)TAdaptiveDirType.HyperCardioid://Hypercardioid
            ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.AdaptiveDirHypercard, ParamInputMux);
            break;
          default:
            ErrorCode = SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)TMicInputType.Microphone, ParamInputMux);
            break;
        }
        // True only when the save reported no error. An exception also gives false, without the
        // message box that BeforeSettingMicInput shows.
        return ErrorCode == TCircuitErrors.None;
      }
      catch
      {
        return false;
      }
    }
    #endregion 

    #region Properties
    private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
    {
      // Only the first style ID is used to pick the branch. Styles not listed here leave the mic
      // and receiver models unchanged.
      switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
      {
        case TCircuitProdStyle.SparoAD_OTE:
          switch (a_TubingType)
          {
            case TTubingType.Open:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.MicModel_MF2;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model1;
              break;
            case TTubingType.Closed:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.MicModel_MF1;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model2;
              break;
            default:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.MicModel_MF1;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model10;
              break;
          }
          break;          
        case TCircuitProdStyle.nVeAD_RIC:
          switch (a_TubingType)
          {
            case TTubingType.Open:
            case TTubingType.Closed:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.MicModel_MF2;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model1;
              break;
            default:
              // In this branch an unlisted tubing type changes only the receiver model and keeps
              // the current mic model.
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model10;
              break;
          }
          break;       
        case TCircuitProdStyle.IRIC4_RIC:
          switch (a_TubingType)
          {
            // This style changes only the receiver model, and it also swaps the DomeSize control's
            // option list. Tubing types not listed here change nothing.
            case TTubingType.Standard://SHP
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model26;
              m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst);
              break;
            case TTubingType.ClosedPower://MP
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model27;
              m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst);
              break;
            case TTubingType.ClosedHighPower://HP
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Receiver_Model28;
              // High-power receivers get a separate tip list.
              m_ParametersCustom["DomeSize"].UpdateDisplayValues(_HightPower_ReceiverTipLst);
              break;
          }
          break;
      }
    }

    private bool SetTubingType(TParameter Param_Data, TParamEventArgs e)
    {
      // The member is set first because SetTubingTypeModels is passed m_TubingType in the next
      // lines.
      m_TubingType = (TTubingType)Param_Data.Value;
      // Several product values share each MANF_reserve field, so the field is passed by ref for
      // the helper to update in place within m_ParamConfig_Struct.
      SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);
      SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);
      return true;
    }

    private bool SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
    {
      m_ProductStyleID = Param_Data.Value;
      // Shares MANF_reserve_2 with the prescription type written by SetPrescriptionType.
      SetFieldProdAndStyleID((Int32)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
      return true;
    }

    private bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
    {
      m_PrescriptionType = (TPrescriptionType)Param_Data.Value;
      SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
      return true;
    }

    private bool SetBrandID(TParameter Param_Data, TParamEventArgs e)
    {
      m_BrandID = Param_Data.Value;
      SetFieldBrandID((Int32)m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
      return true;
    }

    private bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
    {
      // Any nonzero control value counts as true.
      m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
      SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8);
      return true;
    }

    private bool SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
    {
      m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
      SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
    {
      m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
      SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
    {
      m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
      SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
    {
      m_HasBuiltInAutoTelecoil = Convert.ToBoolean(Param_Data.Value);
      SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
    {
      m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
      SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);
      // The memory button is enabled for every access type except PushButton. The base class is
      // told about the new type after the local state is set.
      m_MemoryButtonEnabled = m_MemoryAccessType != TMemAccessType.PushButton ? true : false;
      base.SetMemoryAccessType(m_MemoryAccessType);
      return true;
    }

    private bool SetTubingLength(TParameter Param_Data, TParamEventArgs e)
    {
      m_TubingLength = Param_Data.Value;
      SetFieldTubingLength(m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetDomeSize(TParameter Param_Data, TParamEventArgs e)
    {
      m_DomeSize = Param_Data.Value;
      SetFieldDomeSize(m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9);
      return true;
    }

    private bool SetVentSize(TParameter Param_Data, TParamEventArgs e)
    {
      m_VentSize = Param_Data.Value;
      SetFieldVentSize(m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8);
      return true;
    }

    private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
    {
      // The control's displayed title is used to look up the style entry, which supplies both the
      // style and the power matrix.
      TInstrumentStyleInfo styleinfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];
      return SetInstrumentStyle(styleinfo.Style, styleinfo.PowerMatrix, false);
    }

    private UInt16 GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
    {
      // Finds where the product's current style title appears in the title list. A title that is
      // not found gives -1, which the UInt16 cast turns into 65535.
      int indx = m_InstrumentStyleTitles.FindIndex(a_StyleTitles => a_StyleTitles == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix].Title);
      if (indx < 0)
      {
        indx = -1;
      }
      return (UInt16)indx;
    }

    private bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
    {
      // The four environment setters differ only in the memory number they pass. Each one updates
      // both MANF_reserve_1 and MANF_reserve_3 through the same helper.
      SetFieldAutofitSettings((UInt16)TMem.MemoryI, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
      return true;
    }
    private bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
    {
      SetFieldAutofitSettings((UInt16)TMem.MemoryII, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
      return true;
    }
    private bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
    {
      SetFieldAutofitSettings((UInt16)TMem.MemoryIII, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
      return true;
    }
    private bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
    {
      SetFieldAutofitSettings((UInt16)TMem.MemoryIV, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
      return true;
    }

    private UInt16 GetMicCal(TParameter Param_Data, TParamEventArgs e)
    {
      // The calibration getters read values that Lib_ReloadCalibrationParameters refreshes from
      // the instrument.
      return (UInt16)m_ParamConfig_Struct.Mic_Cal;
    }

    private UInt16 GetCalInput(TParameter Param_Data, TParamEventArgs e)
    {
      return (UInt16)m_ParamConfig_Struct.Cal_Input;
    }

    private UInt16 GetDirSpacing(TParameter Param_Data, TParamEventArgs e)
    {
      return (UInt16)m_ParamConfig_Struct.Dir_Spacing;
    }

    //Writes the parameter value into the config field that carries the parameter's name
    private bool AfterSettingScratch(TParameter Param_Data, TParamEventArgs e)
    {
      // The parameter's display name is mapped back to its enum member. The enum member's name
      // must then match a public field of the config struct exactly.
      TParamName ScratchParamName = EnumUtils<TParamName>.FromDescription(Param_Data.Name);
      FieldInfo[] ConfigFields = typeof(TCircuit_DLL_Wrapper.TParameters_Config).GetFields();
      // When no field matches, nothing is written and the method still returns true.
      FieldInfo ScratchField = ConfigFields.Where(x => x.Name == ScratchParamName.ToString()).FirstOrDefault();
      if (ScratchField != null)
      {
        // The struct is boxed, written through reflection and unboxed back into the member.
        // Calling SetValue on the member directly would only change a temporary copy. The value
        // must suit the field's type, or SetValue throws.
        object BoxedConfig = m_ParamConfig_Struct;
        ScratchField.SetValue(BoxedConfig, Param_Data.Value);
        m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)BoxedConfig;
      }
      return true;
    }
    #endregion

    #region Library Methods

    protected override TErrorCode Lib_OpenProgInterface()
    {
      // Library status codes are cast directly to TErrorCode, here and in the other wrapper calls
      // below.
      return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
    }

    protected override TErrorCode Lib_CloseProgInterface()
    {
      return (TErrorCode)TCircuit_DLL_Wrapper.Close();
    }

    protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
    {
      TErrorCode error = (TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((Int16)a_ProgIntf);
      return error;
    }

    protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
    {
      return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((Int16)a_Channel);
    }

    protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
    {
      // Starts from the caller's channel value. The wrapper overwrites it through ref, and the
      // result is written back to the caller even when an error is returned.
      Int16 channel = (Int16)a_Channel;
      TErrorCode error = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref channel);
      a_Channel = (TRL_Channel)channel;
      return error;
    }

    protected override TErrorCode Lib_Detect()
    {
      return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
    }

    protected override TErrorCode Lib_GetEEPROMData()
    {
      // Reports success without reading anything from the instrument.
      return TErrorCode.errNone;
    }

    protected override TErrorCode Lib_ReloadCalibrationParameters()
    {
      TErrorCode Result;
      // Reads into a temporary struct so that only the three calibration fields are taken from the
      // instrument. Other edits in m_ParamConfig_Struct are kept and then written back along with
      // them by Lib_SetConfigMem.
      TCircuit_DLL_Wrapper.TParameters_Config CalibrationData = new TCircuit_DLL_Wrapper.TParameters_Config();
      Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_config((UInt16)TMem.MemoryI, ref CalibrationData);
      if (Result == TErrorCode.errNone)
      {
        m_ParamConfig_Struct.Dir_Spacing = CalibrationData.Dir_Spacing;
        m_ParamConfig_Struct.Mic_Cal = CalibrationData.Mic_Cal;
        m_ParamConfig_Struct.Cal_Input = CalibrationData.Cal_Input;
        Result = Lib_SetConfigMem();
      }
      return Result;
    }

    protected override TErrorCode Lib_GetConfig()
    {
      // Selects the programming side before the read. The configuration is read with the MemoryI
      // selector, as in every shown Get_config and Set_config call.
      SetProgInterfaceSide(m_ProgIntfaceSide);
      return (TErrorCode)TCircuit_DLL_Wrapper.Get_config((UInt16)TMem.MemoryI, ref m_ParamConfig_Struct);
    }

    protected TErrorCode Lib_GetCustomData()
    {
      // Custom data is the configuration struct itself, so this is the same as Lib_GetConfig.
      return Lib_GetConfig();
    }

    protected override TErrorCode Lib_SetConfigMem(Object a_Config_Struct = null)
    {
      // A supplied struct replaces the working copy before writing. With null, the current working
      // copy is sent as it is.
      if (a_Config_Struct != null)
      {
        m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
      }
      return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((UInt16)TMem.MemoryI, ref m_ParamConfig_Struct);
    }

    protected override TErrorCode Lib_SetCustomMem(Object a_Custom_Struct = null)
    {
      // The custom struct and the config struct are the same here, so this just calls
      // Lib_SetConfigMem.
      return Lib_SetConfigMem(a_Custom_Struct);
    }

    protected TErrorCode Lib_GetParams()
    {
      SetProgInterfaceSide(m_ProgIntfaceSide);
      // The parameter read also uses the MemoryI selector. The input_mux array inside it is still
      // indexed by the active memory elsewhere in this class.
      return (TErrorCode)TCircuit_DLL_Wrapper.Get_params((UInt16)TMem.MemoryI, ref m_ParamMemory_Struct);
    }

    protected override TErrorCode Lib_SetParamsMem(Object a_Parameter_Struct = null)
    {
      if (a_Parameter_Struct != null)
      {
        // Same replace-then-write rule as Lib_SetConfigMem, applied to the parameter struct.
        m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
      }
      return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((UInt16)TMem.MemoryI, ref m_ParamMemory_Struct);
    }

    //Only difference from custom parameters allows to take generic formatting being received from server 
    protected override TErrorCode Lib_SetDeserializeParamsMem(string XMLstr, int VersionNo)
    {
      try
      {
        // A null result and any exception during parsing are both reported as errChecksumError.
        Object DeserializedParameters = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
        if (DeserializedParameters != null)
        {
          // The working copy is replaced before Set_params runs, so it keeps the loaded values
          // even if the instrument write fails.
          m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)DeserializedParameters;
          return (TErrorCode)TCircuit_DLL_Wrapper.Set_params((UInt16)TMem.MemoryI, ref m_ParamMemory_Struct);
        }
        return TErrorCode.errChecksumError;
      }
      catch
      {
        return TErrorCode.errChecksumError;
      }
    }

    //Only difference from custom parameters allows to take generic formatting being received from server 
    protected override TErrorCode Lib_SetDeserializeParamsConfig(string XMLstr, int VersionNo)
    {
      try
      {
        // Same flow as the parameter loader, applied to the configuration struct and Set_config.
        Object DeserializedParameters = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));
        if (DeserializedParameters != null)
        {
          // As above, the working config copy holds the deserialized values whether or not the
          // Set_config call succeeds.
          m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)DeserializedParameters;
          return (TErrorCode)TCircuit_DLL_Wrapper.Set_config((UInt16)TMem.MemoryI, ref m_ParamConfig_Struct);
        }
        return TErrorCode.errChecksumError;
      }
      catch
      {
        return TErrorCode.errChecksumError;
      }
    }
    #endregion
  }
}
