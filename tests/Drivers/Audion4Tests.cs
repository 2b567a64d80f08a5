using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The Audion4 instrument as the fitting uses it: its driver created through the circuit
    /// registry, over the Audion4.dll stand-in (the programming box and a chip per side that
    /// carries product style 13 of the driver's catalogue).
    /// </summary>
    [TestFixture]
    public class Audion4Tests
    {
        private THearingInstrument m_Instrument;

        /// <summary>
        /// A detected and read Audion4 on a HI-PRO box.
        /// </summary>
        private THearingInstrument DetectedAudion4(TSide aSide)
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = RegistryInstruments.Detected(TCircuitID.Audion4, aSide);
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
            THearingInstrument l_Instrument = DetectedAudion4(TSide.Left);
            Assert.AreEqual("TAudion4", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.Audion4, l_Instrument.CircuitID);
            Assert.AreEqual(4, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(false));
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// The chip's product style picks its entry of the product list (style 13: a BTE2 of power
        /// matrix P10_H); the style parameter offers the list's other styles.
        /// </summary>
        [Test]
        public void ProductListGivesTheStyles()
        {
            THearingInstrument l_Instrument = DetectedAudion4(TSide.Left);
            Assert.AreEqual(TInstrumentStyle.BTE2, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.P10_H, l_Instrument.PowerMatrix);

            TParameter l_Style = l_Instrument.ParametersCustom[TParamName.StyleID];
            l_Style.Value = (ushort)l_Style.DisplayValues.IndexOf("RICE CIC_H");

            Assert.AreEqual(TInstrumentStyle.RICE, l_Instrument.Style);
            Assert.AreEqual(TPowerMatrix.CIC_H, l_Instrument.PowerMatrix);
        }

        /// <summary>
        /// The product fields are packed into the chip's MANF_reserve words on saving, and a new
        /// driver reads them back from there.
        /// </summary>
        [Test]
        public void ProductFieldsAreKeptInTheReserveWords()
        {
            THearingInstrument l_Instrument = DetectedAudion4(TSide.Right);
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value = 1;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            l_Instrument = DetectedAudion4(TSide.Right);

            Assert.AreEqual(5, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value);
            Assert.AreEqual(13, l_Instrument.ParametersCustom[TParamName.ProductStyleID].Value);
        }
    }
}
