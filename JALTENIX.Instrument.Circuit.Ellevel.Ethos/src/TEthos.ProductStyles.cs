/*
 * Adds two private enumerations to the TEthos partial class: numeric codes for circuit product
 * styles and for input-multiplexer sources. Being private, they are usable only inside TEthos.
 */
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    /// <summary>
    /// Circuit DLL.
    /// <para>Most of the public methods are described in the help documentation:
    /// Fitting Station Software Development Kit(SDK) - On Line Help.
    /// Start menu -> select Ellevel. -> select Fitting Station SDK. -> select SDK On Line Help.
    /// </para>
    /// </summary>
    public partial class TEthos : TEllevelBase
    {
        #region Fields

        /// <summary>
        /// The codes are not contiguous: 19, 21 to 23 and 25 have no member, and two groups start
        /// at 110 and 210. Casting an unlisted number such as 19 still yields a value, but
        /// Enum.IsDefined reports false for it.
        /// </summary>
        private enum TCircuitProdStyle
        {
            Undefined = 0,
            I12_CIC = 1,
            I12_CIC_Power = 2,
            I12_MiniCanal = 3,
            I12_MiniCanal_Power = 4,
            I12_Canal = 5,
            I12_Canal_Power = 6,
            I12_HalfShell = 7,
            I12_HalfShell_Power = 8,
            I12_FullShell = 9,
            I12_FullShell_Power = 10,
            I12_Super60 = 11,
            I12_ezHear = 12,
            Flx_OTE = 13,
            Sparo12_OTE = 14,
            Clik_OTE = 15,
            Loon_OTE = 16,
            Pluros_OTE = 17,
            Cue_MiniCIC = 18,
            I12_MiniCIC = 20,
            I12_Super70 = 24,
            IRIC12_RIC = 26,
            Octane_BTE = 27,
            Flx12_OTE = 28,
            Harmonix_Cue_Instafit = 29,
            Cue_MRIC = 110,
            CuePro_MRIC = 111,
            CueProT_MRIC = 112,
            Ytango_MRIC = 210,
            YtangoPro_MRIC = 211,
            YtangoProT_MRIC = 212
        }

        /// <summary>
        /// The sixteen values run 0 to 15 without gaps, so every member fits in 4 bits.
        /// </summary>
        private enum TInput_Mux
        {
            FrontMic = 0,
            DAI = 1,
            Telecoil = 2,
            RearMic = 3,
            FixedCardioid = 4,
            FixedSuperCardioid = 5,
            FixedHyperCardioid = 6,
            AdaptiveCardioid = 7,
            AdaptiveSuperCardioid = 8,
            AdaptiveHyperCardioid = 9,
            NoiseGenerator = 10,
            FrontMic_Telecoil = 11,
            FrontMic_DAI = 12,
            FrontMic_NoiseGenerator = 13,
            Open1 = 14,
            Open2 = 15
        }

        #endregion Fields
    }
}
