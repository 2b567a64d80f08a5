using System;

using JALTENIX.App.Types;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Solutions
{
    /// <summary>
    /// Carries the side, the index of the adjustment in the selected issue and its type from
    /// ucSolutionsAdjustments (apply or undo a step) to its host.
    /// </summary>
    public class SolutionsAdjustmentEventArgs : EventArgs
    {
        public TSide Side { get; private set; }
        public int AdjustmentIndex { get; private set; }
        public TSolutionAdjustmentType AdjustmentType { get; private set; }

        public SolutionsAdjustmentEventArgs(TSide aSide, int anAdjustmentIndex, TSolutionAdjustmentType anAdjustmentType)
        {
            Side = aSide;
            AdjustmentIndex = anAdjustmentIndex;
            AdjustmentType = anAdjustmentType;
        }
    }
}
