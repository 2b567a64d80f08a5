/*
 * Adds a per-ear Mute call that takes an IProgrammer2 to a COM product interface that inherits
 * from IVentureProduct8.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 
 


#pragma warning disable 1591


namespace ARK
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("385416A5-6DAA-4D18-89BF-27E3F283599F")]
	public interface IVentureProduct9 : IVentureProduct8
	{
		/// <summary>
		/// The interface is IUnknown-based, so calls bind through the vtable and this DispId plays
		/// no part in them.
		/// </summary>
		[DispId(0x60010000), MethodImpl(MethodImplOptions.InternalCall)]
		void Mute([In, MarshalAs(UnmanagedType.Interface)] IProgrammer2 prg, [In] EarConstants ear, [In] bool enablemute);
	}
}
