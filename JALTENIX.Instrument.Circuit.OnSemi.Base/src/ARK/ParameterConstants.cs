/*
 * Enumerates five parameter kinds, numbered 0 to 4 in declared order.
 */
using System.Runtime.InteropServices;

namespace ARK
{
	public enum ParameterConstants
	{
		fSingleBit,
		fList,
		fData,
		fTextList,
		fDiscrete
	}
}
