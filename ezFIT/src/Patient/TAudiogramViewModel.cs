/*
 * Builds and drives an OxyPlot audiogram with a base-2 logarithmic frequency axis in kHz, an
 * inverted hearing-level axis in dB, and four line series held at series indexes 0 to 3: left and
 * right air conduction, then left and right bone conduction. Initialize creates the model and
 * wires mouse handlers to each of the four curves and to the plot. Those handlers add, level and
 * drag points through InsertScreenPointIntoSeries, EditDataPoints and NormalizeDataPoint, which
 * all snap positions with ValueToFreq to a fixed frequency table and to 5 dB steps. Each edit step
 * raises OnInternalAudiogramUpdate so owners can read the curves back. A right press on a curve
 * records a position, ear and curve family in public fields, and DeleteSelectedDataPoint later
 * consumes them. ContentTypeForMouseInput, Side and IsReadOnly are shared state that decide which
 * curve a press may change, and most public methods rely on the series order that
 * CreateAudiogramModel produces.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Media;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;

namespace ezFIT.Patient
{
    //==========================================================================
    public class TAudiogramViewModel : INotifyPropertyChanged
    {
        #region ViewModel properties
        /// <summary>
        /// AudiogramModel
        /// </summary>
        private PlotModel _AudiogramModel;
        /// <summary>
        /// Only Initialize replaces this model. The change notification lets a bound view switch to
        /// the new instance; every other method changes this same instance in place and calls
        /// Refresh instead of raising a notification.
        /// </summary>
        public PlotModel AudiogramModel
        {
            get { return _AudiogramModel; }
            private set
            {
                _AudiogramModel = value;
                OnPropertyChanged("AudiogramModel");
            }
        }

        /// <summary>
        /// AudiogramController
        /// </summary>
        private IPlotController _AudiogramController;
        /// <summary>
        /// Initialize creates a new PlotController each time it runs, alongside the new model, and
        /// the notification lets the bound view take it up.
        /// </summary>
        public IPlotController AudiogramController
        {
            get { return _AudiogramController; }
            private set // Note: Only this TAudiogramViewModel class should be able to set this property.
            {
                _AudiogramController = value;
                OnPropertyChanged("AudiogramController");
            }
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        private bool _IsReadOnly = false;
        /// <summary>
        /// Only the left-press and drag handlers check this flag. Right-press selection,
        /// DeleteDataPoint, DeleteSelectedDataPoint and the clear methods ignore it, so code can
        /// still change the curves while the mouse cannot. It starts false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set
            {
                _IsReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Side of the audiogram
        /// </summary>
        private TAudiogramSide _Side = TAudiogramSide.None;
        /// <summary>
        /// Raises no change notification; its value is read when the mouse marker is created and
        /// at each press off the curves.
        /// </summary>
        public TAudiogramSide Side
        {
            get { return _Side; }
            set
            {
                _Side = value;
            }
        }
        #endregion

        #region ViewModel events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The delegate is copied to a local before the null test, so an unsubscribe between the
        /// test and the call cannot leave a null delegate to invoke.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Tells if an internal update from the data entering from the audiogram control has been done
        /// </summary>
        public event OnInternalAudiogramUpdateHandler OnInternalAudiogramUpdate;
        public delegate void OnInternalAudiogramUpdateHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised after each edit: a left press on a curve that inserts or levels a point, every
        /// step of a drag, and each off-curve press that EditDataPoints handles. A listener
        /// therefore receives many calls during one drag, not one call per gesture.
        /// </summary>
        protected void InternalAudiogramUpdateEvent()
        {
            if (OnInternalAudiogramUpdate != null)
            {
                OnInternalAudiogramUpdate(this, new EventArgs());
            }
        }
        #endregion

        #region ViewModel members
        /// <summary>
        /// Raised when a mouse button is released over the audiogram
        /// </summary>
        public event OnMouseClickHandler OnMouseClickEvent;
        public delegate void OnMouseClickHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised from the plot-level MouseUp handler. SubscribeToAudiogramMouseEvents attaches
        /// that handler once per curve, so with the four curves wired in Initialize a single
        /// release raises this event four times.
        /// </summary>
        protected void RaiseOnMouseClickEvent()
        {
            if (OnMouseClickEvent != null)
            {
                OnMouseClickEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Selects the curve family that the mouse may edit. IsValidCurveToEdit accepts only series
        /// whose title contains "AC" when this is AirConduction, or "BC" when it is BoneConduction.
        /// A right press on a curve of the other family records Undefined as its content type.
        /// </summary>
        public TAudiogramContentType ContentTypeForMouseInput = TAudiogramContentType.AirConduction; // Default is to add new or change points on air conduction curves
        #endregion

        #region ViewModel object's constructor and methods
        /// <summary>
        /// Constructor
        /// </summary>
        //------------------------------------------------------
        public TAudiogramViewModel()
        //------------------------------------------------------
        {
            // The model and its four curves exist as soon as construction ends, so a bound view
            // and the index-based public methods find them in place from the start.
            Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        //-------------------------------
        public void Initialize()
        //-------------------------------
        {
            // The model must exist before the subscriptions below, because they attach to its
            // series and to the model itself. The casts rely on indexes 0 to 3 being line series
            // in the order Left AC, Right AC, Left BC, Right BC. Calling Initialize again discards
            // all points and wires new handlers to the new model.
            AudiogramModel = CreateAudiogramModel("");
            // Each curve is wired with the ear it belongs to. IsValidCurveToEdit and
            // GetSelectedDataPointSide compare that ear with the word "Left" or "Right" in the
            // series title, so both must agree for a press to edit the curve.
            SubscribeToAudiogramMouseEvents((LineSeries)AudiogramModel.Series[0], TSide.Left);  // Left AC
            SubscribeToAudiogramMouseEvents((LineSeries)AudiogramModel.Series[1], TSide.Right); // Right AC
            SubscribeToAudiogramMouseEvents((LineSeries)AudiogramModel.Series[2], TSide.Left);  // Left BC
            SubscribeToAudiogramMouseEvents((LineSeries)AudiogramModel.Series[3], TSide.Right); // Right BC
            AudiogramController = new PlotController();
        }


        #region AudiogramModel.MouseMove & AudiogramModel.MouseLeave handling
        //-----------------------------------------------------------------------------------------------
        private void AudiogramModel_MouseMove(object sender, OxyMouseEventArgs e)
        //-----------------------------------------------------------------------------------------------
        {
            // Left false, so the move still counts as unhandled after this hover logic runs.
            e.Handled = false;

            // The hover marker is found by its tag and created only when none is found, so as long
            // as only these methods add it, at most one exists at a time.
            PointAnnotation mouseTarget = GetMouseTargetAnnotation();
            if (mouseTarget == null)
            { mouseTarget = CreateMouseTargetAnnotation(); }

            // The pointer is converted through the marker's axes, then snapped to the nearest test
            // frequency and the nearest 5 dB step. For example, a pointer at 1.3 kHz and 37 dB
            // becomes 1.5 kHz and 35 dB.
            DataPoint dataPoint = mouseTarget.InverseTransform(e.Position); // Get position of mouse according to the left scale
            DataPoint adjustedDataPoint = new DataPoint(GetDoubleFromFreq10(GetClosestFreq10(dataPoint.X)),
                                                        RoundBy5(dataPoint.Y));
            // GetSeriesFromPoint looks for a curve within 2 pixels of the snapped screen position.
            // When one is there, the marker is removed so it does not sit on top of the curve, and
            // the next move away from the curve creates it again.
            Series series = AudiogramModel.GetSeriesFromPoint(mouseTarget.Transform(adjustedDataPoint), 2);
            if (series != null)
            {
                AudiogramModel.Annotations.Remove(mouseTarget);
            }
            else
            {
                // The plot is refreshed only when the snapped position changes. Moving the pointer
                // within one frequency band and one 5 dB step therefore causes no redraw.
                if (adjustedDataPoint.X != mouseTarget.X || adjustedDataPoint.Y != mouseTarget.Y)
                {
                    mouseTarget.X = adjustedDataPoint.X;
                    mouseTarget.Y = adjustedDataPoint.Y;
                    Refresh();
                }
            }
        }

        //-------------------------------------------------------------------------------------------------
        private void AudiogramModel_MouseLeave(object sender, OxyMouseEventArgs e)
        //-------------------------------------------------------------------------------------------------
        {
            // Removes the hover marker when the pointer leaves the plot;
            // RemoveMouseTargetAnnotation refreshes only when a marker was present.
            RemoveMouseTargetAnnotation();
        }

        //-------------------------------------------------------------
        private PointAnnotation GetMouseTargetAnnotation()
        //-------------------------------------------------------------
        {
            // Matches any PointAnnotation whose Tag text is "TempPoint". The point labels that
            // AddDatapointAnnotations creates have no tag and are skipped.
            foreach (Annotation annotation in AudiogramModel.Annotations)
            {
                if (annotation is PointAnnotation && annotation.Tag != null && annotation.Tag.ToString() == "TempPoint")
                {
                    return (PointAnnotation)annotation;
                }
            }
            return null;
        }

        //-------------------------------------------------------------
        private PointAnnotation CreateMouseTargetAnnotation()
        //-------------------------------------------------------------
        {
            // Blue for Left and crimson for every other Side value, including None and Both, so
            // the marker takes the colour of the left or right curves.
            OxyColor color = ( _Side == TAudiogramSide.Left ? OxyColors.RoyalBlue : OxyColors.Crimson );
            PointAnnotation mouseTarget = new PointAnnotation();
            mouseTarget.Tag = "TempPoint";
            mouseTarget.Shape = MarkerType.Plus;
            mouseTarget.Stroke = color;
            mouseTarget.Fill = color;
            mouseTarget.Size = 15;
            mouseTarget.StrokeThickness = 3;
            AudiogramModel.Annotations.Add(mouseTarget);
            // Refreshed here so the plot renders the new marker. The caller sets its position
            // afterwards.
            Refresh();
            return mouseTarget;
        }

        //--------------------------------------------
        private void RemoveMouseTargetAnnotation()
        //--------------------------------------------
        {
            PointAnnotation mouseTarget = GetMouseTargetAnnotation();
            // A missing marker is not an error; the method then neither removes nor refreshes
            // anything.
            if (mouseTarget != null)
            {
                AudiogramModel.Annotations.Remove(mouseTarget);
                Refresh();
            }
        }
        #endregion

        /// <summary>
        /// CreateAudiogramModel
        /// </summary>
        //-------------------------------------------------------------------------------
        public static PlotModel CreateAudiogramModel(string aTitle, TSide aSide = TSide.Both)
        //-------------------------------------------------------------------------------
        {
            // Static, so it can build a model without a view model. The model it returns has no
            // curve points, and the caller must supply the curve data.
            PlotModel plotModel = new PlotModel();
            plotModel.Title = aTitle;
            plotModel.LegendSymbolLength = 24;
            // The legend is off, but the series titles still matter. The mouse and lookup code
            // matches the words "Left", "Right", "AC" and "BC" inside them, so a title cannot be
            // renamed without changing those matches.
            plotModel.IsLegendVisible = false;

            //---VISIBILITY OF CHART ELEMENTS ON/OFF
            bool IsSerieAC = true;
            // Only the AC and BC flags are on, so the curves land at index 0 Left AC, 1 Right AC,
            // 2 Left BC and 3 Right BC. Initialize, ClearAudiogramSeries, EnableAudiograms,
            // EnableBoneConduction and AdjustChartCurvesDimensions use these numbers. Turning on a
            // masked series here would move the BC curves off indexes 2 and 3.
            bool IsSerieACMask = false;
            bool IsSerieBC = true;
            bool IsSerieBCMask = false;
            bool IsSerieMCL = false;
            bool IsSerieUCL = false;
            bool IsSpeechShadow = false;

            //---SETUP AND ADD X AXIS
            var linearAxisX = new LogarithmicAxis()
            {
                // Axis' Title
                Title = string.Format("{0} (Hz)", Resources.rsFrequency), // Frequency (Hz)

                // Position
                Position = AxisPosition.Bottom,
                StartPosition = Convert.ToDouble(0.0, CultureInfo.InvariantCulture),
                EndPosition = Convert.ToDouble(1.0, CultureInfo.InvariantCulture),

                // Minimum/Maximum
                Minimum = Convert.ToDouble(0.2, CultureInfo.InvariantCulture),
                Maximum = Convert.ToDouble(10.0, CultureInfo.InvariantCulture),
                Base = 2,

                // MajorGridlines
                MajorGridlineStyle = LineStyle.Solid,
                MajorGridlineColor = OxyColor.FromArgb(60, 0, 0, 139),

                // MinorGridlines
                MinorGridlineStyle = LineStyle.None,
                MinorGridlineColor = OxyColor.FromArgb(20, 0, 0, 139),

                // Edge & Corner Ticks
                TickStyle = TickStyle.None,

                //  Control and limit zoom
                IsZoomEnabled = false,
                IsPanEnabled = false,

                LabelFormatter = x => Math.Abs(x * 1000).ToString(),
            };
            // X values are in kHz, so 0.25 is 250 Hz, and the label formatter multiplies by 1000
            // to print Hz. Zoom and pan are off, so the 0.2 to 10 range stays fixed and the
            // frequency snapping always works over the same span.
            plotModel.Axes.Add(linearAxisX);

            //---SETUP AND ADD Y AXIS
            var linearAxisY = new LinearAxis()
            {
                // Axis' Title
                Title = string.Format("{0} (dB HL)", Resources.rsHearingLevel),

                // Position
                Position = AxisPosition.Left,
                IntervalLength = 20,       // NOTE: Octaves are not correctly displayed with values below 20
                StartPosition = Convert.ToDouble(1.0, CultureInfo.InvariantCulture),
                EndPosition = Convert.ToDouble(0.0, CultureInfo.InvariantCulture),

                // Minimum/Maximum
                Minimum = Convert.ToDouble(-10.0, CultureInfo.InvariantCulture),
                Maximum = Convert.ToDouble(120.0, CultureInfo.InvariantCulture),

                // MajorGridlines
                MajorGridlineStyle = LineStyle.Solid, 
                MajorGridlineColor = OxyColor.FromArgb(60, 0, 0, 139),

                // MinorGridlines
                MinorGridlineStyle = LineStyle.None,
                MinorGridlineColor = OxyColor.FromArgb(20, 0, 0, 139),

                // Edge & Corner Ticks
                MinorTickSize = Convert.ToDouble(0.0, CultureInfo.InvariantCulture),
                MaximumPadding = Convert.ToDouble(0.0, CultureInfo.InvariantCulture),
                MinimumPadding = Convert.ToDouble(0.0, CultureInfo.InvariantCulture),

                //  Control and limit zoom
                IsZoomEnabled = false,
                IsPanEnabled = false
            };
            // StartPosition 1 and EndPosition 0 reverse the axis, so -10 dB is at the top and 120
            // dB at the bottom. Zero padding makes those limits the plot edges. Zoom and pan are
            // off, so pointer positions convert back to the same dB range.
            plotModel.Axes.Add(linearAxisY);

            //---VERTICAL GRID LINES
            PlotVerticalGridLines(plotModel);

            //---ADD AIR CONDUCTION SERIES
            if (IsSerieAC)
            {
                // "{4:N0} dB" shows the Y value of the tracked point without decimals. A null
                // interpolation algorithm draws straight segments between points, and turning off
                // tracker interpolation keeps the tracker on stored points rather than positions
                // along a segment.
                LineSeries lineSerieAC_Left = new LineSeries()
                {
                    Title = "Left AC",
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.RoyalBlue,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Cross,
                    MarkerSize = 6.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                // Air conduction curves are added before bone conduction ones, which produces the
                // 0 and 1 indexes that the index-based methods expect for Left AC and Right AC.
                plotModel.Series.Add(lineSerieAC_Left); //Index: 0. Left AC

                LineSeries lineSerieAC_Right = new LineSeries()
                {
                    Title = "Right AC",
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.White,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Circle,
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 2.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                plotModel.Series.Add(lineSerieAC_Right); //Index: 1. Right AC
            }

            //---ADD AIR CONDUCTION SERIES WITH MASKING
            if (IsSerieACMask)
            {
                // Not added while IsSerieACMask is false. If it were added, it would take index 2
                // and push the BC curves to higher indexes.
                LineSeries lineSerieACM_Left = new LineSeries()
                {
                    Title = "Left AC Masked",
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.Transparent,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Square,
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 2.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                plotModel.Series.Add(lineSerieACM_Left);

                LineSeries lineSerieACM_Right = new LineSeries()
                {
                    Title = "Right AC Masked",
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.White,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Triangle,
                    MarkerSize = 6.0,
                    MarkerStrokeThickness = 1.5,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                plotModel.Series.Add(lineSerieACM_Right);
            }

            //---ADD BONE CONDUCTION SERIES
            if (IsSerieBC)
            {
                // Dashed lines set bone conduction apart from the solid AC lines.
                // MarkerType.Custom makes the series draw MarkerOutline, the side-specific shape
                // from GetCustomMarkerOutline, scaled by MarkerSize.
                LineSeries lineSerieBC_Left = new LineSeries()
                {
                    Title = "Left BC",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.RoyalBlue,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.BoneConductionUnmasked, TSide.Left),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                // Index 2, Left BC, which ClearAudiogramSeries, EnableAudiograms and
                // EnableBoneConduction address directly.
                plotModel.Series.Add(lineSerieBC_Left);

                LineSeries lineSerieBC_Right = new LineSeries()
                {
                    Title = "Right BC",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.Crimson,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.BoneConductionUnmasked, TSide.Right),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                // Index 3, Right BC, the last of the four curves that Initialize wires to the
                // mouse.
                plotModel.Series.Add(lineSerieBC_Right);
            }

            //---ADD BONE CONDUCTION SERIES WITH MASKING
            if (IsSerieBCMask)
            {
                LineSeries lineSerieBCM_Left = new LineSeries()
                {
                    Title = "Left BC Mask",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.RoyalBlue,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.BoneConductionMasked, TSide.Left),
                    MarkerSize = 3.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                plotModel.Series.Add(lineSerieBCM_Left);

                LineSeries lineSerieBCM_Right = new LineSeries()
                {
                    Title = "Right BC Mask",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.Crimson,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.BoneConductionMasked, TSide.Right),
                    MarkerSize = 3.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null,
                    TrackerFormatString = "{4:N0} dB",
                    CanTrackerInterpolatePoints = false
                };
                plotModel.Series.Add(lineSerieBCM_Right);
            }

            //---ADD MCL SERIES
            if (IsSerieMCL)
            {
                // The MCL and UCL curves set no tracker format, unlike the AC and BC curves, and
                // are not added while their flags are false.
                LineSeries lineSerieMC_Left = new LineSeries()
                {
                    Title = "Left MCL",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.RoyalBlue,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.MCL, TSide.Left),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null
                };
                plotModel.Series.Add(lineSerieMC_Left);

                LineSeries lineSerieMC_Right = new LineSeries()
                {
                    Title = "Right MCL",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.Crimson,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.MCL, TSide.Right),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null
                };
                plotModel.Series.Add(lineSerieMC_Right);
            }

            //---ADD UCL SERIES
            if (IsSerieUCL)
            {
                LineSeries lineSerieUC_Left = new LineSeries()
                {
                    Title = "Left UCL",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.RoyalBlue,
                    MarkerFill = OxyColors.RoyalBlue,
                    MarkerStroke = OxyColors.RoyalBlue,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.UCL, TSide.Left),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null
                };
                plotModel.Series.Add(lineSerieUC_Left);

                LineSeries lineSerieUC_Right = new LineSeries()
                {
                    Title = "Right UCL",
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Color = OxyColors.Crimson,
                    MarkerFill = OxyColors.Crimson,
                    MarkerStroke = OxyColors.Crimson,
                    MarkerType = MarkerType.Custom,
                    MarkerOutline = GetCustomMarkerOutline(TMarkerType.UCL, TSide.Right),
                    MarkerSize = 5.0,
                    MarkerStrokeThickness = 3.0,
                    InterpolationAlgorithm = null
                };
                plotModel.Series.Add(lineSerieUC_Right);
            }

            //---ADD SPEECH SHADOW
            if (IsSpeechShadow)
            {
                // An area series filled between Points and Points2, drawn with zero stroke and a
                // grey fill. The canonical spline smooths both edges between the few control
                // points.
                var shadowSerie = new AreaSeries()
                {
                    Title = Resources.rsSpeechShadow,
                    DataFieldX = Resources.rsFrequency,
                    DataFieldY = Resources.rsMaximum,
                    DataFieldX2 = Resources.rsFrequency,
                    DataFieldY2 = Resources.rsMinimum,
                    Fill = OxyColor.FromArgb(60, 100, 100, 100),
                    Color = OxyColors.Red,
                    MarkerFill = OxyColors.Transparent,
                    StrokeThickness = 0,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline
                };

                // Four control points from 250 Hz to 8 kHz: Points at 40, 50, 50 and 35 dB, and
                // Points2 at 10, 20, 20 and 5 dB, with X in kHz like the curves.
                shadowSerie.Points.Add(new DataPoint(0.25, 40));
                shadowSerie.Points.Add(new DataPoint(0.50, 50));
                shadowSerie.Points.Add(new DataPoint(3, 50));
                shadowSerie.Points.Add(new DataPoint(8, 35));

                shadowSerie.Points2.Add(new DataPoint(0.25, 10));
                shadowSerie.Points2.Add(new DataPoint(0.50, 20));
                shadowSerie.Points2.Add(new DataPoint(3, 20));
                shadowSerie.Points2.Add(new DataPoint(8, 5));
                plotModel.Series.Add(shadowSerie);
            }

            // The model is returned unrendered; the view draws it once it is bound.
            return plotModel;
        }

        /// <summary>
        /// Refreshes the plot; its data must already have been entered
        /// </summary>
        //----------------------------------------------
        public void Refresh()
        //----------------------------------------------
        {
            // Passing false redraws the series' current Points without asking the model to reload
            // data from item sources.
            this.AudiogramModel.InvalidatePlot(false);
        }

        /// <summary>
        /// EnableAxesTitles
        /// </summary>
        //------------------------------------------------------
        public void EnableAxesTitles(bool IsAxesTitlesVisible = true)
        //------------------------------------------------------
        {
            // Axes[0] and Axes[1] are the X and Y axes in the order CreateAudiogramModel adds
            // them. The titles are rebuilt from the localized resources on each call with true.
            // This method does not call Refresh, so the change appears at the next redraw.
            if (IsAxesTitlesVisible)
            {
                ((LogarithmicAxis)this.AudiogramModel.Axes[0]).Title = string.Format("{0} (Hz)", Resources.rsFrequency);
                ((LinearAxis)this.AudiogramModel.Axes[1]).Title = string.Format("{0} (dB HL)", Resources.rsHearingLevel);
            }
            else
            {
                ((LogarithmicAxis)this.AudiogramModel.Axes[0]).Title = string.Empty;
                ((LinearAxis)this.AudiogramModel.Axes[1]).Title = string.Empty;
            }
        }

        /// <summary>
        /// EnableSpeechShadow
        /// </summary>
        //--------------------------------------------------
        public void EnableSpeechShadow(bool IsSpeechShadowVisible = true)
        //--------------------------------------------------
        {
            AreaSeries speechShadowSerie = null;

            // With no series in the model, the method does nothing, not even a refresh.
            if (this.AudiogramModel.Series.Count > 0)
            {
                if (IsSpeechShadowVisible)
                {
                    foreach (var serie in this.AudiogramModel.Series)
                    {
                        // The shadow is found by type and by title text, so the first AreaSeries
                        // whose title contains the localized name is shown again rather than a
                        // second one being added.
                        if (serie is AreaSeries && serie.Title.Contains(Resources.rsSpeechShadow))
                        {
                            speechShadowSerie = (AreaSeries)serie;
                            break;
                        }
                    }

                    if (speechShadowSerie != null)
                    { speechShadowSerie.IsVisible = true; }
                    else
                    {
                        var shadowSerie = new AreaSeries()
                        {
                            Title = Resources.rsSpeechShadow,
                            DataFieldX = Resources.rsFrequency,
                            DataFieldY = Resources.rsMaximum,
                            DataFieldX2 = Resources.rsFrequency,
                            DataFieldY2 = Resources.rsMinimum,
                            Fill = OxyColor.FromArgb(60, 100, 100, 100),
                            Color = OxyColors.Red,
                            MarkerFill = OxyColors.Transparent,
                            StrokeThickness = 0,
                            InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline
                        };

                        // The new shadow uses Points at 10, 20, 20 and 5 dB and Points2 at 40, 50,
                        // 50 and 35 dB, over the same four frequencies that CreateAudiogramModel
                        // uses.
                        shadowSerie.Points.Add(new DataPoint(0.25, 10));
                        shadowSerie.Points.Add(new DataPoint(0.50, 20));
                        shadowSerie.Points.Add(new DataPoint(3, 20));
                        shadowSerie.Points.Add(new DataPoint(8, 5));

                        shadowSerie.Points2.Add(new DataPoint(0.25, 40));
                        shadowSerie.Points2.Add(new DataPoint(0.50, 50));
                        shadowSerie.Points2.Add(new DataPoint(3, 50));
                        shadowSerie.Points2.Add(new DataPoint(8, 35));
                        // Appended after the four curves, so indexes 0 to 3 still hold the line
                        // series.
                        AudiogramModel.Series.Add(shadowSerie);
                    }
                }
                else
                {
                    // Hiding only sets IsVisible on the first match. The series stays in the
                    // model, and a later call with true shows it again.
                    foreach (var serie in this.AudiogramModel.Series)
                    {
                        if (serie is AreaSeries && serie.Title.Contains(Resources.rsSpeechShadow))
                        {
                            // Hide it in the audiogram
                            ((AreaSeries)serie).IsVisible = false;
                            break;
                        }
                    }
                }

                Refresh();
            }
        }

        //--------------------------------------------------------------------------------------------------------
        private bool IsValidCurveToEdit(LineSeries aLineSeries, TSide aSide)
        //--------------------------------------------------------------------------------------------------------
        {
            // Both tests are substring matches on the series title. The side test passes when the
            // title names the ear this curve was wired with, or when the caller allows Both. The
            // type test passes when the title's "AC" or "BC" matches ContentTypeForMouseInput. The
            // curve must also be visible. For example, Left BC fails while AirConduction is
            // selected.
            bool returnValue = false;
            bool IsSelectedCurveValid = false;

            if (
                (aLineSeries.Title.Contains("Left") && (aSide == TSide.Left || aSide == TSide.Both) ) ||
                (aLineSeries.Title.Contains("Right") && (aSide == TSide.Right || aSide == TSide.Both))
               )
            {
                IsSelectedCurveValid = true;
            }

            bool IsTargetCurveValid = (aLineSeries.Title.Contains("AC") && ContentTypeForMouseInput == TAudiogramContentType.AirConduction)
                                       ||
                                       (aLineSeries.Title.Contains("BC") && ContentTypeForMouseInput == TAudiogramContentType.BoneConduction);

            // Visibility is part of the rule, so EnableAudiograms and EnableBoneConduction also
            // decide which curves the mouse can change.
            returnValue = IsSelectedCurveValid && IsTargetCurveValid && aLineSeries.IsVisible;

            return returnValue;
        }

        /// <summary>
        /// A right press on a curve fills these three fields: the unsnapped data position under the
        /// pointer, the ear and the curve family. DeleteSelectedDataPoint reads all three and then
        /// resets them.
        /// </summary>
        public DataPoint selectedDataPoint = new DataPoint();
        public TSide selectedDataPointSide = TSide.Left;
        public TAudiogramContentType selectedDataPointContentType = TAudiogramContentType.AirConduction;
        //--------------------------------------------------------------------------------------------------------
        private TSide GetSelectedDataPointSide(LineSeries aLineSeries, TSide aSide)
        //--------------------------------------------------------------------------------------------------------
        {
            // Falls back to Left when the title names neither ear, when the ear does not match
            // aSide, or when the curve is hidden.
            if (aLineSeries.Title.Contains("Left") && (aSide == TSide.Left || aSide == TSide.Both) && aLineSeries.IsVisible)
            {
                return TSide.Left;
            }
            else if (aLineSeries.Title.Contains("Right") && (aSide == TSide.Right || aSide == TSide.Both) && aLineSeries.IsVisible)
            {
                return TSide.Right;
            }
            return TSide.Left;
        }

        //--------------------------------------------------------------------------------------------------------
        private TAudiogramContentType GetSelectedDataPointContentType(LineSeries aLineSeries, TSide aSide)
        //--------------------------------------------------------------------------------------------------------
        {
            // When this returns Undefined, GetLineSeriesFromContentType later finds no curve, so a
            // delete made from that selection changes nothing in the model.
            if (aLineSeries.Title.Contains("AC") && ContentTypeForMouseInput == TAudiogramContentType.AirConduction)
            {
                return TAudiogramContentType.AirConduction;
            }
            else if (aLineSeries.Title.Contains("BC") && ContentTypeForMouseInput == TAudiogramContentType.BoneConduction)
            {
                return TAudiogramContentType.BoneConduction;
            }
            // Undefined when the curve's type differs from the current input type.
            return TAudiogramContentType.Undefined;
        }

        //------------------------------------------------------------------------------------------------------------------------
        private static DataPoint NormalizeDataPoint(DataPoint aDataPoint, DataPoint aRefDataPoint, 
                                                    bool SnapToRefDataPointXValue = true,
                                                    bool SnapToSupportedFreqAndGainLevels = true)
        //------------------------------------------------------------------------------------------------------------------------
        {
            // The two flags give four cases. X is either the reference point's X or the pointer's
            // X, snapped or raw, and Y is either snapped to 5 dB or rounded to a whole dB. With
            // both flags true, pointer (1.4, 37.6) and reference (1.0, 50) give (1.0, 40), since
            // 37.6 / 5 = 7.52 rounds to 8.
            TFreq10 freqAsTFreq10;
            int gainLevel;
            double xValueCorrected, yValueCorrected;
            DataPoint normalizedDataPoint = new DataPoint();
            
            if (SnapToRefDataPointXValue)
            {
                if (SnapToSupportedFreqAndGainLevels)
                {
                    ValueToFreq(aDataPoint.X, aDataPoint.Y, out xValueCorrected, out yValueCorrected, out freqAsTFreq10, out gainLevel);
                    // Only the snapped Y is used. The snapped frequency, its enum and the gain
                    // level from ValueToFreq are discarded, because the point keeps the reference
                    // X.
                    normalizedDataPoint = new DataPoint(aRefDataPoint.X, yValueCorrected);
                }
                else
                {
                    normalizedDataPoint = new DataPoint(aRefDataPoint.X, Math.Round(aDataPoint.Y, 0, MidpointRounding.AwayFromZero));
                }
            }
            else
            {
                if (SnapToSupportedFreqAndGainLevels)
                {
                    ValueToFreq(aDataPoint.X, aDataPoint.Y, out xValueCorrected, out yValueCorrected, out freqAsTFreq10, out gainLevel);
                    normalizedDataPoint = new DataPoint(xValueCorrected, yValueCorrected);
                }
                else
                {
                    normalizedDataPoint = new DataPoint(aDataPoint.X, Math.Round(aDataPoint.Y, 0, MidpointRounding.AwayFromZero));
                }
            }

            return normalizedDataPoint;
        }

        //----------------------------------------------------------------------------------------------
        private void SubscribeToAudiogramMouseEvents(LineSeries aLineSeries, TSide aSide)
        //----------------------------------------------------------------------------------------------
        {
            // The three series handlers below capture these locals, so each curve has its own drag
            // index and its own saved line style. An index of -1 means no drag is in progress.
            int indexOfPointToMove = -1;
            // Both flags stay true, so a dragged point keeps its frequency and its level snaps to
            // 5 dB steps, moving it only vertically.
            bool SnapToCurrentXValueOnly = true;
            bool SnapToSupportedFreqAndGainLevels = true;
            LineStyle origLineStyle = LineStyle.Solid;

            aLineSeries.MouseDown += (s, e) =>
            {
                // The current style is saved before the line is drawn dash-dot as press feedback.
                // This happens for any button, and MouseUp restores the saved style.
                origLineStyle = aLineSeries.LineStyle;
                aLineSeries.LineStyle = LineStyle.DashDot;

                if (e.ChangedButton == OxyMouseButton.Left)
                {
                    // An edit needs a curve that passes IsValidCurveToEdit and a view that is not
                    // read-only. Otherwise the press only changes the line style.
                    if (IsValidCurveToEdit(aLineSeries, aSide) && !IsReadOnly)
                    {
                        // The returned index selects the point that the following MouseMove events
                        // drag. For a press near an existing point it is that point; otherwise it
                        // is the inserted or levelled point.
                        indexOfPointToMove = InsertScreenPointIntoSeries(e, aLineSeries);
                        Refresh();
                        e.Handled = true;
                        InternalAudiogramUpdateEvent();
                    }
                }
                else if (e.ChangedButton == OxyMouseButton.Right)
                {
                    // The raw data position is stored, not a snapped one; DeleteDataPoint snaps it
                    // when the delete happens.
                    selectedDataPoint = aLineSeries.InverseTransform(e.Position);
                    selectedDataPointSide = GetSelectedDataPointSide(aLineSeries, aSide);
                    selectedDataPointContentType = GetSelectedDataPointContentType(aLineSeries, aSide);
                }
                // Set for every button, including presses that edited nothing.
                e.Handled = true;
            };

            aLineSeries.MouseMove += (s, e) =>
            {
                // Moves change the curve only between a left press that produced an index and the
                // release. IsReadOnly is checked again, so setting it during a drag stops further
                // changes.
                if (indexOfPointToMove >= 0 && !IsReadOnly)
                {
                    // Move the data point with the mouse
                    aLineSeries.Points[indexOfPointToMove] =
                        NormalizeDataPoint(aLineSeries.InverseTransform(e.Position), aLineSeries.Points[indexOfPointToMove], SnapToCurrentXValueOnly, SnapToSupportedFreqAndGainLevels);
                    // Each move step refreshes the plot and raises an update, so a drag produces a
                    // stream of both.
                    Refresh();
                    InternalAudiogramUpdateEvent();
                    e.Handled = true;
                }
            };

            aLineSeries.MouseUp += (s, e) =>
            {
                // Reset for every button, so a later move cannot drag the last point. The saved
                // style comes back even when no edit happened.
                indexOfPointToMove = -1;
                aLineSeries.LineStyle = origLineStyle;
                Refresh();
                e.Handled = true;
            };

            // This handler is attached to the plot model once for every series passed to this
            // method. With the four curves wired in Initialize, a single press runs it four times,
            // and each copy edits only its own series and only when IsValidCurveToEdit accepts it.
            // Presses that a series' own MouseDown marks handled do not get here, because OxyPlot
            // then skips the plot-level event, so this path serves clicks that land off the
            // curves. Such a click names no ear, so it edits only a chart of one ear (Side); a
            // chart of both ears would take it on both.
            this.AudiogramModel.MouseDown += (s, e) =>
            {
                // Edit a data point: Left click and hold down => edit a data point by sliding the mouse over its location
                if (e.ChangedButton == OxyMouseButton.Left)
                {
                    // This tests the chart-level Side property, not the curve's aSide, so a chart
                    // set to Both takes no off-curve edits. The ref lets EditDataPoints write the
                    // touched point's index into this curve's drag index, the same variable the
                    // curve's MouseMove and MouseUp handlers read and reset.
                    if (IsValidCurveToEdit(aLineSeries, aSide) && Side != TAudiogramSide.Both && !IsReadOnly)
                    {
                        EditDataPoints(aLineSeries, this.AudiogramModel, ref indexOfPointToMove, e);
                        InternalAudiogramUpdateEvent();
                    }
                }
                // Cleared after the edit, undoing the true that EditDataPoints set, so the press
                // leaves this handler unhandled.
                e.Handled = false;
            };

            this.AudiogramModel.MouseUp += (s, e) =>
            {
                // Raised on each release anywhere on the plot, once per curve that was wired.
                RaiseOnMouseClickEvent();
            };
        }

        /// <summary>
        /// GetCustomMarkerOutline
        /// </summary>
        //---------------------------------------------------------------------------------------------------
        private static ScreenPoint[] GetCustomMarkerOutline(TMarkerType aMarkerType, TSide aSide)
        //---------------------------------------------------------------------------------------------------
        {           
            // Outline coordinates are in marker units, with y growing downward as on screen. Each
            // drawn path walks out and then retraces its steps back to the start, so the closed
            // outline reads as a line drawing, not a filled shape. Marker types or sides with no
            // points set keep this empty array.
            ScreenPoint[] returnValue = new ScreenPoint[0];

            switch (aMarkerType)
            {
                case TMarkerType.AirConductionUnmasked:
                    if (aSide == TSide.Left)
                    {
                        returnValue = new ScreenPoint[5];
                    }
                    else if (aSide == TSide.Right)
                    {
                        returnValue = new ScreenPoint[5];
                    }
                    break;

                case TMarkerType.AirConductionMasked:
                    if (aSide == TSide.Left)
                    {
                        returnValue = new ScreenPoint[5];
                    }
                    else if (aSide == TSide.Right)
                    {
                        returnValue = new ScreenPoint[5];
                    }
                    break;

                case TMarkerType.BoneConductionUnmasked:
                    if (aSide == TSide.Right)
                    {
                        // Less than sign
                        returnValue = new ScreenPoint[5];
                        // Right ear: from the upper right (1,-1) to the left middle and down to
                        // the lower right, then back the same way, drawing "<".
                        returnValue[0] = new ScreenPoint(1, -1);
                        returnValue[1] = new ScreenPoint(-1, 0);
                        returnValue[2] = new ScreenPoint(1, 1);
                        returnValue[3] = new ScreenPoint(-1, 0);
                        returnValue[4] = new ScreenPoint(1, -1);
                    }
                    else if (aSide == TSide.Left)
                    {
                        // Greater than sign
                        returnValue = new ScreenPoint[5];
                        // Left ear: the mirror image of the right-ear shape, drawing ">".
                        returnValue[0] = new ScreenPoint(-1, -1);
                        returnValue[1] = new ScreenPoint(1, 0);
                        returnValue[2] = new ScreenPoint(-1, 1);
                        returnValue[3] = new ScreenPoint(1, 0);
                        returnValue[4] = new ScreenPoint(-1, -1);
                    }
                    else // TSide.Both
                    {
                        // small lozenge
                        returnValue = new ScreenPoint[5];
                        // Any other side: left middle to top centre to right middle and back,
                        // drawing an upward-pointing caret.
                        returnValue[0] = new ScreenPoint(-1, 0);
                        returnValue[1] = new ScreenPoint(0, -1);
                        returnValue[2] = new ScreenPoint(1, 0);
                        returnValue[3] = new ScreenPoint(0, -1);
                        returnValue[4] = new ScreenPoint(-1, 0);
                    }
                    break;

                case TMarkerType.BoneConductionMasked:
                    if (aSide == TSide.Left)
                    {
                        returnValue = new ScreenPoint[7];
                        // Left ear: top and bottom bars joined by an upright on the right, a "]"
                        // bracket two units wide and four units tall, retraced to its start.
                        returnValue[0] = new ScreenPoint(-1, -2);
                        returnValue[1] = new ScreenPoint(1, -2);
                        returnValue[2] = new ScreenPoint(1, 2);
                        returnValue[3] = new ScreenPoint(-1, 2);
                        returnValue[4] = new ScreenPoint(1, 2);
                        returnValue[5] = new ScreenPoint(1, -2);
                        returnValue[6] = new ScreenPoint(-1, -2);
                    }
                    else if (aSide == TSide.Right)
                    {
                        returnValue = new ScreenPoint[7];
                        // Right ear: the mirror image, a "[" bracket of the same size, with its
                        // upright on the left.
                        returnValue[0] = new ScreenPoint(1, -2);
                        returnValue[1] = new ScreenPoint(-1, -2);
                        returnValue[2] = new ScreenPoint(-1, 2);
                        returnValue[3] = new ScreenPoint(1, 2);
                        returnValue[4] = new ScreenPoint(-1, 2);
                        returnValue[5] = new ScreenPoint(-1, -2);
                        returnValue[6] = new ScreenPoint(1, -2);
                    }
                    else
                    {
                        // not implemented yet
                    }
                    break;

                case TMarkerType.MCL:
                    //Rectangle with Downward Arrow
                    returnValue = new ScreenPoint[9];
                    // Up the left side, down to the centre, up to the upper right and down the
                    // right side, then back the same way, an M-shaped path.
                    returnValue[0] = new ScreenPoint(-1, 1);
                    returnValue[1] = new ScreenPoint(-1, -1);
                    returnValue[2] = new ScreenPoint(0, 0);
                    returnValue[3] = new ScreenPoint(1, -1);
                    returnValue[4] = new ScreenPoint(1, 1);
                    returnValue[5] = new ScreenPoint(1, -1);
                    returnValue[6] = new ScreenPoint(0, 0);
                    returnValue[7] = new ScreenPoint(-1, -1);
                    returnValue[8] = new ScreenPoint(-1, 1);
                    break;

                case TMarkerType.UCL:
                    // A 'T' shape Marker
                    returnValue = new ScreenPoint[10];
                    // Two uprights joined across the top by a bar, with a centre stem hanging from
                    // the bar down to y 0.5, retraced back to the lower left.
                    returnValue[0] = new ScreenPoint(-1, 1);
                    returnValue[1] = new ScreenPoint(-1, -1);
                    returnValue[2] = new ScreenPoint(0, -1);
                    returnValue[3] = new ScreenPoint(0, 0.5);
                    returnValue[4] = new ScreenPoint(0, -1);
                    returnValue[5] = new ScreenPoint(1, -1);
                    returnValue[6] = new ScreenPoint(1, 1);
                    returnValue[7] = new ScreenPoint(1, -1);
                    returnValue[8] = new ScreenPoint(-1, -1);
                    returnValue[9] = new ScreenPoint(-1, 1);
                    break;

                case TMarkerType.SoundFieldUnaided:
                    // not implemented yet
                    break;

                case TMarkerType.SoundFieldAided:
                    // not implemented yet
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// InsertScreenPointIntoSeries
        /// </summary>
        //-------------------------------------------------------------------------------------------------
        private static int InsertScreenPointIntoSeries(OxyMouseDownEventArgs e, LineSeries aLineSeries)
        //-------------------------------------------------------------------------------------------------
        {
            int returnValue = -1;
            TFreq10 Frequency;
            int GainLevel;
            double xValueCorrected, yValueCorrected;
            // All three flags are fixed at true, which selects the sorted search and the snapping
            // paths below.
            bool SnapToExactMouseXValue = true;
            bool SnapToSupportedFreqAndGainLevels = true;
            bool SearchInsertPositionByXValue = true;
            
            // The hit-test index is fractional along the hit segment. For example, 1.3 means 30
            // percent of the way from point 1 to point 2, so rounding picks the nearer end point,
            // here point 1.
            int index = (int)Math.Round(e.HitTestResult.Index);
            // The screen position of that end point, which is compared with the pointer in pixels
            // below.
            ScreenPoint screenPoint = aLineSeries.Transform(aLineSeries.Points[index]);

            // The pointer position snapped to the frequency table and to 5 dB. Only the insert
            // branch uses these values.
            ValueToFreq(aLineSeries.InverseTransform(e.Position).X, aLineSeries.InverseTransform(e.Position).Y, out xValueCorrected, out yValueCorrected, out Frequency, out GainLevel);
            // Within 10 pixels of the existing point, the press edits that point: its frequency
            // stays and only its level snaps to the pointer. For example, a press at 42 dB on a
            // point at 1 kHz and 50 dB moves it to 1 kHz and 40 dB.
            if ((screenPoint - e.Position).Length < 10)
            {
                // We clicked a datapoint - no doubt - we need to modify the selected datapoint
                // regardless of the GetClosestFreq10 value
                returnValue = index;
                aLineSeries.Points[returnValue] =
                    NormalizeDataPoint(aLineSeries.InverseTransform(e.Position), aLineSeries.Points[returnValue], SnapToExactMouseXValue, SnapToSupportedFreqAndGainLevels);
            }
            else
            {
                if (SearchInsertPositionByXValue)
                {
                    // We clicked close to the chart line but not on a datapoint => we add a new datapoint (or level the one at its frequency)
                    returnValue = (int)(e.HitTestResult.Index) + 1;

                    // Search the position for the new pair of x-y values
                    // For this we iterate all the points in the chart and search the position for the new point.
                    // It must be ordered by its x value
                    for (int i = 0; i < aLineSeries.Points.Count; i++)
                    {
                        // Points are kept in ascending X, so the first point at or beyond the
                        // snapped frequency ends the search. Example: with points at 0.5, 1 and 2
                        // and a click snapping to 1.5, the slot is 2. A snapped X equal to an
                        // existing point's X also stops here, at the point of that frequency,
                        // even when that is the first point.
                        if (aLineSeries.Points[i].X < xValueCorrected)
                        {
                            returnValue = i + 1;
                        }
                        else
                        {
                            returnValue = i;
                            break;
                        }
                    }

                    if (SnapToSupportedFreqAndGainLevels)
                    {
                        // We force to snap the values to a frequency and gain level of the audiogram.
                        // A frequency already holding a point keeps one threshold: that point takes the level.
                        if (returnValue < aLineSeries.Points.Count && aLineSeries.Points[returnValue].X == xValueCorrected)
                        {
                            aLineSeries.Points[returnValue] = new DataPoint(xValueCorrected, yValueCorrected);
                        }
                        else
                        {
                            // Inserting at the searched slot keeps the points in ascending X,
                            // which both this search and EditDataPoints rely on.
                            aLineSeries.Points.Insert(returnValue, new DataPoint(xValueCorrected, yValueCorrected));
                        }
                    }
                    else
                    {
                        // We do not snap the values to a frequency and gain level of the audiogram
                        aLineSeries.Points.Insert(returnValue, new DataPoint(aLineSeries.InverseTransform(e.Position).X, Math.Round(aLineSeries.InverseTransform(e.Position).Y, 0, MidpointRounding.AwayFromZero)));
                    }
                }
                else
                {
                    // The new datapoint is inserted right after the hit segment's start point
                    returnValue = (int)(e.HitTestResult.Index) + 1;

                    if (SnapToSupportedFreqAndGainLevels)
                    {
                        // We force to snap the values to a frequency and gain level of the audiogram
                        aLineSeries.Points.Insert(returnValue, new DataPoint(xValueCorrected, yValueCorrected));
                    }
                    else
                    {
                        // We do not snap the values to a frequency and gain level of the audiogram
                        aLineSeries.Points.Insert(returnValue, new DataPoint(aLineSeries.InverseTransform(e.Position).X, Math.Round(aLineSeries.InverseTransform(e.Position).Y, 0, MidpointRounding.AwayFromZero)));
                    }
                }
            }

            // The caller stores this index as the curve's drag index. The insert branches return
            // the slot they wrote to, so the drag follows the new or levelled point.
            return returnValue;
        }

        /// <summary>
        /// EditDataPoints
        /// </summary>
        //----------------------------------------------------------------------------------------------------------
        private static void EditDataPoints(LineSeries aLineSeries, PlotModel aPlotModel, ref int indexOfPointToMove, OxyMouseDownEventArgs e)
        //----------------------------------------------------------------------------------------------------------
        {
            bool SnapToCurrentXValueOnly = true; // This param controls snapping to a fixed grid/table of values supported by the pure tone audiometry methodology

            // Internal processing variables
            TDataPointOperation operation = TDataPointOperation.Append;
            // The operation starts as Append with slot 0. An empty series keeps these values
            // because the loop never runs, so its first point is added at index 0.
            TFreq10 Frequency = TFreq10.Freq0250;
            int GainLevel = 0;
            double xValueCorrected = 0;
            double yValueCorrected = 0;
            
            ValueToFreq(aLineSeries.InverseTransform(e.Position).X, aLineSeries.InverseTransform(e.Position).Y, out xValueCorrected, out yValueCorrected, out Frequency, out GainLevel);

            int indexPointOfFound = 0;
            // Example with points at 0.5, 1 and 2 kHz: a press that snaps to 1.5 sets the slot to
            // 1 and then 2, stops at 2 kHz with Insert, and the new point goes in at index 2. A
            // press that snaps to 1 stops at index 1 with Update.
            for (int i = 0; i < aLineSeries.Points.Count; i++)
            {
                // Search where the data point must be placed:
                //   Append:  Source x value not found in the series and found target location is the end
                //   Insert:  Source x value not found in the series and found target location is not the end
                //   Update:  Source x value found in the series
                //
                // We iterate all the points in the chart and we search the position for the new point.
                // It must be ordered by its x value
                if (aLineSeries.Points[i].X < xValueCorrected)
                {
                    indexPointOfFound = (i+1);
                    operation = TDataPointOperation.Append;
                }
                else if (aLineSeries.Points[i].X > xValueCorrected)
                {
                    operation = TDataPointOperation.Insert;
                    break;
                }
                else
                {
                    indexPointOfFound = i;
                    operation = TDataPointOperation.Update;
                    break;
                }
            }

            switch (operation)
            {
                case TDataPointOperation.Nothing: // Do nothing
                    break;

                case TDataPointOperation.Update:
                    // Update keeps the frequency already stored and changes only the level.
                    aLineSeries.Points[indexPointOfFound] = new DataPoint(aLineSeries.Points[indexPointOfFound].X, yValueCorrected);
                    break;

                case TDataPointOperation.Insert: // Insert data point by x and y
                    // SnapToCurrentXValueOnly is set true above, so the snapped frequency and
                    // level are the pair that is stored.
                    if (SnapToCurrentXValueOnly)
                    { aLineSeries.Points.Insert(indexPointOfFound, new DataPoint(xValueCorrected, yValueCorrected)); }
                    else
                    { aLineSeries.Points.Insert(indexPointOfFound, aLineSeries.InverseTransform(e.Position)); }
                    break;

                case TDataPointOperation.Append: // Add new data point by x and y
                    if (SnapToCurrentXValueOnly)
                    { aLineSeries.Points.Add(new DataPoint(xValueCorrected, yValueCorrected)); }
                    else
                    { aLineSeries.Points.Add(aLineSeries.InverseTransform(e.Position)); }
                    // The index of the appended point. It equals indexPointOfFound, because the
                    // loop leaves that one past the last point below the new frequency.
                    indexOfPointToMove = aLineSeries.Points.Count - 1;
                    break;
            }
            // In every case indexPointOfFound now names the point just written, so the caller's
            // drag index points at it.
            indexOfPointToMove = indexPointOfFound;

            // Request refresh of the model
            aPlotModel.InvalidatePlot(false);
            // Marked handled after the edit; the plot-level handler that called this clears the
            // flag again.
            e.Handled = true;
        }

        /// <summary>
        /// GetLineSeriesFromContentType
        /// </summary>
        //----------------------------------------------------------------------------------------------------
        public LineSeries GetLineSeriesFromContentType(TAudiogramContentType aContentType, TSide aSide)
        //----------------------------------------------------------------------------------------------------
        {
            // When nothing matches, a new LineSeries outside the model is returned, so callers
            // never get null, and changes to it do not reach the plot.
            LineSeries returnLineSeries = new LineSeries();
            string strAudiogramContentType = string.Empty;

            for (int i = 0; i < AudiogramModel.Series.Count; i++)
            {
                if (AudiogramModel.Series[i] is LineSeries)
                {
                    // AirConduction maps to "AC" and BoneConduction to "BC". Any other value
                    // leaves the string empty, which the test below rejects, so no curve matches.
                    strAudiogramContentType = aContentType == TAudiogramContentType.AirConduction ? "AC" : strAudiogramContentType;
                    strAudiogramContentType = aContentType == TAudiogramContentType.BoneConduction ? "BC" : strAudiogramContentType;

                    // aSide is formatted by its enum name, so Left and Right match the titles and
                    // Both matches none. The first matching line series in index order wins; for
                    // example, Right with BoneConduction finds "Right BC" at index 3.
                    if (AudiogramModel.Series[i].Title.Contains(string.Format("{0}", aSide)) && strAudiogramContentType != string.Empty &&
                        AudiogramModel.Series[i].Title.Contains(string.Format("{0}", strAudiogramContentType)))
                    {
                        returnLineSeries = (LineSeries)AudiogramModel.Series[i];
                        break;
                    }
                }
            }

            return returnLineSeries;
        }

        /// <summary>
        /// ResetSelectedDataPoint
        /// </summary>
        //-----------------------------------
        public void ResetSelectedDataPoint()
        //-----------------------------------
        {
            // Restores the field values that apply before any right press: a default point, the
            // left side and air conduction.
            selectedDataPoint = new DataPoint();
            selectedDataPointSide = TSide.Left;
            selectedDataPointContentType = TAudiogramContentType.AirConduction;
        }

        /// <summary>
        /// DeleteSelectedDataPoint
        /// </summary>
        //------------------------------------
        public void DeleteSelectedDataPoint()
        //------------------------------------
        {
            // Uses the fields set by the last right press on a curve, then resets them, so a
            // second call does not repeat the same delete.
            DeleteDataPoint(selectedDataPoint, selectedDataPointSide, selectedDataPointContentType);
            ResetSelectedDataPoint();
        }

        /// <summary>
        /// DeleteDataPoint
        /// </summary>
        //-----------------------------------------------------------------------------------------------------------------------
        public void DeleteDataPoint(DataPoint aDataPoint, TSide aSide, TAudiogramContentType aContentType)
        //-----------------------------------------------------------------------------------------------------------------------
        {
            bool SnapToCurrentXValueOnly = true; // This param controls snapping to a fixed grid/table of values supported by the pure tone audiometry methodology

            // Internal processing variables
            TFreq10 Frequency = TFreq10.Freq0250;
            int GainLevel = 0;
            double xValueCorrected = 0;
            double yValueCorrected = 0;

            // The position is snapped the same way edits store points, so any position in a
            // point's frequency band and 5 dB step matches it. For example, (1.1, 38) becomes (1,
            // 40).
            ValueToFreq(aDataPoint.X, aDataPoint.Y, out xValueCorrected, out yValueCorrected, out Frequency, out GainLevel);

            LineSeries lineSeriesToEdit = GetLineSeriesFromContentType(aContentType, aSide);
            if (SnapToCurrentXValueOnly)
            {
                // Removes only a point equal in both X and Y to the snapped pair, and only the
                // first such point. If the stored level differs, nothing is removed.
                lineSeriesToEdit.Points.Remove(new DataPoint(xValueCorrected, yValueCorrected));
            }
            else
            {
                lineSeriesToEdit.Points.Remove(aDataPoint);
            }
            // Refreshes whether or not a point was removed.
            Refresh();
        }

        //-------------------------------------------------------------------------------------------------------------------------------
        private static void ValueToFreq(double xValue, double yValue, out double xValueCorrected, out double yValueCorrected, out TFreq10 Freq, out int GainLevel)
        //-------------------------------------------------------------------------------------------------------------------------------
        {
            // Example: (1.3, 37.5) gives Freq1500, X 1.5 and 40 dB, since 37.5 / 5 = 7.5 rounds
            // away from zero to 8.
            Freq = GetClosestFreq10(xValue);
            xValueCorrected = GetDoubleFromFreq10(Freq);
            GainLevel = (int)RoundBy5(yValue);
            yValueCorrected = GainLevel;
        }

        //----------------------------------------------
        private static double RoundBy5(double Value)
        //----------------------------------------------
        {
            // Midpoints round away from zero, so 2.5 gives 5 and -7.5 gives -10. Every other value
            // goes to the nearest multiple of 5, for example 37.4 to 35.
            return Math.Round(Value / 5, MidpointRounding.AwayFromZero) * 5;
        }

        //--------------------------------------------------
        private static TFreq10 GetClosestFreq10(double xValue)
        //--------------------------------------------------
        {
            // Each limit is the midpoint between neighbouring test frequencies, from 0.375 between
            // 0.25 and 0.5 up to 7 between 6 and 8, and a value exactly on a limit goes to the
            // lower frequency. Values below 0.375, including zero and negatives, give 250 Hz, and
            // values above 7 give 8 kHz, so the axis ends at 0.2 and 10 both snap into the table.
            if (xValue <= 0.375)
                return TFreq10.Freq0250;
            else if (xValue <= 0.625)
                return TFreq10.Freq0500;
            else if (xValue <= 0.875)
                return TFreq10.Freq0750;
            else if (xValue <= 1.25)
                return TFreq10.Freq1000;
            else if (xValue <= 1.75)
                return TFreq10.Freq1500;
            else if (xValue <= 2.5)
                return TFreq10.Freq2000;
            else if (xValue <= 3.5)
                return TFreq10.Freq3000;
            else if (xValue <= 5.0)
                return TFreq10.Freq4000;
            else if (xValue <= 7)
                return TFreq10.Freq6000;
            else if (xValue <= 8)
                return TFreq10.Freq8000;
            else
                return TFreq10.Freq8000;
        }

        //--------------------------------------------------
        private static double GetDoubleFromFreq10(TFreq10 Frequency)
        //--------------------------------------------------
        {
            // Returns kHz, the unit of the X axis. Any value not listed also returns 8.
            switch (Frequency)
            {
                case TFreq10.Freq0250:
                    return 0.25;
                case TFreq10.Freq0500:
                    return 0.5;
                case TFreq10.Freq0750:
                    return 0.75;
                case TFreq10.Freq1000:
                    return 1;
                case TFreq10.Freq1500:
                    return 1.5;
                case TFreq10.Freq2000:
                    return 2;
                case TFreq10.Freq3000:
                    return 3;
                case TFreq10.Freq4000:
                    return 4;
                case TFreq10.Freq6000:
                    return 6;
                case TFreq10.Freq8000:
                default:
                    return 8;
            }
        }

        /// <summary>
        /// PlotVerticalGridLines
        /// </summary>
        //------------------------------------------------------
        private static void PlotVerticalGridLines(PlotModel aPlotModel)
        //------------------------------------------------------
        {
            // Add a vertical line at 750 Hz
            var verticalLineAnnotation1 = new LineAnnotation();
            // The base-2 axis draws its major gridlines at powers of two (0.25, 0.5, 1, 2, 4 and
            // 8), so these four lines mark the test frequencies that fall between them.
            verticalLineAnnotation1.Type = LineAnnotationType.Vertical;
            verticalLineAnnotation1.X = 0.75;
            // MaximumY limits the line to values up to 120 dB, the end of the hearing-level axis.
            verticalLineAnnotation1.MaximumY = 120;
            verticalLineAnnotation1.Color = OxyColors.LightGray;
            verticalLineAnnotation1.StrokeThickness = 1;
            // BelowSeries keeps the curves drawn on top of these lines.
            verticalLineAnnotation1.Layer = AnnotationLayer.BelowSeries;
            aPlotModel.Annotations.Add(verticalLineAnnotation1);

            // Add a vertical line at 1500 Hz
            var verticalLineAnnotation2 = new LineAnnotation();
            verticalLineAnnotation2.Type = LineAnnotationType.Vertical;
            verticalLineAnnotation2.X = 1.5;
            verticalLineAnnotation2.MaximumY = 120;
            verticalLineAnnotation2.Color = OxyColors.LightGray;
            verticalLineAnnotation2.StrokeThickness = 1;
            verticalLineAnnotation2.Layer = AnnotationLayer.BelowSeries;
            aPlotModel.Annotations.Add(verticalLineAnnotation2);

            // Add a vertical line at 3000 Hz
            var verticalLineAnnotation3 = new LineAnnotation();
            verticalLineAnnotation3.Type = LineAnnotationType.Vertical;
            verticalLineAnnotation3.X = 3;
            verticalLineAnnotation3.MaximumY = 120;
            verticalLineAnnotation3.Color = OxyColors.LightGray;
            verticalLineAnnotation3.StrokeThickness = 1;
            verticalLineAnnotation3.Layer = AnnotationLayer.BelowSeries;
            aPlotModel.Annotations.Add(verticalLineAnnotation3);

            // Add a vertical line at 6000 Hz
            var verticalLineAnnotation5 = new LineAnnotation();
            verticalLineAnnotation5.Type = LineAnnotationType.Vertical;
            verticalLineAnnotation5.X = 6;
            verticalLineAnnotation5.MaximumY = 120;
            verticalLineAnnotation5.Color = OxyColors.LightGray;
            verticalLineAnnotation5.StrokeThickness = 1;
            verticalLineAnnotation5.Layer = AnnotationLayer.BelowSeries;
            aPlotModel.Annotations.Add(verticalLineAnnotation5);
        }

        /// <summary>
        /// AddDatapointAnnotations
        /// </summary>
        //------------------------------------------------------------------------------------
        private static void AddDatapointAnnotations(PlotModel aPlotModel, LineSeries aLineSeries)
        //------------------------------------------------------------------------------------
        {
            // Show markers
            aLineSeries.MarkerFill = aLineSeries.Color;
            // Turns the markers on as diamonds in the curve's own colour, replacing the cross,
            // circle or custom markers set at creation.
            aLineSeries.MarkerStroke = aLineSeries.Color;
            aLineSeries.MarkerType = MarkerType.Diamond;

            aLineSeries.MarkerSize = 5;
            aLineSeries.MarkerStrokeThickness = 3;

            foreach (var point in ((LineSeries)aLineSeries).Points)
            {
                // Adds one text label per point, so a point at 40 dB is labelled "40 dB". The
                // labels copy the point's values and do not follow later edits; they stay until
                // ClearAnnotations removes them.
                var pointAnnotation = new PointAnnotation()
                {
                    X = point.X,
                    Y = point.Y,
                    Text = string.Format("{0} dB", point.Y)
                };

                aPlotModel.Annotations.Add(pointAnnotation);
            }
        }


        //----------------------------------------------------------------------------------------
        private static void RefreshDatapointAnnotations(PlotModel aPlotModel, LineSeries aLineSeries)
        //----------------------------------------------------------------------------------------
        {
        }

        //--------------------------------------------------------------------------------
        private static void ClearDatapointAnnotations(PlotModel aPlotModel, LineSeries aLineSeries)
        //--------------------------------------------------------------------------------
        {
            // Hide markers
            aLineSeries.MarkerType = MarkerType.None;

            // Clean existing annotations
            ClearAnnotations(aPlotModel);
        }

        /// <summary>
        /// ClearAnnotations
        /// </summary>
        //--------------------------------------------
        private static void ClearAnnotations(PlotModel aPlotModel)
        //--------------------------------------------
        {
            // Remove all the annotations and restore the vertical grid lines
            aPlotModel.Annotations.Clear();
            // Clear also removes the hover marker and any point labels. The vertical grid lines
            // are annotations too, so they must be added again.
            PlotVerticalGridLines(aPlotModel);
        }

        /// <summary>
        /// ClearAudiogramSeries
        /// </summary>
        //-------------------------------------------------------------------------------------------------------------------
        public void ClearAudiogramSeries(TAudiogramSide TargetSide = TAudiogramSide.Both, bool MustRefresh = false)
        //-------------------------------------------------------------------------------------------------------------------
        {
            // Left clears indexes 0 and 2, and Right clears 1 and 3. Both and any unlisted value
            // clear all four curves.
            switch (TargetSide)
            {
                case TAudiogramSide.None:
                    break;
                
                case TAudiogramSide.Left:
                    ((LineSeries)AudiogramModel.Series[0]).Points.Clear();
                    ((LineSeries)AudiogramModel.Series[2]).Points.Clear();
                    break;

                case TAudiogramSide.Right:
                    ((LineSeries)AudiogramModel.Series[1]).Points.Clear();
                    ((LineSeries)AudiogramModel.Series[3]).Points.Clear();
                    break;

                case TAudiogramSide.Both:
                default:
                    ((LineSeries)AudiogramModel.Series[0]).Points.Clear();
                    ((LineSeries)AudiogramModel.Series[1]).Points.Clear();
                    ((LineSeries)AudiogramModel.Series[2]).Points.Clear();
                    ((LineSeries)AudiogramModel.Series[3]).Points.Clear();
                    break;
            }

            // Without MustRefresh, the emptied curves stay on screen until the next Refresh.
            if (MustRefresh)
            { Refresh(); }
        }

        //------------------------------------------------------------------------------------------
        public void EnableAudiograms(TAudiogramSide aSide)
        //------------------------------------------------------------------------------------------
        {
            // Sets visibility without refreshing. Because IsValidCurveToEdit needs a visible
            // curve, hiding an ear here also stops mouse edits on it.
            switch (aSide)
            {
                case TAudiogramSide.None:
                    ((LineSeries)AudiogramModel.Series[0]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[1]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[2]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[3]).IsVisible = false;
                    break;

                case TAudiogramSide.Left:
                    ((LineSeries)AudiogramModel.Series[0]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[1]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[2]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[3]).IsVisible = false;
                    break;

                case TAudiogramSide.Right:
                    ((LineSeries)AudiogramModel.Series[0]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[1]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[2]).IsVisible = false;
                    ((LineSeries)AudiogramModel.Series[3]).IsVisible = true;
                    break;

                case TAudiogramSide.Both:
                default:
                    ((LineSeries)AudiogramModel.Series[0]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[1]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[2]).IsVisible = true;
                    ((LineSeries)AudiogramModel.Series[3]).IsVisible = true;
                    break;
            }
        }

        /// <summary>
        /// EnableBoneConduction
        /// </summary>
        //--------------------------------------------------------------------------------------------------------------
        public void EnableBoneConduction(bool IsBoneConductionEnabled, TAudiogramSide aSide)
        //--------------------------------------------------------------------------------------------------------------
        {
            // Only the BC curves at indexes 2 and 3 change, and the AC curves keep their
            // visibility. An empty model is left untouched, without a refresh.
            if (this.AudiogramModel.Series.Count > 0)
            {
                switch (aSide)
                {
                    case TAudiogramSide.None:
                        // do nothing
                        break;
                    
                    case TAudiogramSide.Left:
                        this.AudiogramModel.Series[2].IsVisible = IsBoneConductionEnabled;
                        break;

                    case TAudiogramSide.Right:
                        this.AudiogramModel.Series[3].IsVisible = IsBoneConductionEnabled;
                        break;

                    case TAudiogramSide.Both:
                        this.AudiogramModel.Series[2].IsVisible = IsBoneConductionEnabled;
                        this.AudiogramModel.Series[3].IsVisible = IsBoneConductionEnabled;
                        break;
                 }

                // Refreshes for every side value, including None.
                Refresh();
            }
        }

        public void AdjustChartCurvesDimensions(double aReferencePlotViewWidth)
        {
            // Three size tiers by view width: above 300 is full size with axis titles, above 200
            // up to 300 is medium, and 200 or less is smallest. For example, a width of 250 gives
            // stroke 2, axis text at 10 and no titles.
            if (aReferencePlotViewWidth > 300)
            {
                ((LineSeries)this.AudiogramModel.Series[0]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[1]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[2]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[3]).StrokeThickness = 3.0;

                // Left AC
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerSize = 6.0;
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerStrokeThickness = 3.0;

                // Right AC
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerSize = 5.0;
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerStrokeThickness = 2.0;

                // Left BC
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerSize = 5.0;
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerStrokeThickness = 3.0;

                // Right BC
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerSize = 5.0;
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerStrokeThickness = 3.0;

                ((LogarithmicAxis)this.AudiogramModel.Axes[0]).FontSize = 12.0;
                ((LinearAxis)this.AudiogramModel.Axes[1]).FontSize = 12.0;

                // Axis titles appear only in the widest tier; the other two tiers clear them.
                EnableAxesTitles(true);
            }
            else if (aReferencePlotViewWidth > 200)
            {
                ((LineSeries)this.AudiogramModel.Series[0]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[1]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[2]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[3]).StrokeThickness = 2.0;

                // Left AC
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerSize = 4.0;
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerStrokeThickness = 1.0;

                // Right AC
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerSize = 3.0;
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerStrokeThickness = 2.0;

                // Left BC
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerSize = 3.0;
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerStrokeThickness = 1.0;

                // Right BC
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerSize = 3.0;
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerStrokeThickness = 1.0;

                ((LogarithmicAxis)this.AudiogramModel.Axes[0]).FontSize = 10.0;
                ((LinearAxis)this.AudiogramModel.Axes[1]).FontSize = 10.0;

                EnableAxesTitles(false);
            }
            else
            {
                ((LineSeries)this.AudiogramModel.Series[0]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[1]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[2]).StrokeThickness =
                            ((LineSeries)this.AudiogramModel.Series[3]).StrokeThickness = 1.0;

                // Left AC
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerSize = 3.0;
                ((LineSeries)this.AudiogramModel.Series[0]).MarkerStrokeThickness = 1.0;

                // Right AC
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerSize = 2.0;
                ((LineSeries)this.AudiogramModel.Series[1]).MarkerStrokeThickness = 2.0;

                // Left BC
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerSize = 3.0;
                ((LineSeries)this.AudiogramModel.Series[2]).MarkerStrokeThickness = 1.0;

                // Right BC
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerSize = 2.0;
                ((LineSeries)this.AudiogramModel.Series[3]).MarkerStrokeThickness = 1.0;

                ((LogarithmicAxis)this.AudiogramModel.Axes[0]).FontSize = 7.0;
                ((LinearAxis)this.AudiogramModel.Axes[1]).FontSize = 7.0;

                EnableAxesTitles(false);
            }
            // A single refresh covers all the style changes and the title change.
            Refresh();
        }
        #endregion
    }
}
