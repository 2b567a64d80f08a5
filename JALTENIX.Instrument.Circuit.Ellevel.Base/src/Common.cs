/*
 * Defines the shared vocabulary for Ellevel circuits: command and error codes, programmer
 * interface kinds, microphone and receiver model names, left/right channel, and a per-product
 * style record. The record and its list work together: TProductStyleList holds TProductStyleInfo
 * entries and looks one up by style ID, by tubing type and product ID, or by style, product ID and
 * power matrix. When the first or third lookup finds no exact match, it falls back to the first
 * entry with the same product ID. Lookups return null when nothing matches, so callers must check
 * the result.
 */
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using System.Collections.Generic;
using System;

namespace JALTENIX.Instrument.Circuit.Ellevel.Base
{
    #region Types for Ellevel Classes

    /// <summary>
    /// Members take implicit values from 0 upward, so cmdREAD is 0 and cmdDoValTone is 13. cmdMute
    /// is pinned at 15, which leaves no member with value 14. Reordering or inserting a member
    /// above cmdMute changes the numbers of the members that follow it.
    /// </summary>
    public enum TCommands
    {
        cmdREAD,
        cmdLOAD,
        cmdLOCK,
        cmdAUDIO_ON,
        cmdDETECT,
        cmdCal,
        cmdGetStatus,
        cmdResetStatus,
        cmdConnected,
        cmdTestTone,
        cmdGetEEPROMData,
        cmdLoadVCTable,
        cmdSetValidationMode,
        cmdDoValTone,
        cmdMute = 15
    }

    /// <summary>
    /// errNone through errBufferOverrun run implicitly from 0 to 21. Every later member has an
    /// explicit value, so those members keep their numbers even if the early block changes.
    /// ERRCODE_Failed is -1. DeviceNACK (1004) and DeserializationError (1005) are declared after
    /// 1006 and 1007, but only the values matter when a number is cast to this type.
    /// </summary>
    public enum TErrorCode
    {
        errNone,
        errNoProgrammer,
        errNoInstrument,
        errBadArgument,
        errNotInitialized,
        errNotRead,
        errChecksumError,
        errInvalidVersion,
        errProgrammerError,
        errCMFError,
        errWrongInstrument,
        errBootError,
        errNoNLDriver,
        errNLInUse,
        errNLNo_Programmer,
        errNL_Write_Error,
        errNL_Read_Error,
        errNL_Alive_Failed,
        errNL_LLCOM_Failed,
        errLoadExtension,
        errCallExtension,
        errBufferOverrun,
        errWrongVCMode = 48,
        errWrongPasscode = 49,
        errMemoryAllocationError = 50,
        nzWrongInstrumentObject = 51,
        nzEminitecDriverError = 52,
        nzEminitecNotInitialized = 53,
        WarnNoEEChip = 54,
        errParamsFromOtherParamsMode = 89,
        errProgramParameterOutOfRange = 90,
        errConfigParameterOutOfRange = 91,
        errProgramOrConfigParameterOutOfRange = 92,
        errInvalidParameterName = 93,
        errMissingParameterName = 94,
        errMdaParameterOutOfRange = 95,
        errExpTkSetOverCompTkError = 100,
        errHighLow_HighGainSetTooLow = 101,
        errHighLow_HighGainSetHigherThanLowGain = 102,
        errTrimmerMappedMoreThanOnce = 103,
        errIncompleteMethod = 1000,
        errMethodNotSupported = 1001,
        errAmpNotSupported = 1002,
        errProgrammerNotSupported = 1003,
        DeserialParamFail = 1006,
        IDLE_MODE_NASA = 1007,
        DeviceNACK = 1004,
        DeserializationError = 1005,
        ERRCODE_Failed = -1
    }

    /// <summary>
    /// The values are implicit, typeHipro being 0 through typeEMiniTec being 5, so inserting a
    /// member shifts the members after it.
    /// </summary>
    public enum TEllevel_ProgInterfaceType
    {
        typeHipro,
        typeMicrocard,
        typeSimulation,
        typeNoahlink,
        typeCF2,
        typeEMiniTec
    }

    /// <summary>
    /// Every member takes an implicit value from 0 in declaration order, so adding or removing an
    /// entry anywhere renumbers all the entries after it. Undefined sits in the middle of the list,
    /// so it is not 0.
    /// </summary>
    public enum TMicReceiverModels
    {
        Rec_KnowlesFEH6796,
        Rec_ED6554_4mm,
        Rec_FH3371_4mm,
        Rec_Sonion_26D08_BTE,
        Rec_FH3375_4mm,
        Rec_KnowlesPHF3854_12mm2cc,
        Rec_Falcon3147,
        Rec_KnowlesED6565,
        Rec_B1_OTE_26D08_HA_1,
        Rec_Sonion_26D08_OPEN,
        Rec_Sonion_26D08_Open_Thin_EarSim,
        Rec_FH3371_13id_4mm_tube_HA,
        Rec_ED6565_13id_10mm_tube_HA,
        Rec_VIV_325_MR_BG,
        Rec_ED6565_thin_tube,
        Rec_ED6565_EarHook,
        Rec_FLX_4_1,
        Rec_Sonion_26D08_Closed_EarHook_2CC,
        Rec_FLX_EarSim_4_1,
        Rec_Sonion_26G03_Thintube,
        Rec_FLX_5_0,
        Rec_FLX_Open_4,
        Rec_FLX_Open_4_1,
        Rec_Sonion_26G03_EarHook,
        Rec_IIC,
        Rec_YtangoOpen,
        Rec_YtangoClosed,
        Rec_IRIC_Standard,
        Rec_IRIC_Power,
        Rec_IRIC_High_Power,
        Rec_Knowles_GR31052,
        Rec_Knowles_DTEC3008_Super70,
        Rec_Sonion_28UA01,
        Rec_Sonion_37AP007M_Super80,
        Rec_Sonion_37AP007M_675,
        Rec_Sonion_44AA007,
        Rec_Sonion_44A030,
        Rec_Arro_Earhook,
        Mic_KnowlesEK3024,
        Mic_KnowlesEM4368,
        Mic_Sonion_6074,
        Mic_FLX_Front_2_0,
        Mic_FLX_Front_3_0,
        Mic_KnowlesTD24610,
        Mic_IIC,
        Mic_Ytango,
        Mic_Knowles_FG23813,
        Mic_Sonion_65GB31,
        Mic_Sonion_6093H,
        Mic_Knowles_MQM_32325,
        Mic_Sonion_6295_Omni,
        Mic_Sonion_6295_Dir,
        Undefined,
        RIC_Standard,
        RIC_Power,
        RIC_HighPower,
        OTE_ThinTube,
        OTE_Standard,
        AUDION_BTE,
        AUDION_MINI_BTE,
        AUDION_MINI_REC_MF,
        AUDION_REC_POK,
        AUDION_RTF_BTE,
        AUDION_RTF_REC_FL,
        AUDION_RTF_REC_XX,
        AUDION_SILK_BTE,
        AUDION_SILK_REC_IN,
        AUDION_STYLE_BTE,
        AUDION_STYLE_REC_MF,
        AUDION_TWIN_BTE,
        AUDION_TWIN_REC_GD,
        AUDION_TWIN_REC_GP,
        AUDION_TWIN_REC_MF,
        AUDION_TWIN_REC_NP,
        AUDION_TWIN_REC_OPEN,
        AUDION_TWIN_REC_OPEN_VENT,
        AUDION_TWIN_REC_PEX,
        AUDION_TWIN_REC_POK,
        HP_ST_Ext,
        HP_ST_Ext_RefPrint_Lw,
        OR_ST_RefPrint,
        OR_TB2_RefPrint,
        REC_HighPower_Arrow_4,
        REC_Std_Thin_Tube_Vubox_Arrow_4,
        REC_Stubby_Thin_Tube_Vubox_Arrow_4,
        RIC_TB2_RefPrint_L1,
        RIC_TB2_RefPrint_L2,
        RIC_TB2_RefPrint_LSP,
        RIC_TB2_RefPrint_ST,
        CONV3000,
        OFF_NT4NF,
        OFF_NTSF,
        OFF_NTUF,
        ON_NT4NF,
        ON_NTUF,
        SLIM_NF,
        TMicReceiverModelA,
        TMicReceiverModelAI_SHHH,
        TMicReceiverModelB,
        TMicReceiverModelBlank,
        TMicReceiverModelC,
        TMicReceiverModelD,
        TMicReceiverModelE,
        TMicReceiverModelI,
        TMicReceiverModelIGHHH,
        TMicReceiverModelJ,
        TMicReceiverModelK,
        TMicReceiverModelM,
        TMicReceiverModelO,
        TMicReceiverModelP,
        TMicReceiverModelQ,
        TMicReceiverModelR,
        TMicReceiverModelS,
        TMicReceiverModelV,
        TMicReceiverModelW,
        TMicReceiverModelX,
        TMicReceiverModelZ,
        TMicReceiverModel_B,
        TMicReceiverModel_N,
        UNION_NF,
        XMOR_NF,
        XSLIM_NF,
        Ethos_Mic_Memory_Symmetric,
        DirSym_Mem_3,
        DirSym_Mem_10,
        DirSym_Mem_20,
        DirSym_Mem_25,
        IDO_Mic,
        Mic_CliCliqB,
        Mic_Sparo12Eagle,
        OTE_Mic_FlxFctMono,
        OTE_Mic_FlxGldny,
        OTE_Mic_FlxStClass,
        OTE_Mic_Sparo12Eagle,
        OTE_Mic_Sparo12Ear,
        R15,
        RIC1_R28,
        TrueSeries_R10,
        TrueSeries_R15,
        TrueSeries_R20,
        TrueSeries_R50,
        TrueSeries_R70,
        TrueSeries_R75,
        TrueSeries_R85,
        TrueSeries_False_Tip_Long,
        False_Tip,
        False_Tip_Long,
        Endee,
        IDO,
        IDO_Invisible,
        OTE_Rec_Clik1,
        OTE_Rec_Clik2,
        OTE_Rec_Clik3,
        OTE_Rec_Clik4,
        OTE_Rec_FlexF1,
        OTE_Rec_FlexF2,
        OTE_Rec_FlexF3,
        OTE_Rec_FlexG1,
        OTE_Rec_FlexSC_F1,
        OTE_Rec_FlexSC_F2,
        OTE_Rec_FlexSC_F3,
        OTE_Rec_FlexSC_G1,
        OTE_Rec_Sparo12Gldneye,
        OTE_Rec_Sparo12Selflex,
        RIC_RecM_Unknown,
        RIC_Rec_Unknown,
        RIC_Rec_Sym,
        RIC_Rec_SymTP,
        RIC_Rec_HpSymB,
        ClariDNZ_BTE_713_mic,
        ClariDNZ_BTE_mis315,
        ClariDNZ_OTE_Sparo_711_mic,
        ClariDNZ_RIC_mic,
        ClariCICPCIC_ITCITE_311_HA,
        ClariDNZ_OTE_SlimTube_rec,
        ClariDNZ_RIC_Standard_rec,
        ClariDNZ_RIC_Power_rec,
        TC4BTE,
        TC4BTEC40,
        TC4BTEC50,
        TC4BTEC55,
        TC4BTEC90,
        TC4BTEAMP,
        TC4BTEPHONAK,
        TC4BOTE,
        TC4BIO,
        TC4BIOC60,
        TC4BIOC70,
        TC4BIOC90,
        TC4TEL,
        TC4TELTPHO,
        MicModel_MF1,
        MicModel_MF2,
        Receiver_Model1,
        Receiver_Model2,
        Receiver_Model10,
        Receiver_Model26,
        Receiver_Model27,
        Receiver_Model28,
        HA9000P1AC,
        HA9000P2AC,
        HA9000P3AC,
        HA9000P4AC,
        Mic_13,
        Sparo1,
        Sparo2,
        SparoSWPRec,
        SparoER_40_SWP,
        RIC_HP,
        RIC_XP,
        RIC_310_312,
        P6,
        P7,
        MiniBTEEarRec,
        MiniBTEEarRecSWP_7,
        Flx_40SWP,
        Arro2MiniBTE,
        Arro2SuperPowerBTE,
        _270G,
        _270_Micro,
        _295_17CC_RIC_12P_BL_HF_Dome,
        _296_502_5H_RIC_III_MR9_FE,
        _905_17CC_RIC_5P_AM_Dome,
        Plotter2_295_50xs_RIC_12_FE_BL_Cable,
        RIC_I_295_15P_RIC_1_FE_Miniloop_Cable,
        TP6_001_Retainer_295CC_Tube_n_TIA_32mm_bellyplate_10mm_post,
        TP6_002_Retainer_Open,
        TT_001_Retainer_Wilson_4_JA_RIC_295CC_Tube_n_TIA_7mm_bellyplate_10mm_post,
        WILSON_CIC_295_33_CIC_1_FE_TIN_1_WIW_composite_case,
        WILSON_I_295_30D_RIC_2_FE_BL_Cable,
        WILSON_I_295_35D_RIC_3_FEBL_cable,
        WILSON_I_295_50D_ITC_2_bl_3_AM_FE_BL_flat_cable,
        I17_FN,
        I19_FN,
        R1_BTE_FNS,
        R1_ITC_FNS,
        R2_BTE_FNU,
        R2_ITC_FNU,
        R3_CIC_FNU,
        R4_ITE_FNU
    }
    #endregion

    #region Helper Classes

    /// <summary>
    /// One product variant as the circuit describes it. m_StyleIDs lists the style numbers that
    /// identify the variant, and the remaining fields classify it for the lookups in
    /// TProductStyleList.
    /// </summary>
    public class TProductStyleInfo : ICloneable
    {
        /// <summary>
        /// Positions in m_StyleIDs: Style_ID0 is the product style the circuit reports.
        /// </summary>
        public enum TStyleID_Custom { Style_ID0 }

        /// <summary>
        /// Searched by the UInt16 indexer of TProductStyleList. An entry whose list is empty can
        /// still be found through the product ID fallback.
        /// </summary>
        public List<UInt16> m_StyleIDs = new List<UInt16> ();
        public TProductID m_ProductID;
        public UInt16 m_ManID;
        public UInt16 m_BrandID;
        public TInstrumentStyle m_Style;
        public TMicReceiverModels m_MicModel;
        public TMicReceiverModels m_ReceiverModel;
        /// <summary>
        /// The defaults mean an entry built without these fields matches only lookups that ask for
        /// TPowerMatrixNone or notSet.
        /// </summary>
        public TPowerMatrix m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
        public TTubingType m_Tubing = TTubingType.notSet;
        public TProductStyleInfo Clone ()
        {
            // MemberwiseClone makes a shallow copy, so the clone and the original share the same
            // m_StyleIDs list. Adding a style ID through either one changes both.
            return (TProductStyleInfo)MemberwiseClone ();
        }

        object ICloneable.Clone ()
        {
            return Clone ();
        }
    }

    /// <summary>
    /// Indexer lookups search the list in order and return the first match, so when entries
    /// duplicate, the earliest one wins.
    /// </summary>
    public class TProductStyleList : List<TProductStyleInfo>
    {
        #region Properties and Indexers

        /// <summary>
        /// A style ID of 0 cannot be found this way. GetProductInfo treats 0 as "no style ID" and
        /// then matches on product ID PRODUCTID_NONE instead.
        /// </summary>
        public TProductStyleInfo this [UInt16 a_StyleID]
        {
            get { return GetProductInfo (a_StyleID); }
        }

        public TProductStyleInfo this [TTubingType a_TubingType, TProductID a_ProdID]
        {
            get { return GetProductInfo (a_TubingType, a_ProdID); }
        }

        /// <summary>
        /// Passes 0 as the style ID so that GetProductInfo skips the style ID branch and compares
        /// style, product ID and power matrix.
        /// </summary>
        public TProductStyleInfo this [TInstrumentStyle a_Style, TProductID a_ProdID, TPowerMatrix a_PowerMatrix]
        {
            get { return GetProductInfo (0, a_Style, a_ProdID, a_PowerMatrix); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The search runs on a copy of the list, and the predicate chooses one of three tests
        /// based on the arguments. Example: asking for style S, product P and power matrix M when
        /// only an entry (S2, P, M2) exists makes the first search miss. The fallback then returns
        /// that entry, because its product ID is P.
        /// </summary>
        private TProductStyleInfo GetProductInfo (UInt16 a_StyleID, TInstrumentStyle a_Style = TInstrumentStyle.Undefined, TProductID a_ProdID = TProductID.PRODUCTID_NONE, TPowerMatrix a_PowerMatrix = TPowerMatrix.TPowerMatrixNone)
        {
            List<TProductStyleInfo> l_List;
            Int32 l_Index = -1;

            l_List = new List<TProductStyleInfo> (this);
            l_Index = l_List.FindIndex (a_ProductStyleInfo =>
            {
                // A positive style ID takes priority, and the other arguments are then ignored in
                // this search.
                if (a_StyleID > 0)
                {
                    Int32 l_StyleIndex = a_ProductStyleInfo.m_StyleIDs.FindIndex (_StyleID => _StyleID == a_StyleID);
                    return (l_StyleIndex > -1);
                }
                else if (a_Style == TInstrumentStyle.Undefined)
                {
                    return (a_ProductStyleInfo.m_ProductID == a_ProdID);
                }
                else
                    return (a_ProductStyleInfo.m_Style == a_Style && a_ProductStyleInfo.m_ProductID == a_ProdID && a_ProductStyleInfo.m_PowerMatrix == a_PowerMatrix); ;
            });
            // The fallback ignores style, power matrix and style IDs. For a style ID lookup,
            // a_ProdID is still PRODUCTID_NONE, so a missing style ID returns the first entry
            // whose product ID is PRODUCTID_NONE, if there is one.
            if (l_Index < 0)
            {
                l_Index = l_List.FindIndex (a_ProductStyleInfo => a_ProductStyleInfo.m_ProductID == a_ProdID);
            }

            if (l_Index > -1)
            {
                return (l_List [l_Index]);
            }
            else
                return null;
        }

        /// <summary>
        /// Unlike the other overload, this one has no fallback: both tubing and product ID must
        /// match, or the result is null.
        /// </summary>
        private TProductStyleInfo GetProductInfo (TTubingType a_TubingType, TProductID a_ProdID)
        {
            Int32 l_Index = -1;

            l_Index = FindIndex (a_ProductStyleInfo => a_ProductStyleInfo.m_Tubing == a_TubingType && a_ProductStyleInfo.m_ProductID == a_ProdID);

            if (l_Index > -1)
            {
                // l_Index is Int32, so this call resolves to the positional indexer inherited from
                // List and not to the UInt16 style ID indexer.
                return (this [l_Index]);
            }
            else
                return null;
        }

        #endregion
    }

    /// <summary>
    /// channelLeft is 0 and channelRight is 1.
    /// </summary>
    public enum TRL_Channel
    {
        channelLeft,
        channelRight
    };
    #endregion
}
