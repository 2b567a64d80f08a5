using System.Linq;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Autofit;
using JALTENIX.Fitting.Prescriptions;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;
using NUnit.Framework;

namespace Tests.Fitting
{
    /// <summary>
    /// TAutofit (008) on a detected Audion8 over its stand-in (whose response is a plain model of
    /// matrix gain, equalizers and compression), fitted to FIG6 targets of a sloping loss.
    /// </summary>
    [TestFixture]
    public class AutofitTests
    {
        /// <summary>
        /// 30 dB HL at 250 Hz falling to 70 dB HL at 8 kHz (the ten TFreq10 bands).
        /// </summary>
        private static readonly int[] SlopingLoss = { 30, 30, 35, 40, 45, 50, 55, 60, 65, 70 };

        /// <summary>
        /// The ratio steps SetCompressionRatio gives the eight channels for SlopingLoss: the
        /// channels' averaged thresholds 30, 32, 38, 45, 53, 58, 60, 65 dB.
        /// </summary>
        private static readonly int[] NormalRatios = { 0, 0, 2, 3, 6, 7, 7, 8 };

        private THearingInstrument m_Instrument;

        [SetUp]
        public void DetectAudion8WithPrescription()
        {
            m_Instrument = Tests.Drivers.RegistryInstruments.Detected(TCircuitID.Audion8, TSide.Left);

            // What the fitting sets: the ear's audiogram and its prescription.
            m_Instrument.Circuit.Audiogram = new TAudiogram { StimulusUninterpolated = (int[])SlopingLoss.Clone() };
            m_Instrument.Prescription = new TPrescription { Type = TPrescriptionType.FIG6WelnedorV2 };
            m_Instrument.Prescription.SetPrescriptionData(TInstrumentStyle.BTE, SlopingLoss, m_Instrument.Channels, m_Instrument.AutofitAlgorithm);
        }

        [TearDown]
        public void CloseInterface()
        {
            m_Instrument.Circuit.CloseProgInterface();
        }

        private int[] Ratios()
        {
            return m_Instrument.Parameters[TParamName.Ratio].ParameterItems.Select(a_Item => (int)a_Item.Value).ToArray();
        }

        [Test]
        public void NormalSetsCompressionAndMatchesTheTarget()
        {
            new TAutofit().Execute(m_Instrument, TAutofitEnvironment.NormalWDRC, false);

            Assert.That(Ratios(), Is.EqualTo(NormalRatios));
            // The sloping target is met where the equalizers are centred (one 2 dB step apart).
            foreach (ushort l_Freq in new ushort[] { 1000, 1500, 2000, 3000, 4000 })
                Assert.That(m_Instrument.GetFreqResponse((ushort)TCurves.Average, l_Freq, true, true),
                            Is.EqualTo(m_Instrument.GetTargetValue(TCurves.Average, l_Freq)).Within(2.0), "{0} Hz", l_Freq);
            Assert.That(m_Instrument.Parameters[TParamName.BEQ07_gain].Value, Is.GreaterThan(m_Instrument.Parameters[TParamName.BEQ03_gain].Value));
        }

        /// <summary>
        /// Each environment as the memory's autofit runs it after Normal: its input, noise reduction,
        /// compression ratios and MPO (every channel), the gain taken off what Normal gave, and the
        /// equalizer bands it turns off.
        /// </summary>
        [TestCase(TAutofitEnvironment.RestaurantParty, false, 2, "rsMicrophoneAbbrev", new[] { 0, 0, 2, 3, 6, 7, 7, 8 }, "-2", 2, new TParamName[0])]
        [TestCase(TAutofitEnvironment.TelephoneInductionLoop, true, 1, "rsTelecoil", new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, "-2", 5,
                  new[] { TParamName.BEQ01_gain, TParamName.BEQ02_gain, TParamName.BEQ09_gain, TParamName.BEQ10_gain, TParamName.BEQ11_gain, TParamName.BEQ12_gain })]
        [TestCase(TAutofitEnvironment.Loop, true, 0, "rsTelecoil", new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, "-2", 5, new TParamName[0])]
        [TestCase(TAutofitEnvironment.Music, false, 0, "rsMicrophoneAbbrev", new[] { 7, 7, 7, 7, 7, 7, 7, 7 }, "-2", 4, new TParamName[0])]
        [TestCase(TAutofitEnvironment.HomeOfficeTV, false, 0, "rsMicrophoneAbbrev", new[] { 0, 0, 2, 3, 6, 7, 7, 8 }, "-2", 0, new TParamName[0])]
        [TestCase(TAutofitEnvironment.TheatreWorshipHall, false, 1, "rsMicrophoneAbbrev", new[] { 0, 0, 0, 1, 4, 5, 7, 8 }, "-2", 0, new TParamName[0])]
        [TestCase(TAutofitEnvironment.IntenseNoise, false, 3, "rsMicrophoneAbbrev", new[] { 0, 0, 2, 3, 6, 7, 7, 8 }, "-12", 4, new TParamName[0])]
        public void EachEnvironmentSetsInputNoiseReductionCompressionLimitAndGain(TAutofitEnvironment environment, bool hasTelecoil, int noiseReduction, string input, int[] ratios,
                                                                                  string mpo, int gainBelowNormal, TParamName[] bandsOff)
        {
            TAutofit l_Autofit = new TAutofit();
            l_Autofit.Execute(m_Instrument, TAutofitEnvironment.NormalWDRC, false);
            int l_NormalGain = m_Instrument.Parameters[TParamName.Matrix_gain].Value;

            l_Autofit.Execute(m_Instrument, environment, hasTelecoil);

            Assert.AreEqual(noiseReduction, m_Instrument.Parameters[TParamName.Noise_Reduction].Value);
            Assert.AreEqual(Resources.ResourceManager.GetString(input), m_Instrument.Parameters[TParamName.Input_mux].DisplayValue);
            Assert.That(Ratios(), Is.EqualTo(ratios));
            Assert.That(m_Instrument.Parameters[TParamName.MPO].ParameterItems.Select(a_Item => a_Item.DisplayValue), Is.All.EqualTo(mpo));
            Assert.AreEqual(l_NormalGain - gainBelowNormal, m_Instrument.Parameters[TParamName.Matrix_gain].Value);
            Assert.That(bandsOff.Select(a_Band => m_Instrument.Parameters[a_Band].Value), Is.All.EqualTo(0));
        }
    }
}
