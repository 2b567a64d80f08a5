using System;
using System.Linq;

using JALTENIX.App.Types;

namespace ezFIT.Fitting {
    /// <summary>
    /// Class is used to pass the memory side and number to select from/to the procedure performing the memory copying function.
    /// </summary>
    public class MemCopyEventArgs : EventArgs {
        public TSide
                srcSide,
                dstSide;
        public int srcMem,
                dstMem;
        public bool IsCopyAll;

        /// <summary>
        /// Single-memory form: IsCopyAll is false, so srcMem and dstMem name the memories to copy
        /// between.
        /// </summary>
        public MemCopyEventArgs(TSide srcSide, TSide dstSide, int srcMem, int dstMem ) {
            this.srcSide = srcSide;
            this.dstSide = dstSide;

            this.srcMem = srcMem;
            this.dstMem = dstMem;
            this.IsCopyAll = false;
        }

        /// <summary>
        /// Copy-all form: both memory numbers stay at 0, so handlers should test IsCopyAll before
        /// reading srcMem or dstMem.
        /// </summary>
        public MemCopyEventArgs( TSide srcSide, TSide dstSide ) {
            this.srcSide = srcSide;
            this.dstSide = dstSide;

            this.srcMem = 0;
            this.dstMem = 0;
            this.IsCopyAll = true;
        }
    }
}
