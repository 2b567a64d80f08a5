/*
 * Gives names to two sets of numeric codes used by TIntune: product styles and input routing
 * choices. Both are private nested enums with every value written out, so the numbers, not the
 * member order, are what any stored or passed value depends on.
 */
using JALTENIX.Instrument.Circuit;
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune : TEllevelBase
    {
        /// <summary>
        /// Values are sparse and not in name order. Because each one is set explicitly, adding or
        /// reordering members leaves existing codes unchanged, and Undefined = 0 is what a
        /// default-initialized field of this type holds.
        /// </summary>
        private enum TCircuitProdStyle
        {
            Undefined = 0,
            SparoAD_OTE = 29,
            I4AD_FSS = 30,
            I4AD_HS = 31,
            I4AD_Super60 = 32,
            I4AD_BTE = 33,
            TransEarPlus = 37,
            I4Plus_CIC = 45,
            I4Plus_MiniCanal = 46,
            I4Plus_Canal = 47,
            I4Plus_HS = 48,
            I4Plus_FSS = 49,
            I4Plus_Super60 = 50,
            I4Plus_ezHear = 51,
            I4Plus_BTE = 52,
            I4Plus_MiniCIC = 53,
            I4Plus_CIC_Power = 55,
            I4Plus_MiniCanal_Power = 56,
            I4Plus_Canal_Power = 57,
            I4Plus_HS_Power = 58,
            I4Plus_FSS_Power = 59,
            I4Plus_MiniCIC_Power = 60,
            nVeAD_RIC = 62,
            IRIC4_RIC = 63,
            I4Plus_Super70 = 64,
            I4AD_Super70 = 65,
            I4AD_FSS_Power = 66,
            I4AD_HS_Power = 67,
        }

        /// <summary>
        /// Values run 0 to 15 with no gaps. Single inputs come first, then the fixed, adaptive and
        /// LPF directional modes, then the three two-input combinations.
        /// </summary>
        private enum TInput_Mux
        {
            Telecoil = 0,
            FrontMic = 1,
            DAI = 2,
            RearMic = 3,
            FixedCardioid = 4,
            FixedSuperCardioid = 5,
            FixedHyperCardioid = 6,
            AdaptiveCardioid = 7,
            AdaptiveSuperCardioid = 8,
            AdaptiveHyperCardioid = 9,
            LPFFixedCardioid = 10,
            LPFFixedSuperCardioid = 11,
            LPFFixedHyperCardioid = 12,
            Telecoil_RearMic = 13,
            FrontMic_DAI = 14,
            FrontMic_RearMic = 15,
        }
    }
}
