using System.Collections.ObjectModel;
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
    }
}
