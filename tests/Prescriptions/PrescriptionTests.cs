/*
 * Checks TPrescription target rules band by band. Each test builds its prescription through the
 * Prescription helper, which sets the type and the style data. It then calls GetPrescription,
 * LimitTargets or RolloffTargets for single bands and compares the results with fixed expected
 * values. The cases cover the FIG6 v.2 soft and average curves for two audiograms, zero gain for
 * the no-response level 255, the style caps on the largest curve, and the top-band rolloff for
 * each algorithm and style.
 */
using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Prescriptions;
using NUnit.Framework;

namespace Tests.Prescriptions
{
    /// <summary>
    /// TPrescription (034): the FIG6 formulas, the limit and rolloff rules.
    /// </summary>
    [TestFixture]
    public class PrescriptionTests
    {
        private static TPrescription Prescription(TPrescriptionType type, TInstrumentStyle style, TAutofitAlgorithm algorithm)
        {
            var prescription = new TPrescription { Type = type };
            // The array passed here holds ten zeros, one entry for each TFreq10 band.
            prescription.SetPrescriptionData(style, new int[10], 4, algorithm);
            return prescription;
        }

        // BTE / full shell FIG6 v.2 curves, band by band (250 Hz .. 8 kHz).
        [TestCase(new[] { 20, 25, 30, 40, 50, 55, 60, 65, 70, 70 },
                  new[] { 0, 3, 6, 15, 25, 30, 37.5, 40, 42.5, 42.5 },
                  new[] { 0, 3, 6, 12, 20.1, 23.1, 28, 32.25, 36.5, 36.5 })]
        [TestCase(new[] { 45, 50, 55, 60, 65, 70, 75, 80, 85, 90 },
                  new[] { 20, 25, 30, 37.5, 40, 42.5, 45, 47.5, 50, 50 },
                  new[] { 15, 20.1, 23.1, 28, 32.25, 36.5, 40.75, 46, 46, 46 })]
        public void FIG6TargetsForAnAudiogram(int[] audiogram, double[] soft, double[] average)
        {
            TPrescription prescription = Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.BTE, TAutofitAlgorithm.AutofitV2);

            // Band i and audiogram[i] share one index, so each audiogram must list ten thresholds
            // in band order. For example, in the first case band 3 (threshold 40) is expected to
            // give 15 dB soft and 12 dB average.
            double[] Targets(TCurves curve) => Enumerable.Range(0, 10)
                .Select(i => prescription.GetPrescription(curve, (TFreq10)i, audiogram[i], TTubingType.Standard, TPowerMatrix.Standard)).ToArray();

            // A tolerance is used because targets such as 20.1 or 32.25 come out of double
            // arithmetic.
            Assert.That(Targets(TCurves.Soft), Is.EqualTo(soft).Within(1e-9));
            Assert.That(Targets(TCurves.Average), Is.EqualTo(average).Within(1e-9));
        }

        [Test]
        public void NoResponseLevelGetsNoLoudGain()
        {
            // The no-response level 255 gets no gain, also on the CIC and the open-ear (4, 6 kHz) loud curves.
            Assert.AreEqual(0, Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.CIC, TAutofitAlgorithm.AutofitV2)
                .GetPrescription(TCurves.Loud, TFreq10.Freq1000, 255, TTubingType.Standard, TPowerMatrix.Standard));
            // The open-ear path uses the Slim style, AutofitV1 and Open tubing. Both the 4 kHz and
            // the 6 kHz loud targets must be 0.
            Assert.That(new[] { TFreq10.Freq4000, TFreq10.Freq6000 }.Select(f => Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.Slim, TAutofitAlgorithm.AutofitV1)
                .GetPrescription(TCurves.Loud, f, 255, TTubingType.Open, TPowerMatrix.Standard)), Is.All.EqualTo(0));
        }

        [Test]
        public void NoResponseLevelGetsNoSoftGainOnSuper70()
        {
            // The Super70 soft curve gives 60 dB from 79 dB HL up, but 0 for the no-response level 255.
            Assert.AreEqual(0, Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.Super70, TAutofitAlgorithm.AutofitV2)
                .GetPrescription(TCurves.Soft, TFreq10.Freq1000, 255, TTubingType.Standard, TPowerMatrix.Standard));
        }

        [Test]
        public void LimitTargetsCapsTheLargestCurveByStyle()
        {
            TPrescription cic = Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.CIC, TAutofitAlgorithm.AutofitV2);
            TPrescription ric = Prescription(TPrescriptionType.FIG6WelnedorV2, TInstrumentStyle.RIC, TAutofitAlgorithm.AutofitV2);
            TPrescription nal = Prescription(TPrescriptionType.NALNL1, TInstrumentStyle.CIC, TAutofitAlgorithm.AutofitV2);

            // Loud, average and soft targets of 20, 32 and 36 dB go in at 1 kHz. On the CIC the
            // expected values show the largest target, 36, cut to 30. The same 6 dB comes off the
            // others, giving 32 → 26 and 20 → 14.
            double Limit(TPrescription p, TCurves curve) => p.LimitTargets(TFreq10.Freq1000, curve, 20, 32, 36, TTubingType.Standard, TPowerMatrix.Standard);

            // CIC: capped at 30 dB, the other curves keep their distance to the soft one.
            Assert.That(new[] { Limit(cic, TCurves.Soft), Limit(cic, TCurves.Average), Limit(cic, TCurves.Loud) }, Is.EqualTo(new[] { 30.0, 26, 14 }));
            // RIC: 40 dB, not reached.
            Assert.That(Limit(ric, TCurves.Soft), Is.EqualTo(36));
            // NAL targets are left as they are.
            Assert.That(Limit(nal, TCurves.Soft), Is.EqualTo(36));
        }

        /// <summary>
        /// The IDO case expects exactly 5 dB less than the BTE AutofitV2 case in every band.
        /// </summary>
        [TestCase(TAutofitAlgorithm.AutofitV2, TInstrumentStyle.BTE, new[] { 0, -18, -26, -30 })]
        [TestCase(TAutofitAlgorithm.AutofitV1, TInstrumentStyle.BTE, new[] { 0, -15, -23, -28 })]
        [TestCase(TAutofitAlgorithm.AutofitV2, TInstrumentStyle.IDO, new[] { -5, -23, -31, -35 })]
        public void RolloffTargetsCutTheTopBands(TAutofitAlgorithm algorithm, TInstrumentStyle style, int[] expected)
        {
            TPrescription prescription = Prescription(TPrescriptionType.FIG6WelnedorV2, style, algorithm);

            // These bands are the four highest, and they follow the order of each expected array.
            var bands = new[] { TFreq10.Freq3000, TFreq10.Freq4000, TFreq10.Freq6000, TFreq10.Freq8000 };
            // The algorithm goes to RolloffTargets as well as to SetPrescriptionData, and both
            // calls get the same value.
            Assert.That(bands.Select(f => prescription.RolloffTargets(f, TTubingType.Standard, algorithm)), Is.EqualTo(expected));
        }
    }
}
