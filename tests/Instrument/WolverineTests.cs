using System.Collections.ObjectModel;
using ARK;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Instrument
{
    /// <summary>
    /// The OnSemi Wolverine instrument as the fitting uses it: its driver created through the
    /// circuit registry, over the managed ARK stand-in (stubs/ARK: one Wolverine chip per ear).
    /// </summary>
    [TestFixture]
    public class WolverineTests
    {
        /// <summary>
        /// A Wolverine on a HI-PRO box, detected (which opens the interface and initializes the
        /// circuit from the library list) and read.
        /// </summary>
        private static THearingInstrument DetectedWolverine(TSide aSide)
        {
            TSupportedCircuit l_Circuit = new TSupportedCircuitList(TCustomCompany.Welnedor, new ObservableCollection<TAppPermissionType>())[TCircuitID.Wolverine];
            THearingInstrument l_Instrument = new THearingInstrument(l_Circuit.FileName, l_Circuit.ClassName, TProgInterfaceType.HiPro, aSide);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Detect());
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            return l_Instrument;
        }

        [Test]
        public void RegistryCreatesTheDetectedWolverine()
        {
            THearingInstrument l_Instrument = DetectedWolverine(TSide.Left);

            Assert.AreEqual("TWolverine", l_Instrument.Circuit.GetType().Name);
            Assert.AreEqual(TCircuitID.Wolverine, l_Instrument.CircuitID);
            // The chip's library ID (51) picks the EZWIRELESS entry of the library list.
            Assert.AreEqual((TProductID)103, l_Instrument.DetectedProductID);
            Assert.AreEqual(8, l_Instrument.Channels);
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
            THearingInstrument l_Instrument = DetectedWolverine(TSide.Right);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 20;
            l_Instrument.ParametersCustom[TParamName.PrescriptionType].Value = (ushort)TPrescriptionType.NALNL1;
            l_Instrument.Audiogram[0] = 30;
            l_Instrument.Audiogram[1] = 45;

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Save(true));
            THearingInstrument l_ReadBack = DetectedWolverine(TSide.Right);

            Assert.AreEqual(20, l_ReadBack.ParametersMemory[TParamName.Matrix_gain].Value);
            Assert.AreEqual("1234567", l_ReadBack.Circuit.SerialNumber);
            Assert.AreEqual(TPrescriptionType.NALNL1, l_ReadBack.Circuit.PrescriptionType);
            Assert.AreEqual(30, l_ReadBack.Audiogram[0]);
            Assert.AreEqual(45, l_ReadBack.Audiogram[1]);
        }

        [Test]
        public void MuteIsSentToTheInstrument()
        {
            THearingInstrument l_Instrument = DetectedWolverine(TSide.Left);

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.Mute(true));
            Assert.IsTrue(l_Instrument.IsMuted);
            Assert.IsTrue(ArkChip.Of(EarConstants.fLeft).Muted);
        }

        [Test]
        public void EachMemoryKeepsItsOwnValues()
        {
            THearingInstrument l_Instrument = DetectedWolverine(TSide.Left);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 21;

            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.ChangeMemoryTo(1));
            Assert.AreEqual(1, l_Instrument.ActiveMemory);
            l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value = 5;
            l_Instrument.Circuit.ChangeMemoryTo(0);

            Assert.AreEqual(21, l_Instrument.ParametersMemory[TParamName.Matrix_gain].Value);
        }
    }
}
