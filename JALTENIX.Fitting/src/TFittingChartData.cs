using System;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// The curves of one ear's fitting chart: the soft, average and loud targets of the
    /// prescription, and the instrument's response to soft, average and loud input with its
    /// output at 90 dB. X values are frequencies in kHz, the unit of the chart's axis.
    /// </summary>
    public class TFittingChartData
    {
        private TFittingModule m_Fitting;
        private TSide m_Side;

        public TFittingChartData(TFittingModule aFitting, TSide aSide)
        {
            m_Fitting = aFitting;
            m_Side = aSide;
            TargetSoft = new TChartSeries();
            TargetAvg = new TChartSeries();
            TargetLoud = new TChartSeries();
            TargetSoftFreq15 = new TChartSeries();
            TargetAvgFreq15 = new TChartSeries();
            TargetLoudFreq15 = new TChartSeries();
            InputResponseSoftFreq29 = new TChartSeries();
            InputResponseAvgFreq29 = new TChartSeries();
            InputResponseLoudFreq29 = new TChartSeries();
            OutputResponse90Freq29 = new TChartSeries();
        }

        /// <summary>
        /// One point per TFreq10 band.
        /// </summary>
        public TChartSeries TargetSoft { get; private set; }
        public TChartSeries TargetAvg { get; private set; }
        public TChartSeries TargetLoud { get; private set; }

        /// <summary>
        /// The targets on the TFreq15 grid: bands between two TFreq10 bands are interpolated,
        /// bands outside them take the nearest band's target.
        /// </summary>
        public TChartSeries TargetSoftFreq15 { get; private set; }
        public TChartSeries TargetAvgFreq15 { get; private set; }
        public TChartSeries TargetLoudFreq15 { get; private set; }

        /// <summary>
        /// One point per TFreq29 band; -1 where the instrument gives no response.
        /// </summary>
        public TChartSeries InputResponseSoftFreq29 { get; private set; }
        public TChartSeries InputResponseAvgFreq29 { get; private set; }
        public TChartSeries InputResponseLoudFreq29 { get; private set; }
        public TChartSeries OutputResponse90Freq29 { get; private set; }

        public static double FreqToChartValueX(TFreq10 aFreq)
        {
            return TTypeTools.GetFreq(aFreq) / 1000.0;
        }

        public static double FreqToChartValueX(TFreq29 aFreq)
        {
            return GetFreq(aFreq) / 1000.0;
        }

        /// <summary>
        /// Prescribes this ear's targets again for the detected sides (a binaural fitting is
        /// prescribed otherwise than a single ear). Without an instrument every target is -1.
        /// </summary>
        public void UpdateTargetCurves(TInstrumentDetectedResults aDetectedResults)
        {
            THearingInstrument lInstrument = m_Fitting.Instruments[(int)m_Side];
            TChartSeries[] lTargets = { TargetSoft, TargetAvg, TargetLoud };
            TChartSeries[] lTargets15 = { TargetSoftFreq15, TargetAvgFreq15, TargetLoudFreq15 };
            TCurves[] lCurves = { TCurves.Soft, TCurves.Average, TCurves.Loud };
            if (lInstrument.WasDetected)
                m_Fitting.PreparePrescription(m_Side, aDetectedResults);
            for (int lCurve = 0; lCurve < lCurves.Length; lCurve++)
            {
                lTargets[lCurve].Clear();
                foreach (TFreq10 lFreq in Enum.GetValues(typeof(TFreq10)))
                    lTargets[lCurve].Add(new TChartSeriesPoint(FreqToChartValueX(lFreq),
                        !lInstrument.WasDetected ? -1 : lInstrument.GetTargetValue(lCurves[lCurve], (UInt16)TTypeTools.GetFreq(lFreq))));
                lTargets15[lCurve].Clear();
                foreach (TFreq15 lFreq in Enum.GetValues(typeof(TFreq15)))
                {
                    double lX = GetFreq(lFreq) / 1000.0;
                    lTargets15[lCurve].Add(new TChartSeriesPoint(lX, Interpolate(lTargets[lCurve], lX)));
                }
            }
        }

        /// <summary>
        /// Reads the instrument's response on the TFreq29 grid; without an instrument every point
        /// is -1.
        /// </summary>
        public void UpdateResponseCurves()
        {
            THearingInstrument lInstrument = m_Fitting.Instruments[(int)m_Side];
            TChartSeries[] lResponses = { InputResponseSoftFreq29, InputResponseAvgFreq29, InputResponseLoudFreq29, OutputResponse90Freq29 };
            TCurves[] lLevels = { TCurves.Soft, TCurves.Average, TCurves.Loud, TCurves.Output90 };
            for (int lCurve = 0; lCurve < lLevels.Length; lCurve++)
            {
                lResponses[lCurve].Clear();
                // The instrument is asked for a fresh curve at the first frequency only.
                foreach (TFreq29 lFreq in Enum.GetValues(typeof(TFreq29)))
                    lResponses[lCurve].Add(new TChartSeriesPoint(FreqToChartValueX(lFreq), !lInstrument.WasDetected ? -1
                        : lInstrument.GetFreqResponse((UInt16)lLevels[lCurve], GetFreq(lFreq), lLevels[lCurve] != TCurves.Output90, lFreq == TFreq29.Freq0125)));
            }
        }

        /// <summary>
        /// The frequency in Hz a grid member names (Freq0125 is 125).
        /// </summary>
        private static UInt16 GetFreq(Enum aFreq)
        {
            return Convert.ToUInt16(aFreq.ToString().Substring(4));
        }

        /// <summary>
        /// The value at aX on the straight line between the two points around it.
        /// </summary>
        private static double Interpolate(TChartSeries aSeries, double aX)
        {
            if (aX <= aSeries[0].X)
                return aSeries[0].Y;
            for (int i = 1; i < aSeries.Count; i++)
                if (aX <= aSeries[i].X)
                    return aSeries[i - 1].Y + (aSeries[i].Y - aSeries[i - 1].Y) * (aX - aSeries[i - 1].X) / (aSeries[i].X - aSeries[i - 1].X);
            return aSeries[aSeries.Count - 1].Y;
        }
    }
}
