using System.Collections.ObjectModel;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Instrument
{
    /// <summary>
    /// The Audion8 instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Audion8.dll stand-in (the programming box and a blank chip per side).
    /// </summary>
    [TestFixture]
    public class HearingInstrumentTests
    {
        private THearingInstrument m_Instrument;

        private static THearingInstrument NewAudion8(TProgInterfaceType aProgInterfaceType, TSide aSide)
        {
            TSupportedCircuit l_Circuit = new TSupportedCircuitList(TCustomCompany.Welnedor, new ObservableCollection<TAppPermissionType>())[TCircuitID.Audion8];
            return new THearingInstrument(l_Circuit.FileName, l_Circuit.ClassName, aProgInterfaceType, aSide);
        }

        /// <summary>
        /// A detected and read Audion8 on the left channel of a HI-PRO box.
        /// </summary>
        private THearingInstrument DetectedAudion8()
        {
            m_Instrument = NewAudion8(TProgInterfaceType.HiPro, TSide.Left);
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Circuit.OpenProgInterface());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Detect());
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Read());
            return m_Instrument;
        }

        [TearDown]
        public void CloseInterface()
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = null;
        }

        [Test]
        public void RegistryCreatesTheDetectedAudion8()
        {
            THearingInstrument l_Instrument = DetectedAudion8();

            Assert.AreEqual("TAudion8", l_Instrument.Circuit.GetType().Name);
            Assert.IsTrue(l_Instrument.WasDetected);
            Assert.AreEqual(TCircuitID.Audion8, l_Instrument.CircuitID);
            Assert.AreEqual(8, l_Instrument.Channels);
            Assert.AreEqual(47, l_Instrument.ParametersMemory.Count);
            // The stand-in's response model: matrix gain 0..47 dB, equalizers -40..0 dB, less up to
            // 15 dB of compression at 60 dB input.
            Assert.That(l_Instrument.GetFreqResponse(60, 1000), Is.InRange(-55.0, 47.0));
        }

        [Test]
        public void ChangedParameterIsReadBackFromTheInstrument()
        {
            THearingInstrument l_Instrument = DetectedAudion8();

            l_Instrument.Parameters[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());

            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
        }

        [Test]
        public void EachMemoryKeepsItsOwnValues()
        {
            THearingInstrument l_Instrument = DetectedAudion8();
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 21;

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.ChangeMemoryTo(1));
            Assert.AreEqual(1, l_Instrument.ActiveMemory);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 5;
            l_Instrument.Circuit.ChangeMemoryTo(0);

            Assert.AreEqual(21, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.AreEqual(TCircuitErrors.InvalidMemory, l_Instrument.Circuit.ChangeMemoryTo(5));
        }

        [Test]
        public void SavesToRAMAndEEPROM()
        {
            THearingInstrument l_Instrument = DetectedAudion8();

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(false));
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            l_Instrument.Circuit.CloseProgInterface();
            Assert.AreNotEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// Simulation opens no programming box: after the stand-in's box was closed, every step
        /// still succeeds (the box calls would report no programmer).
        /// </summary>
        [Test]
        public void SimulationWorksWithoutProgrammingBox()
        {
            m_Instrument = NewAudion8(TProgInterfaceType.Simulation, TSide.Right);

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
