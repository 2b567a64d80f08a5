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
        private static TNALNL1 Generate(int[] audiogram)
        {
            var nal = new TNALNL1();
            nal.SetAudiogram(audiogram);
            nal.SetParameters(TNALNL1.TNALFitting.fitMonaural, TNALNL1.TNALInstrumentType.itBTE, 4, System.DateTime.MinValue, new int[9]);
            nal.GenerateTargets();
            return nal;
        }

        [Test]
        public void TargetsFollowTheAudiogramAndTheInputLevel()
        {
            TNALNL1 mild = Generate(new[] { 20, 25, 25, 30, 35, 40, 45, 50, 55, 60 });
            TNALNL1 severe = Generate(new[] { 60, 65, 65, 70, 75, 80, 85, 90, 90, 90 });

            foreach (int freq in new[] { 500, 1000, 2000, 3000, 4000 })
            {
                // Soft sounds get more gain than average ones, average more than loud ones.
                Assert.That(severe.GetTargetVal(TCurves.Soft, freq), Is.GreaterThan(severe.GetTargetVal(TCurves.Average, freq)));
                Assert.That(severe.GetTargetVal(TCurves.Average, freq), Is.GreaterThan(severe.GetTargetVal(TCurves.Loud, freq)));
                // The greater loss gets the greater gain.
                Assert.That(severe.GetTargetVal(TCurves.Average, freq), Is.GreaterThan(mild.GetTargetVal(TCurves.Average, freq) + 10));
            }
            Assert.That(severe.AvgTargetSeries.Count, Is.EqualTo(19));
            Assert.That(severe.AvgTargetSeries.Select(p => p.X).First(), Is.EqualTo(0.125));
            // Four channels: three crossovers plotted.
            Assert.That(severe.CrossoverSeries.Count, Is.EqualTo(3));
        }
    }
}
