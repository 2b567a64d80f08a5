/*
 * Adds to the partial TAudion4 class two private int-backed code tables, one of product styles and
 * one of input selections, and aliases the wrapper class and its nested types so the rest of the
 * class can name them briefly.
 */
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    using TParameters_Custom = TCircuit_DLL_Wrapper.TParameters_Custom;
    using TResponse = TCircuit_DLL_Wrapper.TResponse;
    using TResponse_Int = TCircuit_DLL_Wrapper.TResponse_Int;
    using TTarget = TCircuit_DLL_Wrapper.TTarget;

    using DLL = TCircuit_DLL_Wrapper;

    public partial class TAudion4 : TEllevelBase
    {
        /// <summary>
        /// Codes are explicit and sparse: 0, then 13, then 26 through 46 without gaps, so new
        /// members need an explicit value.
        /// </summary>
        private enum TCircuitProdStyle : int
        {
            Undefined = 0,
            Flx4_OTE = 13,
            Octane4_BTE = 26,
            OctaneT_BTE = 27,
            Arro4_OTE = 28,
            Arro4_RIC = 29,
            BTE_D4P_BTE = 30,
            Intuition4_OTE = 31,

            I4v2_MiniCIC = 32,
            I4v2_CIC = 33,
            I4v2_CIC_Power = 34,
            I4v2_MiniCanal = 35,
            I4v2_MiniCanal_Power = 36,
            I4v2_Canal = 37,
            I4v2_Canal_Power = 38,
            I4v2_HalfShell = 39,
            I4v2_HalfShell_Power = 40,
            I4v2_FullShell = 41,
            I4v2_FullShell_Power = 42,
            I4v2_Super60 = 43,
            I4v2_Super70 = 44,
            I4v2_Instafit = 45,

            HarmonixFlx4_OTE = 46
        }

        /// <summary>
        /// Codes run 0 to 6, and combined inputs have their own codes rather than bit flags:
        /// FrontMic 1 | DAI 2 gives 3, which is RearMic.
        /// </summary>
        private enum TInput_Mux : int
        {
            Telecoil = 0,
            FrontMic = 1,
            DAI = 2,
            RearMic = 3,
            FixedHyperCardioid = 4,
            FrontMic_DAI = 5,
            Telecoil_RearMic = 6
        }
    }
}
