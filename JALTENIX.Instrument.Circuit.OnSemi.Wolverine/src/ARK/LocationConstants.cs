/*
 * Memory location selector as ints: fRAM 0, fROM 1, fRegisters 2, fROMandRegisters 3.
 */
using System.Runtime.InteropServices; 
 


#pragma warning disable 1591


namespace ARK
{
	[TypeIdentifier ("0e75c810-9e96-11d3-b796-00104b6efa25", "ARK.LocationConstants")]
	public enum LocationConstants : int
	{
		fRAM,
		fROM,
		fRegisters,
		fROMandRegisters
	}
}
