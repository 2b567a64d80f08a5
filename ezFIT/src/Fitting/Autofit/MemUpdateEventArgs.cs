/*
 * Event data describing one Mem on a side, with current and previous environment strings and two
 * flags; the constructor copies every argument into public mutable fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Localization;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Autofit
{
    public class MemUpdateEventArgs : EventArgs
    {
        public TSide Side;
        public int Mem;
        /// <summary>
        /// Both environment strings hold the empty string rather than null when the caller omits
        /// them.
        /// </summary>
        public string Environment;
        public string EnvironmentPrevious;
        /// <summary>
        /// HighlightMemory and IsGlobalOperation default to false, so callers passing only side and
        /// Mem get neither flag set.
        /// </summary>
        public bool HighlightMemory;
        public bool IsGlobalOperation;

        /// <summary>
        /// MemUpdateEventArgs.
        /// </summary>
        /// <param name="aSide">What Side</param>
        /// <param name="aMem">Which Mem</param>
        /// <param name="anEnvironment">Which Environment</param>
        public MemUpdateEventArgs(TSide aSide, int aMem, string anEnvironment = "", string anEnvironmentPrevious = "", bool MustHighlightMemory = false, bool IsPartOfGlobalOperation = false)
        {
            Side = aSide;
            Mem = aMem;
            Environment = anEnvironment;
            EnvironmentPrevious = anEnvironmentPrevious;
            HighlightMemory = MustHighlightMemory;
            IsGlobalOperation = IsPartOfGlobalOperation;
        }
    }
}
