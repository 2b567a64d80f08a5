using System.Collections.ObjectModel;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using NUnit.Framework;

namespace Tests.Drivers
{
    /// <summary>
    /// An instrument as the fitting makes it: its driver created through the circuit registry, then
    /// the programming interface opened and the chip detected and read.
    /// </summary>
    internal static class RegistryInstruments
    {
        internal static THearingInstrument Detected(TCircuitID aCircuitID, TSide aSide)
        {
            TSupportedCircuit l_Circuit = new TSupportedCircuitList(TCustomCompany.Welnedor, new ObservableCollection<TAppPermissionType>())[aCircuitID];
            THearingInstrument l_Instrument = new THearingInstrument(l_Circuit.FileName, l_Circuit.ClassName, TProgInterfaceType.HiPro, aSide);
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Circuit.OpenProgInterface());
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Detect());
            Assert.AreEqual(TCircuitErrors.None, l_Instrument.Read());
            return l_Instrument;
        }
    }
}
