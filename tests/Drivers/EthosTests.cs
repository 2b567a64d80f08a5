using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The Ethos instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Ethos.dll stand-in (the programming box and a blank chip per side, kept
    /// for the life of the process).
    /// </summary>
    [TestFixture]
    public class EthosTests
    {
        private THearingInstrument m_Instrument;

        private THearingInstrument DetectedEthos(TSide aSide)
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = RegistryInstruments.Detected(TCircuitID.Ethos, aSide);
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
            THearingInstrument l_Instrument = DetectedEthos(TSide.Left);
            Assert.AreEqual("TEthos", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.Ethos, l_Instrument.CircuitID);
            Assert.AreEqual(8, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// The product style ID saved in the instrument picks the entry of the Ethos product list
        /// the next detection takes the style and power matrix from (13: the FT CIC).
        /// </summary>
        [Test]
        public void SavedProductStylePicksTheProductListEntry()
        {
            DetectedEthos(TSide.Right).ParametersCustom[TParamName.ProdAndStyleID].Value = 13;
            Assert.AreEqual(TCircuitErrors.None, m_Instrument.Circuit.Save(true));

            THearingInstrument l_Instrument = DetectedEthos(TSide.Right);

            Assert.AreEqual(13, l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value);
            Assert.AreEqual(TInstrumentStyle.FT_CIC, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.Low, l_Instrument.PowerMatrix);
        }

        /// <summary>
        /// The fitting data kept in the configuration's MANF_reserve words (brand, features,
        /// environments, audiogram) is packed on saving and read back by the next detection.
        /// </summary>
        [Test]
        public void FittingDataIsPackedIntoTheInstrument()
        {
            THearingInstrument l_Instrument = DetectedEthos(TSide.Left);
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInDigitalVC].Value = 1;
            l_Instrument.ParametersCustom[TParamName.MemoryAccessType].Value = (ushort)TMemAccessType.ToggleSwitch;
            l_Instrument.ParametersCustom[TParamName.EnvironmentMemory2].Value = 3;
            l_Instrument.Audiogram[0] = 30;
            l_Instrument.Audiogram[3] = 60;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            THearingInstrument l_ReadBack = DetectedEthos(TSide.Left);

            Assert.AreEqual(5, l_ReadBack.ParametersCustom[TParamName.BrandID].Value);
            Assert.IsTrue(l_ReadBack.HasBuiltInDigitalVC);
            Assert.AreEqual((ushort)TMemAccessType.ToggleSwitch, l_ReadBack.ParametersCustom[TParamName.MemoryAccessType].Value);
            Assert.AreEqual(3, l_ReadBack.ParametersCustom[TParamName.EnvironmentMemory2].Value);
            Assert.AreEqual(30, l_ReadBack.Audiogram[0]);
            Assert.AreEqual(60, l_ReadBack.Audiogram[3]);
        }
    }
}
