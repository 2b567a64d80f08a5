// Stand-in for the ARK COM library (ARK.dll, class 4689781D-6EFD-41BC-950B-E6983890FA5C), the
// chip vendor's programming library. There is no COM here: this is its own assembly (ARK.dll),
// put beside the tests, and TOnSemiBase.InitArkLibrary creates its ArkCore by name where no COM
// class is registered for ARK. It implements only the members
// the project calls and holds everything in memory: a library holds one product, whose audio and
// control parameters take the memories given to it; each ear has one chip, kept for the life of
// the process, with five audio memories (0..4; those before FirstAudioMemory are storage memories),
// the control memory (5) and the scratch memory (-1).
// A parameter named for the first time is created with the range 0..63 and its factory value
// (FactoryValues: the chip is a Wolverine, hybrid 36, with library 51) or 0. A library opens with
// any password.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ARK
{
    /// <summary>
    /// The core: opens libraries and programmers.
    /// </summary>
    public class ArkCore : Core2
    {
        public ILibrary2 OpenLibrary(string name, string password) { return new ArkLibrary(name); }
        public IProgrammer2 GetProgrammer(string name) { return new ArkProgrammer(name); }
    }

    /// <summary>
    /// A library with one product; it is its own products collection.
    /// </summary>
    public class ArkLibrary : ILibrary2, IProducts
    {
        private readonly ArkProduct m_Product;
        public ArkLibrary(string name) { Name = name; m_Product = new ArkProduct(name); }
        public string Name { get; private set; }
        public IProducts Products { get { return this; } }
        public int Count { get { return 1; } }
        public IProduct this[in object index] { get { return m_Product; } }
        public IEnumerator GetEnumerator() { yield return m_Product; }
    }

    /// <summary>
    /// A product: its current audio (Int) and control (Ext) parameters, and the scratch memory
    /// conversions.
    /// </summary>
    public class ArkProduct : IProductWithUtilities4, IVentureProduct9
    {
        private readonly ArkParameters m_Audio = new ArkParameters();
        private readonly ArkParameters m_Control = new ArkParameters();
        public ArkProduct(string name) { Name = name; }
        public string Name { get; private set; }
        public string Title { get { return Name; } }
        public Parameters IntParameters { get { return m_Audio; } }
        public Parameters ExtParameters { get { return m_Control; } }
        public IGraphs Graphs { get { return null; } }
        public string ParameterMap { get { return Name; } }
        public Memory GetFull(MemoryConstants Type) { return new ArkMemory(Type); }
        public void SetControllerMemoryEx(Memory mem) { ((ArkMemory)mem).Values.CopyTo(Of(mem.Type)); }
        public Memory GetControllerMemoryEx(LocationConstants location, MemoryConstants type, ref Memory mem)
        {
            if (mem == null)
                mem = new ArkMemory(type);
            Of(type).CopyTo(((ArkMemory)mem).Values);
            return mem;
        }
        public void InitScratch(int length) { }
        public Memory ScratchArrayToMemorySafe(ref Array data, int n = -1)
        {
            ArkMemory mem = new ArkMemory(MemoryConstants.fScratch);
            for (int i = 0; i < data.Length; i++)
                mem.Values[i.ToString()].Value = Convert.ToByte(data.GetValue(i));
            return mem;
        }
        public void MemoryToScratchArraySafe(Memory mem, int Max, out Array data)
        {
            byte[] bytes = new byte[Max];
            for (int i = 0; i < Max; i++)
                bytes[i] = (byte)mem.Parameters[i.ToString()].Value;
            data = bytes;
        }
        public void Mute(IProgrammer2 prg, EarConstants ear, bool enablemute) { ArkChip.Of(ear).Muted = enablemute; }
        private ArkParameters Of(MemoryConstants type) { return type == MemoryConstants.fControl ? m_Control : m_Audio; }
    }

    /// <summary>
    /// A programmer: reads and burns the memories of the chip of each ear.
    /// </summary>
    public class ArkProgrammer : IProgrammer2, II2CProgrammer
    {
        public ArkProgrammer(string name) { Name = name; }
        public string Name { get; private set; }
        public bool IsI2CSupported { get { return true; } }
        public void SetProtocol(EarConstants ear, CommProtocolConstants protocol) { }
        public void Open(int hWnd) { }
        public void Close() { }
        public ControllerInfo WhichChip(EarConstants ear, string forcecontroller = "") { return ArkChip.Of(ear); }
        public Memory GetEmpty(EarConstants ear, short memoryno, string controllername = "") { return new ArkMemory(ArkChip.TypeOf(memoryno)); }
        public Memory Read(EarConstants ear, short memoryno) { return ArkChip.Of(ear).Eeprom(memoryno).Copy(); }
        /// <summary>
        /// RAM is not kept: nothing reads it back.
        /// </summary>
        public void Write(EarConstants ear, short memoryno, Memory values) { }
        public void Burn(EarConstants ear, short memoryno, Memory values, bool verify = false) { ArkChip.Of(ear).Burn(memoryno, values); }
        public void ReadEx(EarConstants ear, short memoryno, ref Memory mem) { ArkChip.Of(ear).Eeprom(memoryno).Values.CopyTo(((ArkMemory)mem).Values); }
        public void SwitchToMemory(EarConstants ear, short memoryno) { ArkChip.Of(ear).ActiveMemory = memoryno; }
        public int InitEx(EarConstants ear, ref Memory control)
        {
            ReadEx(ear, ArkChip.ControlMemory, ref control);
            return 0;
        }
    }

    /// <summary>
    /// The chip of one ear: its burnt memories by number, its active memory and mute state.
    /// </summary>
    public class ArkChip : ControllerInfo
    {
        public const short ControlMemory = 5;
        /// <summary>
        /// The memories before it are storage memories; a test that sets it puts back 0.
        /// </summary>
        public static short FirstAudioMemory = 0;
        private static readonly ArkChip[] s_Chips = { new ArkChip(), new ArkChip() };
        private readonly Dictionary<short, ArkMemory> m_Eeprom = new Dictionary<short, ArkMemory>();
        public static ArkChip Of(EarConstants ear) { return s_Chips[(int)ear]; }
        public static MemoryConstants TypeOf(short memoryno)
        {
            return memoryno < 0 ? MemoryConstants.fScratch : memoryno == ControlMemory ? MemoryConstants.fControl : memoryno < FirstAudioMemory ? MemoryConstants.fStorage : MemoryConstants.fResistor;
        }
        public string Name { get { return "Wolverine"; } }
        public short MemoryCount { get { return ControlMemory + 1; } }
        public short ActiveMemory { get; set; }
        public bool Muted { get; set; }
        public ArkMemory Eeprom(short memoryno)
        {
            ArkMemory mem;
            if (!m_Eeprom.TryGetValue(memoryno, out mem))
                m_Eeprom[memoryno] = mem = new ArkMemory(TypeOf(memoryno));
            return mem;
        }
        public void Burn(short memoryno, Memory values) { m_Eeprom[memoryno] = (ArkMemory)values.Copy(); }
    }

    /// <summary>
    /// A memory image: its type and parameter values.
    /// </summary>
    public class ArkMemory : Memory
    {
        public readonly ArkParameters Values = new ArkParameters();
        public ArkMemory(MemoryConstants type) { Type = type; }
        public Parameters Parameters { get { return Values; } }
        public MemoryConstants Type { get; private set; }
        public Memory Copy(bool includerequests = false)
        {
            ArkMemory copy = new ArkMemory(Type);
            Values.CopyTo(copy.Values);
            return copy;
        }
    }

    /// <summary>
    /// Parameters by name; a name asked for the first time is created.
    /// </summary>
    public class ArkParameters : Parameters
    {
        /// <summary>
        /// The values the chip leaves the factory with: its hybrid, library, manufacturer and
        /// firmware IDs, and every memory marked valid.
        /// </summary>
        private static readonly Dictionary<string, int> FactoryValues = new Dictionary<string, int>
        {
            { "HybridID", 36 }, { "LibraryID", 51 }, { "ManID", 14 }, { "Firmware", 1 }, { "MemValid", 1 }
        };
        private readonly Dictionary<string, ArkParameter> m_Items = new Dictionary<string, ArkParameter>();
        public IParameter3 this[string name]
        {
            get
            {
                ArkParameter param;
                if (!m_Items.TryGetValue(name, out param))
                {
                    int value;
                    FactoryValues.TryGetValue(name, out value);
                    m_Items[name] = param = new ArkParameter(value);
                }
                return param;
            }
        }
        public void CopyTo(ArkParameters target)
        {
            foreach (KeyValuePair<string, ArkParameter> item in m_Items)
                target[item.Key].Value = item.Value.Value;
        }
    }

    /// <summary>
    /// A list parameter of range 0..63 with no value or text list of its own.
    /// </summary>
    public class ArkParameter : IParameter3
    {
        public ArkParameter(int value) { Value = DefaultValue = value; }
        public ParameterConstants Type { get { return ParameterConstants.fList; } }
        public int Value { get; set; }
        public int Min { get { return 0; } }
        public int Max { get { return 63; } }
        public int DefaultValue { get; private set; }
        public string Units { get { return ""; } }
        public IValueList List { get { return ArkEmptyList.Instance; } }
        public ITextList TextList { get { return ArkEmptyList.Instance; } }
    }

    /// <summary>
    /// An empty value and text list.
    /// </summary>
    public class ArkEmptyList : IValueList, ITextList
    {
        public static readonly ArkEmptyList Instance = new ArkEmptyList();
        public int Count { get { return 0; } }
        double IValueList.this[int index] { get { throw new ArgumentOutOfRangeException("index"); } }
        string ITextList.this[int index] { get { throw new ArgumentOutOfRangeException("index"); } }
        public IEnumerator GetEnumerator() { yield break; }
    }
}
