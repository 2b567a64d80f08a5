/*
 * Declares two private enums in the partial TSpinNR class: one names circuit product styles and
 * one names input routing choices. They hold no logic, and because they are private, only
 * TSpinNR's own partial files can refer to them.
 */
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR : TEllevelBase
    {
        /// <summary>
        /// The codes run without gaps from 0 to 55. Undefined is 0, so an unset field of this type,
        /// which defaults to 0, reads as Undefined rather than as a real style.
        /// </summary>
        private enum TCircuitProdStyle
        {
            Undefined = 0,
            I2ER_FSS = 1,
            I2ER_FSS_Power = 2,
            I2ER_CIC = 3,
            I2ER_CIC_Power = 4,
            I2ER_HS = 5,
            I2ER_HS_Power = 6,
            I2ER_MiniCanal = 7,
            I2ER_MiniCanal_Power = 8,
            I2ER_Canal = 9,
            I2ER_Canal_Power = 10,
            I2ER_Super60 = 11,
            I2ER_BTE = 12,
            I2ER_ezHear = 13,
            Sparo2ER_OTE = 14,
            I2ER_MiniCIC = 15,
            I2ER_flx_Open = 16,
            I2ER_flx_Closed = 17,
            Sparo2Plus_OTE = 18,
            I2Plus_MiniCIC = 19,
            I2Plus_CIC = 20,
            I2Plus_CIC_Power = 21,
            I2Plus_MiniCanal = 22,
            I2Plus_MiniCanal_Power = 23,
            I2Plus_Canal = 24,
            I2Plus_Canal_Power = 25,
            I2Plus_HS = 26,
            I2Plus_HS_Power = 27,
            I2Plus_FSS = 28,
            I2Plus_FSS_Power = 29,
            I2Plus_Super60 = 30,
            I2Plus_BTE = 31,
            I2Plus_ezHear = 32,
            I2FCPlus_MiniCIC = 33,
            I2FCPlus_CIC = 34,
            I2FCPlus_CIC_Power = 35,
            I2FCPlus_MiniCanal = 36,
            I2FCPlus_MiniCanal_Power = 37,
            I2FCPlus_Canal = 38,
            I2FCPlus_Canal_Power = 39,
            I2FCPlus_HS = 40,
            I2FCPlus_HS_Power = 41,
            I2FCPlus_FSS = 42,
            I2FCPlus_FSS_Power = 43,
            I2FCPlus_Super60 = 44,
            I2FCPlus_BTE = 45,
            I2FCPlus_ezHear = 46,
            IRIC2_RIC = 47,
            Flx2_OTE = 48,
            I2Plus_Super70 = 49,
            I2FCPlus_Super70 = 50,
            I2ER_Super70 = 51,
            Arro2_OTE = 52,
            Arro2_RIC = 53,
            Harmonix2ER_OTE = 54,
            Harmonix2ER_ITE = 55
        }

        /// <summary>
        /// Values 0 to 5 name single inputs and two pairings. They fit the Int16 elements of
        /// TParameters_Memory.input_mux, but the enum is int-based, so a cast is needed to store
        /// one there.
        /// </summary>
        private enum TInput_Mux
        {
            DAI = 0,
            FrontMic = 1,
            Telecoil = 2,
            RearMic = 3,
            FrontMic_Telecoil = 4,
            DAI_RearMic = 5
        }
    }
}
