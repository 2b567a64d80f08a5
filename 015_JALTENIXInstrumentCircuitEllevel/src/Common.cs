using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using System.Collections.Generic;
using System;

namespace JALTENIX.Instrument.Circuit.Ellevel.Base
{
    #region Types for Ellevel Classes

    /// <summary>
    /// Values follow position, 0 to 13, so a new member inserted mid-list renumbers every later
    /// one. cmdMute is set to 15, leaving 14 unnamed.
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
    /// Codes up to errBufferOverrun are numbered by position, 0 to 21. Later codes have fixed
    /// values with gaps between the groups.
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
        ERRCODE_Failed = -1,
        ERRCODE_Success = errNone,
        HI_LIB_OK = errNone,
        HI_LIB_ERROR = ERRCODE_Failed,
        HI_LIB_NO_COMMS = errNoInstrument,
    }

    /// <summary>
    /// Values follow position, starting at 0.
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
    /// Receivers come first, then microphones, then Undefined. Values follow position, so inserting
    /// a model renumbers all that come after it.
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
        OTE_Standard
    }
    #endregion

    #region Helper Classes

    public class TProductStyleInfo : ICloneable
    {
        public List<UInt16> m_StyleIDs = new List<UInt16> ();
        public TProductID m_ProductID;
        public UInt16 m_ManID;
        public UInt16 m_BrandID;
        public TInstrumentStyle m_Style;
        public TMicReceiverModels m_MicModel;
        public TMicReceiverModels m_ReceiverModel;
        /// <summary>
        /// Entries left at notSet are matched only by lookups that also ask for notSet.
        /// </summary>
        public TPowerMatrix m_PowerMatrix = TPowerMatrix.notSet;
        public TTubingType m_Tubing = TTubingType.notSet;
        /// <summary>
        /// The copy is shallow: the clone and the original share one m_StyleIDs list.
        /// </summary>
        public object Clone ()
        {
            return MemberwiseClone ();
        }
    }

    public class TProductStyleList : List<TProductStyleInfo>
    {
        #region Properties and Indexers

        public TProductStyleInfo this [UInt16 a_StyleID]
        {
            get { return GetProductInfo (a_StyleID); }
        }

        public TProductStyleInfo this [TTubingType a_TubingType, TProductID a_ProdID]
        {
            get { return GetProductInfo (a_TubingType, a_ProdID); }
        }

        /// <summary>
        /// Passes style ID 0 so the lookup matches on style, product and power level.
        /// </summary>
        public TProductStyleInfo this [TInstrumentStyle a_Style, TProductID a_ProdID, TPowerMatrix a_PowerMatrix]
        {
            get { return GetProductInfo (0, a_Style, a_ProdID, a_PowerMatrix); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Style ID 0 means no style ID: the search then goes by style, product and power level, or
        /// by product alone when the style is notSet.
        /// </summary>
        private TProductStyleInfo GetProductInfo (UInt16 a_StyleID, TInstrumentStyle a_Style = TInstrumentStyle.notSet, TProductID a_ProdID = TProductID.notSet, TPowerMatrix a_PowerMatrix = TPowerMatrix.notSet)
        {
            List<TProductStyleInfo> l_List;
            Int32 l_Index = -1;

            // Searches a copy of the list rather than the list itself.
            l_List = new List<TProductStyleInfo> (this);
            l_Index = l_List.FindIndex (a_ProductStyleInfo =>
            {
                if (a_StyleID > 0)
                {
                    // Matches if the style ID is any one of the entry's style IDs.
                    Int32 l_StyleIndex = a_ProductStyleInfo.m_StyleIDs.FindIndex (_StyleID => _StyleID == a_StyleID);
                    return (l_StyleIndex > -1);
                }
                else if (a_Style == TInstrumentStyle.notSet)
                {
                    return (a_ProductStyleInfo.m_ProductID == a_ProdID);
                }
                else
                    return (a_ProductStyleInfo.m_Style == a_Style && a_ProductStyleInfo.m_ProductID == a_ProdID && a_ProductStyleInfo.m_PowerMatrix == a_PowerMatrix); ;
            });
            // If nothing matched, falls back to the first entry with the same product ID, ignoring
            // style ID, style and power level.
            if (l_Index < 0)
            {
                l_Index = l_List.FindIndex (a_ProductStyleInfo => a_ProductStyleInfo.m_ProductID == a_ProdID);
            }

            // Null only when neither search found an entry.
            if (l_Index > -1)
            {
                return (l_List [l_Index]);
            }
            else
                return null;
        }

        /// <summary>
        /// Needs both tubing and product ID to match, with no fallback. Returns the first such
        /// entry, or null.
        /// </summary>
        private TProductStyleInfo GetProductInfo (TTubingType a_TubingType, TProductID a_ProdID)
        {
            Int32 l_Index = -1;

            l_Index = FindIndex (a_ProductStyleInfo => a_ProductStyleInfo.m_Tubing == a_TubingType && a_ProductStyleInfo.m_ProductID == a_ProdID);

            if (l_Index > -1)
            {
                return (this [l_Index]);
            }
            else
                return null;
        }

        #endregion
    }

    public enum TRL_Channel
    {
        channelLeft,
        channelRight
    };
    #endregion
}
