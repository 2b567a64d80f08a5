namespace JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3
{
    /// <summary>
    /// The raw time constant step shown for each group of three (slow 0-2, dual 3-5, reach 6-8):
    /// the middle one.
    /// </summary>
    internal enum TTimeConstView
    {
        Slow = 1,
        Dual = 4,
        Reach = 7
    }
}
