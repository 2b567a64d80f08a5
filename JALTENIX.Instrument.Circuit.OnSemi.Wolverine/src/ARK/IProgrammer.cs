/*
 * Declares an embedded COM programmer interface whose default member, the read-only Name at
 * dispatch id 0, comes back as a BSTR string.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 
 


#pragma warning disable 1591


namespace ARK
{
	[ComImport, Guid ("1BC285B4-A10E-11D3-B796-00104B6EFA25"), DefaultMember ("Name"), TypeIdentifier]
	public interface IProgrammer : ISupportsCatalog
	{
		[DispId (0)]
		string Name
		{
			[DispId (0), MethodImpl (MethodImplOptions.InternalCall)]
			[return: MarshalAs (UnmanagedType.BStr)]
			get;
		}
	}
}
