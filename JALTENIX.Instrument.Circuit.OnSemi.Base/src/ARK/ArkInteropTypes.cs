/*
 * Declares the managed side of a COM object model for moving memories between a programmer and
 * each ear, and for browsing a library's products, parameters and graphs. No member has a body:
 * each ComImport interface is a view onto a native object, and the runtime routes every call to
 * it, so the order members are declared in fixes the slot each call uses. Objects pass between
 * views as interface pointers: a library yields products, a product yields parameter collections,
 * graphs and memories, and a programmer reads, writes and burns memories per ear. Strings cross as
 * BSTRs and the enums cross as their integer values.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ARK
{


	////// Generic Constants ///////

	public enum EarConstants
	{
		/// <summary>
		/// The members carry the implicit values 0 and 1, and the native side receives those
		/// integers wherever an ear is passed, so reordering or inserting members changes which ear
		/// a call addresses.
		/// </summary>
		fLeft,
		fRight
	}

	/// <summary>
	/// Like the ear enum, this crosses as its integer value, fSDA as 0 and fI2C as 1; SetProtocol
	/// is the only member here that takes it.
	/// </summary>
	public enum CommProtocolConstants
	{
		fSDA,
		fI2C	
	}


	/////// Programmer Interfaces /////////

	//
	// IProgrammer
	//
    [GuidAttribute("1BC285B4-A10E-11D3-B796-00104B6EFA25")]
    [ComImport]
	[DefaultMember("Name")]
    public interface IProgrammer : ISupportsCatalog
    {
		/// <summary>
		/// DispId 0 is the dispatch default member, matching the DefaultMember attribute, so
		/// late-bound callers that use the object as a value get Name back as a BSTR string.
		/// </summary>
		[DispId(0)]
		string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    //
    // II2CProgrammer
    //
    [GuidAttribute("F09E691D-547D-454E-AEC5-3156463518FE")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface II2CProgrammer
    {
        /// <summary>
        /// The interface is declared IUnknown-only, so managed calls go purely by vtable position:
        /// the IsI2CSupported getter takes the first slot after IUnknown's three and SetProtocol
        /// the next, and the DispIds are not used to dispatch these calls.
        /// </summary>
        [DispId(1610678272)]
        bool IsI2CSupported
	    {
            [DispId(1610678272)]
		    [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		    get;}

        /// <summary>
        /// Both arguments go by value as enum integers; for example, choosing I2C for the right ear
        /// sends 1 and 1.
        /// </summary>
        [DispId(1610678273)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetProtocol ([In] EarConstants ear, [In] CommProtocolConstants protocol);
    }



    //
    // IProgrammer2
    //
    [GuidAttribute("CBE6DD81-06E6-4B9D-B7A2-B14FC86A45D6")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProgrammer2 : IProgrammer
    {
        /// <summary>
        /// Name is redeclared with new so that it has its own slot at the start of this interface's
        /// layout, because a derived ComImport interface does not take the inherited member into
        /// its own vtable.
        /// </summary>
        [DispId(0)]
		new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The handle crosses as a 32-bit int rather than IntPtr, so a caller holding an IntPtr
        /// handle has to convert it before the call.
        /// </summary>
        [DispId(1610809347)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Open ([In] int hWnd);
        [DispId(1610809348)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Close ();
        /// <summary>
        /// An omitted forcecontroller is filled in by the C# compiler at the call site, so callers
        /// that leave it out send an empty BSTR.
        /// </summary>
        [DispId(1610809349)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ControllerInfo WhichChip ([In] EarConstants ear, [In, MarshalAs(UnmanagedType.BStr)] string forcecontroller = "");
        /// <summary>
        /// memoryno is a 16-bit short, so memory numbers above 32767 can't be passed;
        /// controllername defaults to an empty string at the call site, as forcecontroller does in
        /// WhichChip.
        /// </summary>
        [DispId(1610809350)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory GetEmpty ([In] EarConstants ear, [In] short memoryno, [In, MarshalAs(UnmanagedType.BStr)] string controllername = "");
        /// <summary>
        /// Returns a new Memory reference from the native side; ReadEx below instead takes the
        /// Memory by reference.
        /// </summary>
        [DispId(1610809353)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory Read ([In] EarConstants ear, [In] short memoryno);
        /// <summary>
        /// The Memory goes across as an interface pointer, so the native side works on the caller's
        /// object rather than on a marshaled copy of its values.
        /// </summary>
        [DispId(1610809354)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Write ([In] EarConstants ear, [In] short memoryno, [In, MarshalAs(UnmanagedType.Interface)] Memory values);
        /// <summary>
        /// verify defaults to false at the call site, so a Burn call that omits it sends false.
        /// </summary>
        [DispId(1610809355)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Burn ([In] EarConstants ear, [In] short memoryno, [In, MarshalAs(UnmanagedType.Interface)] Memory values, [In] bool verify = false);
        /// <summary>
        /// The control memory is passed by reference and filled from the device (from 031's copy).
        /// </summary>
        [DispId(1610874880)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int InitEx ([In] EarConstants ear, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Memory control);
        /// <summary>
        /// Because mem is ref with In and Out, the native side may hand back a different Memory
        /// object, and the caller's variable then refers to whatever came back.
        /// </summary>
        [DispId(1610874881)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReadEx ([In] EarConstants ear, [In] short memoryno, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Memory mem);
        /// <summary>
        /// Takes the same ear and 16-bit memory number as Read and Write and returns nothing.
        /// </summary>
        [DispId(1610874882)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SwitchToMemory ([In] EarConstants ear, [In] short memoryno);
    }





	///////////////////////////////////////////////////////////
	/// Library related interfaces
	///////////////////////////////////////////////////////////

	//
	//  Library
	//
    [GuidAttribute("1BC285B5-A10E-11D3-B796-00104B6EFA25")]
    [ComImport]
    [DefaultMember("Name")]
	public interface ILibrary : ISupportsCatalog
    {
        /// <summary>
        /// Same default-member pattern as IProgrammer: DispId 0 and DefaultMember both point at
        /// Name.
        /// </summary>
        [DispId(0)]	
        string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;}
    }

    //
    // Library2
    //
    [GuidAttribute("BF584D3D-D971-4C2F-9016-6444317E1C54")]
    [ComImport]
    [DefaultMember("Name")]
    public interface ILibrary2 : ILibrary
    {
        [DispId(0)]	new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Returns the IProducts collection declared further down, through which each product is
        /// reached by Count, the VARIANT indexer or foreach.
        /// </summary>
        [DispId(1610809347)]
        IProducts Products {[DispId(1610809347)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    //
    // Product
    //
    [GuidAttribute("E3A98CA2-C38C-11D3-B7A1-00104B6EFA25")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProduct
    {
        /// <summary>
        /// Name and Title only declare getters, so C# callers can read either string but can't
        /// assign it.
        /// </summary>
        [DispId (0)]
        string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610743809)]
        string Title {[DispId(1610743809)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
    }

    
    //
    // Product2
    //
    [GuidAttribute("DD42659B-3ADC-4E35-A1C3-CBE04E85094A")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProduct2 : IProduct
    {
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Each of these getters returns an interface pointer from the native product; nothing on
        /// the managed side caches it, so every read is a fresh call across COM.
        /// </summary>
        [DispId(1610743810)]
        Parameters IntParameters {[DispId(1610743810)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610743811)]
        Parameters ExtParameters {[DispId(1610743811)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Items taken from the collection are typed as IGraph, so calling Prepare or CalcPoint
        /// needs a cast to IGraph2, which makes the runtime query the native object for that
        /// interface.
        /// </summary>
        [DispId(1610743815)]
        IGraphs Graphs {[DispId(1610743815)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;}
        /// <summary>
        /// Type defaults to MemoryConstants.fResistor at the call site, so GetFull() with no
        /// argument asks for that memory type.
        /// </summary>
        [DispId(1610809344)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory GetFull ([In] MemoryConstants Type = MemoryConstants.fResistor);
        /// <summary>
        /// Called by TWolverine; its DispId is not known here, so it has none.
        /// </summary>
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory GetControllerMemoryEx ([In] LocationConstants location, [In] MemoryConstants type, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Memory mem);
        /// <summary>
        /// Unlike GetControllerMemoryEx, the Memory here goes in only, so the caller's reference is
        /// not replaced by the call.
        /// </summary>
        [DispId(1610809346)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetControllerMemoryEx ([In, MarshalAs(UnmanagedType.Interface)] Memory mem);
        [DispId(1610809351)]
        string ParameterMap {[DispId(1610809351)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;}
    }



    //
    // Product With Utilities
    //
    [GuidAttribute("CED60097-1CFB-4717-A39B-985D8B34FB02")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProductWithUtilities : IProduct2
    {
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610874883)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InitScratch ([In] int length);
        /// <summary>
        /// data is a ref System.Array marked In, and n defaults to -1 at the call site when
        /// omitted.
        /// </summary>
        [DispId(1610874886)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory ScratchArrayToMemorySafe ([In] ref System.Array data, [In] int n = -1);
    }


    //
    // ProductWithUtilities2
    //
    [GuidAttribute ("522F7252-B375-488A-8FA3-172BAE65CBFE")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProductWithUtilities2 : IProductWithUtilities
    {
        /// <summary>
        /// IProductWithUtilities2 and 3 add only the redeclared Name, so they differ from their
        /// bases by interface identity alone, which the runtime uses when it casts a native object
        /// to them.
        /// </summary>
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }


    //
    // ProductWithUtilities3
    //
    [GuidAttribute("E0050FDB-F032-4A44-8EDB-D94486483A43")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProductWithUtilities3 : IProductWithUtilities2
    {
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    //
    // ProductWithUtilities4
    //
    [GuidAttribute("42F4AF95-F505-493B-9B35-7656C2556E88")]
    [ComImport]
    [DefaultMember("Name")]
    public interface IProductWithUtilities4 : IProductWithUtilities3
    {
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Redeclared with new and the same DispId as the base InitScratch so the method has a slot
        /// in this interface's own vtable, placed after Name as declared.
        /// </summary>
        [DispId(1610874883)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void InitScratch ([In] int length);
        /// <summary>
        /// data is an out parameter, so whatever array reference the caller held is replaced by the
        /// one the native side returns.
        /// </summary>
        [DispId(1610874887)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MemoryToScratchArraySafe ([In, MarshalAs(UnmanagedType.Interface)] Memory mem, [In] int Max, out System.Array data);
    }


	/////// Products Collection /////// 

	// Products Collection
	//
	[GuidAttribute("E3A98CA5-C38C-11D3-B7A1-00104B6EFA25")]
	[ComImport]
    public interface IProducts : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count and the indexer are read-only; foreach over the collection goes through the
        /// inherited IEnumerable.GetEnumerator rather than through these members.
        /// </summary>
        [DispId(1610743808)]
        int Count { [DispId(1610743808)]
		    [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		    get;}

        /// <summary>
        /// MarshalAs Struct sends the index as a VARIANT, so a boxed int arrives as an integer
        /// variant and a string as a BSTR variant; which kinds the native collection accepts isn't
        /// set by this declaration.
        /// </summary>
        [DispId (0)]
        IProduct this[[MarshalAs(UnmanagedType.Struct)] in object index] {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;}
    }


	/////// Memory Collection /////// 

	//
	// Memory
	//
	[GuidAttribute("050EF674-A348-11D3-B796-00104B6EFA25")]
	[ComImport]
	[DefaultMember("Parameters")]
    public interface IMemory
    {
        /// <summary>
        /// The default member is Parameters, so late-bound callers that use a Memory object as a
        /// value reach its Parameters collection.
        /// </summary>
        [DispId (0)]
        Parameters Parameters {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Type reports the memory kind in MemoryConstants, the same enum that GetFull and
        /// GetControllerMemoryEx take as input.
        /// </summary>
        [DispId(1610743810)]
        MemoryConstants Type {[DispId(1610743810)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

	// IMemory2
	//
	[GuidAttribute("399D7C4A-70A6-4135-975A-CD70BD3A2BD2")]
	[ComImport]
	[DefaultMember("Parameters")]
	public interface IMemory2 : IMemory
    {
        [DispId(0)]
        new Parameters Parameters {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// includerequests defaults to false at the call site, and the result comes back as an
        /// interface pointer.
        /// </summary>
        [DispId(1610809345)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Memory Copy ([In] bool includerequests = false);
    }


	/////// Parameters ///////

	//
	// Parameter
	//
	[GuidAttribute("6440962D-A36A-11D3-B796-00104B6EFA25")]
	[ComImport]
	[DefaultMember("Value")]
    public interface IParameter
    {
        /// <summary>
        /// Value is the default member and the only property with a setter in the parameter
        /// interfaces; assigning it calls across COM with the new int.
        /// </summary>
        [DispId(0)]
        int Value
        {
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set;
        }
    }

	//
	// Parameter2
	//
	[GuidAttribute("2C355FFA-B9BE-4167-82DC-D970A0FDAFF2")]
	[ComImport]
	[DefaultMember("Value")]
    public interface IParameter2 : IParameter
    {
        [DispId(0)]
        new int Value
        {
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set;
        }
        /// <summary>
        /// Min, Max and DefaultValue are read-only values from the native parameter; nothing on the
        /// managed side checks a Value against them before a set.
        /// </summary>
        [DispId(1610743812)]
        int Min {[DispId(1610743812)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(1610743813)]
        int Max {[DispId(1610743813)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(1610809344)]
        int DefaultValue {[DispId(1610809344)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

	//
	// Parameter3
	//
	[GuidAttribute("1777717E-C82B-4338-BC8C-8E5666ED6512")]
	[ComImport]
	[DefaultMember("Value")]
    public interface IParameter3 : IParameter2
    {
        /// <summary>
        /// Declaration order sets this interface's vtable layout, so Type has to stay ahead of the
        /// redeclared Value, Min and Max for calls to reach the right slots.
        /// </summary>
        [DispId(1610743809)]
        ParameterConstants Type {[DispId(1610743809)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(0)]
        new int Value
        {
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
            [DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set;
        }
        [DispId(1610743812)]
        new int Min {[DispId(1610743812)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(1610743813)]
        new int Max {[DispId(1610743813)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// List and TextList return further interface pointers, while Units crosses as a BSTR.
        /// </summary>
        [DispId(1610743814)]
        IValueList List {[DispId(1610743814)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610743815)]
        string Units {[DispId(1610743815)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610809344)]
        new int DefaultValue {[DispId(1610809344)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(1610809348)]
        ITextList TextList {[DispId(1610809348)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }


	/////// Graph Collection ///////

	//
	// Graph
	//
	[GuidAttribute("E3A98CA3-C38C-11D3-B7A1-00104B6EFA25")]
	[ComImport]
	[DefaultMember("Name")]
    public interface IGraph
    {
        [DispId(0)]
        string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

	// Graph2
	//
	[GuidAttribute("40070146-99DB-49CB-BD33-F243F3743016")]
	[ComImport]
	[DefaultMember("Name")]
    public interface IGraph2 : IGraph
    {
        [DispId(0)]
        new string Name {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Prepare takes no arguments and returns nothing; CalcPoint returns a double computed on
        /// the native side from inputlevel, freq and chan.
        /// </summary>
        [DispId(1610743813)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Prepare ();
        /// <summary>
        /// chan defaults to 0 at the call site, so a two-argument CalcPoint call sends chan as 0.
        /// </summary>
        [DispId(1610743814)]
        [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double CalcPoint ([In] double inputlevel, [In] double freq, [In] int chan = 0);
    }

	// Graphs - a collection of graphs
	//
	[GuidAttribute("E3A98CA4-C38C-11D3-B7A1-00104B6EFA25")]
	[ComImport]
    public interface IGraphs : System.Collections.IEnumerable
    {
        /// <summary>
        /// Indexed the same way as IProducts, with a VARIANT index; items come back typed as
        /// IGraph.
        /// </summary>
        [DispId(0)]
        IGraph this [[MarshalAs(UnmanagedType.Struct)] in object index] {[DispId(0)] [MethodImplAttribute (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
