using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Prescriptions.NALNL1;
using NUnit.Framework;

namespace Tests.Prescriptions
{
    /// <summary>
    /// NAL-NL1 targets (010) through the C stand-in of NALNL1.DLL (stubs/NALNL1.c).
    /// </summary>
    [TestFixture]
    public class NALNL1Tests
    {
        /// <summary>
        /// What TNALNL1 makes of the library's answers: each curve's 19 third-octave values are kept
        /// apart (the level set before each gain call), the audiometric frequencies read them, 750,
        /// 1500 and 3000 Hz interpolated between their neighbours in kHz, and the crossovers are
        /// plotted in kHz at the marker height 100.
        /// </summary>
        [Test]
        public void TargetsAreReadFromTheLibrarysThirdOctaveCurves()
        {
            TNALNL1 l_NAL = new TNALNL1();
            l_NAL.SetAudiogram(new[] { 60, 65, 65, 70, 75, 80, 85, 90, 90, 90 });
            l_NAL.SetParameters(TNALNL1.TNALFitting.fitMonaural, TNALNL1.TNALInstrumentType.itBTE, 4, System.DateTime.MinValue, new int[9]);
            l_NAL.GenerateTargets();

            double[] l_Soft = l_NAL.SoftTargetSeries.Select(a_Point => a_Point.Y).ToArray();
            double[] l_Avg = l_NAL.AvgTargetSeries.Select(a_Point => a_Point.Y).ToArray();
            Assert.That(l_NAL.AvgTargetSeries.Select(a_Point => a_Point.X), Is.EqualTo(new[] { 0.125, 0.16, 0.2, 0.25, 0.315, 0.4, 0.5, 0.63, 0.8, 1, 1.25, 1.6, 2, 2.5, 3.15, 4, 5, 6.3, 8 }));
            Assert.That(l_Soft, Is.Not.EqualTo(l_Avg));
            Assert.That(l_NAL.LoudTargetSeries.Select(a_Point => a_Point.Y), Is.Not.EqualTo(l_Avg));

            Assert.AreEqual(l_Soft[9], l_NAL.GetTargetVal(TCurves.Soft, 1000));
            Assert.AreEqual(l_NAL.LoudTargetSeries[18].Y, l_NAL.GetTargetVal(TCurves.Loud, 8000));
            Assert.AreEqual(l_Avg[17], l_NAL.GetTargetVal(TCurves.Average, 6000));
            Assert.AreEqual(l_Avg[10] + (l_Avg[11] - l_Avg[10]) * (1.5 - 1.25) / (1.6 - 1.25), l_NAL.GetTargetVal(TCurves.Average, 1500), 1e-9);
            Assert.AreEqual(-999, l_NAL.GetTargetVal(TCurves.Average, 1200));

            // Four channels: three crossovers plotted.
            Assert.That(l_NAL.CrossoverSeries.Select(a_Point => a_Point.Y), Is.EqualTo(new[] { 100.0, 100, 100 }));
            Assert.That(l_NAL.CrossoverSeries.Select(a_Point => a_Point.X), Is.Ordered.And.All.InRange(0.125, 8.0));
        }
    }
}
