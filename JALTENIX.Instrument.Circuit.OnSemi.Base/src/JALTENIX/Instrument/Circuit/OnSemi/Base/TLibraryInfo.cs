/*
 * Holds descriptive and identifying data for one library and offers a list of such records that
 * can be looked up by position, library ID or product ID, returning null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Instrument.Circuit.OnSemi.Base
{
    public class TLibraryInfo:System.ICloneable
    {
        public string LibraryName { get; set; }
        public string Password { get; set; }
        public string Controller { get; set; }
        public UInt16 HybridID { get; set; }
        public UInt16 LibraryID { get; set; }
        public TProductID ProductID { get; set; }
        public TCircuitID CircuitID { get; set; }
        public UInt16 ManID { get; set; }
        public UInt16 BrandID { get; set; }
        public UInt16 ControllerVersion { get; set; }
        /// <summary>
        /// MemberwiseClone gives a shallow copy, so any reference-typed members are shared with the
        /// original.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }  
    }

    public class TLibraryInfoList : List<TLibraryInfo>
    {
        public new TLibraryInfo this[int Index]
        {
            get
            {
                // An index at or past Count yields null instead of throwing, but a negative index
                // still reaches base and throws.
                if (Index >= this.Count)
                    return null;
                else
                    return base[Index];
            }
        }

        /// <summary>
        /// An int argument such as list[5] binds to the position indexer, so a library lookup needs
        /// a UInt16, as in list[(UInt16)5].
        /// </summary>
        public TLibraryInfo this[UInt16 aLibraryID]
        {
            // SingleOrDefault gives null when no entry matches and throws when two entries share
            // the ID.
            get { return this.Where(n => n.LibraryID == aLibraryID).SingleOrDefault(); }
        }

        public TLibraryInfo this[TProductID aProductID]
        {
            get { return this.Where(n => n.ProductID == aProductID).SingleOrDefault(); }
        }
    }
}
