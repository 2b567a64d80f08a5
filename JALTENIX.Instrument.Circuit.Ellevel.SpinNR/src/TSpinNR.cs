using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using System.Xml.Serialization;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Tools;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
  #region TSpinNR Class

  public partial class TSpinNR : TEllevelBase
  {
    #region Fields

    /// <summary>
    /// Constant settings that identify this circuit to the framework: circuit ID, channel count,
    /// datalog support and the default auto-telecoil memory.
    /// </summary>
    private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.SpinNR;
    private const ushort LIBRARY_CHANNELS = 2;
    private const bool DATALOGSUPPORTED = true;
    private const ushort DEFAULT_AUTOTELECOILMEM = 5;

    /// <summary>
    /// Working copies of the library structures. Lib_ calls fill them by ref and write them back,
    /// so edits made here reach the device only on the next Set_config or Set_params.
    /// </summary>
    private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
    private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
    private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
    private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

    /// <summary>
    /// Each display list below is indexed by the raw parameter value, so its order must match the
    /// circuit's encoding. Reordering entries changes what a stored value means.
    /// </summary>
    private List<string> m_SwitchModeLst = new List<string>()
    {
      Resources.rsMomentary, 
      Resources.rsStatic
    };

    private List<string> m_VC_MapLst = new List<string>() 
    {   
      Resources.rsAnalogVCEnabled, 
      string.Format("{0}/{1}", Resources.rsDigitalVCEnabled, Resources.rsRockerVCEnabled)
    };

    /// <summary>
    /// Ranges run from largest to smallest, so value 0 selects "50" and value 4 selects "10".
    /// </summary>
    private List<string> m_VC_RangeLst = new List<string>() 
    { 
      "50",
      "40",
      "30",
      "20",
      "10"
    };

    private List<string> m_Tone_FrequencyLst = new List<string>()  
    { 
      "500", 
      "1000", 
      "1500", 
      "2000"
    };

    private List<string> m_Mic_SpacingLst = new List<string> 
    { 
      "5", 
      "6", 
      "7", 
      "8", 
      "9", 
      "10", 
      "12", 
      "14"
    };

    private List<string> m_Tone_LevelLst = new List<string> 
    { 
      "60", 
      "66", 
      "72", 
      "78"
    };

    private List<string> m_LowCutLst = new List<string> 
    { 
      "200", 
      "500", 
      "750", 
      "1000", 
      "1500", 
      "2000",
      "3000"
    };

    /// <summary>
    /// Index 0 is Off and the cut frequency falls as the index rises: value 1 is 4000 and value 6
    /// is 1250.
    /// </summary>
    private List<string> m_HighCutLst = new List<string>
    { 
      Resources.rsOff,
      "4000", 
      "3150", 
      "2500", 
      "2000", 
      "1600",
      "1250" 
    };

    private List<string> m_Cal_InputLst = new List<string> 
    { 
      string.Format("{0} 0", Resources.rsPreampGainAbbrev),
      string.Format("{0} 1", Resources.rsPreampGainAbbrev)
    };

    private List<string> m_Noise_LevelLst = new List<string> 
    { 
      "30", 
      "35", 
      "40",
      "45", 
      "50",
      "55",
      "60",
      "65"
    };

    private List<string> m_PreampGainLst = new List<string> 
    { 
      "0",
      "12", 
      "15", 
      "18",
      "21", 
      "24",
      "27",
      "30"
    };
    private List<string> m_CoilPGMLst = new List<string> { "Jump to Program 1", "Jump to Program 2", "Jump to Program 3", "Jump to Program 4", "Jump to Program 5" };

    private List<string> m_CompressionRatioLst = new List<string> 
    { 
      "1 : 1", 
      "1.14 : 1", 
      "1.33 : 1", 
      "1.6 : 1", 
      "2 : 1", 
      "2.65 : 1", 
      "4 : 1"
    };

    private List<string> m_CompressionTKLst = new List<string> 
    { 
      "45", 
      "50", 
      "55", 
      "60", 
      "65", 
      "70", 
      "75"
    };

    /// <summary>
    /// Index 0 is the maximum and each step lowers it by 4, so value 3 shows "-12".
    /// </summary>
    private List<string> m_MPOLst = new List<string> 
    { 
      Resources.rsMaximumAbbrev, 
      "-4", 
      "-8", 
      "-12", 
      "-16", 
      "-20", 
      "-24"
    };

    private List<string> m_TimeConstantsLst = new List<string> 
    { 
      "Slow",
      "Dual", 
      "Reach"
    };

    private List<string> m_TrimmerDirectionLst = new List<string> 
    { 
      "forward",
      "reverse"
    };
    
    /// <summary>
    /// Index 0 is Off. Indices 1 to 4 line up with m_TrimmerMapLst entries 0 to 3, and
    /// GetTrimmerType and SetTrimmerType depend on that offset of one.
    /// </summary>
    private List<string> m_TrimmerDescrLst = new List<string> 
    { 
      Resources.rsOff,
      Resources.rsThresholdKneepointAbbrev,
      Resources.rsHighCut,
      Resources.rsLowCut,
      Resources.rsMPO};

    /// <summary>
    /// Each entry is a config parameter whose value holds the trimmer number (1..4) it is assigned
    /// to, with 0 meaning unassigned. Position plus one is the trimmer type shown to the user.
    /// </summary>
    private List<TParamName> m_TrimmerMapLst = new List<TParamName>() 
    {
      TParamName.TK_MAP, 
      TParamName.HC_MAP,
      TParamName.LC_MAP,
      TParamName.MPO
    };

    private List<string> m_NoiseReductionLst = new List<string>
    { 
      Resources.rsOff, 
      string.Format("{0} ({1})", Resources.rsLow, "7dB"), 
      string.Format("{0} ({1})", Resources.rsMedium, "10dB"), 
      string.Format("{0} ({1})", Resources.rsHigh, "13dB"),
    };

    private List<string> m_Boollst = new List<string>
    { 
      Resources.rsOff, 
      Resources.rsOn
    };

    /// <summary>
    /// Equalizer steps go in 2 dB from -30 at index 0 up to 0 at index 15.
    /// </summary>
    private List<string> m_EqualizerLst = new List<string> 
    { 
        "-30", 
        "-28", 
        "-26", 
        "-24", 
        "-22", 
        "-20", 
        "-18", 
        "-16", 
        "-14", 
        "-12", 
        "-10", 
        "-8", 
        "-6", 
        "-4", 
        "-2",
        "0"
    };

    private List<string> m_MicInputLst = new List<string>() 
    {
        Resources.rsDirectAudioInputDAIAbbrev,
        Resources.rsMicrophoneAbbrev, 
        Resources.rsTelecoil,
        Resources.rsDirectional,
        Resources.rsMic1Telecoil,
        Resources.rsMic1DAI
    };
    #endregion

    #region Custom Fields


    protected override bool BeforeSettingExternalVC(TParameter Param_Data, ref ushort a_Value, TParamEventArgs e)
    {
      // Only 0 and 1 are accepted here. Any larger value is forced to 0 instead of being rejected,
      // and the set still goes ahead.
      if (a_Value > 1)
        a_Value = 0;
      return true;
    }

    /// <summary>
    /// The Spin processes AutoTelecoilMem ( hardware memory ) differently than other Arrow Platform circuits
    /// Because there is no Specific bit or setting denoting this as the Blue Toggle, have to a bit of hard
    /// coding.
    /// </summary>
    /// <param name="AutoTCoilMem"></param>
    /// <returns></returns>
    public ushort GetAutoTelecoilMemory(short AutoTCoilMem)
    {
      try
      {
        // With auto telecoil on, any memory other than 1 is reported as 4. This matches the values
        // SetToggleSwitch writes, so the toggle state can be read back.
        if (m_ParamConfig_Struct.ATC == 1 && AutoTCoilMem != 1)
        {
          return 4;
        }
        else
        {
          // Auto telecoil is off, or the memory is 1, so the stored memory is returned as it is.
          return (ushort)AutoTCoilMem;
        }
      }
      catch
      {
        return (ushort)AutoTCoilMem;
      }
    }

    /// <summary>
    /// This function gets the value for the toggle switch.  If Auto telecoil is set to off
    /// then its false, if its on then its true.
    /// </summary>
    /// <returns></returns>
    public ushort GetToggleSwitch()
    {
      try
      {
        // The toggle counts as on only when ATC and CoilPGM are both 1. Any other combination
        // reads as 0.
        if (m_ParamConfig_Struct.ATC == 1 &&
            m_ParamConfig_Struct.CoilPGM == 1)
          return 1;
        else
          return 0;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// This function is for the Blue Toggle button which is a composite of Auto Telecoil Memory and Auto Telecoil.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public bool SetToggleSwitch(TParameter Param_Data, TParamEventArgs e)
    {
      try
      {
        // Turning the toggle on writes memory 1 with auto telecoil on. Turning it off writes
        // memory 4 with auto telecoil off. GetAutoTelecoilMemory expects these exact pairs.
        if (Param_Data.Value == 1)
        {
          m_ParametersConfig["AutoTeleCoilMemory"].Value = (ushort)1;
          m_ParametersConfig["AutoTelecoil"].Value = (ushort)1;
        }
        else
        {
          m_ParametersConfig["AutoTeleCoilMemory"].Value = (ushort)4;
          m_ParametersConfig["AutoTelecoil"].Value = (ushort)0;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }
    protected bool AfterSettingAutoTcoilMemory(TParameter Param_Data, TParamEventArgs e)
    {
      // Keeps the cached field in step with the parameter after every change.
      m_AutoTelecoilMemory = m_ParametersConfig["AutoTeleCoilMemory"].Value;
      return true;
    }

    private ushort GetMicInput( TParameter Param_Data, TParamEventArgs e )
    {
      // Reads the input mux for the active memory only. m_ActiveMemory must be a valid index into
      // input_mux.
      return (ushort) m_ParamMemory_Struct.input_mux[ (ushort) m_ActiveMemory ];
    }

    /// <summary>
    /// This method will set the ReceiverModel (and MicModel) which corresponds to the
    /// specified Instrument Style and tubing type for this circuit.
    /// </summary>
    /// <param name="a_ProductStyleInfo"> Product style info to update. </param>
    /// <param name="a_TubingType"> Requested tubing type. </param>
    private void SetTubingTypeModels( TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType )
    {
      // Only the first style ID decides the models. Styles and tubing types not listed leave the
      // current receiver and mic models unchanged.
      switch (  (TCircuitProdStyle) a_ProductStyleInfo.m_StyleIDs[ 0 ] )
      {
        case TCircuitProdStyle.Arro2_OTE:

          switch ( a_TubingType )
          {
            case TTubingType.Standard:
            case TTubingType.Premium:
            case TTubingType.Mini:
            case TTubingType.Super70:
            default:

              // Intentional Fall thru...
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Arro2MiniBTE;
              break;

            // Only XPower tubing selects the super-power receiver. Every other tubing type,
            // including ones not listed, gets the mini receiver.
            case TTubingType.XPower:

              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Arro2SuperPowerBTE;
              break;
          }

          break;


        case TCircuitProdStyle.Sparo2ER_OTE:
        case TCircuitProdStyle.Sparo2Plus_OTE:

          switch ( a_TubingType )
          {
            case TTubingType.Standard:

              // Intentional Fall thru...
            case TTubingType.Premium:

              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Sparo2;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.SparoER_40_SWP;
              break;

            // Any tubing other than Standard or Premium selects the Sparo1 mic and the SWP
            // receiver.
            default:

              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Sparo1;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.SparoSWPRec;
              break;
          }

          break;


        case TCircuitProdStyle.IRIC2_RIC:

          // Intentional Fall thru...
        case (TCircuitProdStyle.Arro2_RIC):

          // For RIC styles, the receiver choice also resets the DomeSize choices. The XP receiver
          // gets its own tip list, and any other tubing leaves both unchanged.
          switch ( a_TubingType )
		      {
			      case TTubingType.Standard:

			        a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_HP;
			        m_ParametersCustom[ "DomeSize" ].UpdateDisplayValues( _ReceiverTipLst );
			        break;

			      case TTubingType.ClosedPower:

			        a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_310_312;
			        m_ParametersCustom[ "DomeSize" ].UpdateDisplayValues( _ReceiverTipLst );
			        break;

			      case TTubingType.ClosedHighPower:

			        a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_XP;
			        m_ParametersCustom[ "DomeSize" ].UpdateDisplayValues( _HightPower_ReceiverTipLst );
			        break;
          }

          break;

        case TCircuitProdStyle.Flx2_OTE:

          // Flx2 always uses the Mic_13 mic. Tubing types not listed here keep the previous
          // receiver.
          switch ( a_TubingType )
          {
            case TTubingType.Standard:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_13;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.MiniBTEEarRecSWP_7;
              break;

            case TTubingType.Premium:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_13;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Flx_40SWP;
              break;

            case TTubingType.Mini:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_13;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.MiniBTEEarRec;
              break;

            case TTubingType.Closed:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_13;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.P6;
              break;

            case TTubingType.ClosedRealEarSimulated:
              a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_13;
              a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.P7;
              break;
          }
          break;

        case TCircuitProdStyle.I2Plus_Super70:

          break;

        case TCircuitProdStyle.I2FCPlus_Super70:

          break;

        case TCircuitProdStyle.I2ER_Super70:

          break;
      }

    }

    /// <summary>
    /// Sets Manufacturer field in Config structure which indicates the Tubing Length.
    /// Updates the possible selections for Receivers based on this length.
    /// </summary>
    /// <param name="Param_Data"> New selection. </param>
    /// <returns> always true since we are storing in the circuit not the hardware. </returns>
    private bool SetTubingType( TParameter Param_Data, TParamEventArgs e )
    {
      // The field must be stored before the models are derived, because SetTubingTypeModels reads
      // the tubing type passed in.
      m_TubingType = ( TTubingType )Param_Data.Value;
      SetFieldTubingType( m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8 );
      SetTubingTypeModels( m_ProductStyleInfo, m_TubingType );
      return true;
    }

    /// <summary>
    /// This function is used to set the Prod_And_Style_ID field
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetProdAndStyleID( TParameter Param_Data, TParamEventArgs e )
    {
      m_ProductStyleID = Param_Data.Value;
      // Product/style and prescription type share MANF_reserve_2, so each setter must change only
      // its own bits.
      SetFieldProdAndStyleID( ( int )m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2 );
      return true;
    }

    private bool SetPrescriptionType( TParameter Param_Data, TParamEventArgs e )
    {
      m_PrescriptionType = ( TPrescriptionType )Param_Data.Value;
      SetFieldPrescriptionType( m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Manufacturer and Model field
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetBrandID( TParameter Param_Data, TParamEventArgs e )
    {
      m_BrandID = Param_Data.Value;
      SetFieldBrandID( (int) m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Program button type bit in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetDirectionalMic( TParameter Param_Data, TParamEventArgs e )
    {
      m_HasBuiltInDirectionalMic = Convert.ToBoolean( Param_Data.Value );
      SetFieldHasDirMic( m_HasBuiltInDirectionalMic, ref m_ParamConfig_Struct.MANF_reserve_8 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Volume button type bit in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetHasExternalVC( TParameter Param_Data, TParamEventArgs e )
    {
      m_HasBuiltInExternalVC = Convert.ToBoolean( Param_Data.Value );
      SetFieldHasExternalVC( m_HasBuiltInExternalVC, ref m_ParamConfig_Struct.MANF_reserve_9 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Digital VC button type bit in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetHasDigitalVC( TParameter Param_Data, TParamEventArgs e )
    {
      m_HasBuiltInDigitalVC = Convert.ToBoolean( Param_Data.Value );
      SetFieldHasDigitalVC( m_HasBuiltInDigitalVC, ref m_ParamConfig_Struct.MANF_reserve_9 );
      return true;
    }

    /// <summary>
    /// This method is used to set the state of the VC Reserved bits for VC Mode Custom Reserved
    /// Field
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    protected override bool SetVCModeCustomParam( TParameter Param_Data, TParamEventArgs e )
    {
      return true;
    }

    /// <summary>
    /// This method is used to get the state of the VC Reserved bits for VC Mode Custom Reserved
    /// Field.
    /// 0 = Analog with Internal Ref, 1 = Dig/Rocker with ExtRef/IntRef/Hybrid.
    /// </summary>
    /// <returns></returns>
    public ushort GetVCModeCustomParameter()
    {
      // Firmware is compared as major plus minor/1000. For example, 1.8 gives 1.008, which is
      // below 1.009 and returns 0 (analog). Version 1.9 returns 1.
      if ( ( double )m_FirmwareMajor + ( ( double )m_FirmwareMinor / 1000 ) < 1.009 )
        return 0;
      else
        return 1;
    }

    /// <summary>
    /// This function is used to set the Telecoil button type bit in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetHasTCoil( TParameter Param_Data, TParamEventArgs e )
    {
      m_HasBuiltInTelecoil = Convert.ToBoolean( Param_Data.Value );
      SetFieldHasTCoil( m_HasBuiltInTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9 );
      return true;
    }
    /// <summary>
    /// This function is used to set the Autocoil button type bit in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetHasAutoTCoil( TParameter Param_Data, TParamEventArgs e )
    {
      m_HasBuiltInAutoTelecoil = Convert.ToBoolean( Param_Data.Value );
      SetFieldHasAutoTCoil( m_HasBuiltInAutoTelecoil, ref m_ParamConfig_Struct.MANF_reserve_9 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Memory button type bits in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetMemoryAccessType( TParameter Param_Data, TParamEventArgs e )
    {
      m_MemoryAccessType = ( TMemAccessType )Param_Data.Value;

      // The MANF_Reserved bits.
      SetFieldMemoryAccessType( m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9 );

      // The Aributes
      m_MemoryButtonEnabled = ( ( int )m_MemoryAccessType != 0 );
      // Writes the packed bits first, then applies the access type to the button attributes.
      // m_MemoryButtonEnabled is false only when the type is 0.
      SetMemoryAccessType( m_MemoryAccessType );

      return true;
    }



    /// <summary>
    /// This function is used to set the Tubelength bits in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetTubingLength( TParameter Param_Data, TParamEventArgs e )
    {
      m_TubingLength = Param_Data.Value;
      SetFieldTubingLength( m_TubingLength, ref m_ParamConfig_Struct.MANF_reserve_9 );
      return true;
    }


    /// <summary>
    /// This function is used to set the Dome Size bits in the MANF_Reserved working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetDomeSize( TParameter Param_Data, TParamEventArgs e )
    {
      m_DomeSize = Param_Data.Value;
      SetFieldDomeSize( m_DomeSize, ref m_ParamConfig_Struct.MANF_reserve_9 );

      return true;
    }

    private bool SetVentSize( TParameter Param_Data, TParamEventArgs e )
    {
      m_VentSize = Param_Data.Value;
      SetFieldVentSize( m_VentSize, ref m_ParamConfig_Struct.MANF_reserve_8 );
      return true;
    }

    /// <summary>
    /// This function is used to set the Product/Style and OpMode bits in the 
    /// N4_Config_Struct working data structure from a custom param.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetCustomFieldStyleID( TParameter Param_Data, TParamEventArgs e )
    {
      // Looks up the style by its display text, so the display value must be a key in
      // m_InstrumentStyleAllList.
      TInstrumentStyleInfo StyleInfo = m_InstrumentStyleAllList[ Param_Data.DisplayValue ];
      return SetInstrumentStyle( StyleInfo.Style, StyleInfo.PowerMatrix, false );
    }

    /// <summary>
    /// This function is used to get the Style_ID bits in the m_ProductStyleInfo working
    /// data structure and convert them to a custom parameter.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="a_ProductStyleInfo"></param>
    /// <returns></returns>
    private ushort GetCustomFieldStyleID( TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo )
    {
      int DisplayID = m_InstrumentStyleTitles.FindIndex( ( string a_StyleTitles ) =>
        { return a_StyleTitles == m_InstrumentStyleAllList[ a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix ]?.Title; } );

      // When no title matches, -1 cast to ushort gives 65535, which is returned as the "not found"
      // index.
      if ( DisplayID < 0 )
        DisplayID = -1;

      return ( ushort )DisplayID;
    }

    /// <summary>
    /// This function is used to set one of the higher byte bits in the Config_Struct working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetCustomFieldEnvironmentMem1( TParameter Param_Data, TParamEventArgs e )
    {
      // The environment setters differ only in memory number 1..4. All of them pack into
      // MANF_reserve_1 and MANF_reserve_3.
      SetFieldAutofitSettings( 1, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3 );
      return true;
    }
    /// <summary>
    /// This function is used to set one of the higher byte bits in the Config_Struct working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetCustomFieldEnvironmentMem2( TParameter Param_Data, TParamEventArgs e )
    {
      SetFieldAutofitSettings( 2, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3 );
      return true;
    }
    /// <summary>
    /// This function is used to set one of the higher byte bits in the Config_Struct working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetCustomFieldEnvironmentMem3( TParameter Param_Data, TParamEventArgs e )
    {
      SetFieldAutofitSettings( 3, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3 );
      return true;
    }
    /// <summary>
    /// This function is used to set one of the higher byte bits in the Config_Struct working
    /// data structure.
    /// </summary>
    /// <param name="Param_Data"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool SetCustomFieldEnvironmentMem4( TParameter Param_Data, TParamEventArgs e )
    {
      SetFieldAutofitSettings( 4, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3 );
      return true;
    }

    /// <summary>
    /// This function returns the trimmer selection that is currently associated with
    /// the specified trimmer.
    /// </summary>
    /// <param name="TrimmerNumber"> Trimmer 1..4 </param>
    /// <returns> 0 = off, otherwise the associated selection. </returns>
    protected ushort GetTrimmerType( ushort TrimmerNumber )
    {
      TParamName? AssociatedTrimmerMap = GetAssociatedTrimmerMap( TrimmerNumber );
      if ( AssociatedTrimmerMap == null )
        return 0;

      // IndexOf plus one turns a map position into a trimmer type, where 0 is Off.
      return ( ushort )( m_TrimmerMapLst.IndexOf( ( TParamName )AssociatedTrimmerMap ) + 1 );
    }

    /// <summary>
    /// This function returns the trimmer map parameter currently assigned to the
    /// specified trimmer.
    /// </summary>
    /// <param name="TrimmerNumber"> Trimmer 1..4 </param>
    /// <returns> The associated map parameter, null if none. </returns>
    protected TParamName? GetAssociatedTrimmerMap( ushort TrimmerNumber )
    {
      // A trimmer number can show up in more than one map. Only the first match in list order is
      // returned.
      IEnumerable<TParamName> Maps = m_TrimmerMapLst.Where( ( TParamName Map ) => m_ParametersConfig[ Map ].Value == TrimmerNumber );
      if ( Maps.Count() > 0 )
        return Maps.First();

      return null;
    }

    /// <summary>
    /// This function will process the new user selected Trimmer Association for a trimmer
    /// control:
    /// 1. Set any existing trimmer assigned to same function to off.
    /// 2. Sets the requested trimmer.
    /// </summary>
    /// <param name="Param_Data"> New Trimmer selection. </param>
    /// <param name="e"></param>
    /// <returns> true = success, false = errors. </returns>
    protected bool SetTrimmerType( TParameter Param_Data, TParamEventArgs e )
    {
      // Get the from parameter name. Trimmer1..4
      ushort FromTrimmerNumber = ( ushort ) StringUtils.ToInt32Safe( Param_Data.Name );

      // Determine its current association and reset its trimmer to off.
      TParamName? AssociatedTrimmerMap = GetAssociatedTrimmerMap( FromTrimmerNumber );
      // Repeats until no map refers to this trimmer, so duplicate assignments are cleared as well,
      // not just the first.
      while ( FromTrimmerNumber != 0 && AssociatedTrimmerMap != null )
      {
        m_ParametersConfig[ ( TParamName ) AssociatedTrimmerMap ].Value = 0;
        AssociatedTrimmerMap = GetAssociatedTrimmerMap( FromTrimmerNumber );
      }

      // If the requested selection is off, we are done...
      if ( Param_Data.Value == 0 )
        return true;

      // Check if the trimmer selection has any conflicts and turn off the
      // conflicting trimmer.
      for ( ushort ToTrimmerNumber = 1; ToTrimmerNumber <= m_TrimmerMapLst.Count; ToTrimmerNumber++ )
      {
        // Not the Function that we are trying to change...
        if ( FromTrimmerNumber != ToTrimmerNumber )
          if ( m_ParametersCustom[ string.Format( "Trimmer{0}", ToTrimmerNumber ) ] != null &&
              m_ParametersCustom[ string.Format( "Trimmer{0}", ToTrimmerNumber ) ].Value == Param_Data.Value )
          {
            // Clearing the other trimmer that already holds this function keeps each function on
            // at most one trimmer.
            m_ParametersCustom[ string.Format( "Trimmer{0}", ToTrimmerNumber ) ].Value = 0;
          }
      }

      // Set the requested selected associated with the selected trimmer.
      TParamName Map = m_TrimmerMapLst[ Param_Data.Value - 1 ];
      // Param_Data.Value must be between 1 and the list count here. 0 has already returned, and a
      // larger value would index past the list.
      m_ParametersConfig[ Map ].Value = FromTrimmerNumber;
      return true;
    }


    #endregion Custom Fields
  }

  #endregion

}
