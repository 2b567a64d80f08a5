using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The frequency response of each chip stand-in (stubs/ChipResponse.h) as its driver reads it for
    /// the fitting chart: it follows the parameters written to the chip.
    /// </summary>
    [TestFixture]
    public class ChipResponseTests
    {
        private THearingInstrument m_Instrument;

        [TearDown]
        public void CloseInterface()
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = null;
        }

        /// <summary>
        /// Ten matrix gain steps more give 10 dB more at 1 kHz, at average input.
        /// </summary>
        [TestCase(TCircuitID.Audion4)]
        [TestCase(TCircuitID.Audion6)]
        [TestCase(TCircuitID.ClariDNZ3)]
        [TestCase(TCircuitID.Ethos)]
        [TestCase(TCircuitID.InTune)]
        [TestCase(TCircuitID.NearZero)]
        [TestCase(TCircuitID.SpinNR)]
        public void ResponseMovesWithTheGain(TCircuitID aCircuitID)
        {
            m_Instrument = RegistryInstruments.Detected(aCircuitID, TSide.Left);
            TParameter l_Gain = m_Instrument.ParametersMemory[TParamName.Matrix_gain];
            l_Gain.Value = 10;
            double l_Before = m_Instrument.GetFreqResponse((ushort)TCurves.Average, 1000, true, true);

            l_Gain.Value = 20;

            Assert.AreEqual(l_Before + 10, m_Instrument.GetFreqResponse((ushort)TCurves.Average, 1000, true, true), 0.01);
        }
    }
}
