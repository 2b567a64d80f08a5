using System.Runtime.InteropServices;

namespace ARK
{
	/// <summary>
	/// Members take 0 to 3 in order; reordering changes the values sent.
	/// </summary>
	public enum MemoryConstants
	{
		fResistor,
		fControl,
		fStorage,
		fScratch,
		/// <summary>
		/// The callers' name for the patient (audio) memories, which are the resistor memories.
		/// </summary>
		fPatient = fResistor
	}
}
