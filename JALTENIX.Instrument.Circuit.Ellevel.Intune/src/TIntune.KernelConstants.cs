using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune
    {
        /// <summary>
        /// The Intune kernel's IDs of the product catalogue: manufacturer, brand, products and
        /// styles. A style ID is what the configuration's product and style word holds.
        /// </summary>
        private static class TKernelConst
        {
            public const ushort C_ID_MAN_ELLEVEL = 14;
            public const ushort C_ID_BRAND_GENERIC = 0;

            public const TProductID C_ID_PRODUCT_UNDEFINED = TProductID.PRODUCTID_NONE;
            public const TProductID C_ID_PRODUCT_375 = (TProductID)375;
            public const TProductID C_ID_PRODUCT_375MIC2 = (TProductID)376;
            public const TProductID C_ID_PRODUCT_UNKNOWN_528 = (TProductID)528;
            public const TProductID C_ID_PRODUCT_INTUNE = (TProductID)530;
            public const TProductID C_ID_PRODUCT_SONIC2 = (TProductID)531;
            public const TProductID C_ID_PRODUCT_UNKNOWN_532 = (TProductID)532;
            public const TProductID C_ID_PRODUCT_SONICLIFE100E = (TProductID)533;
            public const TProductID C_ID_PRODUCT_OTICONAX10 = (TProductID)534;
            public const TProductID C_ID_PRODUCT_550 = (TProductID)550;
            public const TProductID C_ID_PRODUCT_551 = (TProductID)551;

            public const ushort C_ID_STYLE_0 = 0;
            public const ushort C_ID_STYLE_4 = 4;
            public const ushort C_ID_STYLE_9 = 9;
            public const ushort C_ID_STYLE_11 = 11;
            public const ushort C_ID_STYLE_14 = 14;
            public const ushort C_ID_STYLE_16 = 16;
            /// <summary>
            /// The styles of the APX shells: 100 + the shell's number.
            /// </summary>
            public const ushort C_ID_STYLE_1_APX = 101;
            public const ushort C_ID_STYLE_2_APX = 102;
            public const ushort C_ID_STYLE_3_APX = 103;
            public const ushort C_ID_STYLE_6_APX = 106;
            public const ushort C_ID_STYLE_7_APX = 107;
            public const ushort C_ID_STYLE_8_APX = 108;
            public const ushort C_ID_STYLE_9_APX = 109;
            public const ushort C_ID_STYLE_10_APX = 110;
            public const ushort C_ID_STYLE_12_APX = 112;
            public const ushort C_ID_STYLE_13_APX = 113;
            public const ushort C_ID_STYLE_14_APX = 114;
            public const ushort C_ID_STYLE_15_APX = 115;
            public const ushort C_ID_STYLE_16_APX = 116;
            public const ushort C_ID_STYLE_17_APX = 117;
            public const ushort C_ID_STYLE_18_APX = 118;
            public const ushort C_ID_STYLE_19_APX = 119;
            public const ushort C_ID_STYLE_20_APX = 120;
        }

        /// <summary>
        /// The input_mux codes of the input filter.
        /// </summary>
        private static class TcBase
        {
            public const ushort cInputTypeTELECOIL = 0;
            public const ushort cInputTypeMIC = 1;
            public const ushort cInputTypeCARDIOID = 4;
            public const ushort cInputTypeSUPER_CARDIOID = 5;
            public const ushort cInputTypeHYPER_CARDIOID = 6;
            public const ushort cInputTypeMIC1_TELECOIL = 13;
        }

        /// <summary>
        /// The input_mux codes the microphone input handlers set (see TInput_Mux).
        /// </summary>
        private enum TMicInputType
        {
            Microphone = 1,
            Cardioid = 4,
            SuperCardioid = 5,
            HyperCardioid = 6,
            AdaptiveDirCardioid = 7,
            AdaptiveDirSuperCard = 8,
            AdaptiveDirHypercard = 9
        }

        /// <summary>
        /// The adaptive directionality choices, in the order of m_AdaptiveDirLst.
        /// </summary>
        private enum TAdaptiveDirType
        {
            Off,
            Cardioid,
            SuperCardioid,
            HyperCardioid
        }

        /// <summary>
        /// The memories 1..4; memory I is also the block version of the library's Get_/Set_ calls.
        /// </summary>
        private enum TMem
        {
            MemoryI = 1,
            MemoryII,
            MemoryIII,
            MemoryIV
        }

        /// <summary>
        /// The memory A4, the auto telecoil memory.
        /// </summary>
        private enum TMemory
        {
            mA4 = 4
        }

        /// <summary>
        /// The library's read requests: the fitting data, or all the patient data.
        /// </summary>
        private enum Param_ReadType
        {
            read = 1,
            readAllPatient = 2
        }
    }
}
