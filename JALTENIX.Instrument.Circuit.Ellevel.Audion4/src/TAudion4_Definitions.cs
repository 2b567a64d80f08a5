/*
 * Holds the Audion4 circuit's part of TAudion4: the text lists behind its combo parameters, cached
 * copies of the circuit DLL's structures, the parameter handlers that read and write those copies,
 * trimmer assignment, and the overrides that pass the base class's device calls on to
 * TCircuit_DLL_Wrapper. Handlers change fields inside the cached custom, config and memory
 * structures, and the Lib_Set*Mem methods later send a whole structure to the DLL by reference.
 * The Lib_Get* methods select the programming side through SetProgInterfaceSide first, then let
 * the DLL fill the same cached structures. So all reads and writes go through these shared fields.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is massive and should definitely be in partial classes.")]
    public partial class TAudion4 : TEllevelBase
    {
        #region CONSTANTS

        private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.Audion4;
        private const Boolean DATALOGSUPPORTED = false;
        private const UInt16 DEFAULT_AUTOTELECOILMEM = 5;

        #region COMBO MAPS
        /// <summary>
        /// Each combo list holds the text shown for one setting, in display order. Entries are
        /// localized resource strings or literal numbers. Field initializers run once for each new
        /// instance, so the resource strings are read when the object is built.
        /// </summary>
        private List<String> m_SwitchModeLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsMomentary,
            JALTENIX.App.Localization.Resources.rsStatic,
            JALTENIX.App.Localization.Resources.rsMultiFunctionPushButton
        };

        private List<String> m_VC_MapLst = new List<String>
        {   
            JALTENIX.App.Localization.Resources.rsDisabled,
            JALTENIX.App.Localization.Resources.rsAnalogVCEnabled,
            JALTENIX.App.Localization.Resources.rsDigitalVCEnabled
        };

        /// <summary>
        /// Values fall from 50 to 10 in steps of 10, so the first position is the largest range.
        /// </summary>
        private List<String> m_VC_RangeLst = new List<String>
        {
            "50",
            "40",
            "30",
            "20",
            "10"
        };

        private List<String> m_Dir_SpacingLst = new List<String>
        {
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "12",
            "14",
        };

        private List<String> m_AD_SensLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsMaximum,
            JALTENIX.App.Localization.Resources.rsHigh,
            JALTENIX.App.Localization.Resources.rsMid,
            JALTENIX.App.Localization.Resources.rsLow,
        };

        private List<String> m_Tone_FrequencyLst = new List<String>
        {
            "500",
            "1000",
            "1500",
            "2000"
        };

        private List<String> m_LowCutLst = new List<String>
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
        /// The first entry is Off, and the numeric entries then fall from 4000 to 1250. Among
        /// those, a later position means a lower cutoff.
        /// </summary>
        private List<String> m_HighCutLst = new List<String>
        {   
            JALTENIX.App.Localization.Resources.rsOff,
            "4000",
            "3150",
            "2500",
            "2000",
            "1600",
            "1250"
        };

        private List<String> m_Tone_LevelLst = new List<String>
        {
            "90",
            "95",
            "100",
            "105"
        };

        /// <summary>
        /// Each entry joins a resource label with a value in parentheses. The first pairs Normal
        /// with Muted, and the next three carry -10, -20 and -30.
        /// </summary>
        private List<String> m_POLLst = new List<String>
        {
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsNormal, JALTENIX.App.Localization.Resources.rsMuted),
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsComfortable, "-10"),
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsSoft, "-20"),
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsQuiet, "-30")
        };

        private List<String> m_PODLst = new List<String>
        {
            "3 " + JALTENIX.App.Localization.Resources.rsSeconds,
            "5 " + JALTENIX.App.Localization.Resources.rsSeconds,
            "10 " + JALTENIX.App.Localization.Resources.rsSeconds,
            "15 " + JALTENIX.App.Localization.Resources.rsSeconds
        };

        private List<String> m_Cal_InputLst = new List<String>
        {
            String.Format("{0} 0", JALTENIX.App.Localization.Resources.rsPreampGainAbbrev),
            String.Format("{0} 1", JALTENIX.App.Localization.Resources.rsPreampGainAbbrev)
        };

        private List<String> m_Noise_LevelLst = new List<String>
        {
            "30",
            "35",
            "40",
            "45",
            "50",
            "55",
            "60",
            "65",
        };

        private List<String> m_PreampGainLst = new List<String>
        {
            "0",
            "12",
            "15",
            "18",
            "21",
            "24",
            "27",
            "30",
        };

        /// <summary>
        /// Seven ratios, rising from 1 : 1 to 4.0 : 1.
        /// </summary>
        private List<String> m_CompressionRatioLst = new List<String>
        {
            "1 : 1",
            "1.14 : 1",
            "1.33 : 1",
            "1.6 : 1",
            "2.0 : 1",
            "2.56 : 1",
            "4.0 : 1"
        };

        private List<String> m_CompressionTKLst = new List<String>
        {
            "40",
            "45",
            "50",
            "55",
            "60",
            "65",
            "70"
        };

        /// <summary>
        /// Sixteen entries: Off at position 0, then 30 to 58 in steps of 2.
        /// </summary>
        private List<String> m_ExpansionTKLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsOff,
            "30",
            "32",
            "34",
            "36",
            "38",
            "40",
            "42",
            "44",
            "46",
            "48",
            "50",
            "52",
            "54",
            "56",
            "58"
        };

        private List<String> m_Boollst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsOff,
            JALTENIX.App.Localization.Resources.rsOn
        };

        /// <summary>
        /// These two entries are literal strings and are not taken from the localization resources.
        /// </summary>
        private List<String> m_TrimmerDirectionLst = new List<String>
        {
            "forward",
            "reverse"
        };

        /// <summary>
        /// This list matches m_TrimmerMapLst shifted by one. Position 0 is Off, and position n (n ≥
        /// 1) describes m_TrimmerMapLst[n - 1]. For example, position 2 is High cut, which matches
        /// HC_MAP at index 1.
        /// </summary>
        private List<String> m_TrimmerDescrLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsOff,
            JALTENIX.App.Localization.Resources.rsThresholdKneepointAbbrev,
            JALTENIX.App.Localization.Resources.rsHighCut,
            JALTENIX.App.Localization.Resources.rsLowCut,
            JALTENIX.App.Localization.Resources.rsMPO
        };

        /// <summary>
        /// A trimmer type value t (1 to 4) selects m_TrimmerMapLst[t - 1]. The config parameter
        /// with that name stores which trimmer number controls that function. GetTrimmerType and
        /// SetTrimmerType both depend on this order.
        /// </summary>
        private List<TParamName> m_TrimmerMapLst = new List<TParamName>
        {
            TParamName.TK_MAP,
            TParamName.HC_MAP,
            TParamName.LC_MAP,
            TParamName.MPO_MAP
        };

        private List<String> m_MPOLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsMaximumAbbrev,
            "-4",
            "-8",
            "-12",
            "-16",
            "-20",
            "-24"
        };

        private List<String> m_TimeConstantsLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsTimeConstantSlow,
            JALTENIX.App.Localization.Resources.rsTimeConstantDual,
            JALTENIX.App.Localization.Resources.rsTimeConstantReach
        };

        private List<String> m_NoiseReductionLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsOff,
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsLow, "7dB"),
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsMedium, "10dB"),
            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsHigh, "13dB")
        };

        /// <summary>
        /// Sixteen entries from -30 up to 0 in steps of 2, with 0 last.
        /// </summary>
        private List<String> m_EqualizerLst = new List<String>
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

        /// <summary>
        /// Seven input choices. GetMicInput and SetValidInput work with the stored input_mux
        /// number, not with this text.
        /// </summary>
        private List<String> m_MicInputLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsTelecoil,
            JALTENIX.App.Localization.Resources.rsMicrophoneAbbrev,
            JALTENIX.App.Localization.Resources.rsDirectAudioInputDAIAbbrev,
            JALTENIX.App.Localization.Resources.rsDirectional,
            JALTENIX.App.Localization.Resources.rsHyperCardioid,
            JALTENIX.App.Localization.Resources.rsMic1DAI,
            JALTENIX.App.Localization.Resources.rsMic2Telecoil       
        };

        private List<String> m_VCModeLst = new List<String>
        {
            JALTENIX.App.Localization.Resources.rsAnalogVolumeControlAbbrev,
            JALTENIX.App.Localization.Resources.rsDigitalVolumeControlAbbrev,
            JALTENIX.App.Localization.Resources.rsRockerVolumeControlAbbrev,
        };

        #endregion

        #endregion

        #region FIELDS
        /// <summary>
        /// Cached copies of the DLL structures. Lib_Detect fills the detect data. The custom,
        /// config and memory structures are read and written by the handlers below and exchanged
        /// with the DLL by the Lib_* overrides.
        /// </summary>
        private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();
        private TCircuit_DLL_Wrapper.TParameters_Custom m_ParamCustom_Struct = new TCircuit_DLL_Wrapper.TParameters_Custom();

        private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();
        private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();
        private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

        #endregion //FIELDS

        #region PARAMETER ACTION Methods
        #region MANF. RESERVED FIELD (0) MEMORIES ENABLED (2)/REMOTE HEARING CONFIG (3)
        /// <summary>
        /// Returns Value unchanged. Param_Data and aChannel have no effect on the result.
        /// </summary>
        private UInt16 GetCR_TK(TParameter Param_Data, UInt16 aChannel, UInt16 Value)
        {
            return Value;
        }
        #endregion
        #region PARAMS

        #region MIC SETTINGS
        /// <summary>
        /// Reads the input selection of the active memory from the cached memory structure.
        /// m_ActiveMemory is used as the array index, so it must lie within input_mux.
        /// </summary>
        private UInt16 GetMicInput(TParameter Param_Data, TParamEventArgs e)
        {
            return (UInt16)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory];
        }

        /// <summary>
        /// Checks a requested input against the parameter's allowed index list. A value that is
        /// allowed comes back as given and is not written to the cache here. A value that is not
        /// allowed falls back to the first allowed entry, which is also saved into input_mux for
        /// the active memory. DisplayValuesIndex must not be empty, or the fallback indexing
        /// throws.
        /// </summary>
        private UInt16 SetValidInput(TParameter Param_Data, UInt16 NewValue)
        {
            UInt16 retVal;

            // IndexOf returns -1 when NewValue is absent. For example, allowed {0, 1, 3} and
            // NewValue 2 takes the else branch and yields 0.
            if (Param_Data.DisplayValuesIndex.IndexOf(NewValue) > -1)
            {
                retVal = NewValue;
            }
            else
            {
                // The replacement is written back right away, so the cached memory structure never
                // keeps an input that the parameter does not offer.
                retVal = Param_Data.DisplayValuesIndex[0];
                SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (Int16)retVal);
            }

            return retVal;
        }
        #endregion //MIC SETTINGS

        #region ADV SETTINGS
        /// <summary>
        /// Sends the parameter value to the DLL as the active volume control position. A DLL result
        /// of 0 is reported as success, and any other code as false.
        /// </summary>
        private Boolean SetActiveVCPosition(TParameter Param_Data, TParamEventArgs e)
        {
          return (TCircuit_DLL_Wrapper.Set_Active_VC_Position((Int16)Param_Data.Value) == 0);
        }
        #endregion

        #endregion //PARAMS

        #region CUSTOM FIELD PARAM

        #region MODEL SUPPORTED PRODSTYLES
        /// <summary>
        /// Picks the microphone and receiver models for the product style stored in Style_ID0 and
        /// the given tubing type, and writes them into a_ProductStyleInfo. Combinations not listed
        /// leave the models unchanged. Product styles not listed change nothing at all.
        /// </summary>
        private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
        {
             TCircuitProdStyle l_ProdStyle = (TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[(int)TProductStyleInfo.TStyleID_Custom.Style_ID0];
             switch (l_ProdStyle)
             {
                 // Flx4_OTE and HarmonixFlx4_OTE use the same mapping. Each listed tubing type
                 // sets the HP_ST_Ext microphone and chooses the receiver by tubing length. Other
                 // tubing types keep the earlier models.
                 case TCircuitProdStyle.Flx4_OTE:
                     {
                         switch (a_TubingType)
                         {
                             case TTubingType.Short02:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.HP_ST_Ext_RefPrint_Lw;
                                 break;

                             case TTubingType.StandardShort:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_ST;
                                 break;

                             case TTubingType.LargeShort:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_LSP;
                                 break;

                             case TTubingType.Long01:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_L1;
                                 break;

                             case TTubingType.Long02:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_L2;
                                 break;
                         }
                     }
                     break;

                 case TCircuitProdStyle.HarmonixFlx4_OTE:
                     {
                         switch (a_TubingType)
                         {
                             case TTubingType.Short02:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.HP_ST_Ext_RefPrint_Lw;
                                 break;


                             case TTubingType.StandardShort:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_ST;
                                 break;

                             case TTubingType.LargeShort:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_LSP;
                                 break;

                             case TTubingType.Long01:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_L1;
                                 break;

                             case TTubingType.Long02:
                                 a_ProductStyleInfo.m_MicModel = TMicReceiverModels.HP_ST_Ext;
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_TB2_RefPrint_L2;
                                 break;

                         }
                     }
                     break;

                 // Only the receiver is set here, and the microphone model is left as it was.
                 // LargeShort gets the TB2 receiver, and every other tubing type falls to the
                 // default branch with the ST receiver.
                 case TCircuitProdStyle.Arro4_OTE:
                     {
                         switch (a_TubingType)
                         {
                             case TTubingType.LargeShort:
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OR_TB2_RefPrint;
                                 break;

                             default:
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OR_ST_RefPrint;
                                 break;
                         }
                     }
                     break;

                 // Besides the receiver, this case swaps the choices offered by the DomeSize
                 // custom parameter. Standard and Stubby use the normal receiver tip list, and
                 // ClosedHighPower uses the high power tip list. The "DomeSize" entry must exist
                 // in m_ParametersCustom.
                 case TCircuitProdStyle.Arro4_RIC:
                     {
                         switch (a_TubingType)
                         {
                             case TTubingType.Standard:
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.REC_Std_Thin_Tube_Vubox_Arrow_4;
                                 m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst, null, false, 0, false);
                                 break;

                             case TTubingType.Stubby:
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.REC_Stubby_Thin_Tube_Vubox_Arrow_4;
                                 m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst, null, false, 0, false);
                                 break;

                             case TTubingType.ClosedHighPower:
                                 a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.REC_HighPower_Arrow_4;
                                 m_ParametersCustom["DomeSize"].UpdateDisplayValues(_HightPower_ReceiverTipLst, null, false, 0, false);
                                 break;

                       }
                     }
                     break;
             }
        }

        
        /// <summary>
        /// Stores the tubing type, packs it into manufacturer reserved word 1, and then refreshes
        /// the mic and receiver models. That last step can also change the DomeSize choices for
        /// Arro4_RIC.
        /// </summary>
        private Boolean SetTubingType(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingType = (TTubingType)Param_Data.Value;
            // Word 1 is shared with the product/style ID and the prescription type. Each SetField*
            // helper receives the word by reference to update it in place.
            SetFieldTubingType(m_TubingType, ref m_ParamCustom_Struct.MANF_reserve[1]);

            SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);
            return (true);
        }

        /// <summary>
        /// Like tubing type and prescription type, the product/style ID is packed into reserved
        /// word 1. The expression 0 == 0 is always true, so this handler always reports success.
        /// </summary>
        private Boolean SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            m_ProductStyleID = Param_Data.Value;
            SetFieldProdAndStyleID(m_ProductStyleID, ref m_ParamCustom_Struct.MANF_reserve[1]);
            return 0 == 0;
        }

        private Boolean SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
        {
            m_PrescriptionType = (TPrescriptionType)Param_Data.Value;
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamCustom_Struct.MANF_reserve[1]);
            return 0 == 0;
        }

        /// <summary>
        /// Reserved word 7 holds the brand ID, the directional mic flag and the vent size. All
        /// three are updated through the field helpers, by reference.
        /// </summary>
        private Boolean SetBrandID(TParameter Param_Data, TParamEventArgs e)
        {
            m_BrandID = Param_Data.Value;
            SetFieldBrandID(m_BrandID, ref m_ParamCustom_Struct.MANF_reserve[7]);

            return (true);
        }

        private Boolean SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDirMic(m_HasBuiltInDirectionalMic, ref m_ParamCustom_Struct.MANF_reserve[7]);
            return (true);
        }

        /// <summary>
        /// Reserved word 8 collects the external VC, digital VC, telecoil, auto telecoil, memory
        /// access type, tubing length and dome size settings. Parameter values are converted to
        /// bool, so any nonzero value counts as present.
        /// </summary>
        private Boolean SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasExternalVC(m_HasBuiltInExternalVC, ref m_ParamCustom_Struct.MANF_reserve[8]);

            return (true);
        }

        private Boolean SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasDigitalVC(m_HasBuiltInDigitalVC, ref m_ParamCustom_Struct.MANF_reserve[8]);
            return (true);
        }

        private Boolean SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasTCoil(m_HasBuiltInTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
             return (true);
        }

        private Boolean SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            m_HasBuiltInAutoTelecoil = Convert.ToBoolean(Param_Data.Value);
            SetFieldHasAutoTCoil(m_HasBuiltInAutoTelecoil, ref m_ParamCustom_Struct.MANF_reserve[8]);
            return (true);
        }

        /// <summary>
        /// Besides packing the access type into word 8, this keeps m_MemoryButtonEnabled in step
        /// with it and passes the type on to the base class.
        /// </summary>
        private Boolean SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
        {
            m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamCustom_Struct.MANF_reserve[8]);
            // The memory button counts as enabled for every access type except None.
            m_MemoryButtonEnabled = (m_MemoryAccessType != TMemAccessType.None);
            base.SetMemoryAccessType(m_MemoryAccessType);
            
            return (true);
        }

        private Boolean SetTubingLength(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingLength = Param_Data.Value;
            SetFieldTubingLength(m_TubingLength, ref m_ParamCustom_Struct.MANF_reserve[8]);
            return (true);
        }

        private Boolean SetDomeSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_DomeSize = Param_Data.Value;
            SetFieldDomeSize(m_DomeSize, ref m_ParamCustom_Struct.MANF_reserve[8]);
            return (true);
        }

        private Boolean SetVentSize(TParameter Param_Data, TParamEventArgs e)
        {
            m_VentSize = Param_Data.Value;
            SetFieldVentSize(m_VentSize, ref m_ParamCustom_Struct.MANF_reserve[7]);

            return (true);
        }
        /// <summary>
        /// Uses the selected display value as a key into m_InstrumentStyleAllList, then applies
        /// that entry's style and power matrix. The result of SetInstrumentStyle becomes the
        /// handler's result.
        /// </summary>
        private Boolean SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            TInstrumentStyleInfo l_StyleInfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];
            return SetInstrumentStyle(l_StyleInfo.Style, l_StyleInfo.PowerMatrix, false);
        }

        /// <summary>
        /// Finds where the current product style's title sits in m_InstrumentStyleTitles. The title
        /// is looked up in m_InstrumentStyleAllList by style and power matrix.
        /// </summary>
        private UInt16 GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
        {
            int l_StyleIndex = m_InstrumentStyleTitles.FindIndex(a_StyleTitles => a_StyleTitles == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix].Title);
            // FindIndex already gives -1 for a missing title. In the default unchecked context,
            // the UInt16 cast turns that into 65535.
            if (l_StyleIndex < 0) { l_StyleIndex = -1; }; //MANF_FIELD_ENV_TYPE_NONE
            return (UInt16)l_StyleIndex;
        }

        /// <summary>
        /// The four Environment handlers differ only in the memory number, 1 to 4, passed to
        /// SetFieldAutofitSettings. That helper updates reserved words 0 and 2 together, by
        /// reference.
        /// </summary>
        private Boolean SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(1, Param_Data.Value, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2]);
            return true;
        }

        private Boolean SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(2, Param_Data.Value, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2]);
            return true;
        }

        private Boolean SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(3, Param_Data.Value, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2]);
            return true;
        }

        private Boolean SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(4, Param_Data.Value, ref m_ParamCustom_Struct.MANF_reserve[0], ref m_ParamCustom_Struct.MANF_reserve[2]);
            return true;
        }

        #endregion //Reserved fields

        #endregion //CUSTOM

        #region REMOTE HEARING CONFIG

        /// <summary>
        /// These three getters return calibration and spacing values straight from the cached
        /// config structure. That structure is refreshed by Lib_GetConfig or
        /// Lib_ReloadCalibrationParameters.
        /// </summary>
        private UInt16 GetMicCal(TParameter Param_Data, TParamEventArgs e)
        {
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

        #endregion //REMOTE HEARING CONFIG
        #endregion //PARAMETER ACTION Methods


        #region TRIMMERS

        /// <summary>
        /// Turns a trimmer number into its type: 0 when no map refers to it, otherwise its position
        /// in m_TrimmerMapLst plus one. For example, if HC_MAP holds 1, trimmer 1 yields 2, which
        /// is High cut in m_TrimmerDescrLst.
        /// </summary>
        protected UInt16 GetTrimmerType(UInt16 TrimmerNumber)
        {
            var l_TrimmerMap = GetAssociatedTrimmerMap(TrimmerNumber);
            if (l_TrimmerMap != null)
            {
                //0 should be Off, and won't be in this map
                return (UInt16)(m_TrimmerMapLst.IndexOf(l_TrimmerMap.Value) + 1);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the first map, in m_TrimmerMapLst order, whose config parameter value equals
        /// TrimmerNumber, or null if none does. The query runs again on each enumeration, so Count
        /// and First both read the current config values.
        /// </summary>
        protected TParamName? GetAssociatedTrimmerMap(UInt16 TrimmerNumber)
        {
            //Find the map that has the value of this trimmer
            var l_TrimmersFound = from Map in m_TrimmerMapLst
                                  where m_ParametersConfig[Map].Value == TrimmerNumber
                                  select Map;

            if (l_TrimmersFound.Count() > 0)
            {
                return l_TrimmersFound.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Assigns a function type to one trimmer and keeps the assignments one to one. First it
        /// clears every map that points at this trimmer. If the new type is Off, it stops there.
        /// Otherwise it clears any other trimmer set to the same type and points the chosen map at
        /// this trimmer.
        /// </summary>
        protected Boolean SetTrimmerType(TParameter Param_Data, TParamEventArgs e)
        {
            // The trimmer number comes from the parameter's Name, parsed with ToInt32Safe.
            var l_TrimmerNumber = (UInt16)StringUtils.ToInt32Safe(Param_Data.Name);

            //Turn off any currently conflicting trimmers to this new value
            var l_CurrentlyAssociatedMap = GetAssociatedTrimmerMap(l_TrimmerNumber);
            // Each pass zeroes one matching map until none remains. The check for trimmer number 0
            // matters because clearing a map sets it to 0, so a map already at 0 would always
            // match trimmer 0 and the loop would never end.
            while (l_TrimmerNumber != 0 && l_CurrentlyAssociatedMap != null)
            {
                m_ParametersConfig[l_CurrentlyAssociatedMap.Value].Value = 0;
                l_CurrentlyAssociatedMap = GetAssociatedTrimmerMap(l_TrimmerNumber);
            }

            // Type 0 means Off. Clearing the old maps above is then all the work needed.
            if (Param_Data.Value == 0)
            {
                return true;
            }

            //Also, turn off other trimmer settings that reference the same value as this value                
            for (UInt16 TrimmerNumber = 1; TrimmerNumber <= 4; TrimmerNumber++)
            {
                if (TrimmerNumber == l_TrimmerNumber)
                {
                    //Skip the current Param being set
                    continue;
                }

                // Any of the custom parameters "Trimmer1" to "Trimmer4" that is missing is
                // skipped. Example: setting trimmer 2 to type 3 sets Trimmer1, Trimmer3 or
                // Trimmer4 to 0 if it also holds 3.
                if (m_ParametersCustom[String.Format("Trimmer{0}", TrimmerNumber)] != null && m_ParametersCustom[String.Format("Trimmer{0}", TrimmerNumber)].Value == Param_Data.Value)
                {
                    m_ParametersCustom[String.Format("Trimmer{0}", TrimmerNumber)].Value = 0;
                }
            }

            //Set the new Trimmer Value
            var l_TrimmerMap = m_TrimmerMapLst[Param_Data.Value - 1];
            // The map comes from m_TrimmerMapLst[Value - 1], so a value of 3 picks LC_MAP and
            // stores this trimmer number in it. Value must be between 1 and 4.
            m_ParametersConfig[l_TrimmerMap].Value = l_TrimmerNumber;

            return true;
        }

        #endregion //TRIMMERS

        #region override
        
        /// <summary>
        /// API function that will be called to open our programming interface when the CoinInstrument wants to open
        /// it programmatically with function call Open_Interface() 
        /// </summary>
        protected override TErrorCode Lib_OpenProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
        }

        /// <summary>
        /// API function that will be called to close our programming interface when the CoinInstrument calls the function Close_Interface()
        /// </summary>
        protected override TErrorCode Lib_CloseProgInterface()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Close();
        }

        /// <summary>
        /// API function to set CoinInstrument programmer interface type .. This will be calle when the CIDSetProgrammerInterface is called to 
        /// set the programmer interface type
        /// </summary>
        /// <param name="a_ProgIntf"> enum of type TProgIntf</param>
        protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
        {
            TErrorCode l_Error = (TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((Int16)a_ProgIntf);
            return l_Error;
        }

        /// <summary>
        /// API function to set Side to be programmed 
        /// </summary>
        /// <param name="a_Channel"> side to be programmed</param>
        protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((Int16)a_Channel);
        }

        /// <summary>
        /// API function to Get Side programmed 
        /// </summary>
        /// <param name="a_Channel" >side programmed</param >
        protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
        {
            // The DLL reads and writes the side through a by-reference Int16. The current channel
            // is copied in, and the updated value is cast back to TRL_Channel even when the call
            // returns an error.
            Int16 a_TmpChan;
            TErrorCode l_TmpErr = TErrorCode.errNone;

            a_TmpChan = (Int16)a_Channel;
            l_TmpErr = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref a_TmpChan);
            a_Channel = (TRL_Channel)a_TmpChan;

            return l_TmpErr;
        }

        /// <summary>
        /// API function to Comm test .
        /// </summary>
        protected override TErrorCode Lib_Detect()
        {
            // Fills the cached detect structure by reference and returns the DLL status as a
            // TErrorCode.
            return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
        }

        /// <summary>
        /// API function to Get data from EEPROM.
        /// </summary>
        protected override TErrorCode Lib_GetEEPROMData()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.GetEEPROMData();
        }

        /// <summary>
        /// Refreshes only the directional spacing, mic calibration and calibration input from the
        /// device, keeping every other cached config field. It then writes the merged structure
        /// back. If the read fails, the cache is untouched and the read error is returned.
        /// </summary>
        protected override TErrorCode Lib_ReloadCalibrationParameters()
        {
            TErrorCode l_Error = TErrorCode.errNone;
            // A separate structure holds the read, so a failed or partial read cannot overwrite
            // the cached config.
            TCircuit_DLL_Wrapper.TParameters_Config l_NewConfigStruct = new TCircuit_DLL_Wrapper.TParameters_Config();
            l_Error = (TErrorCode)TCircuit_DLL_Wrapper.Get_config(TEllevel_ProgInterfaceSide.Left, ref l_NewConfigStruct);

            if (l_Error == TErrorCode.errNone)
            {
                m_ParamConfig_Struct.Dir_Spacing = l_NewConfigStruct.Dir_Spacing;
                m_ParamConfig_Struct.Mic_Cal = l_NewConfigStruct.Mic_Cal;
                m_ParamConfig_Struct.Cal_Input = l_NewConfigStruct.Cal_Input;

                // Called with no argument, so the cached structure, now holding the three
                // refreshed fields, is what Set_config receives. Its status replaces the read
                // status.
                l_Error = Lib_SetConfigMem();
            }

            return l_Error;
        }

        /// <summary>
        /// API function to Get configuration data from EEPROM.
        /// </summary>
        protected override TErrorCode Lib_GetConfig()
        {
            // The programming side is chosen through SetProgInterfaceSide first. The DLL call
            // itself passes TEllevel_ProgInterfaceSide.Left and fills m_ParamConfig_Struct by
            // reference.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_config(TEllevel_ProgInterfaceSide.Left, ref m_ParamConfig_Struct); 
        }

        /// <summary>
        /// API function to get custom data.
        /// </summary>
        protected TErrorCode Lib_GetCustomData()
        {
            // Reads mapped area 1 into the cached custom structure after selecting the side. This
            // is the structure the reserved-field handlers change.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return (TErrorCode)TCircuit_DLL_Wrapper.Get_Custom(TEllevel_EEMemoryBank.MappedArea1, TEllevel_ProgInterfaceSide.Left, ref m_ParamCustom_Struct);
        }

        /// <summary>
        ///  API function to set the configuration structure on our local memory .
        /// </summary>
        /// <param name="a_Config_Struct">configuration structure</param>
        protected override TErrorCode Lib_SetConfigMem(object a_Config_Struct = null)
        {
            // With an argument, that object replaces the cached structure first and must be a
            // TParameters_Config, or the cast throws. With no argument, the current cache is sent.
            if (a_Config_Struct != null)
            {
                m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_config(TEllevel_ProgInterfaceSide.Left, ref m_ParamConfig_Struct);
        }

        /// <summary>
        /// API function to set the custom data structure on our local memory .
        /// </summary>
        /// <param name="a_Custom_Struct">structure of custom data {general/special}</param>
        protected override TErrorCode Lib_SetCustomMem(object a_Custom_Struct = null)
        {
            // Sends the whole custom structure, including every reserved word packed by the Set*
            // handlers above. An argument, if given, must be a TParameters_Custom.
            if (a_Custom_Struct != null)
            {
                m_ParamCustom_Struct = (TCircuit_DLL_Wrapper.TParameters_Custom)a_Custom_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_Custom(TEllevel_ProgInterfaceSide.Left, ref m_ParamCustom_Struct);
        }

        /// <summary>
        /// API function to get the Parameters from the CoinInstrument after update parameter function has changed some specefic 
        /// parameter (OnAdjustNode has called Update_Parameter )
        /// </summary>
        protected TErrorCode Lib_GetParams()
        {
           // Fills the cached memory structure from the DLL after selecting the side. GetMicInput
           // and SetValidInput read input_mux from this structure.
           SetProgInterfaceSide( m_ProgIntfaceSide);
           return (TErrorCode)TCircuit_DLL_Wrapper.Get_params(TEllevel_ProgInterfaceSide.Left, ref m_ParamMemory_Struct);

        }

        /// <summary>
        /// API function to Set the Parameters ( after function UpdateDLLStructure has locked new value to send) 
        /// </summary>
        protected override TErrorCode Lib_SetParamsMem(object a_Parameter_Struct = null)
        {
            // Sends the full memory structure. An argument, if given, replaces the cache first and
            // must be a TParameters_Memory.
            if (a_Parameter_Struct != null)
            {
                m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;
            }
            return (TErrorCode)TCircuit_DLL_Wrapper.Set_params(TEllevel_ProgInterfaceSide.Left, ref m_ParamMemory_Struct);
        }

        /// <summary>
        /// this function is API function to de serialze from XML(text) to structure.
        /// </summary>
        /// <param name="XMLstr"> String of :the XML tect file (that was readed from the model file) describe all locked settings</param>
        /// <param name="VersionNo"> Version of file structure (in this fucntion we do nothing with this paramater)</param>          
        protected override TErrorCode Lib_SetDeserializeParamsMem(String XMLstr, Int32 VersionNo)
        {
            try
            {
                // The XML is deserialized into a TParameters_Memory. A null result and any thrown
                // exception both end as DeserializationError.
                Object t_Object = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
                if (t_Object != null)
                {
                    // The cache is replaced before Set_params runs. If the DLL then reports an
                    // error, the cache still holds the values read from the XML.
                    m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)t_Object;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_params(TEllevel_ProgInterfaceSide.Left, ref m_ParamMemory_Struct);
                }
                else
                {
                    return TErrorCode.DeserializationError;
                }
            }
            catch
            {
                return TErrorCode.DeserializationError;
            }
        }

        /// <summary>
        /// Works like Lib_SetDeserializeParamsMem but for the config structure. A null result or
        /// any exception returns DeserializationError. A successful parse replaces
        /// m_ParamConfig_Struct before Set_config is called, and VersionNo is not read.
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsConfig(String XMLstr, Int32 VersionNo)
        {
            try
            {
                Object t_Object = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));
                if (t_Object != null)
                {
                    m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)t_Object;
                    return (TErrorCode)TCircuit_DLL_Wrapper.Set_config(TEllevel_ProgInterfaceSide.Left, ref m_ParamConfig_Struct);
                }
                else
                {
                    return TErrorCode.DeserializationError;
                }
            }
            catch
            {
                return TErrorCode.DeserializationError;
            }
        }

        #endregion override
    }
}
