// Stand-in for types of the ARK type library (ARK.dll, the COM server of the chip vendor's
// programming library, type library 0e75c810-9e96-11d3-b796-00104b6efa25) that the interop files
// of 023 and 031 name but do not declare. There is no COM here: these are plain managed interfaces
// with only the members the project calls, implemented by the stand-in in ArkStandIn.cs.
using System;

namespace ARK
{
    /// <summary>
    /// Base of IProgrammer and ILibrary; none of its members is called.
    /// </summary>
    public interface ISupportsCatalog
    {
    }

    /// <summary>
    /// Base of IVentureProduct9; none of its members is called.
    /// </summary>
    public interface IVentureProduct8
    {
    }

    /// <summary>
    /// The ARK core object: opens a library and a programmer by name.
    /// </summary>
    public interface Core2
    {
        ILibrary2 OpenLibrary(string name, string password);
        IProgrammer2 GetProgrammer(string name);
    }

    /// <summary>
    /// A memory image of a chip: an audio (resistor), control or scratch memory.
    /// </summary>
    public interface Memory : IMemory2
    {
    }

    /// <summary>
    /// A collection of parameters, by parameter name.
    /// </summary>
    public interface Parameters
    {
        IParameter3 this[string name] { get; }
    }

    /// <summary>
    /// What WhichChip reports of the chip found on the programmer.
    /// </summary>
    public interface ControllerInfo
    {
        string Name { get; }
        short MemoryCount { get; }
    }
}
