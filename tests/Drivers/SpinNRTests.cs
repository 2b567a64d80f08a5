using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The SpinNR instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the SpinNR.dll stand-in (the programming box and a blank chip per side).
    /// </summary>
    [TestFixture]
    public class SpinNRTests
    {
        private THearingInstrument m_Instrument;

        private THearingInstrument DetectedSpinNR(TProgInterfaceSide aSide)
        {
            m_Instrument = RegistryInstruments.Detected(TCircuitID.SpinNR, aSide == TProgInterfaceSide.Left ? TSide.Left : TSide.Right);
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
            THearingInstrument l_Instrument = DetectedSpinNR(TProgInterfaceSide.Left);
            Assert.AreEqual("TSpinNR", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.SpinNR, l_Instrument.CircuitID);
            Assert.AreEqual(2, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// Saving packs the product style and brand into the configuration's reserve words; the
        /// next detection takes them back and picks the product style's entry of the catalogue
        /// (style 15: a CIC of the TwinkleField1 with Power1).
        /// </summary>
        [Test]
        public void SavedProductStyleSelectsItsCatalogueEntry()
        {
            THearingInstrument l_Instrument = DetectedSpinNR(TProgInterfaceSide.Right);
            l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value = 15;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            l_Instrument.Circuit.CloseProgInterface();

            l_Instrument = DetectedSpinNR(TProgInterfaceSide.Right);
            Assert.AreEqual(TInstrumentStyle.CIC, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.Power1, l_Instrument.PowerMatrix);
            Assert.AreEqual(15, l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value);
            Assert.AreEqual(5, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
        }
    }
}
