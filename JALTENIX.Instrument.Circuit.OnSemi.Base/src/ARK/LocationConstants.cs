/*
 * Enumerates four location choices, numbered 0 to 3 in declared order.
 */
using System.Runtime.InteropServices;

namespace ARK
{
	public enum LocationConstants
	{
		fRAM,
		fROM,
		fRegisters,
		fROMandRegisters
	}
}
