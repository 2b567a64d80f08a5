/*
 * Wraps a COM collection of strings so .NET code can read its Count, fetch items by index, or walk
 * them with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ARK
{
	[Guid("64409629-A36A-11D3-B796-00104B6EFA25")]
	[ComImport]
	public interface ITextList : IEnumerable
	{
		[DispId(1610743810)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] [DispId(1610743810)] get; }
		/// <summary>
		/// DispId 0 makes this indexer the collection's default member, with each item returned as
		/// a BSTR.
		/// </summary>
		[DispId(0)]
		string this[[MarshalAs(UnmanagedType.I4)] [In] int index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] get; }
	}
}
