using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.NZDriver
{
    /// <summary>
    /// The block of the NZDriver library a parameter is in, valued as its TParamType.
    /// </summary>
    internal enum TCircuitParam
    {
        PARAMETERS = TParamType.Memory,
        CONFIGURATION = TParamType.Config
    }
}
