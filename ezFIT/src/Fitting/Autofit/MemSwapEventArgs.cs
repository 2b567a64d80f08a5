/*
 * Event data holding a side and two integer Mem values, copied by the constructor into public
 * fields that handlers read directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Localization;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Autofit
{
    public class MemSwapEventArgs : EventArgs
    {
        public TSide Side;
        /// <summary>
        /// Stored in the order passed, with no check or reordering, so equal or negative values are
        /// kept.
        /// </summary>
        public int MemA;
        public int MemB;

        /// <summary>
        /// MemSwapEventArgs.
        /// </summary>
        /// <param name="aSide">What Side</param>
        /// <param name="aMemA">First Mem</param>
        /// <param name="aMemB">Second Mem</param>
        public MemSwapEventArgs(TSide aSide, int aMemA, int aMemB)
        {
            Side = aSide;
            MemA = aMemA;
            MemB = aMemB;
        }
    }
}
