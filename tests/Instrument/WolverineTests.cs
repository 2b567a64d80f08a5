using ARK;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;
using Tests.Drivers;

namespace Tests.Instrument
{
    /// <summary>
    /// The OnSemi Wolverine instrument as the fitting uses it: its driver created through the
    /// circuit registry, over the managed ARK stand-in (stubs/ARK: one Wolverine chip per ear). Its
    /// detect, read, change, memories and save are cases of RegistryDriverTests.
    /// </summary>
    [TestFixture]
    public class WolverineTests
    {
        [Test]
        public void DetectionTakesTheProductAndParametersFromTheLibraryList()
        {
            THearingInstrument l_Instrument = RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Left);

            // The chip's library ID (51) picks the EZWIRELESS entry of the library list.
            Assert.AreEqual((TProductID)103, l_Instrument.DetectedProductID);
            Assert.IsNotNull(l_Instrument.ParametersMemory[TParamName.Streaming_Enabled]);
            Assert.AreEqual(8, l_Instrument.ParametersMemory[TParamName.Ratio].ParameterItems.Count);
        }

        [Test]
        public void SavedSettingsAndScratchBytesAreReadBack()
        {
            // The chip's scratch memory holds its serial number, 1234567, in its first four bytes.
            ArkMemory l_Scratch = ArkChip.Of(EarConstants.fRight).Eeprom(-1);
            l_Scratch.Values["1"].Value = 0x12;
            l_Scratch.Values["2"].Value = 0xD6;
            l_Scratch.Values["3"].Value = 0x87;
            THearingInstrument l_Instrument = RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Right);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            l_Instrument.ParametersCustom[TParamName.PrescriptionType].Value = (ushort)TPrescriptionType.NALNL1;
            l_Instrument.Audiogram[0] = 30;
            l_Instrument.Audiogram[1] = 45;
            l_Instrument.ParametersCustom[TParamName.EnvironmentMemory2].Value = 5;
            // The other ear's instrument, detected meanwhile, keeps its own scratch bytes.
            RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Left);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            THearingInstrument l_ReadBack = RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Right);

            Assert.AreEqual(20, l_ReadBack.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.AreEqual("1234567", l_ReadBack.Circuit.SerialNumber);
            Assert.AreEqual(TPrescriptionType.NALNL1, l_ReadBack.Circuit.PrescriptionType);
            Assert.AreEqual(30, l_ReadBack.Audiogram[0]);
            Assert.AreEqual(45, l_ReadBack.Audiogram[1]);
            Assert.AreEqual(5, l_ReadBack.ParametersCustom[TParamName.EnvironmentMemory2].Value);
        }

        /// <summary>
        /// A chip whose audio memories start after a storage memory (memory 0) saves as well.
        /// </summary>
        [Test]
        public void SavesWhenTheAudioMemoriesStartAfterAStorageMemory()
        {
            ArkChip.FirstAudioMemory = 1;
            try
            {
                THearingInstrument l_Instrument = RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Left);
                l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 22;
                Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            }
            finally
            {
                ArkChip.FirstAudioMemory = 0;
            }
        }

        /// <summary>
        /// IsMuted (which the fitting's mute button shows) follows the instrument's answer: before
        /// detection there is no product to mute, the error is reported and the instrument stays
        /// unmuted; a detected one is muted and unmuted.
        /// </summary>
        [Test]
        public void MuteIsKeptOnlyWhenTheInstrumentTakesIt()
        {
            THearingInstrument l_Undetected = RegistryInstruments.Created(TCircuitID.Wolverine, TProgInterfaceType.HiPro, TSide.Left);
            Assert.AreEqual(TCircuitErrors.WriteMemoryError, l_Undetected.Circuit.Mute(true));
            Assert.IsFalse(l_Undetected.IsMuted);

            THearingInstrument l_Instrument = RegistryInstruments.Detected(TCircuitID.Wolverine, TSide.Left);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Mute(true));
            Assert.IsTrue(l_Instrument.IsMuted);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Mute(false));
            Assert.IsFalse(l_Instrument.IsMuted);
        }
    }
}
