using System.Runtime.InteropServices;

namespace ARK
{
	/// <summary>
	/// Implicit values 0 to 4 follow declaration order, which the component relies on.
	/// </summary>
	[TypeIdentifier("0e75c810-9e96-11d3-b796-00104b6efa25", "ARK.ParameterConstants")]
	public enum ParameterConstants
	{
		fSingleBit,
		fList,
		fData,
		fTextList,
		fDiscrete
	}
}
