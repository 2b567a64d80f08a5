using System.Runtime.InteropServices;

namespace ARK
{
	/// <summary>
	/// Values are implicit, 0 to 3, and must keep this order to match the component.
	/// </summary>
	[TypeIdentifier("0e75c810-9e96-11d3-b796-00104b6efa25", "ARK.LocationConstants")]
	public enum LocationConstants
	{
		fRAM,
		fROM,
		fRegisters,
		fROMandRegisters
	}
}
