/*
 * Extends the programmer interface with per-ear calls. Name is declared again at dispatch id 0.
 * InitEx and ReadEx take a Memory interface by ref, so the callee can hand back a different object
 * in the caller's variable.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 
 


#pragma warning disable 1591


namespace ARK
{
	[ComImport, Guid ("CBE6DD81-06E6-4B9D-B7A2-B14FC86A45D6"), DefaultMember ("Name"), TypeIdentifier]
	public interface IProgrammer2 : IProgrammer
	{
		[DispId (0)]
		string Name
		{
			[DispId (0), MethodImpl (MethodImplOptions.InternalCall)]
			[return: MarshalAs (UnmanagedType.BStr)]
			get;
		}

		[DispId(0x60040000), MethodImpl(MethodImplOptions.InternalCall)]
		int  InitEx([In] EarConstants ear, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Memory control);
		/// <summary>
		/// memoryno is a 16-bit short, so the values that can be passed here run from -32768 to
		/// 32767.
		/// </summary>
		[DispId(0x60040001), MethodImpl(MethodImplOptions.InternalCall)]
		void ReadEx([In] EarConstants ear, [In] short memoryno, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Memory mem);
	}
}
