namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    /// <summary>
    /// The SpinNR chip's sizes and the library's read request the driver uses.
    /// </summary>
    internal static class TConstants
    {
        /// <summary>
        /// Read every page from the instrument's RAM (any read request but flash).
        /// </summary>
        internal const short READ_FROM_RAM = (short)TCircuit_DLL_Wrapper.TDataPass.passAll;
        internal const ushort MAX_FREQ_VALUES = TCircuit_DLL_Wrapper.MAX_FREQ_VALUES;
        internal const ushort MAX_PROGRAMS_SUPPORTED = TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED;
        internal const ushort Channels = 2;
        internal const ushort AUTO_TELECOIL_MEMORY = 4;
    }
}
