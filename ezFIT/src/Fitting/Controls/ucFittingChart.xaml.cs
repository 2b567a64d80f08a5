/*
 * Displays target curves and measured response curves across frequency bands in an OxyPlot chart
 * for a left, right or unassigned side. The control keeps each curve as an array and copies it
 * into the chart model's line series at fixed positions: 0–2 for the loud, average and soft
 * targets, 3 for output 90, and 4–6 for the loud, average and soft responses. Clearing, curve
 * enabling, colours and refresh are delegated to TFittingChartViewModel, which the constructor
 * creates before anything else touches it. Setters redraw only when the chart model already has
 * series. The view model's click and curve-update events are re-raised as this control's own
 * events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;

using OxyPlot;
using OxyPlot.Wpf;
using OxyPlot.Axes;

using JALTENIX.App.Localization;

using JALTENIX.App.Types;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucFittingChart.xaml
    /// </summary>
    public partial class ucFittingChart : UserControl, INotifyPropertyChanged
    {
        #region Constructor

        // this array will initially contain the nominal fitting range for 3rd party data (FL, IH, manual fit)
        private double[] _FittingRangeUpperLimit = new double[] { 50, 50, 60, 60, 70, 70, 70, 60, 60, 50 };
        /// <summary>
        /// Pairs slot by slot with the upper-limit array. For example, slot 4 spans 15 to 70, and
        /// every shown pair keeps the lower value below the upper.
        /// </summary>
        private double[] _FittingRangeLowerLimit = new double[] { 5, 5, 10, 10, 15, 15, 15, 10, 10, 5 };

        /// <summary>
        /// The _Side field initializer runs before this body, so _Side is still None here. Because
        /// None is not Right, the view model is always created with TSide.Left; a later Side
        /// assignment does not recreate it.
        /// </summary>
        public ucFittingChart()
        {
            InitializeComponent();

            //Initialize the Chart view model
            FittingChartVM = new TFittingChartViewModel((_Side == TFittingChartSide.Right) ? TSide.Right : TSide.Left);
            // XAML bindings therefore resolve against the view model, not against this control's
            // own properties.
            DataContext = FittingChartVM;

            // register for internal control events
            this.FittingChartVM.OnInternalResponseCurveUpdate -= FittingChartVM_OnInternalResponseCurveUpdate;
            this.FittingChartVM.OnInternalResponseCurveUpdate += FittingChartVM_OnInternalResponseCurveUpdate;

            // register for internal control events
            this.FittingChartVM.OnMouseClickEvent -= FittingChartVM_OnMouseClickEvent;
            this.FittingChartVM.OnMouseClickEvent += FittingChartVM_OnMouseClickEvent;

            // initialize all the set of default data
            InitializeAudiogramData();
            // Unlike the audiogram and response initializers, this one writes the backing fields
            // directly, so it neither redraws nor raises PropertyChanged.
            InitializeTargetCurvesData();
            // These go through the public setters, which only raise PropertyChanged and do not add
            // points to the chart.
            InitializeResponseCurvesData();

            // draw the chart
            PopulateChart();
        }

        /// <summary>
        /// Re-raises the view model's click with this control as sender, so listeners subscribe to
        /// the control and not to its view model.
        /// </summary>
        private void FittingChartVM_OnMouseClickEvent(object sender, EventArgs e)
        {
            RaiseOnMouseClickEvent();
        }

        /// <summary>
        /// Forwards the view model's curve-update notification through the control's own
        /// OnInternalResponseCurveUpdate event.
        /// </summary>
        private void FittingChartVM_OnInternalResponseCurveUpdate(object sender, EventArgs e)
        {
            InternalResponseCurveUpdateEvent();
        }

        /// <summary>
        /// Applies the side-dependent border and title, then lets the view model enable the curves
        /// for the current side. It can be called again after Side or the border or title flags
        /// change, to bring all of them into line.
        /// </summary>
        public void PopulateChart()
        {
            EnableChartBorder();
            this.UpdateChartTitle();
            this.SetupSpeechShadow();

            FittingChartVM.EnableCurves(_Side);
        }

        /// <summary>
        /// Annotations live in the view model; this control only passes the text through.
        /// </summary>
        public void AddAnnotation(string aMessage)
        {
            FittingChartVM.AddAnnotation(aMessage);
        }

        public void ClearAnnotation()
        {
            FittingChartVM.ClearAnnotations();
        }

        private void SetupSpeechShadow()
        {
        }

        private void UpdateResponseCurveColors()
        {            
            FittingChartVM.UpdateResponseCurveColors(_Side);
        }
        #endregion

        #region Properties

        private TFittingChartViewModel _FittingChartVM;
        /// <summary>
        /// The constructor assigns this before any other member reads it, and nearly every method
        /// dereferences it without a null check.
        /// </summary>
        public TFittingChartViewModel FittingChartVM
        {
            get
            {
                return _FittingChartVM;
            }
            set
            {
                _FittingChartVM = value;

                OnPropertyChanged("FittingChartVM");
            }
        }

        private bool _IsTitleEnabled = true;
        /// <summary>
        /// The title is rebuilt at once. When the flag is false, UpdateChartTitle leaves the title
        /// empty.
        /// </summary>
        public bool IsTitleEnabled
        {
            get
            {
                return _IsTitleEnabled;
            }
            set
            {
                _IsTitleEnabled = value;

                UpdateChartTitle();

                OnPropertyChanged("IsTitleEnabled");
            }
        }

        private bool _IsBorderEnabled = true;
        /// <summary>
        /// Reapplies the border immediately, using the current Side to pick the colour.
        /// </summary>
        public bool IsBorderEnabled
        {
            get
            {
                return _IsBorderEnabled;
            }
            set
            {
                _IsBorderEnabled = value;

                EnableChartBorder();

                OnPropertyChanged("IsBorderEnabled");
            }
        }

        private double[] _Audiogram;
        /// <summary>
        /// When the chart model already has series, setting this reruns LoadTargetCurves, which
        /// redraws the three target arrays.
        /// </summary>
        public double[] Audiogram
        {
            get
            {
                return _Audiogram;
            }
            set
            {
                _Audiogram = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadTargetCurves();
                }

                OnPropertyChanged("Audiogram");
            }
        }

        private double[] _TargetSoft;
        /// <summary>
        /// Each target setter replaces the array and redraws all three target series if the model
        /// has any series. Before the series exist, only the field is stored.
        /// </summary>
        public double[] TargetSoft
        {
            get
            {
                return _TargetSoft;
            }
            set
            {
                _TargetSoft = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadTargetCurves();
                }

                OnPropertyChanged("TargetSoft");
            }
        }

        private double[] _TargetAvg;
        public double[] TargetAvg
        {
            get
            {
                return _TargetAvg;
            }
            set
            {
                _TargetAvg = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadTargetCurves();
                }

                OnPropertyChanged("TargetAvg");
            }
        }

        private double[] _TargetLoud;
        public double[] TargetLoud
        {
            get
            {
                return _TargetLoud;
            }
            set
            {
                _TargetLoud = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadTargetCurves();
                }

                OnPropertyChanged("TargetLoud");
            }
        }

        private double[] _InputResponseSoft;
        /// <summary>
        /// The response setters only store the array and notify. The chart changes only on a later
        /// LoadResponseCurves, DrawChartSeries or view-model update.
        /// </summary>
        public double[] InputResponseSoft
        {
            get
            {
                return _InputResponseSoft;
            }
            set
            {
                _InputResponseSoft = value;

                OnPropertyChanged("InputResponseSoft");
            }
        }

        private double[] _InputResponseAvg;
        public double[] InputResponseAvg
        {
            get
            {
                return _InputResponseAvg;
            }
            set
            {
                _InputResponseAvg = value;

                OnPropertyChanged("InputResponseAvg");
            }
        }

        private double[] _InputResponseLoud;
        public double[] InputResponseLoud
        {
            get
            {
                return _InputResponseLoud;
            }
            set
            {
                _InputResponseLoud = value;

                OnPropertyChanged("InputResponseLoud");
            }
        }

        private double[] _OutputResponse90;
        public double[] OutputResponse90
        {
            get
            {
                return _OutputResponse90;
            }
            set
            {
                _OutputResponse90 = value;

                OnPropertyChanged("OutputResponse90");
            }
        }

        /// <summary>
        /// When series exist, assigning either limit array calls LoadFittingRange.
        /// </summary>
        public double[] FittingRangeUpperLimit
        {
            get
            {
                return _FittingRangeUpperLimit;
            }
            set
            {
                _FittingRangeUpperLimit = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadFittingRange();
                }

                OnPropertyChanged("FittingRangeUpperLimit");
            }
        }

        public double[] FittingRangeLowerLimit
        {
            get
            {
                return _FittingRangeLowerLimit;
            }
            set
            {
                _FittingRangeLowerLimit = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    LoadFittingRange();
                }

                OnPropertyChanged("FittingRangeLowerLimit");
            }
        }

        /// <summary>
        /// Every other member reads the plot model through this, so replacing it moves all later
        /// drawing to the new PlotView.
        /// </summary>
        public PlotView FittingChart
        {
            get
            {
                return this.chartFitting;
            }
            set
            {
                this.chartFitting = value;

                OnPropertyChanged("FittingChart");
            }
        }

        private bool _IsOpenFit = false;
        /// <summary>
        /// Switches the title between open-ear and 2cc coupler gain wording on the next
        /// UpdateChartTitle, which this setter runs at once.
        /// </summary>
        public bool IsOpenFit
        {
            get
            {
                return _IsOpenFit;
            }
            set
            {
                _IsOpenFit = value;

                UpdateChartTitle();

                OnPropertyChanged("IsOpenFit");
            }
        }

        private TFittingChartSide _Side = TFittingChartSide.None;
        /// <summary>
        /// Recolours the response curves only when series exist, but always asks the view model to
        /// enable curves and always rebuilds the title. The border colour is not changed here; it
        /// follows Side on the next PopulateChart or IsBorderEnabled assignment.
        /// </summary>
        public TFittingChartSide Side
        {
            get
            {
                return _Side;
            }
            set
            {
                _Side = value;

                if (this.FittingChart.Model.Series.Count > 0)
                {
                    UpdateResponseCurveColors();
                }

                FittingChartVM.EnableCurves(_Side);

                UpdateChartTitle();

                OnPropertyChanged("Side");
            }
        }

        private bool _IsSpeechShadowEnabled = false;
        public bool IsSpeechShadowEnabled
        {
            get
            {
                return _IsSpeechShadowEnabled;
            }
            set
            {
                _IsSpeechShadowEnabled = value;

                EnableSpeechShadow();

                OnPropertyChanged("IsSpeechShadowEnabled");
            }
        }

        private bool _IsInstrumentFittingRangeEnabled = false;
        public bool IsInstrumentFittingRangeEnabled
        {
            get
            {
                return _IsInstrumentFittingRangeEnabled;
            }
            set
            {
                _IsInstrumentFittingRangeEnabled = value;

                EnableInstrumentFittingRange();

                OnPropertyChanged("IsInstrumentFittingRangeEnabled");
            }
        }

        /// <summary>
        /// Axis 0 is treated as the frequency axis. The flag is derived from the axis title, so any
        /// non-empty title reads as true.
        /// </summary>
        public bool IsAxisXTitleEnabled
        {
            get
            {
                if (this.FittingChart.Model.Axes[0].Title != string.Empty)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    this.FittingChart.Model.Axes[0].Title = string.Format("{0} (kHz)", JALTENIX.App.Localization.Resources.rsFrequency);
                else
                    this.FittingChart.Model.Axes[0].Title = string.Empty;

                OnPropertyChanged("IsAxisXTitleEnabled");
            }
        }

        /// <summary>
        /// Always reports false, and there is no setter.
        /// </summary>
        public bool IsAxisX2TitleEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An alias for the first Y axis, so both names read and write the same title on axis 1.
        /// </summary>
        public bool IsAxisYTitleEnabled
        {
            get
            {
                return IsAxisY1TitleEnabled;
            }
            set
            {
                IsAxisY1TitleEnabled = value;
            }
        }

        public bool IsAxisY1TitleEnabled
        {
            get
            {
                if (this.FittingChart.Model.Axes[1].Title != string.Empty)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    this.FittingChart.Model.Axes[1].Title = string.Format("{0} (dB)", JALTENIX.App.Localization.Resources.rsAcousticGain);
                else
                    this.FittingChart.Model.Axes[1].Title = string.Empty;

                // Both names are raised because they share one value, and a binding to either name
                // must refresh.
                OnPropertyChanged("IsAxisYTitleEnabled");
                OnPropertyChanged("IsAxisY1TitleEnabled");
            }
        }

        /// <summary>
        /// Axis 2 holds the output-90 scale. As with the other axes, the flag is simply whether its
        /// title is non-empty.
        /// </summary>
        public bool IsAxisY2TitleEnabled
        {
            get
            {
                if (this.FittingChart.Model.Axes[2].Title != string.Empty)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    this.FittingChart.Model.Axes[2].Title = string.Format("{0}: 90 (dB SPL)", JALTENIX.App.Localization.Resources.rsOutput);
                else
                    this.FittingChart.Model.Axes[2].Title = string.Empty;

                OnPropertyChanged("IsAxisY2TitleEnabled");
            }
        }

        private bool _DisplayInputResponseSoft = true;
        /// <summary>
        /// These four flags only record the choice. They also gate the target curves of the same
        /// level in LoadTargetCurves and DrawChartSeries, and they take effect on the next load or
        /// draw call.
        /// </summary>
        public bool DisplayInputResponseSoft
        {
            get
            {
                return _DisplayInputResponseSoft;
            }
            set
            {
                _DisplayInputResponseSoft = value;
                OnPropertyChanged("DisplayInputResponseSoft");
            }
        }

        private bool _DisplayInputResponseAvg = false;
        public bool DisplayInputResponseAvg
        {
            get
            {
                return _DisplayInputResponseAvg;
            }
            set
            {
                _DisplayInputResponseAvg = value;
                OnPropertyChanged("DisplayInputResponseAvg");
            }
        }

        private bool _DisplayInputResponseLoud = true;
        public bool DisplayInputResponseLoud
        {
            get
            {
                return _DisplayInputResponseLoud;
            }
            set
            {
                _DisplayInputResponseLoud = value;
                OnPropertyChanged("DisplayInputResponseLoud");
            }
        }

        private bool _DisplayOutputResponse90 = false;
        public bool DisplayOutputResponse90
        {
            get
            {
                return _DisplayOutputResponse90;
            }
            set
            {
                _DisplayOutputResponse90 = value;
                OnPropertyChanged("DisplayOutputResponse90");
            }
        }

        public bool DebugEnabled { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// A pass-through to the view model; reading or writing it raises no PropertyChanged.
        /// </summary>
        public DataPoint SelectedPointDragDisplacement
        {
            get
            {
                return FittingChartVM.SelectedPointDragDisplacement;
            }
            set
            {
                FittingChartVM.SelectedPointDragDisplacement = value;
            }
        }

        #endregion

        #region Events

        public delegate void OnInternalResponseCurveUpdateHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised after a single response value or a whole response curve is written, and when the
        /// view model reports its own curve update.
        /// </summary>
        public event OnInternalResponseCurveUpdateHandler OnInternalResponseCurveUpdate;
        /// <summary>
        /// A fresh EventArgs is sent with this control as sender; nothing happens when no handler
        /// is attached.
        /// </summary>
        protected void InternalResponseCurveUpdateEvent()
        {
            if (OnInternalResponseCurveUpdate != null)
            {
                OnInternalResponseCurveUpdate(this, new EventArgs());
            }
        }

        public delegate void OnMouseClickHandler(object sender, EventArgs e);
        public event OnMouseClickHandler OnMouseClickEvent;
        /// <summary>
        /// Reached both from the chart's MouseUp and from the view model's click event.
        /// </summary>
        protected void RaiseOnMouseClickEvent()
        {
            if (OnMouseClickEvent != null)
            {
                OnMouseClickEvent(this, new EventArgs());
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is public, so code outside the control can also raise change notifications in its
        /// name.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds series 0–2 from the target arrays. Entry i is plotted at the x value of TFreq10
        /// member i, so the arrays are read in enum order.
        /// </summary>
        public void LoadTargetCurves()
        {
            // delete the target curves
            ClearTargetCurvesSeries();

            try
            {
                // The loop length is the number of TFreq10 members. A shorter array stops
                // contributing once i reaches its length; entries beyond the enum count are never
                // read.
                for (int i = 0; i < Enum.GetValues(typeof(TFreq10)).Length; i++)
                {
                    // The soft target is gated by the soft response display flag, and the average
                    // and loud targets below are gated the same way.
                    if (DisplayInputResponseSoft && _TargetSoft != null)
                        if (_TargetSoft.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[2]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq10)i), _TargetSoft[i]));

                    if (DisplayInputResponseAvg && _TargetAvg != null)
                        if (_TargetAvg.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[1]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq10)i), _TargetAvg[i]));

                    if (DisplayInputResponseLoud && _TargetLoud != null)
                        if (_TargetLoud.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[0]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq10)i), _TargetLoud[i]));
                }
            }
            catch (Exception aException)
            {
                // Points added before the failure stay in the series. The exception is logged and
                // shown in a message box rather than rethrown.
                JALTENIX.App.Logging.TAppLog.LogException("LoadTargetCurves", aException, "JALTENIX.Log.txt");
                System.Windows.MessageBox.Show(String.Format("LoadTargetCurves(): Exception:\n\r{0}", aException));
            }
        }

        /// <summary>
        /// Works like LoadTargetCurves, but over the TFreq29 bands into series 3–6. Every stored
        /// value is plotted as it stands, including the -1 values that the initializer fills in.
        /// </summary>
        public void LoadResponseCurves()
        {
            ClearResponseCurvesSeries();

            try
            {
                // The index is cast through UInt16 to TFreq29, so entry i maps to the band whose
                // value is i.
                for (int i = 0; i < Enum.GetValues(typeof(TFreq29)).Length; i++)
                {
                    if (DisplayInputResponseSoft && _InputResponseSoft != null)
                    {
                        if (_InputResponseSoft.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[6]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), _InputResponseSoft[i]));
                    }

                    if (DisplayInputResponseAvg && _InputResponseAvg != null)
                    {
                        if (_InputResponseAvg.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[5]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), _InputResponseAvg[i]));
                    }

                    if (DisplayInputResponseLoud && _InputResponseLoud != null)
                    {
                        if (_InputResponseLoud.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[4]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), _InputResponseLoud[i]));
                    }

                    if (DisplayOutputResponse90 && _OutputResponse90 != null)
                    {
                        if (_OutputResponse90.Length > i)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[3]).Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), _OutputResponse90[i]));
                    }
                }
            }
            catch (Exception aException)
            {
                JALTENIX.App.Logging.TAppLog.LogException("LoadResponseCurves", aException, "JALTENIX.Log.txt");
                System.Windows.MessageBox.Show(String.Format("LoadResponseCurves(): Exception:\n\r{0}", aException));
            }
        }

        public void LoadFittingRange()
        {
        }

        /// <summary>
        /// Copies ready-made X/Y points from a TChartSeries into the chart instead of computing x
        /// values from band indexes. The view model is refreshed afterwards whichever curve type
        /// was passed.
        /// </summary>
        public void DrawChartSeries(TFittingChartData chartdata, TCurveTypes a_CurveType)
        {
            JALTENIX.App.Logging.TAppLog.LogMessage("ucFittingChart.DrawChartSeries", "Load response curve series.", "JALTENIX.Log.txt");

            // Caps how many points are copied: the TFreq29 member count for responses, or the
            // TFreq15 member count for targets.
            int minCount = 0;
            switch (a_CurveType)
            {
                case TCurveTypes.ReponseCurves:                    //0
                    TChartSeries InputResponseSoft = chartdata.InputResponseSoftFreq29,
                            InputResponseAvg = chartdata.InputResponseAvgFreq29,
                            InputResponseLoud = chartdata.InputResponseLoudFreq29,
                            OutputResponse90 = chartdata.OutputResponse90Freq29;

                    JALTENIX.App.Logging.TAppLog.LogMessage("ucFittingChart.DrawChartSeries", "Clear response curve series.", "JALTENIX.Log.txt");
                    ClearResponseCurvesSeries();                    

                    // A response series longer than the band count is cut at minCount. A shorter
                    // one contributes just the points it has, because each add checks Count > i.
                    minCount = Enum.GetValues(typeof(TFreq29)).Length;
                    if (this.FittingChart.Model.Series.Count > 0)
                    {
                        for (int i = 0; i < minCount; i++)
                        {
                            // Each response series is copied only when its display flag is on, so
                            // a hidden curve stays cleared.
                            if(DisplayInputResponseSoft && InputResponseSoft.Count > i)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[6]).
                                Points.Add(new DataPoint(InputResponseSoft[i].X, InputResponseSoft[i].Y));

                            if(DisplayInputResponseAvg && InputResponseAvg.Count > i)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[5]).
                                Points.Add(new DataPoint(InputResponseAvg[i].X, InputResponseAvg[i].Y));

                            if (DisplayInputResponseLoud && InputResponseLoud.Count > i)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[4]).
                                Points.Add(new DataPoint(InputResponseLoud[i].X, InputResponseLoud[i].Y));

                            if (DisplayOutputResponse90 && OutputResponse90.Count > i)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[3]).
                                Points.Add(new DataPoint(OutputResponse90[i].X, OutputResponse90[i].Y));
                        }


                    }

                    break;
                case TCurveTypes.TargetCurves:                        //1
                    TChartSeries TargetSoft = chartdata.TargetSoftFreq15,
                            TargetAvg = chartdata.TargetAvgFreq15,
                            TargetLoud = chartdata.TargetLoudFreq15;

                    // delete the target curves
                    ClearTargetCurvesSeries();


                    // Target series use the TFreq15 bands, while LoadTargetCurves uses the TFreq10
                    // bands.
                    minCount = Enum.GetValues(typeof(TFreq15)).Length;
                    if (this.FittingChart.Model.Series.Count > 0)
                    {
                        for (int i = 0; i < minCount; i++)
                        {
                            // A target series is drawn only when it holds at least minCount
                            // points; a shorter one is skipped entirely. The soft target ignores
                            // its display flag, while average and loud obey theirs.
                            if (TargetSoft.Count >= minCount)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[2]).Points.
                                    Add(new DataPoint(TargetSoft[i].X, TargetSoft[i].Y));

                            if (TargetAvg.Count >= minCount && DisplayInputResponseAvg)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[1]).Points.
                                    Add(new DataPoint(TargetAvg[i].X, TargetAvg[i].Y));

                            if (TargetLoud.Count >= minCount && DisplayInputResponseLoud)
                                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[0]).Points.
                                    Add(new DataPoint(TargetLoud[i].X, TargetLoud[i].Y));
                        }
                    }

                    break;
            }
            // Runs after either case, and also for a curve type that matches neither.
            FittingChartVM.Refresh();
        }

        /// <summary>
        /// Sets one fixed value in all ten slots. Because the value goes through the Audiogram
        /// setter, it also redraws the targets whenever the model already has series.
        /// </summary>
        public void InitializeAudiogramData()
        {
            Audiogram = new double[] { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 };
        }

        /// <summary>
        /// Gives each response curve 29 entries of -1, the same length SetResponseCurveValue
        /// indexes into by TFreq29 band.
        /// </summary>
        public void InitializeResponseCurvesData()
        {
            InputResponseSoft = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            InputResponseAvg = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            InputResponseLoud = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            OutputResponse90 = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        }

        /// <summary>
        /// Gives the three targets ten entries each, matching the ten slots LoadTargetCurves walks
        /// by TFreq10.
        /// </summary>
        public void InitializeTargetCurvesData()
        {
            _TargetSoft = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            _TargetAvg = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            _TargetLoud = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        }

        /// <summary>
        /// Passes true to the view model, which decides which series this clears.
        /// </summary>
        private void ClearTargetCurvesSeries()
        {
            FittingChartVM.ClearTargetCurvesSeries(true);
        }

        private void ClearResponseCurvesSeries()
        {
            FittingChartVM.ClearResponseCurvesSeries(true);
        }

        /// <summary>
        /// The title is blanked first, so turning the title off, or a side of None, leaves no
        /// title. For example, Right with IsOpenFit false yields the 2cc coupler gain text followed
        /// by the localized right label.
        /// </summary>
        private void UpdateChartTitle()
        {
            this.FittingChart.Model.Title = string.Empty;

            if (_IsTitleEnabled)
            {
                switch (_Side)
                {
                    case TFittingChartSide.Left:
                        if (_IsOpenFit)
                            this.FittingChart.Model.Title = string.Format("{0} - {1}", JALTENIX.App.Localization.Resources.rsOpenEarCouplerGain, JALTENIX.App.Localization.Resources.rsLeft);
                        else
                            this.FittingChart.Model.Title = string.Format("{0} - {1}", JALTENIX.App.Localization.Resources.rs2ccCouplerGain, JALTENIX.App.Localization.Resources.rsLeft);
                        break;
                    case TFittingChartSide.Right:
                        if (_IsOpenFit)
                            this.FittingChart.Model.Title = string.Format("{0} - {1}", JALTENIX.App.Localization.Resources.rsOpenEarCouplerGain, JALTENIX.App.Localization.Resources.rsRight);
                        else
                            this.FittingChart.Model.Title = string.Format("{0} - {1}", JALTENIX.App.Localization.Resources.rs2ccCouplerGain, JALTENIX.App.Localization.Resources.rsRight);
                        break;
                    // None keeps the empty title, but the font settings below are still applied.
                    case TFittingChartSide.None:
                        break;
                    // This is reached only for a side other than Left, Right or None, and it shows
                    // the 2cc coupler gain text with no side.
                    default:
                        this.FittingChart.Model.Title = string.Format("{0}", JALTENIX.App.Localization.Resources.rs2ccCouplerGain);
                        break;
                }

                this.FittingChart.Model.TitleFont = "Arial";
                // The title scales with the chart width, for example 8 + 600 / 100 = 14 for a
                // 600-pixel-wide chart. It is recomputed only when the title is updated, not on
                // resize.
                this.FittingChart.Model.TitleFontSize = 8 + (this.FittingChart.ActualWidth / 100);
                this.FittingChart.Model.TitleFontWeight = 12;
                this.FittingChart.Model.TitleHorizontalAlignment = TitleHorizontalAlignment.CenteredWithinView;
            }
        }

        /// <summary>
        /// The border colour encodes the side: blue for left, red for right and grey otherwise.
        /// When the border is disabled, the thickness drops to zero and the brush no longer
        /// matters.
        /// </summary>
        private void EnableChartBorder()
        {
            if (_IsBorderEnabled)
            {
                switch (_Side)
                {
                    case TFittingChartSide.Left:
                        this.FittingChart.BorderBrush = Brushes.RoyalBlue;
                        break;
                    case TFittingChartSide.Right:
                        this.FittingChart.BorderBrush = Brushes.Crimson;
                        break;
                    default:
                        this.FittingChart.BorderBrush = Brushes.DarkGray;
                        break;
                }

                this.FittingChart.BorderThickness = new Thickness(1);
            }
            else
            {
                this.FittingChart.BorderBrush = Brushes.Black;
                this.FittingChart.BorderThickness = new Thickness(0);
            }
        }

        private void EnableSpeechShadow()
        {
        }

        private void EnableInstrumentFittingRange()
        {
        }

        /// <summary>
        /// Collapsing the control removes it from layout rather than just hiding it.
        /// </summary>
        public void DisplayThumbnail()
        {
            this.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Makes the control visible again; the size arguments are not read here.
        /// </summary>
        public void DisplayFullSize(double RestoreWidth, double RestoreHeight)
        {
            this.Visibility = System.Windows.Visibility.Visible;
        }

        public void SetResponseCurveValue(TFreq10 aFreq, int Value, TCurves aCurve)
        {
            // The response arrays hold one entry per TFreq29 band, so the band is found there by
            // its frequency (the member of the same name), not by the TFreq10 value.
            int tmpFreq29Index = (int)(TFreq29)Enum.Parse(typeof(TFreq29), aFreq.ToString());

            // The band lookup above sits outside this try, so a TFreq10 name that TFreq29 does not
            // contain throws to the caller before anything is written.
            try
            {
                switch (aCurve)
                {
                    case TCurves.Soft:
                        _InputResponseSoft[tmpFreq29Index] = Value;
                        break;
                    case TCurves.Average:
                        _InputResponseAvg[tmpFreq29Index] = Value;
                        break;
                    case TCurves.Loud:
                        _InputResponseLoud[tmpFreq29Index] = Value;
                        break;
                    case TCurves.Output90:
                        _OutputResponse90[tmpFreq29Index] = Value;
                        break;
                }
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show(String.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, Value));
            }

            // The update event fires even when the catch ran, so listeners redraw from whatever
            // the arrays now hold.
            InternalResponseCurveUpdateEvent();
        }

        /// <summary>
        /// Writes into the existing arrays in place, so any reference previously taken from the
        /// matching property sees the new values. No PropertyChanged is raised.
        /// </summary>
        public void SetResponseCurveValues(int[] Values, TCurves aCurve)
        {
            switch (aCurve)
            {
                case TCurves.Soft:
                    CopyIntArrToDoubleArr(Values, _InputResponseSoft);
                    break;
                case TCurves.Average:
                    CopyIntArrToDoubleArr(Values, _InputResponseAvg);
                    break;
                case TCurves.Loud:
                    CopyIntArrToDoubleArr(Values, _InputResponseLoud);
                    break;
                case TCurves.Output90:
                    CopyIntArrToDoubleArr(Values, _OutputResponse90);
                    break;
            }

            // The chart itself is not redrawn here; handlers of the update event are expected to
            // draw.
            InternalResponseCurveUpdateEvent();
        }

        /// <summary>
        /// Maps the curve to series 3–6. Any other curve leaves the index at -1, and nothing is
        /// touched.
        /// </summary>
        private void LoadResponseCurveDataPoints(int[] srcCurve, TCurves aCurve)
        {
            int SeriesIndex = -1;

            switch (aCurve)
            {
                case TCurves.Output90:
                    SeriesIndex = 3;
                    break;
                case TCurves.Loud:
                    SeriesIndex = 4;
                    break;
                case TCurves.Average:
                    SeriesIndex = 5;
                    break;
                case TCurves.Soft:
                    SeriesIndex = 6;
                    break;
            }

            if (SeriesIndex > -1)
            {
                ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[SeriesIndex]).Points.Clear();

                // The series stays empty when the values sum to zero, for example {0, 0, 0}.
                // Otherwise only values above -1 are plotted: {5, -1, 10} sums to 14 and adds
                // points for slots 0 and 2.
                if (!IsCurveEmpty(srcCurve))
                {
                    for (int i = 0; i < srcCurve.Length; i++)
                    {
                        if (srcCurve[i] > -1)
                            ((OxyPlot.Series.LineSeries)this.FittingChart.Model.Series[SeriesIndex]).
                                Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), srcCurve[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same clear, empty-check and skip-negative rules as the overload above, but
        /// writes to the series the caller passes in.
        /// </summary>
        private void LoadResponseCurveDataPoints(int[] srcCurve, OxyPlot.Series.LineSeries dstSeries, TCurves aCurve)
        {
            dstSeries.Points.Clear();

            if (!IsCurveEmpty(srcCurve))
            {
                for (int i = 0; i < srcCurve.Length; i++)
                {
                    if(srcCurve[i] > -1)
                        dstSeries.Points.Add(new DataPoint(TFittingChartData.FreqToChartValueX((TFreq29)(UInt16)i), srcCurve[i]));
                }
            }
        }

        /// <summary>
        /// Sums all entries and reports true only for a total of zero. An empty array also returns
        /// true.
        /// </summary>
        public bool IsCurveEmpty(int[] aCurve)
        {
            int tmpSum = 0;

            for (int i = 0; i < aCurve.Length; i++)
                tmpSum += aCurve[i];

            return (tmpSum == 0);
        }

        /// <summary>
        /// The destination length bounds the copy. A shorter source updates only its leading slots;
        /// for example, 3 values into 29 slots change slots 0–2 and keep the rest.
        /// </summary>
        public void CopyIntArrToDoubleArr(int[] srcCurve, double[] dstCurve)
        {
            for (int i = 0; i < dstCurve.Length; i++)
            {
                if (i < srcCurve.Length)
                    dstCurve[i] = srcCurve[i];
            }
        }

        /// <summary>
        /// A mouse-up anywhere on the plot counts as a click for listeners of OnMouseClickEvent.
        /// </summary>
        private void chartFitting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            RaiseOnMouseClickEvent();
        }

        /// <summary>
        /// Snaps a chart position to the nearest of ten bands by comparing x with the midpoints
        /// between neighbouring frequencies. A midpoint value goes to the lower band: 0.375 gives
        /// 250 Hz, while 0.4 gives 500 Hz. Anything below 0.25 maps to 250 Hz, and anything above 8
        /// maps to 8 kHz.
        /// </summary>
        private void ValueToFreq(double xValue, double yValue, out TFreq10 Freq, out int GainLevel)
        {
            //Freq:
            //0.25kHz	    0.25
            //0.5kHz        0.5
            //0.75kHz       0.75
            //1kHz	        1
            //1.5kHz	    1.5
            //2kHz	        2
            //3kHz	        3
            //4kHz	        4
            //6kHz	        6
            //8kHz	        8

            if (xValue <= 0.25 + ((0.50 - 0.25) / 2))
                Freq = TFreq10.Freq0250;
            else if (xValue <= 0.50 + ((0.75 - 0.50) / 2))
                Freq = TFreq10.Freq0500;
            else if (xValue <= 0.75 + ((1.00 - 0.75) / 2))
                Freq = TFreq10.Freq0750;
            else if (xValue <= 1.00 + ((1.50 - 1.00) / 2))
                Freq = TFreq10.Freq1000;
            else if (xValue <= 1.50 + ((2.00 - 1.50) / 2))
                Freq = TFreq10.Freq1500;
            else if (xValue <= 2.00 + ((3.00 - 2.00) / 2))
                Freq = TFreq10.Freq2000;
            else if (xValue <= 3.00 + ((4.00 - 3.00) / 2))
                Freq = TFreq10.Freq3000;
            else if (xValue <= 4.00 + ((6.00 - 4.00) / 2))
                Freq = TFreq10.Freq4000;
            else if (xValue <= 6.00 + ((8.00 - 6.00) / 2))
                Freq = TFreq10.Freq6000;
            else if (xValue <= 8.00)
                Freq = TFreq10.Freq8000;
            else
                Freq = TFreq10.Freq8000;

            // The gain is rounded to a whole number first, then to the nearest multiple of 5. For
            // example, 12.6 becomes 13, whose remainder 3 gives 13 - 3 + 5 = 15, and 18.2 becomes
            // 18, whose remainder 8 gives 20.
            GainLevel = (int)Math.Round(yValue, 0, MidpointRounding.AwayFromZero);

            //round off the value to the nearest 0, 5
            int x = GainLevel % 10;

            if (x <= 0)                 // eg 10, 20, 30
            {           // round off to the base.
            }
            else if (x < 3)             // eg 1, 2, 11, 12, 21, 22
                GainLevel -= x;         // subtrack off the up displacment
            else if (x < 8)             // eg 3, 4, 5, 6, 7
                GainLevel = GainLevel - x + 5;
            else if (x >= 8)             // eg 8, 9, 18, 19, 28, 29
                GainLevel = GainLevel - x + 10;
        }

        #endregion

        #region Resizing
        /// <summary>
        /// Every size change of the plot passes the new width to the view model, so curve
        /// dimensions follow the control's layout.
        /// </summary>
        private void chartFitting_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustChartCurvesDimensions();
        }

        /// <summary>
        /// Uses RenderSize rather than the requested size, so the view model receives the width
        /// actually laid out.
        /// </summary>
        private void AdjustChartCurvesDimensions()
        {
            FittingChartVM.AdjustChartCurvesDimensions(this.chartFitting.RenderSize.Width);
        }

        #endregion
    }

}
