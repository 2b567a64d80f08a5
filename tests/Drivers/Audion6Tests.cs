using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The Audion6 instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Audion6.dll stand-in (the programming box and a chip per side that
    /// carries product style 1 of the driver's catalogue).
    /// </summary>
    [TestFixture]
    public class Audion6Tests
    {
        private THearingInstrument m_Instrument;

        /// <summary>
        /// A detected and read Audion6 on a HI-PRO box.
        /// </summary>
        private THearingInstrument DetectedAudion6(TSide aSide)
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = RegistryInstruments.Detected(TCircuitID.Audion6, aSide);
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
        public void ChangedParameterIsReadBackAndSaved()
        {
            THearingInstrument l_Instrument = DetectedAudion6(TSide.Left);
            Assert.AreEqual("TAudion6", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.Audion6, l_Instrument.CircuitID);
            Assert.AreEqual(6, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(false));
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// The chip's product style picks its entry of the product list (style 1: an ITCPolaris
        /// without power matrix); the style parameter offers the list's other styles.
        /// </summary>
        [Test]
        public void ProductListGivesTheStyles()
        {
            THearingInstrument l_Instrument = DetectedAudion6(TSide.Left);
            Assert.AreEqual(TInstrumentStyle.ITCPolaris, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.TPowerMatrixNone, l_Instrument.PowerMatrix);

            TParameter l_Style = l_Instrument.ParametersCustom[TParamName.StyleID];
            l_Style.Value = (ushort)l_Style.DisplayValues.IndexOf("ITCMonarch");

            Assert.AreEqual(TInstrumentStyle.ITCMonarch, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.TPowerMatrixNone, l_Instrument.PowerMatrix);
        }

        /// <summary>
        /// The product fields are packed into the chip's MANF_reserve words on saving, and a new
        /// driver reads them back from there.
        /// </summary>
        [Test]
        public void ProductFieldsAreKeptInTheReserveWords()
        {
            THearingInstrument l_Instrument = DetectedAudion6(TSide.Right);
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value = 1;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            l_Instrument = DetectedAudion6(TSide.Right);

            Assert.AreEqual(5, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.ProductStyleID].Value);
        }
    }
}
