using System;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// The circuit drivers the registry names, each as the fitting uses it over its chip stand-in
    /// (the programming box and a chip per side, kept for the life of the process): one case per
    /// driver of the path they share.
    /// </summary>
    [TestFixture]
    public class RegistryDriverTests
    {
        private THearingInstrument m_Instrument;

        /// <summary>
        /// A detected and read instrument on a HI-PRO box; the one detected before is closed first.
        /// </summary>
        private THearingInstrument Detected(TCircuitID aCircuitID, TSide aSide)
        {
            CloseInterface();
            m_Instrument = RegistryInstruments.Detected(aCircuitID, aSide);
            return m_Instrument;
        }

        [TearDown]
        public void CloseInterface()
        {
            if (m_Instrument != null)
                m_Instrument.Circuit.CloseProgInterface();
            m_Instrument = null;
        }

        [TestCase(TCircuitID.Audion4, "TAudion4", 4)]
        [TestCase(TCircuitID.Audion6, "TAudion6", 6)]
        [TestCase(TCircuitID.Audion8, "TAudion8", 8)]
        [TestCase(TCircuitID.ClariDNZ3, "TClariDNZ3", 4)]
        [TestCase(TCircuitID.Ethos, "TEthos", 8)]
        [TestCase(TCircuitID.InTune, "TIntune", 4)]
        [TestCase(TCircuitID.NearZero, "TNZDriver", 2)]
        [TestCase(TCircuitID.SpinNR, "TSpinNR", 2)]
        [TestCase(TCircuitID.Wolverine, "TWolverine", 8)]
        public void DetectReadChangeAndSave(TCircuitID aCircuitID, string aClassName, int aChannels)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Left);
            Assert.AreEqual(aClassName, l_Instrument.Circuit.GetType().Name);
            Assert.IsTrue(l_Instrument.WasDetected);
            Assert.AreEqual(aCircuitID, l_Instrument.CircuitID);
            Assert.AreEqual(aChannels, l_Instrument.Channels);

            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            Assert.AreEqual(20, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(false));
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            // Once the box is closed nothing more is saved.
            l_Instrument.Circuit.CloseProgInterface();
            Assert.AreNotEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
        }

        /// <summary>
        /// Audion4's configuration names its auto save (of volume and memory) apart from its auto
        /// telecoil.
        /// </summary>
        [Test]
        public void Audion4NamesTheAutoSave()
        {
            THearingInstrument l_Instrument = Detected(TCircuitID.Audion4, TSide.Left);
            Assert.AreEqual(Resources.rsRememberVCandMemory, l_Instrument.ParametersConfig[TParamName.Auto_Save_VC].DisplayName);
        }

        /// <summary>
        /// NZDriver's trimmer takes the functions of its list and off: trimmer 1 on MPO (type 2)
        /// drives the MPO map, off releases it.
        /// </summary>
        [Test]
        public void NZDriverTrimmerTakesItsFunctionsAndOff()
        {
            THearingInstrument l_Instrument = Detected(TCircuitID.NearZero, TSide.Left);
            TParameter l_Trimmer = l_Instrument.ParametersCustom[TParamName.Trimmer1];
            l_Trimmer.Value = 2;
            Assert.AreEqual(1, l_Instrument.ParametersConfig[TParamName.MPO_MAP].Value);
            l_Trimmer.Value = 0;
            Assert.AreEqual(0, l_Instrument.ParametersConfig[TParamName.MPO_MAP].Value);
        }

        /// <summary>
        /// A memory past the last is refused: the Ellevel base answers InvalidMemory, the OnSemi base
        /// throws.
        /// </summary>
        [TestCase(TCircuitID.Audion8, false)]
        [TestCase(TCircuitID.Wolverine, true)]
        public void EachMemoryKeepsItsOwnValues(TCircuitID aCircuitID, bool aMemoryPastTheLastThrows)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Left);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 21;

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.ChangeMemoryTo(1));
            Assert.AreEqual(1, l_Instrument.ActiveMemory);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 5;
            l_Instrument.Circuit.ChangeMemoryTo(0);

            Assert.AreEqual(21, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
            ushort l_PastTheLast = l_Instrument.Circuit.MaxMemoriesSupported;
            if (aMemoryPastTheLastThrows)
                Assert.Throws<ArgumentException>(() => l_Instrument.Circuit.ChangeMemoryTo(l_PastTheLast));
            else
                Assert.AreEqual(TCircuitErrors.InvalidMemory, l_Instrument.Circuit.ChangeMemoryTo(l_PastTheLast));
        }

        /// <summary>
        /// The response the fitting chart reads: ten matrix gain steps more give 10 dB more at 1 kHz,
        /// at average input; the output curve is the gain plus that input level.
        /// </summary>
        [TestCase(TCircuitID.Audion4)]
        [TestCase(TCircuitID.Audion6)]
        [TestCase(TCircuitID.Audion8)]
        [TestCase(TCircuitID.ClariDNZ3)]
        [TestCase(TCircuitID.Ethos)]
        [TestCase(TCircuitID.InTune)]
        [TestCase(TCircuitID.NearZero)]
        [TestCase(TCircuitID.SpinNR)]
        public void ResponseMovesWithTheGainAndTheOutputAddsTheInputLevel(TCircuitID aCircuitID)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Left);
            TParameter l_Gain = l_Instrument.ParametersMemory[TParamName.Matrix_gain];
            l_Gain.Value = 10;
            double l_Before = l_Instrument.GetFreqResponse((ushort)TCurves.Average, 1000, true, true);

            l_Gain.Value = 20;

            double l_After = l_Instrument.GetFreqResponse((ushort)TCurves.Average, 1000, true, true);
            Assert.AreEqual(l_Before + 10, l_After, 0.01);
            Assert.AreEqual(l_After + (ushort)TCurves.Average, l_Instrument.GetFreqResponse((ushort)TCurves.Average, 1000, false), 0.01);
        }

        /// <summary>
        /// The chip's product style picks its entry of the product list; the style parameter offers
        /// the list's other styles (Audion4: style 13, a BTE2 of power matrix P10_H; Audion6: style
        /// 1, an ITCPolaris without power matrix).
        /// </summary>
        [TestCase(TCircuitID.Audion4, TInstrumentStyle.BTE2, TPowerMatrix.P10_H, "RICE CIC_H", TInstrumentStyle.RICE, TPowerMatrix.CIC_H)]
        [TestCase(TCircuitID.Audion6, TInstrumentStyle.ITCPolaris, TPowerMatrix.TPowerMatrixNone, "ITCMonarch", TInstrumentStyle.ITCMonarch, TPowerMatrix.TPowerMatrixNone)]
        public void ProductListGivesTheStyles(TCircuitID aCircuitID, TInstrumentStyle aStyle, TPowerMatrix aPowerMatrix, string aOtherTitle, TInstrumentStyle aOtherStyle, TPowerMatrix aOtherPowerMatrix)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Left);
            Assert.AreEqual(aStyle, l_Instrument.Style);
            Assert.AreEqual(aPowerMatrix, l_Instrument.PowerMatrix);

            TParameter l_Style = l_Instrument.ParametersCustom[TParamName.StyleID];
            l_Style.Value = (ushort)l_Style.DisplayValues.IndexOf(aOtherTitle);

            Assert.AreEqual(aOtherStyle, l_Instrument.Style);
            Assert.AreEqual(aOtherPowerMatrix, l_Instrument.PowerMatrix);
        }

        /// <summary>
        /// The product style ID and brand saved in the instrument come back with the next detection,
        /// which takes the style and power matrix from the product style's entry of the driver's
        /// product list (ClariDNZ3 13: the ezHear CIC, the one entry with PowerMatrixExtra; Ethos 13:
        /// the FT CIC; Intune 11: the 10 M-RIC; SpinNR 15: a CIC of the TwinkleField1).
        /// </summary>
        [TestCase(TCircuitID.ClariDNZ3, TParamName.ProductStyleID, 13, TInstrumentStyle.CIC, TPowerMatrix.PowerMatrixExtra)]
        [TestCase(TCircuitID.Ethos, TParamName.ProdAndStyleID, 13, TInstrumentStyle.FT_CIC, TPowerMatrix.Low)]
        [TestCase(TCircuitID.InTune, TParamName.ProdAndStyleID, 11, TInstrumentStyle.MRIC, TPowerMatrix.P1210)]
        [TestCase(TCircuitID.SpinNR, TParamName.ProdAndStyleID, 15, TInstrumentStyle.CIC, TPowerMatrix.Power1)]
        public void SavedProductStylePicksTheProductListEntry(TCircuitID aCircuitID, TParamName aStyleParameter, int aProductStyle, TInstrumentStyle aStyle, TPowerMatrix aPowerMatrix)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Right);
            l_Instrument.ParametersCustom[aStyleParameter].Value = (ushort)aProductStyle;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            l_Instrument = Detected(aCircuitID, TSide.Right);

            Assert.AreEqual(aProductStyle, l_Instrument.ParametersCustom[aStyleParameter].Value);
            Assert.AreEqual(5, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
            Assert.AreEqual(aStyle, l_Instrument.Style);
            Assert.AreEqual(aPowerMatrix, l_Instrument.PowerMatrix);
        }

        /// <summary>
        /// The fitting data kept in the configuration's MANF_reserve words (brand, features,
        /// environments, audiogram, product style) is packed on saving and read back by the next
        /// detection.
        /// </summary>
        [TestCase(TCircuitID.Audion4, TParamName.ProductStyleID)]
        [TestCase(TCircuitID.Audion6, TParamName.ProductStyleID)]
        [TestCase(TCircuitID.ClariDNZ3, TParamName.ProductStyleID)]
        [TestCase(TCircuitID.Ethos, TParamName.ProdAndStyleID)]
        public void FittingDataIsPackedIntoTheInstrument(TCircuitID aCircuitID, TParamName aStyleParameter)
        {
            THearingInstrument l_Instrument = Detected(aCircuitID, TSide.Right);
            ushort l_ProductStyle = l_Instrument.ParametersCustom[aStyleParameter].Value;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value = 1;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInDigitalVC].Value = 1;
            l_Instrument.ParametersCustom[TParamName.MemoryAccessType].Value = (ushort)TMemAccessType.ToggleSwitch;
            l_Instrument.ParametersCustom[TParamName.EnvironmentMemory2].Value = 3;
            l_Instrument.Audiogram[0] = 30;
            l_Instrument.Audiogram[3] = 60;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            THearingInstrument l_ReadBack = Detected(aCircuitID, TSide.Right);

            Assert.AreEqual(5, l_ReadBack.ParametersCustom[TParamName.BrandID].Value);
            Assert.AreEqual(1, l_ReadBack.ParametersCustom[TParamName.HasBuiltInTelecoil].Value);
            Assert.IsTrue(l_ReadBack.HasBuiltInDigitalVC);
            Assert.AreEqual((ushort)TMemAccessType.ToggleSwitch, l_ReadBack.ParametersCustom[TParamName.MemoryAccessType].Value);
            Assert.AreEqual(3, l_ReadBack.ParametersCustom[TParamName.EnvironmentMemory2].Value);
            Assert.AreEqual(30, l_ReadBack.Audiogram[0]);
            Assert.AreEqual(60, l_ReadBack.Audiogram[3]);
            Assert.AreEqual(l_ProductStyle, l_ReadBack.ParametersCustom[aStyleParameter].Value);
        }

        /// <summary>
        /// NZDriver (NearZero): saving packs the product style into the configuration's reserve
        /// words; the next detection picks the product style's entry of the catalogue (style 4: the
        /// Intuition 2 FSS, an ITE). The brand is not taken from the saved word but from the
        /// detected manufacturer ID (14: brand 1).
        /// </summary>
        [Test]
        public void NZDriverTakesTheBrandFromTheManufacturerID()
        {
            THearingInstrument l_Instrument = Detected(TCircuitID.NearZero, TSide.Right);
            l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value = 4;
            l_Instrument.ParametersCustom[TParamName.BrandID].Value = 5;
            l_Instrument.ParametersConfig[TParamName.MANF_ID].Value = 14;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            l_Instrument = Detected(TCircuitID.NearZero, TSide.Right);
            Assert.AreEqual(TInstrumentStyle.ITE, l_Instrument.Style);
            Assert.AreEqual(4, l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.BrandID].Value);
        }

        /// <summary>
        /// NZDriver: the BTE style (style 3: the Intuition 2 BTE) has the external volume control
        /// built in; the built-in telecoil stays as it was saved.
        /// </summary>
        [Test]
        public void NZDriverBTEHasTheExternalVC()
        {
            THearingInstrument l_Instrument = Detected(TCircuitID.NearZero, TSide.Right);
            l_Instrument.ParametersCustom[TParamName.ProdAndStyleID].Value = 3;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInExternalVC].Value = 0;
            l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value = 0;
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));

            l_Instrument = Detected(TCircuitID.NearZero, TSide.Right);
            Assert.AreEqual(1, l_Instrument.ParametersCustom[TParamName.HasBuiltInExternalVC].Value);
            Assert.AreEqual(0, l_Instrument.ParametersCustom[TParamName.HasBuiltInTelecoil].Value);
        }
    }
}
