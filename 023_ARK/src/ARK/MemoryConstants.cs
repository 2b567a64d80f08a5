using System.Runtime.InteropServices;

namespace ARK
{
	/// <summary>
	/// Members take 0 to 3 in order; reordering changes the values sent.
	/// </summary>
	[TypeIdentifier("0e75c810-9e96-11d3-b796-00104b6efa25", "ARK.MemoryConstants")]
	public enum MemoryConstants
	{
		fResistor,
		fControl,
		fStorage,
		fScratch
	}
}
