using System;

namespace JALTENIX.Instrument.Circuit.OnSemi.Base
{
    /// <summary>
    /// Reads and writes a bit field of a scratch memory byte. The field is given as a mask of
    /// binary digits, e.g. "1111" for the low four bits or "110000" for bits 4 and 5.
    /// </summary>
    public static class ScratchUtils
    {
        /// <summary>
        /// Returns aByte with the field of aMask set to aValue (shifted into place).
        /// </summary>
        public static byte SetPartialByte(byte aByte, byte aValue, string aMask)
        {
            int mask = Convert.ToInt32(aMask, 2);
            return (byte)((aByte & ~mask) | ((aValue << Shift(aMask)) & mask));
        }

        /// <summary>
        /// Returns the field of aMask in aByte, shifted down to bit 0.
        /// </summary>
        public static byte GetPartialByte(byte aByte, string aMask)
        {
            int mask = Convert.ToInt32(aMask, 2);
            return (byte)((aByte & mask) >> Shift(aMask));
        }

        /// <summary>
        /// The field's lowest bit: the count of trailing zeros of the mask.
        /// </summary>
        private static int Shift(string aMask)
        {
            return aMask.Length - aMask.TrimEnd('0').Length;
        }
    }
}
