using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        #region Enumerations

        /// <summary>
        /// The input_mux codes the microphone and adaptive directionality handlers store. Each
        /// adaptive pattern pairs with the fixed pattern it falls back to ("Off (Fixed)"); the mute
        /// code is the open input.
        /// </summary>
        private enum TIOInput
        {
            NORMAL_FRONT_MIC = TInput_Mux.FixedCardioid,
            NORMAL_REAR_MIC = TInput_Mux.FixedSuperCardioid,
            NORMAL_ADAPTIVE_MIC = TInput_Mux.FixedHyperCardioid,
            JALTENIX_ADAPDIR_0DEG = TInput_Mux.AdaptiveCardioid,
            JALTENIX_ADAPDIR_180DEG = TInput_Mux.AdaptiveSuperCardioid,
            JALTENIX_ADAPDIR_ADAPTIVE = TInput_Mux.AdaptiveHyperCardioid,
            MIC_MUTE = TInput_Mux.Open1
        }

        /// <summary>
        /// The adaptive directionality setting, in the order of m_AdaptiveDirLst.
        /// </summary>
        private enum TAdaptiveDirectionality
        {
            Off,
            Dir_0deg,
            Dir_180deg,
            Dir_Adaptive
        }

        /// <summary>
        /// The block version the library's Get_/Set_ calls take.
        /// </summary>
        private enum TChannel
        {
            MainCh = 1
        }

        /// <summary>
        /// The block version Reset_DataLog takes.
        /// </summary>
        private enum TDatalogRes
        {
            Reset = 1
        }

        /// <summary>
        /// Values of the SoftTouch custom parameter and of AD_Sens when SoftTouch is on (the tap
        /// sensitivity).
        /// </summary>
        private static class TParameterOption
        {
            public enum SoftTouch { Off, On }

            public enum TapSens { DoubleTap, SingleTap, CoverTap, TapOff }
        }

        #endregion

        #region Lists and conversions

        /// <summary>
        /// The 32 start positions of the digital volume control, in percent of its range.
        /// </summary>
        private static List<string> _VCStartPosLst = Enumerable.Range(0, 32).Select(a_Position => String.Format("{0}%", Math.Round(a_Position * 100.0 / 31))).ToList();

        /// <summary>
        /// The MRIC receivers: the M receiver (tubing type 1), the standard one (tubing type 0).
        /// </summary>
        private static List<string> _MRIC_TubingTypesLst = new List<string> { Resources.rsMedium, Resources.rsStandard };

        /// <summary>
        /// The chip's start position for an entry of _VCStartPosLst.
        /// </summary>
        private UInt16 GetDigitalVCStartPos(UInt16 a_PercentageIndex)
        {
            return (UInt16)Math.Min(a_PercentageIndex, (UInt16)(_VCStartPosLst.Count - 1));
        }

        /// <summary>
        /// The entry of _VCStartPosLst for the chip's start position.
        /// </summary>
        private UInt16 GetDigitalVCStartPosPercentageIndex(UInt16 a_StartPos)
        {
            return (UInt16)Math.Min(a_StartPos, (UInt16)(_VCStartPosLst.Count - 1));
        }

        /// <summary>
        /// The tap sensitivity for AD_Sens; a value outside the list reads as a double tap.
        /// </summary>
        private UInt16 GetMemoryTapVal(short a_ADSens)
        {
            return (a_ADSens < 0 || a_ADSens > (short)TParameterOption.TapSens.TapOff) ? (UInt16)TParameterOption.TapSens.DoubleTap : (UInt16)a_ADSens;
        }

        #endregion
    }
}
