using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// An instrument as the fitting makes it (TFittingModule.DetectAndRead): its driver created
    /// through the circuit registry, then the chip detected (which opens the programming interface)
    /// and read.
    /// </summary>
    internal static class RegistryInstruments
    {
        internal static THearingInstrument Created(TCircuitID aCircuitID, TProgInterfaceType aProgInterfaceType, TSide aSide)
        {
            TSupportedCircuit l_Circuit = new TSupportedCircuitList(TCustomCompany.Welnedor, new ObservableCollection<TAppPermissionType>())[aCircuitID];
            return new THearingInstrument(l_Circuit.FileName, l_Circuit.ClassName, aProgInterfaceType, aSide);
        }

        internal static THearingInstrument Detected(TCircuitID aCircuitID, TSide aSide)
        {
            THearingInstrument l_Instrument = Created(aCircuitID, TProgInterfaceType.HiPro, aSide);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Detect());
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            return l_Instrument;
        }

        // The Audion8.dll stand-in (bin/native, as the driver's dllmap loads it).
        [DllImport("libAudion8.so")] private static extern short Set_RL_channel(short aChannel);
        [DllImport("libAudion8.so")] private static extern short Set_platform_id(short anID);

        /// <summary>
        /// Takes the Audion8 chip off the ear aSide of the programming box (the chip there answers
        /// as another platform) or puts it back.
        /// </summary>
        internal static void SetAudion8Chip(TSide aSide, bool aPresent)
        {
            Set_RL_channel((short)aSide);
            Set_platform_id((short)(aPresent ? TCircuitID.Audion8 : TCircuitID.Unknown));
        }
    }
}
