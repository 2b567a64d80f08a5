using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The NZDriver (NearZero) instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the NZDriver.dll stand-in (the programming box and a blank chip per side). Its
    /// detect, read, change and save are cases of RegistryDriverTests.
    /// </summary>
    [TestFixture]
    public class NZDriverTests
    {
        private THearingInstrument m_Instrument;

        private THearingInstrument DetectedNZDriver(TProgInterfaceSide aSide)
        {
            m_Instrument = RegistryInstruments.Detected(TCircuitID.NearZero, aSide == TProgInterfaceSide.Left ? TSide.Left : TSide.Right);
            return m_Instrument;
        }

        [TearDown]
        public void CloseInterface()
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = null;
        }

        /// <summary>
        /// Saving packs the product style into the configuration's reserve words; the next
        /// detection picks the product style's entry of the catalogue (style 4: the Intuition 2
        /// FSS, an ITE). The brand is not taken from the saved word but from the detected manufacturer ID
        /// (14: brand 1).
        /// </summary>
        [Test]
        public void SavedProductStyleSelectsItsCatalogueEntry()
        {
            THearingInstrument l_Instrument = DetectedNZDriver(TProgInterfaceSide.Right);
            l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value = 4;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersConfig[TParamName.MANF_ID].Value = 14;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            l_Instrument.Circuit.CloseProgInterface();

            l_Instrument = DetectedNZDriver(TProgInterfaceSide.Right);
            Assert.AreEqual(TInstrumentStyle.ITE, l_Instrument.Style);
            Assert.AreEqual(4, l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
        }
    }
}
