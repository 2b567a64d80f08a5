/*
 * Holds the data behind a fitting-solution view: a category with a description, an issue that owns
 * a list of adjustments, and per-adjustment step counters that are turned into colored step
 * markers. An issue builds its adjustment list from its category, issue index, product
 * specification and instrument style. It tracks the selected adjustment by index. It can push a
 * pair of current memory numbers into every adjustment, or reset all of them. Each adjustment
 * counts applied steps per side and per memory slot, keeps them between zero and its total step
 * count, and recomputes one brush per step whenever its status is read. Every setter raises
 * PropertyChanged so bound views refresh.
 */
namespace JALTENIX.Fitting
{

    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Media;
    using JALTENIX.App.Logging;
    using JALTENIX.App.Types;
    using JALTENIX.Products.Specifications;
    #endregion

    /// <summary>
    /// This class represents a solution category
    /// </summary>
    public class TFittingSolutionCategory : INotifyPropertyChanged
    {       
        private TFittingSolutionCategoryType _Category = TFittingSolutionCategoryType.Feedback;
        private string _Description = null;

        /// <summary>
        /// The categoria of this class instance
        /// </summary>
        public TFittingSolutionCategoryType Category
        {
            get { return _Category; }
            set { _Category = value; OnPropertyChanged("Category"); }
        }

        /// <summary>
        /// The description of the category
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; OnPropertyChanged("Description"); }
        }

        /// <summary>
        /// Property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged(string name)
        {
            // The event is copied to a local before the null check, so a handler removed between
            // the check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// This class represents a fitting solution issue
    /// </summary>
    public class TFittingSolutionIssue : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor overwrites both of these defaults.
        /// </summary>
        private TFittingSolutionCategoryType _Category = TFittingSolutionCategoryType.Other;
        private string _Description = "";
        private TFittingSolutionAdjustmentList _Adjustments;
        /// <summary>
        /// -1 means no adjustment is selected; SelectedAdjustment relies on that value to return
        /// null.
        /// </summary>
        private int _SelectedAdjustmentIndex = -1;

        /// <summary>
        /// The category of this issue
        /// </summary>
        public TFittingSolutionCategoryType Category
        {
            get { return _Category; }
            set { _Category = value; OnPropertyChanged("Category"); }
        }

        /// <summary>
        /// The description of the issue
        /// </summary>
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value; 
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// List of solution adjustments
        /// </summary>
        public TFittingSolutionAdjustmentList Adjustments
        {
            get { return _Adjustments; }
            set
            {
                _Adjustments = value; 
                OnPropertyChanged("Adjustments");
            }
        }

        /// <summary>
        /// The selected adjustment
        /// </summary>
        public int SelectedAdjustmentIndex
        {
            get { return _SelectedAdjustmentIndex; }
            set
            {
                _SelectedAdjustmentIndex = value;
                OnPropertyChanged("SelectedAdjustmentIndex");
                // SelectedAdjustment is computed from the index and has no setter, so its change
                // is announced here. The new index is not range-checked.
                OnPropertyChanged("SelectedAdjustment");
            }
        }

        /// <summary>
        /// Returns null if no selection exists
        /// </summary>
        public TFittingSolutionAdjustment SelectedAdjustment
        {
            get
            {
                // Any index above -1 goes straight to the list indexer, so an index past the end
                // or a null list throws instead of returning null. Values below -1 also return
                // null.
                if (SelectedAdjustmentIndex > -1)
                {
                    return _Adjustments[SelectedAdjustmentIndex];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// TFittingSolutionIssue constructor
        /// </summary>
        public TFittingSolutionIssue(TFittingSolutionCategoryType aSolutionCategory, string aDescription, int anIssueIndex, TProductSpecification aProductSpecs, TInstrumentStyle aStyle)
        {
            _Category      = aSolutionCategory;
            _Description   = aDescription;
            // The adjustment list is built from the same category plus the issue index,
            // specification and style. The issue itself keeps only the category and the
            // description.
            _Adjustments   = new TFittingSolutionAdjustmentList(aSolutionCategory, anIssueIndex, aProductSpecs, aStyle);
        }

        /// <summary>
        /// Reads items 0 and 1 of CurMems, so the collection needs at least two entries. Each
        /// adjustment's existing collection gets the two values, then SetCurrentMem makes that
        /// adjustment hold CurMems itself. After the loop, every adjustment shares the caller's
        /// collection, and later item changes in it are seen by all of them.
        /// </summary>
        public void SetCurrentMem(ObservableCollection<int> CurMems)
        {
            foreach (TFittingSolutionAdjustment Adjustment in Adjustments)
            {
                Adjustment.CurrentMem[0] = CurMems[0];
                Adjustment.CurrentMem[1] = CurMems[1];
                Adjustment.SetCurrentMem(CurMems);
            }

            // Notifies the issue's own listeners once, after every adjustment has raised its own
            // notifications.
            OnPropertyChanged("Adjustments");
        }

        /// <summary>
        /// Reset all the adjustments.
        /// </summary>
        public bool ResetAdjustments()
        {
            // The result only reports whether the list had any adjustment: it stays false for an
            // empty list and becomes true on the first item. A null list throws when enumerated.
            bool vResult = false;

            foreach (TFittingSolutionAdjustment vAdjustment in _Adjustments)
            {
                vAdjustment.Reset();
                vResult = true;
            }

            return vResult;
        }

        /// <summary>
        /// Clears all five memory slots of one side in each adjustment; the return value follows
        /// the same rule as the overload above.
        /// </summary>
        public bool ResetAdjustments(TSide aSide)
        {
            bool vResult = false;

            foreach (TFittingSolutionAdjustment vAdjustment in _Adjustments)
            {
                vAdjustment.Reset(aSide);
                vResult = true;
            }

            return vResult;
        }

        /// <summary>
        /// Clears one side's counter for a single memory slot in each adjustment, so aCurrentMem
        /// must be 0 to 4.
        /// </summary>
        public bool ResetAdjustments(TSide aSide, int aCurrentMem)
        {
            bool vResult = false;

            foreach (TFittingSolutionAdjustment vAdjustment in _Adjustments)
            {
                vAdjustment.Reset(aSide, aCurrentMem);
                vResult = true;
            }

            return vResult;
        }

    }

    /// <summary>
    /// This class represents a fitting solution adjustment
    /// </summary>
    public class TFittingSolutionAdjustment : INotifyPropertyChanged
    {
        #region event notifier

        /// <summary>
        /// Property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed
        /// </summary>
        /// <param name="name"></param>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        private string                                    _Description    = "";
        private int                                       _TotalSteps      = 1;
        /// <summary>
        /// Applied-step counters indexed as [side][memory]: two sides with five memory slots each,
        /// all starting at zero.
        /// </summary>
        private int[][]                                   _TotalStepsApplied  = new int[][] { new int[5], new int[5] };
        private List<TSolutionParamToAdjust>              _ParamToAdjust   = new List<TSolutionParamToAdjust>();
        /// <summary>
        /// Per-step brushes exposed to bindings. The list stays empty until TotalSteps is set,
        /// because only that setter fills it.
        /// </summary>
        private ObservableCollection<Brush>               _StepsStatus     = new ObservableCollection<Brush>();
        /// <summary>
        /// Current memory slot per side; IsAllStepsApplied pairs item 0 with the left side and item
        /// 1 with the right. Both start at slot 0.
        /// </summary>
        private ObservableCollection<int>                 _CurrentMem      = new ObservableCollection<int>() { 0, 0 };

        public string Description
        {
            get { return _Description; }
            set { _Description = value; OnPropertyChanged("Description"); }
        }

        public int TotalSteps
        {
            get { return _TotalSteps; }
            // Setting the total resets the status list to three transparent entries before the
            // change is announced, so StepsStatus readers get freshly computed brushes.
            set { _TotalSteps = value; InitializeStepsStatus(); OnPropertyChanged("TotalSteps"); OnPropertyChanged("StepsStatus"); }
        }

        public int[][] TotalStepsApplied
        {
            get          { return _TotalStepsApplied; }
            // Resets and the debug log walk sides 0 to 1 and memories 0 to 4, so a replacement
            // array needs that shape.
            set          { _TotalStepsApplied        = value; OnPropertyChanged("TotalStepsApplied"); OnPropertyChanged("StepsStatus"); }
        }

        public bool[] IsAllStepsApplied
        {
            // Builds a new two-item array on each read. Item 0 tells whether the left side has
            // applied every step in its current memory, and item 1 does the same for the right.
            // For TotalSteps 3, with left at 3 and right at 1, it yields {true, false}.
            get { return new bool[]{(TotalSteps == TotalStepsApplied[(int)TSide.Left][CurrentMem[0]]), (TotalSteps == TotalStepsApplied[(int)TSide.Right][CurrentMem[1]])}; }
        }

        public bool IsAllStepsAppliedBinaural
        {
            // True only when both sides have reached TotalSteps in their own current memory slots.
            get { return (TotalSteps == TotalStepsApplied[(int)TSide.Left][CurrentMem[0]]) &&
                         (TotalSteps == TotalStepsApplied[(int)TSide.Right][CurrentMem[1]]);
                }
        }

        public List<TSolutionParamToAdjust> ParamToAdjust
        {
            get          { return _ParamToAdjust; }
            set          { _ParamToAdjust = value; OnPropertyChanged("ParamToAdjust"); }
        }

        public ObservableCollection<Brush> StepsStatus
        {
            // Each read recomputes the brushes through GetStepsStatus, which updates and returns
            // the same collection instance rather than a new one.
            get { return GetStepsStatus(); }

        }

        public ObservableCollection<int> CurrentMem
        {
            get {return _CurrentMem;}
            set { SetCurrentMem(value);}
        }

        public void SetCurrentMem(ObservableCollection<int> CurMems)
        {
            // A null argument keeps the current collection, but all three notifications still
            // fire.
            if (CurMems != null)
            {
                _CurrentMem = CurMems;
            }

            OnPropertyChanged("CurrentMem");
            // Applied counts and step brushes both depend on the current memory slots, so those
            // properties are announced as well.
            OnPropertyChanged("TotalStepsApplied");
            OnPropertyChanged("StepsStatus");
        }

        /// <summary>
        /// Initializes the _StepsStatus collection with three transparent entries
        /// </summary>
        private void InitializeStepsStatus()
        {
            // Always three entries regardless of TotalSteps; GetStepsStatus only paints steps that
            // fit in this list.
            _StepsStatus.Clear();
            for (int i = 0; i < 3; i++)
            {
                _StepsStatus.Add(Brushes.Transparent);
            }
        }

        /// <summary>
        /// Indicates the steps already applied
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Brush> GetStepsStatus()
        {
            // Reads the counters for the memory slot currently selected on each side; rows 0 and 1
            // of the counter array are read as left and right.
            int vLeftCurMem  = CurrentMem[0];
            int vRightCurMem = CurrentMem[1];

            for (int vStep = 1; vStep <= _TotalSteps; vStep++)
            {
                // Steps beyond the list's count are skipped, so with TotalSteps 5 only steps 1 to
                // 3 get a brush.
                if (vStep <= _StepsStatus.Count)
                {
                    // Each step is colored by which sides have reached it. Neither side gives
                    // transparent, both sides give the two-color gradient, left only gives
                    // SteelBlue and right only gives Crimson. With TotalSteps 3, left at 2 and
                    // right at 1, step 1 gets the gradient, step 2 SteelBlue and step 3
                    // transparent.
                    if (_TotalStepsApplied[0][vLeftCurMem] < vStep &&
                        _TotalStepsApplied[1][vRightCurMem] < vStep)
                   {
                        _StepsStatus[vStep - 1] = Brushes.Transparent;
                    }
                    else if (_TotalStepsApplied[0][vLeftCurMem] >= vStep &&
                        _TotalStepsApplied[1][vRightCurMem] >= vStep)
                    {
                        _StepsStatus[vStep - 1] = GetBinauralBrush();
                    }
                    else
                    {

                        if (_TotalStepsApplied[0][vLeftCurMem] >= vStep)
                        {
                            _StepsStatus[vStep - 1] = Brushes.SteelBlue;
                        }
                        else if (_TotalStepsApplied[1][vRightCurMem] >= vStep)
                        {
                            _StepsStatus[vStep - 1] = Brushes.Crimson;
                        }
                        else 
                        {
                            _StepsStatus[vStep - 1] = Brushes.Transparent;
                        }
                    }
                }
            }

            return _StepsStatus;
        }


        /// <summary>
        /// Applies the next step on both sides
        /// </summary>
        public bool Apply()
        {
            // The && short-circuits. If the left side is already at TotalSteps, the right side is
            // not tried and false is returned. If the left side succeeds but the right is full,
            // the left step stays applied while the call still returns false.
            return Apply(TSide.Left, CurrentMem[(int)TSide.Left]) &&
                   Apply(TSide.Right,CurrentMem[(int)TSide.Right]);
        }

        public bool Apply(TSide aSide, int aCurrentMem)
        {
            bool vResult = false;

            // Logging happens only when the counter actually moved.
            vResult = IncreaseAppliedStep(aSide, aCurrentMem);
            if (vResult)
            {
                DebugTotalStepsApplied("TFittingSolutionsAdjustment.Apply", aSide, aCurrentMem);
            }
            return vResult;
        }

        private void DebugTotalStepsApplied(string aFunctionName, TSide aSide, int aCurrentMem)
        {
            // Logs a header line and then all ten counters, side by side and memory by memory,
            // passing JALTENIX.Log.txt as the file argument.
            TAppLog.LogMessage(aFunctionName, String.Format("Side={0}, Mem={1}, TotalSteps={2}", aSide, aCurrentMem, TotalSteps), "JALTENIX.Log.txt");

            for (int side = 0; side < 2; side++)
            {
                for (int mem = 0; mem < 5; mem++)
                {
                    TAppLog.LogMessage(aFunctionName, String.Format("TotalStepsApplied[{0}][{1}]={2}", side, mem, TotalStepsApplied[side][mem]), "JALTENIX.Log.txt");
                }
            }
        }

        /// <summary>
        /// Undoes the last applied step on both sides
        /// </summary>
        public bool Undo()
        {
            // Same short-circuit as Apply: the right side is undone only after a successful
            // left-side undo. If the right side then fails, the left change stays in place. Undo
            // does not log.
            return Undo(TSide.Left, CurrentMem[(int)TSide.Left]) &&
                   Undo(TSide.Right, CurrentMem[(int)TSide.Right]);
        }

        public bool Undo(TSide aSide, int aCurrentMem)
        {
            bool vResult = false;

            vResult = DecreaseAppliedStep(aSide, aCurrentMem);

            return vResult;
        }

        private bool IncreaseAppliedStep(TSide aSide, int aCurrentMem)
        {
            bool vResult = false;

            // The counter is capped at TotalSteps, so calls past the cap return false and change
            // nothing. An aCurrentMem outside 0 to 4 throws from the array index.
            if (TotalStepsApplied[(int)aSide][aCurrentMem] < TotalSteps)
            {
                TotalStepsApplied[(int)aSide][aCurrentMem]++;
                // Changing an array item does not go through the TotalStepsApplied setter, so the
                // step brushes are announced here explicitly.
                OnPropertyChanged("StepsStatus");
                vResult = true;
            }
            return vResult;
        }

        private bool DecreaseAppliedStep(TSide aSide, int aCurrentMem)
        {
            bool vResult = false;

            // Floors the counter at zero, so undoing an untouched slot returns false.
            if (TotalStepsApplied[(int)aSide][aCurrentMem] > 0)
            {
                TotalStepsApplied[(int)aSide][aCurrentMem]--;
                OnPropertyChanged("StepsStatus");
                vResult = true;
            }
            return vResult;
        }

        public void Reset(TSide aSide, int aCurrentMem)
        {
                // Sets the counter to zero unconditionally and reports nothing, even when it was
                // already zero.
                TotalStepsApplied[(int)aSide][aCurrentMem] = 0;
                OnPropertyChanged("StepsStatus");
        }
        
        public void Reset(TSide aSide)
        {
            // Five matches the number of memory slots per side in the counter array.
            for (int vMemory = 0; vMemory < 5; vMemory++)
            {
                TotalStepsApplied[(int)aSide][vMemory] = 0;
            }
            OnPropertyChanged("StepsStatus");
        }

        public void Reset()
        {
            // Clears both sides slot by slot, then raises a single notification.
            for (int vMemory = 0; vMemory < 5; vMemory++)
            {
                TotalStepsApplied[(int)TSide.Left][vMemory] = 0;
                TotalStepsApplied[(int)TSide.Right][vMemory] = 0;
            }
            OnPropertyChanged("StepsStatus");

        }

        private void AdjustBackgroundNoiseParams(TSide aSide, int StepSelection, TControlValueManipulation RequiredValueManipulation)
        {
        }

        /// <summary>
        /// Returns a new horizontal gradient on each call. Crimson fills the left 40 percent,
        /// SteelBlue fills the right 40 percent, and the two blend between 0.4 and 0.6.
        /// </summary>
        private static LinearGradientBrush GetBinauralBrush()
        {
            LinearGradientBrush vBinauralBrush = new LinearGradientBrush();
            vBinauralBrush.StartPoint = new System.Windows.Point(0, 0);
            vBinauralBrush.EndPoint = new System.Windows.Point(1, 0);

            vBinauralBrush.GradientStops.Add(new GradientStop(Colors.Crimson, 0.0));
            vBinauralBrush.GradientStops.Add(new GradientStop(Colors.Crimson, 0.4));
            vBinauralBrush.GradientStops.Add(new GradientStop(Colors.SteelBlue, 0.6));
            vBinauralBrush.GradientStops.Add(new GradientStop(Colors.SteelBlue, 1));

            return vBinauralBrush;
        }


    }

}
