using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The Intune instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Intune.dll stand-in (the programming box and a blank chip per side).
    /// </summary>
    [TestFixture]
    public class IntuneTests
    {
        private THearingInstrument m_Instrument;

        private THearingInstrument DetectedIntune(TProgInterfaceSide aSide)
        {
            m_Instrument = RegistryInstruments.Detected(TCircuitID.InTune, aSide == TProgInterfaceSide.Left ? TSide.Left : TSide.Right);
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
        public void DetectReadChangeAndSave()
        {
            THearingInstrument l_Instrument = DetectedIntune(TProgInterfaceSide.Left);
            Assert.AreEqual("TIntune", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.InTune, l_Instrument.CircuitID);
            Assert.AreEqual(4, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// Saving packs the product style and brand into the configuration's reserve words; the
        /// next detection takes them back and picks the product style's entry of the catalogue
        /// (style 11: the 10 M-RIC with the P1210 matrix).
        /// </summary>
        [Test]
        public void SavedProductStyleSelectsItsCatalogueEntry()
        {
            THearingInstrument l_Instrument = DetectedIntune(TProgInterfaceSide.Right);
            l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value = 11;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            l_Instrument.Circuit.CloseProgInterface();

            l_Instrument = DetectedIntune(TProgInterfaceSide.Right);
            Assert.AreEqual(TInstrumentStyle.MRIC, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.P1210, l_Instrument.PowerMatrix);
            Assert.AreEqual(11, l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value);
            Assert.AreEqual(5, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
        }
    }
}
