/*
 * Wraps a COM collection of doubles, read through Count, the indexer or foreach, with each item
 * marshaled as an 8-byte real.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ARK
{
	[Guid("197F8739-2329-4004-B80E-55435CED9095")]
	[ComImport]
	public interface IValueList : IEnumerable
	{
		[DispId(1610743810)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] [DispId(1610743810)] get; }
		/// <summary>
		/// The index is passed as a 32-bit integer.
		/// </summary>
		[DispId(0)]
		double this[[MarshalAs(UnmanagedType.I4)] [In] int index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.R8)] [DispId(0)] get; }
	}
}
