using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;
using Tests.Drivers;

namespace Tests.Instrument
{
    /// <summary>
    /// The Audion8 instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Audion8.dll stand-in (the programming box and a blank chip per side). Its
    /// detect, read, change, memories and save on a programming box are cases of RegistryDriverTests.
    /// </summary>
    [TestFixture]
    public class HearingInstrumentTests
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
        /// Simulation opens no programming box: after the stand-in's box was closed, every step
        /// still succeeds (the box calls would report no programmer).
        /// </summary>
        [Test]
        public void SimulationWorksWithoutProgrammingBox()
        {
            m_Instrument = RegistryInstruments.Created(TCircuitID.Audion8, TProgInterfaceType.Simulation, TSide.Right);

            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Circuit.OpenProgInterface());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Detect());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Read());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Circuit.ChangeMemoryTo(2));
            m_Instrument.ParametersMemory[TParamName.Noise_Reduction].Value = 3;
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Read());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Circuit.Save(true));

            Assert.AreEqual(TCircuitID.Audion8, m_Instrument.CircuitID);
            Assert.AreEqual(3, m_Instrument.ParametersMemory[TParamName.Noise_Reduction].Value);
        }
    }
}
