/*
 * Two private enums nested in TAudion6 give names to numeric product-style codes and
 * input-selection codes.
 */
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
	public partial class TAudion6 : TEllevelBase
	{

		/// <summary>
		/// Members without an explicit value count up from the one before, so Undefined is 0,
		/// I6_FullShell_Power is 10 and Flx6_OTE is 13; no member takes 14.
		/// </summary>
		private enum TCircuitProdStyle
		{
			Undefined,

			I6_CIC,
			I6_CIC_Power,
			I6_MiniCanal,
			I6_MiniCanal_Power,
			I6_Canal,
			I6_Canal_Power,
			I6_HalfShell,
			I6_HalfShell_Power,
			I6_FullShell,
			I6_FullShell_Power,

			I6_Super60,
			I6_ezHear,
			Flx6_OTE,
			Cue6_MiniCIC = 15,
			I6_MiniCIC,
			I6_Super70 = 31,

			/// <summary>
			/// This restarts the count at 26, so the four members after it take 27 to 30 and stop
			/// just below I6_Super70's 31, leaving no duplicate value.
			/// </summary>
			Octane6_BTE = 26,

			IRIC6_RIC,
			BTE_D6P_BTE,
			BTE_6AD_BTE,
			BTE_D6HP_BTE,

			Arro6AD_OTE = 32,
			Arro6AD_RIC,
			Arro6_OTE,
			Arro6_RIC,
			Intuition6_OTE,
		}

		/// <summary>
		/// Values follow declaration order, from 0 for Telecoil to 14 for FrontMic_DAI, so
		/// inserting or reordering members renumbers the ones after them.
		/// </summary>
		private enum TInput_Mux
		{
			Telecoil,
			FrontMic,
			DAI,
			RearMic,
			FixedCardioid,
			FixedSuperCardioid,
			FixedHyperCardioid,
			AdaptiveCardioid,
			AdaptiveSuperCardioid,
			AdaptiveHyperCardioid,
			LPFFixedCardioid,
			LPFFixedSuperCardioid,
			LPFFixedHyperCardioid,
			Telecoil_RearMic,
			FrontMic_DAI
		}
	}
}
