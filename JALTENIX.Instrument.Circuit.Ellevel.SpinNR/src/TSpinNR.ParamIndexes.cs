using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR
    {
        /// <summary>
        /// The products the SpinNR driver treats apart; those of the older catalogue are its
        /// TProductID, the others codes of their own.
        /// </summary>
        private static class TProduct
        {
            public const TProductID I2PlusCIC = TProductID.prod_Intuition2Plus;
            public const TProductID I2FCPlusMiniCanal = TProductID.prod_Intuition2FCPlus;
            public const TProductID Flx2 = TProductID.prod_Flx2;
            public const TProductID SparoPlus = TProductID.prod_Sparo2Plus;
            public const TProductID SpinEvo = (TProductID)600;
            public const TProductID SpeakUp = (TProductID)601;
            public const TProductID SpeakUp2 = (TProductID)602;
            public const TProductID Enzo2 = (TProductID)603;
        }

        /// <summary>
        /// The microphone and receiver of a product missing from the catalogue: models the
        /// catalogue does not hold.
        /// </summary>
        private enum TMicReceiver
        {
            MR2_T = TMicReceiverModels.Undefined,
            R161_2 = TMicReceiverModels.Undefined
        }

        /// <summary>
        /// The input_mux codes of the microphone input (the positions of m_MicInputLst); Invalid
        /// selects no input.
        /// </summary>
        private enum MemoryMicInput
        {
            Mic1 = 1,
            Telecoil = 2,
            Directional = 3,
            Mic1Telecoil = 4,
            Invalid = 0xFF
        }

        /// <summary>
        /// The receivers of the RIC styles, stored as tubing types 5, 6 and 7.
        /// </summary>
        private enum TubingVents
        {
            LongHD4499 = 5,
            MediumHD4455 = 6,
            ShortHD4446 = 7
        }

        private enum DomeSize
        {
            Open
        }

        /// <summary>
        /// rw_Index of the custom parameters, in the order SetCustomParameters builds them (12 and
        /// 15 to 18 are given there as numbers).
        /// </summary>
        private enum TParameterIndex
        {
            Style,
            VolumeControl,
            ProductID,
            TubingType,
            BrandID,
            HasBuiltInDirectionalMic,
            HasBuiltInExternalVolumeControl,
            HasBuiltInDigitalVolumeControl,
            HasBuiltInTelecoil,
            HasBuiltInAutoTelecoil,
            DomeSize = 13,
            VentSize,
            MemoryButton = 19,
            MaximumMemories,
            AccessorySwitch,
            PushbuttonMode,
            Prescription,
            VolumeControlType,
            SpeechProcessorTrimmerSetting1,
            SpeechProcessorTrimmerSetting2,
            SpeechProcessorTrimmerSetting3
        }

        /// <summary>
        /// The block version of the library's Get_/Set_ calls: the block as read from the circuit.
        /// </summary>
        private enum TCacheOption
        {
            FromCircuit = 1
        }
    }
}
