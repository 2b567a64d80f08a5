/*
 * Connects the parameter objects of an eight-channel circuit to its in-memory parameter structs
 * and to the circuit DLL wrapper. Getters read the active memory's input selection or
 * configuration fields and turn them into values the parameters can show. Setters copy a
 * parameter's value into a cached field and pack it into reserved configuration words through
 * helpers of the base class. The mic input and adaptive-directionality callbacks share the
 * input_mux slot of the active memory, so writing one changes what the other reads and triggers a
 * refresh. Setting the tubing type also derives mic and receiver models from the first style ID of
 * the product style info, so that info must already hold a style ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.Patient.AudiologicalInfo;
using System.Xml.Serialization;



namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        #region Local consts

        /// <summary>
        /// Fixed identity and capability values for this circuit; none of them change at run time.
        /// </summary>
        private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.Ethos; 

        private const ushort LIBRARY_CHANNELS = 8;

        private const bool DATALOGSUPPORTED = true;
        private const bool DATALOGNOTSUPPORTED = false;

        private const ushort DEFAULT_AUTOTELECOILMEM = 5;
 
        #endregion

        #region Callbacks

        #region Private Methods
        /// <summary>
        /// Converts the parameter value to a digital VC start position and sends it through the DLL
        /// wrapper. Audio is switched on for m_ActiveMemory only when that write succeeds, so a
        /// failed write leaves audio alone and returns false. True means every call that was made
        /// returned errNone.
        /// </summary>
        private bool OnSetVC_Start(TParameter Param_Data, TParamEventArgs e)
        {
            TErrorCode ret;

            ret = (TErrorCode)TCircuit_DLL_Wrapper.SetVC_Start((Int16)GetDigitalVCStartPos(Param_Data.Value));
            if (ret == TErrorCode.errNone)
            {

                ret = (TErrorCode)TCircuit_DLL_Wrapper.Audio_on((Int16)m_ActiveMemory);

            }

            return ret == TErrorCode.errNone ? true : false;
        }

        /// <summary>
        /// Reads the raw start position from the device and maps it to a percentage index. A failed
        /// read returns 0 instead of reporting the error.
        /// </summary>
        private UInt16 GetVCStart()
        {
            Int16 vcStartPos = 0;

            TErrorCode ret = (TErrorCode)TCircuit_DLL_Wrapper.GetVC_Start(ref vcStartPos);

            if (ret == TErrorCode.errNone)
            {
                return GetDigitalVCStartPosPercentageIndex((UInt16)vcStartPos);
            }

            return 0x00;
        }

        /// <summary>
        /// Finds where the current mic input sits in the parameter's filtered list. The event args
        /// are null because GetMicInput does not read them.
        /// </summary>
        private UInt16 GetMicInputFilteredIndexValue(TParameter Param_Data)
        {
            return (Param_Data.GetFilterListIndex(GetMicInput(Param_Data, null), false));
        }

        /// <summary>
        /// Returns the active memory's input_mux value, coerced to something the parameter can
        /// display. Note that this getter can write to the memory struct as a side effect, through
        /// SetValidInput or the default branch below.
        /// </summary>
        private UInt16 GetMicInput(TParameter Param_Data, TParamEventArgs e)
        {
            UInt16 value;

            value = (UInt16)m_ParamMemory_Struct.input_mux[this.m_ActiveMemory];

            // Without a display index list there is nothing to validate against, so the raw value
            // is returned unchanged.
            if (Param_Data.DisplayValuesIndex != null && Param_Data.DisplayValuesIndex.Count > 0)
            {
                int foundIndex = Param_Data.DisplayValuesIndex.FindIndex(a_FilterValue => a_FilterValue == value);

                // A value that is already in the list is returned as stored. Only unlisted values
                // are mapped below, and each adaptive-direction code folds back to its plain mic
                // equivalent.
                if (foundIndex == -1)
                {
                    switch (value)
                    {
                        case (int)TIOInput.JALTENIX_ADAPDIR_0DEG: value = SetValidInput(Param_Data, (UInt16)TIOInput.NORMAL_FRONT_MIC); break;
                        case (int)TIOInput.JALTENIX_ADAPDIR_180DEG: value = SetValidInput(Param_Data, (UInt16)TIOInput.NORMAL_REAR_MIC); break;
                        case (int)TIOInput.JALTENIX_ADAPDIR_ADAPTIVE: value = SetValidInput(Param_Data, (UInt16)TIOInput.NORMAL_ADAPTIVE_MIC); break;
                        // Mute is kept even when it is missing from the list, and nothing is saved
                        // back.
                        case (int)TIOInput.MIC_MUTE: break;
                        // Any other unlisted value is replaced by mute and saved, so the struct
                        // matches what is shown.
                        default:
                            value = (UInt16)TIOInput.MIC_MUTE;
                            SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)value, null, TParamType.Memory);

                            break;
                    }

                }
            }
            return value;
        }

        /// <summary>
        /// Returns NewValue if the parameter lists it; otherwise returns entry 0 of
        /// DisplayValuesIndex and saves that into input_mux. When the plain value is listed nothing
        /// is saved, so input_mux keeps the directional code while the plain mic is shown. Example:
        /// a stored 180-degree code maps to the rear mic, and if the rear mic is not listed, the
        /// first listed input is used instead. GetMicInput calls this only after checking that the
        /// list is non-empty.
        /// </summary>
        private UInt16 SetValidInput(TParameter Param_Data, UInt16 NewValue)
        {
            UInt16 value;

            int foundIndex = Param_Data.DisplayValuesIndex.IndexOf((ushort)NewValue);

            if (foundIndex > -1)
            {
                value = NewValue;
            }
            else
            {
                value = Param_Data.DisplayValuesIndex[0];
                SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)value, null, TParamType.Memory); //set to first display value
            }

            return value;
        }

        /// <summary>
        /// Pre-set hook for the mic input, taking the requested value by ref. When AdaptiveDir
        /// exists and is enabled, a request for front, rear or adaptive mic with a nonzero
        /// AdaptiveDir value stores the matching directional code in input_mux instead. It then
        /// returns false in processParam to signal that the plain value should not be processed.
        /// Mute and every other input return true.
        /// </summary>
        private bool BeforeSettingMicInput(TParameter Param_Data, ref UInt16 a_Value, TParamEventArgs e)
        {
            bool processParam = true;
            TCircuitErrors ret = TCircuitErrors.None;
            // The indexer result is checked for null below, so a missing AdaptiveDir parameter
            // falls through to the final else and returns true.
            TParameter adaptiveDirParam = m_ParametersCustom["AdaptiveDir"];

            if (adaptiveDirParam != null && adaptiveDirParam.IsEnabled)
            {
                try
                {
                    UInt16 currAdaptDir = adaptiveDirParam.Value;

                    switch (a_Value)
                    {
                        case (int)TIOInput.NORMAL_FRONT_MIC:
                            {
                                // The directional code is substituted only when the current
                                // AdaptiveDir value is above zero; at zero the plain front mic
                                // passes through.
                                if (currAdaptDir > 0)   //AD_OFF
                                {
                                    // AdaptiveDir is passed as the related parameter, unlike the
                                    // null passed by the getters above.
                                    ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_0DEG, adaptiveDirParam, TParamType.Memory);
                                    processParam = false;
                                }
                                break;
                            }
                        case (int)TIOInput.NORMAL_REAR_MIC:
                            {

                                if (currAdaptDir > 0)   //AD_OFF
                                {
                                    ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_180DEG, adaptiveDirParam, TParamType.Memory);
                                    processParam = false;
                                }
                                break;
                            }
                        case (int)TIOInput.NORMAL_ADAPTIVE_MIC:
                            {
                                if (currAdaptDir > 0)   //AD_OFF
                                {
                                    ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_ADAPTIVE, adaptiveDirParam, TParamType.Memory);
                                    processParam = false;
                                }
                                break;
                            }
                        case (int)TIOInput.MIC_MUTE:
                            {
                                //This is allowed in any scenario
                                break;
                            }

                        default:
                            {
                                //Ignore all other inputs
                                break;
                            }
                    }

                    // A save error is turned into an exception so that it reaches the same catch
                    // as any other failure.
                    if (ret != TCircuitErrors.None)
                    {
                        throw new Exception("BeforeSettingMicInput(): An error occurred saving the input value to the instrument");
                    }

                    return processParam;
                }
                catch
                {
                    // The catch also covers exceptions raised while reading adaptiveDirParam. The
                    // user sees a message, and false tells the caller not to process the input.
                    MessageBox.Show("BeforeSettingMicInput(): An error occurred setting the Input value");
                    return false;
                }
            }
            else
            {
                // With no enabled AdaptiveDir parameter, the mic input is taken exactly as
                // requested.
                return true;
            }
        }

        /// <summary>
        /// Post-set hook. It refreshes AdaptiveDir so that its value follows the input_mux just
        /// written, and it always returns true.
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
        /// Derives the direction option from the active memory's input_mux rather than from stored
        /// state. The three directional codes map to their options; every other input, including
        /// the plain mics and mute, reads as Off.
        /// </summary>
        private UInt16 GetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
        {
            UInt16 value;

            switch (m_ParamMemory_Struct.input_mux[this.m_ActiveMemory])
            {
                case (int)TIOInput.JALTENIX_ADAPDIR_0DEG:
                    value = (ushort)TAdaptiveDirectionality.Dir_0deg;
                    break;

                case (int)TIOInput.JALTENIX_ADAPDIR_180DEG:
                    value = (ushort)TAdaptiveDirectionality.Dir_180deg;
                    break;

                case (int)TIOInput.JALTENIX_ADAPDIR_ADAPTIVE:
                    value = (ushort)TAdaptiveDirectionality.Dir_Adaptive;
                    break;

                default:
                    value = (ushort)TAdaptiveDirectionality.Off;
                    break;
            }


            return value;
        }

        /// <summary>
        /// The reverse of GetAdaptiveDirectionality: it writes the directional input code for the
        /// chosen option into input_mux and passes the Input_mux parameter to the save.
        /// </summary>
        private bool SetAdaptiveDirectionality(TParameter Param_Data, TParamEventArgs e)
        {
            TCircuitErrors ret;
            TParameter parmInputMux = m_ParametersMemory["Input_mux"];

            try
            {

                switch (Param_Data.Value)
                {
                    case (int)TAdaptiveDirectionality.Dir_0deg:
                        {
                            ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_0DEG, parmInputMux, TParamType.Memory);
                            break;
                        }
                    case (int)TAdaptiveDirectionality.Dir_180deg:
                        {
                            ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_180DEG, parmInputMux, TParamType.Memory);
                            break;
                        }
                    case (int)TAdaptiveDirectionality.Dir_Adaptive:
                        {
                            ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.JALTENIX_ADAPDIR_ADAPTIVE, parmInputMux, TParamType.Memory);
                            break;
                        }
                    // Off and any unknown option value set the input to mute.
                    default:
                        {
                            ret = SaveParameter(ref m_ParamMemory_Struct.input_mux[this.m_ActiveMemory], (short)TIOInput.MIC_MUTE, parmInputMux, TParamType.Memory);
                            break;
                        }
                }

                // Success means a zero error code; any exception thrown during the save also
                // returns false.
                return ret == 0 ? true : false;
            }
            catch
            {
                return false;
            }

        }
        
        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// Fills in the mic and receiver models of a product style info from its first style ID and
        /// the tubing type. Styles or tubing types that are not listed leave both models as they
        /// were. Several cases set only the receiver, so the mic model keeps whatever an earlier
        /// call left there.
        /// </summary>
        private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
        {
            // Only entry 0 of m_StyleIDs decides the style, cast to the circuit product-style
            // enum, so the list must not be empty.
            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {
                case TCircuitProdStyle.Cue_MRIC:
                case TCircuitProdStyle.CuePro_MRIC:
                case TCircuitProdStyle.Ytango_MRIC:
                case TCircuitProdStyle.YtangoPro_MRIC:

                    // For these four styles only the receiver model changes. Closed and
                    // open-real-ear-simulated tubing get one unknown-receiver value, and every
                    // other tubing type gets the other.
                    switch (a_TubingType)
                    {
                        case TTubingType.Closed:
                        case TTubingType.OpenRealEarSimulated:
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_RecM_Unknown;
                            break;
                        default:
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Rec_Unknown;
                            break;
                    }
                    break;

                case TCircuitProdStyle.Flx_OTE:

                    switch (a_TubingType)
                    {
                        case TTubingType.Closed: //goldeneye
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxGldny;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexG1;
                            break;
                        // Only the receiver is set here; the mic model stays as the previous
                        // tubing choice left it.
                        case TTubingType.OpenRealEarSimulated: //facet
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexF1;
                            break;
                        case TTubingType.ClosedBTEEarHook: //facetMono
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxFctMono;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexF2;
                            break;
                        case TTubingType.Open:       //goldeneye
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxFctMono;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik1;
                            break;
                        case TTubingType.ClosedRealEarSimulated:       //goldeneye
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxFctMono;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexF3;
                            break;
                    }
                    break;

                case TCircuitProdStyle.Flx12_OTE:

                    // Every listed tubing case of this style uses the same mic model and differs
                    // only in receiver. Unlisted tubing types change nothing.
                    switch (a_TubingType)
                    {
                        case TTubingType.Closed: //GoldenEye
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxStClass;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexSC_G1;
                            break;
                        case TTubingType.OpenRealEarSimulated: //Facet
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxStClass;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexSC_F1;
                            break;
                        case TTubingType.ClosedBTEEarHook: //Facet Mono
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxStClass;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexSC_F2;
                            break;
                        case TTubingType.Open: //GoldenEye Mono
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxStClass;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik1;
                            break;
                        case TTubingType.ClosedRealEarSimulated: //GoldenEye Mono
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_FlxStClass;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_FlexSC_F3;
                            break;
                    }

                    break;
                case TCircuitProdStyle.Sparo12_OTE:

                    // Unlisted tubing types fall to the default here, so every tubing type sets
                    // both models for this style.
                    switch (a_TubingType)
                    {
                        case TTubingType.Closed: //GoldenEye
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_Sparo12Ear;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Sparo12Gldneye;
                            break;
                        case TTubingType.OpenRealEarSimulated: //facet
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_Sparo12Eagle;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Sparo12Selflex;
                            break;
                        default:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.OTE_Mic_Sparo12Eagle;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik1;
                            break;
                    }
                    break;

                case TCircuitProdStyle.IRIC12_RIC:
                    // This style also changes the DomeSize choices. Standard and closed-power
                    // tubing use the regular tip list, high power uses its own list, and other
                    // tubing types change neither the models nor the list.
                    switch (a_TubingType)
                    {
                        case TTubingType.Standard:   //BabyBal to symBalanced
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Rec_Sym;
                            // The DomeSize custom parameter must be present, because the indexer
                            // result is used without a null check.
                            m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst);
                            break;
                        case TTubingType.ClosedPower:  //LpBal to SymBalanced-TwinPort
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Rec_SymTP;
                            m_ParametersCustom["DomeSize"].UpdateDisplayValues(_ReceiverTipLst);
                            break;

                        case TTubingType.ClosedHighPower: //HiPwr to SymBalanced
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC_Rec_HpSymB;
                            m_ParametersCustom["DomeSize"].UpdateDisplayValues(_HightPower_ReceiverTipLst);
                            break;
                    }
                    break;

                case TCircuitProdStyle.Clik_OTE:
                    // Only ear-hook and open-real-ear-simulated tubing are handled; the second
                    // sets only the receiver.
                    switch (a_TubingType)
                    {
                        case TTubingType.ClosedBTEEarHook: //OTE_Rec_Clik1
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_CliCliqB;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik1;
                            break;
                        case TTubingType.OpenRealEarSimulated: //OTE_Rec_Clik2
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik2;
                            break;
                    }
                    break;
                // Same mapping as the previous style.
                case TCircuitProdStyle.Loon_OTE:
                    switch (a_TubingType)
                    {
                        case TTubingType.ClosedBTEEarHook:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_CliCliqB;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik1;
                            break;
                        case TTubingType.OpenRealEarSimulated:
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik2;
                            break;
                    }
                    break;
                case TCircuitProdStyle.Pluros_OTE:
                    // Ear-hook tubing gets its own mic and receiver; every other tubing type falls
                    // to the default pair.
                    switch (a_TubingType)
                    {
                        case TTubingType.ClosedBTEEarHook:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_CliCliqB;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik3;
                            break;
                        default:
                            a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Mic_Sparo12Eagle;
                            a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.OTE_Rec_Clik4;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Caches the tubing type, packs it into MANF_reserve_8, and then derives the models in
        /// m_ProductStyleInfo. It always reports success.
        /// </summary>
        private bool SetTubingType(TParameter Param_Data, TParamEventArgs e)
        {
            m_TubingType = (TTubingType)Param_Data.Value;

            SetFieldTubingType(m_TubingType, ref m_ParamConfig_Struct.MANF_reserve_8);

            SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);

            return true;

        }

        /// <summary>
        /// The product/style ID and the prescription type in the next setter are both packed into
        /// MANF_reserve_2, which is passed by ref so that each helper updates the word in place.
        /// </summary>
        private bool SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            m_ProductStyleID = Param_Data.Value;
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);
            return true;
        }

        private bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
        {
            m_PrescriptionType = (TPrescriptionType)Param_Data.Value;
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            return true;
        }

        /// <summary>
        /// MANF_reserve_8 receives the tubing type, brand ID, directional-mic flag and vent size.
        /// MANF_reserve_9 receives the VC and telecoil flags, memory access type, tubing length and
        /// dome size.
        /// </summary>
        private bool SetBrandID(TParameter Param_Data, TParamEventArgs e)
        {
            m_BrandID = Param_Data.Value;
            SetFieldBrandID((int)m_BrandID, ref m_ParamConfig_Struct.MANF_reserve_8);
            return true;
        }

        private bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
        {
            // Convert.ToBoolean turns any nonzero value into true; for example, 2 becomes true and
            // 0 becomes false.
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

        /// <summary>
        /// Besides packing the value, this disables the memory button when the access type is
        /// Acoustap and enables it for any other type, and only then passes the type to the base
        /// class.
        /// </summary>
        private bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
        {
            m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
            SetFieldMemoryAccessType(m_MemoryAccessType, ref m_ParamConfig_Struct.MANF_reserve_9);

            m_MemoryButtonEnabled = m_MemoryAccessType == TMemAccessType.Acoustap ? false : true;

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
        /// Uses the parameter's DisplayValue as the key into m_InstrumentStyleAllList to get a
        /// style and power matrix. It then delegates to SetInstrumentStyle with false as the third
        /// argument, and that result is the callback's result.
        /// </summary>
        private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            TInstrumentStyleInfo values = m_InstrumentStyleAllList[Param_Data.DisplayValue];

            return this.SetInstrumentStyle(values.Style, values.PowerMatrix, false);
        }

        /// <summary>
        /// Returns the position in m_InstrumentStyleTitles of the title for the current style and
        /// power matrix. If that lookup gives null, the ?. yields null and no title matches.
        /// </summary>
        private UInt16 GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
        {
            int index = m_InstrumentStyleTitles.FindIndex(a_StyleTitles =>
                                                    {
                                                        return a_StyleTitles == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix]?.Title;
                                                    }
                                        );

            if (index < 0)
            {
                index = -1; // Device style custom - Show dummy option to match style name with device. Dummy will not be shown.
            }

            // An index of -1 converts to 65535 under C#'s default unchecked arithmetic.
            return (UInt16)index;
        }

        /// <summary>
        /// Each of the four environment setters passes its memory number (1 to 4) and the parameter
        /// value to SetFieldAutofitSettings, which receives both MANF_reserve_1 and MANF_reserve_3
        /// by ref.
        /// </summary>
        private bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)1, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)2, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)3, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        private bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings((UInt16)4, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// When SoftTouch is on, turns the AD_Sens config parameter into a read-write
        /// tap-sensitivity selector with double tap as both its test value and its ship value. It
        /// does nothing if SoftTouch is missing or off, or if AD_Sens is absent.
        /// </summary>
        private void SetMemoryTapParameter()
        {
            if (m_ParametersCustom["SoftTouch"] != null)
            {
                if (m_ParametersCustom["SoftTouch"].Value == (UInt16)TParameterOption.SoftTouch.On)
                {
                    TLib_ParameterData ad_SensParameter = (TLib_ParameterData)m_ParametersConfig["AD_Sens"];

                    if (ad_SensParameter != null)
                    {
                        ad_SensParameter.rw_Name = TParamName.AD_Sens.ToString();
                        // The display texts and the index list are matched by position, so entry 0
                        // is double tap in both and their order must stay aligned.
                        ad_SensParameter.rw_DisplayValues = new List<string>() { Resources.rsDoubleTap, Resources.rsSingleTap, Resources.rsCoverAndTap, Resources.rsOff };
                        ad_SensParameter.rw_DisplayValuesIndex = new List<ushort>() { (UInt16)TParameterOption.TapSens.DoubleTap, (UInt16)TParameterOption.TapSens.SingleTap, (UInt16)TParameterOption.TapSens.CoverTap, (UInt16)TParameterOption.TapSens.TapOff };
                        ad_SensParameter.m_TestValues = new List<ushort>() { (UInt16)TParameterOption.TapSens.DoubleTap };
                        ad_SensParameter.m_ShipValues = new List<ushort>() { (UInt16)TParameterOption.TapSens.DoubleTap };
                        ad_SensParameter.rw_Direction = TParamDirection.Both;
                        // The current value is decoded from the struct's raw AD_Sens through
                        // GetMemoryTapVal. Update runs only after every field has been set.
                        ad_SensParameter.rw_Value = GetMemoryTapVal(m_ParamConfig_Struct.AD_Sens);
                        ad_SensParameter.Update();
                    }
                }
            }
        }

        /// <summary>
        /// This getter and the next two return config struct fields cast to UInt16, with no lookup
        /// or filtering.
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


        #endregion
    }
}
