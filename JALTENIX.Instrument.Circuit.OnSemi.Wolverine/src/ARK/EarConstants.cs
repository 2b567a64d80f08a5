/*
 * Ear selector for COM interop calls: fLeft is 0, fRight is 1.
 */
using System.Runtime.InteropServices; 
 


#pragma warning disable 1591


namespace ARK
{
	[TypeIdentifier ("0e75c810-9e96-11d3-b796-00104b6efa25", "ARK.EarConstants")]
	public enum EarConstants : int
	{
		fLeft,
		fRight
	}
}
