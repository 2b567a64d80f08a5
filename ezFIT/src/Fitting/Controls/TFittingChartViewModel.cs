/*
 * Builds and drives an OxyPlot fitting chart. The chart has three dashed target curves and four
 * response curves over a base-2 logarithmic frequency axis in kHz, with gain on the left axis and
 * 90 dB output on the right. Initialize creates the model and wires mouse handlers to the 40 dB
 * response curve, the one curve the user can reshape by clicking and dragging. A press on empty
 * chart area snaps to a supported frequency and a 5 dB gain grid through ValueToFreq; dragging
 * keeps the point's frequency and rounds gain to whole dB. The handlers share captured drag state
 * and the Selected* fields. Most public methods reach series and axes by insertion index, so the
 * order set in CreateFittingChartModel is a rule the rest of the class depends on.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using JALTENIX.App.Logging;
using System.ComponentModel;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using JALTENIX.App.Customization;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a bound view picks up a replaced FittingChartModel or
    /// FittingChartController after Initialize runs again, and sees changes to IsReadOnly and
    /// Annotation.
    /// </summary>
    public class TFittingChartViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the two bound properties. Assign through the properties so
        /// PropertyChanged fires and the view switches to the new objects.
        /// </summary>
        private PlotModel _FittingChartModel;
        private IPlotController _FittingChartController;

        public PlotModel FittingChartModel
        {
            get { return _FittingChartModel; }
            // The setter is private, so only Initialize swaps the model. Raising PropertyChanged
            // lets a view bound to this property redraw the new model instead of the old one.
            private set { _FittingChartModel = value; OnPropertyChanged("FittingChartModel");}
        }

        public IPlotController FittingChartController
        {
            get { return _FittingChartController; }
            private set { _FittingChartController = value; OnPropertyChanged("FittingChartController");}
        }

        private bool _IsReadOnly = false;
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { _IsReadOnly = value; OnPropertyChanged("IsReadOnly");}
        }

        /// <summary>
        /// Holds the last message passed to AddAnnotation. Clearing the chart's annotations does
        /// not reset it, so it can still hold text that is no longer drawn.
        /// </summary>
        private string _Annotation = string.Empty;
        public string Annotation
        {
            get { return _Annotation; }
            set { _Annotation = value; OnPropertyChanged("Annotation"); }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first so that a subscriber removed between the null
        /// check and the call cannot turn the call into a null invocation.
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
        /// Raised on a left press and on a release over the editable curve, and after a left press
        /// on empty chart area edits it. It is not raised on each drag step, so listeners see the
        /// curve at the start and end of a drag rather than on every move.
        /// </summary>
        public delegate void OnInternalResponseCurveUpdateHandler(object sender, EventArgs e);
        public event OnInternalResponseCurveUpdateHandler OnInternalResponseCurveUpdate;
        protected void InternalResponseCurveUpdateEvent()
        {           
            if (OnInternalResponseCurveUpdate != null)
            {
                OnInternalResponseCurveUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised from the chart model's MouseUp handler for any mouse button, with no argument
        /// data beyond the sender.
        /// </summary>
        public delegate void OnMouseClickHandler(object sender, EventArgs e);
        public event OnMouseClickHandler OnMouseClickEvent;
        protected void RaiseOnMouseClickEvent()
        {
            if (OnMouseClickEvent != null)
            {
                OnMouseClickEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Chooses which titled curves count as editable in IsValidCurveToEdit and
        /// GetSelectedDataPointContentType: titles containing AC match AirConduction and titles
        /// containing BC match BoneConduction.
        /// </summary>
        public TAudiogramContentType ContentTypeForMouseInput = TAudiogramContentType.AirConduction;
        /// <summary>
        /// Raw data-space position of the last left press on the editable curve, before any
        /// snapping. ResetSelectedDataPoint sets it back to the default (0, 0) point.
        /// </summary>
        public DataPoint SelectedDataPoint = new DataPoint();
        /// <summary>
        /// DataPoint is a read-only struct, so each change below assigns a whole new point.
        /// </summary>
        DataPoint SelectedPointDragStart = new DataPoint(0, 0);    // dragging might deviate from snapped datapoint
        /// <summary>
        /// Rewritten on every MouseMove with the dragged point after its gain has been rounded to
        /// whole dB.
        /// </summary>
        DataPoint SelectedPointDragEnd = new DataPoint(0, 0);      // dragging might deviate from snapped datapoint
        /// <summary>
        /// Example: a drag from (1, 20) to (1, 35) gives a displacement of (1, 15), where X is the
        /// point's frequency and Y is the gain change in dB.
        /// </summary>
        public DataPoint SelectedPointDragDisplacement = new DataPoint(0, 0); // snapped x-value to selectedpoint's x-value and full point difference on y-value

        /// <summary>
        /// All setup lives in Initialize, so the same instance can later rebuild its chart for
        /// another side.
        /// </summary>
        public TFittingChartViewModel(TSide aSide)
        {
            Initialize(aSide);
        }

        /// <summary>
        /// Calling this again replaces both model and controller. Handlers attached to the previous
        /// model stay with that model and are not detached here.
        /// </summary>
        public void Initialize(TSide aSide)
        {
            FittingChartModel = CreateFittingChartModel("", aSide);
            // Series[6] is the 40 dB input-response curve, the last of the seven series added by
            // CreateFittingChartModel. The cast holds because every series created there is a
            // LineSeries.
            SubscribeToFittingChartMouseEvents((LineSeries)FittingChartModel.Series[6]);

            // Pan and zoom are also switched off on every axis in CreateFittingChartModel, so the
            // chart keeps its fixed ranges whatever the controller binds.
            FittingChartController = new PlotController(); // for static graph (no pan & zoom).
            // snap-tracking when the mouse enters the plot area
            FittingChartController.BindMouseEnter(PlotCommands.HoverSnapTrack);
        }

        /// <summary>
        /// Adds three axes and seven line series in a fixed order. The axes are 0 frequency, 1 gain
        /// and 2 output. Series 0 to 2 are the loud, average and soft targets, 3 is the 90 dB
        /// output response, and 4 to 6 are the 80, 60 and 40 dB input responses. Other methods
        /// index into these lists, so reordering or dropping an add here shifts what those indices
        /// mean. aSide only chooses the response-curve colours.
        /// </summary>
        public static PlotModel CreateFittingChartModel(string aTitle, TSide aSide)
        {
            var tmpPlotModel = new PlotModel();
            tmpPlotModel.Title = aTitle;

            tmpPlotModel.LegendSymbolLength = 24;
            tmpPlotModel.LegendPlacement = LegendPlacement.Inside;
            tmpPlotModel.LegendPosition = LegendPosition.TopLeft;            
            // The legend is styled here, with a mostly opaque white background, but starts hidden
            // because IsLegendVisible is false.
            tmpPlotModel.LegendBackground = OxyColor.FromArgb(200, 255, 255, 255);
            tmpPlotModel.LegendBorder = OxyColors.Black;
            tmpPlotModel.IsLegendVisible = false;

            // These flags are fixed to true, so every branch below runs and all seven series exist
            // at the indices other methods use.
            bool IsTargetCurveSoft = true;
            bool IsTargetCurveAverage = true;
            bool IsTargetCurveLoud = true;
            bool IsResponseCurve40dB = true;
            bool IsResponseCurve60dB = true;
            bool IsResponseCurve80dB = true;
            bool IsResponseCurve90dB = true;

            // Axis values are in kHz. The range 0.2 to 10 brackets the 0.25 to 8 kHz points, and
            // LabelFormatter multiplies by 1000, so a tick at 0.5 is labelled 500. Base 2 places
            // major gridlines on powers of two.
            var frequencyAxis = new LogarithmicAxis()
            {
                Title = string.Format("{0} (Hz)", Resources.rsFrequency),
                Position = AxisPosition.Bottom,
                StartPosition = 0,
                EndPosition = 1,

                Minimum = 0.2,
                Maximum = 10,
                Base = 2,   // to draw major gridlines at those values with 0.25, 0.5, 1., 2., 4., 8.
                MajorGridlineColor = OxyColor.FromArgb(60, 0, 0, 139),
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineColor = OxyColor.FromArgb(20, 0, 0, 139),
                MinorGridlineStyle = LineStyle.None,
                TickStyle = TickStyle.None,
                TextColor = OxyColors.Gray,

                IsZoomEnabled = false,
                IsPanEnabled = false,

                LabelFormatter = (double x) => Math.Abs(x * 1000.0).ToString()
            };
            // Added first, so this is Axes[0] for EnableAxesTitles and
            // AdjustChartCurvesDimensions.
            tmpPlotModel.Axes.Add(frequencyAxis);

            // Series without a YAxisKey, which is every series except the 90 dB response, plot
            // against this -20 to 100 dB range because it is the first vertical axis added. Zero
            // padding keeps those limits at the plot edges.
            var acousticGaindBAxis = new LinearAxis()
            {
                Title = string.Format("{0} (dB)", Resources.rsAcousticGain),
                Position = AxisPosition.Left,
                IntervalLength = 20,
                StartPosition = 0,
                EndPosition = 1,
                // the foolowing two are predefined for an unaided IO
                Minimum = -20,
                Maximum = 100,

                MajorGridlineColor = OxyColor.FromArgb(60, 0, 0, 139),
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineColor = OxyColor.FromArgb(20, 0, 0, 139),
                MinorGridlineStyle = LineStyle.None,

                MinorTickSize = 0,
                MaximumPadding = 0,
                MinimumPadding = 0,

                TextColor = OxyColors.Gray,
                
                IsZoomEnabled = false,
                IsPanEnabled = false
            };
            // Added second, so it is Axes[1].
            tmpPlotModel.Axes.Add(acousticGaindBAxis);

            // Spans 120 dB like the gain axis but sits 40 dB higher, so the two scales differ by a
            // constant offset. Example: a 90 dB-curve point at 100 dB SPL lies two thirds of the
            // way up, (100 - 20) / 120, where the left axis reads -20 + 80 = 60 dB.
            var outputdBSPLAxis = new LinearAxis()
            {
                Key = "Output90CurveAxisY",

                Title = string.Format("{0}: 90 (dB SPL)", Resources.rsOutput),
                Position = AxisPosition.Right,
                IntervalLength = 20,
                StartPosition = 0,
                EndPosition = 1,
                // the foolowing two are predefined for an unaided 90dB IO
                Minimum = 20,
                Maximum = 140,

                MinorTickSize = 0,
                // Control the margin to make sure 20 to 140 stay within the plot area.
                MaximumPadding = 0,
                MinimumPadding = 0,

                TextColor = OxyColors.Gray,
                
                IsZoomEnabled = false,
                IsPanEnabled = false
            };
            // Added third, so it is Axes[2], the only keyed axis.
            tmpPlotModel.Axes.Add(outputdBSPLAxis);

            if (IsTargetCurveLoud)
            {
                // Target curves are added first, so they draw beneath the response curves. The
                // tracker shows the series title, the x-axis title with the value to three
                // decimals, and the y-axis title with the value in whole dB. With
                // CanTrackerInterpolatePoints off, the tracker reports only stored points, not
                // positions along the spline.
                var targetCurveLoud = new LineSeries()
                {
                    Title = string.Format("{0}: {1}", Resources.rsTarget, Resources.rsLoud),
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 3,
                    Color = OxyColors.LightGray,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                // Series index 0.
                tmpPlotModel.Series.Add(targetCurveLoud);
            }

            if (IsTargetCurveAverage)
            {
                var targetCurveAverage = new LineSeries()
                {
                    Title = string.Format("{0}: {1}", Resources.rsTarget, Resources.rsAverage),
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 3,
                    Color = OxyColors.Gray,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                // Series index 1.
                tmpPlotModel.Series.Add(targetCurveAverage);
            }

            if (IsTargetCurveSoft)
            {
                var targetCurveSoft = new LineSeries()
                {
                    Title = string.Format("{0}: {1}", Resources.rsTarget, Resources.rsSoft),
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 3,
                    Color = OxyColors.Black,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                // Series index 2.
                tmpPlotModel.Series.Add(targetCurveSoft);
            }

            if (IsResponseCurve90dB)
            {
                // The only series bound to the right-hand output axis, through YAxisKey. Every
                // other series reads its y values on the gain scale.
                var ResponseCurve90dB = new LineSeries()
                {
                    Title = string.Format("{0} (90 dB)", Resources.rsOutputResponse),
                    YAxisKey = outputdBSPLAxis.Key,
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                // Right gets blue; any other aSide value, including Both, gets crimson. The three
                // input curves below follow the same two-way choice.
                if (aSide == TSide.Right)
                {
                    ResponseCurve90dB.Color = OxyColors.Blue;
                }
                else
                {
                    ResponseCurve90dB.Color = OxyColors.Crimson;
                }
                // Series index 3.
                tmpPlotModel.Series.Add(ResponseCurve90dB);
            }

            if (IsResponseCurve80dB)
            {
                var responseCurve80dB = new LineSeries()
                {
                    Title = string.Format("{0}: {1} (80 dB)", Resources.rsInputResponse, Resources.rsLoud),
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                if (aSide == TSide.Right)
                {
                    responseCurve80dB.Color = OxyColor.FromArgb(255, 201, 195, 239);
                }
                else
                {
                    responseCurve80dB.Color = OxyColor.FromArgb(255, 251, 202, 208);
                }
                // Series index 4.
                tmpPlotModel.Series.Add(responseCurve80dB);
            }

            if (IsResponseCurve60dB)
            {
                var responseCurve60dB = new LineSeries()
                {
                    Title = string.Format("{0}: {1} (60 dB)", Resources.rsInputResponse,Resources.rsAverage),
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                if (aSide == TSide.Right)
                {
                    responseCurve60dB.Color = OxyColor.FromArgb(255, 124, 114, 227);
                }
                else
                {
                    responseCurve60dB.Color = OxyColor.FromArgb(255, 237, 134, 138);
                }
                // Series index 5.
                tmpPlotModel.Series.Add(responseCurve60dB);
            }

            if (IsResponseCurve40dB)
            {
                // Index 6, the curve that Initialize wires for mouse editing and whose markers
                // AdjustChartCurvesDimensions sizes.
                var responseCurve40dB = new LineSeries()
                {
                    Title = string.Format("{0}: {1} (40 dB)", Resources.rsInputResponse, Resources.rsSoft),
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 3,
                    InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                    TrackerFormatString = "{0}\n{1}: {2:N3}\n{3}: {4:N0}",
                    CanTrackerInterpolatePoints = false
                };
                if (aSide == TSide.Right)
                {
                    responseCurve40dB.Color = OxyColor.FromArgb(255, 59, 51, 173);
                }
                else
                {
                    responseCurve40dB.Color = OxyColor.FromArgb(255, 168, 76, 81);
                }
                tmpPlotModel.Series.Add(responseCurve40dB);
            }

            return tmpPlotModel;
        }

        /// <summary>
        /// Maps a data-space point to the value a curve point should take. With
        /// SnapToRefDataPointXValue, the frequency comes from aRefDataPoint, so a dragged point
        /// only moves vertically; otherwise x is kept or snapped. SnapToSupportedFreqAndGainLevels
        /// chooses between ValueToFreq's 5 dB grid and plain rounding to whole dB. Example: point
        /// (1.3, 13.4) with reference (1, 10) gives (1, 15) with grid snapping and (1, 13) without.
        /// </summary>
        static private DataPoint NormalizeDataPoint(DataPoint aDataPoint, DataPoint aRefDataPoint, bool SnapToRefDataPointXValue = true, bool SnapToSupportedFreqAndGainLevels = true)
        {
            TFreq10 Freq;
            int GainLevel;
            double x, y;
            DataPoint tmpDataPoint = new DataPoint();

            if (SnapToRefDataPointXValue)
            {
                if (SnapToSupportedFreqAndGainLevels)
                {
                    // Only the snapped y is used here; the snapped x and Freq are discarded
                    // because x comes from the reference point.
                    ValueToFreq(aDataPoint.X, aDataPoint.Y, out x, out y, out Freq, out GainLevel);
                    tmpDataPoint = new DataPoint(aRefDataPoint.X, y);
                }
                else
                {
                    // AwayFromZero turns 12.5 into 13 and -12.5 into -13, where the default
                    // midpoint rule would give 12 and -12.
                    tmpDataPoint = new DataPoint(aRefDataPoint.X, Math.Round(aDataPoint.Y, 0, MidpointRounding.AwayFromZero));
                }
            }
            else
            {
                if (SnapToSupportedFreqAndGainLevels)
                {
                    ValueToFreq(aDataPoint.X, aDataPoint.Y, out x, out y, out Freq, out GainLevel);
                    tmpDataPoint = new DataPoint(x, y);
                }
                else
                {
                    tmpDataPoint = new DataPoint(aDataPoint.X, Math.Round(aDataPoint.Y, 0, MidpointRounding.AwayFromZero));
                }
            }

            return tmpDataPoint;
        }

        /// <summary>
        /// Wires drag editing for one curve. indexOfPointToMove, the snap flag and origLineStyle
        /// are locals captured by every lambda below, so they persist between events and are shared
        /// by the series and chart handlers. An index of -1 means no drag is in progress. Each call
        /// to this method gets its own separate set of these locals.
        /// </summary>
        private void SubscribeToFittingChartMouseEvents(LineSeries aLineSeries)
        {
            int indexOfPointToMove = -1;
            // Kept true, so drags always hold the grabbed point's frequency and change only its
            // gain.
            bool SnapToCurrentXValueOnly = true;
            LineStyle origLineStyle = LineStyle.Solid;
            // A left press on the curve grabs the nearest point or inserts a new one, then records
            // the drag start. Marking the press handled makes OxyPlot send the following moves and
            // the release to this series and skip the chart-level MouseDown, so the press does not
            // also add a point there.
            aLineSeries.MouseDown += (s, e) =>
            {
                if (e.ChangedButton == OxyMouseButton.Left)
                {
                    indexOfPointToMove = InsertScreenPointIntoSeries(e, aLineSeries);
                    // The current style is saved so MouseUp can restore it; DashDot marks the
                    // curve while it is being dragged.
                    origLineStyle = aLineSeries.LineStyle;
                    aLineSeries.LineStyle = LineStyle.DashDot;

                    ResetSelectedDataPoint();
                    // SelectedDataPoint keeps the raw press position. The drag start takes the
                    // grabbed point's frequency and the press height rounded to whole dB, and the
                    // end starts equal to it, so the displacement begins with zero gain change.
                    this.SelectedDataPoint = aLineSeries.InverseTransform(e.Position);
                    this.SelectedPointDragStart = NormalizeDataPoint(this.SelectedDataPoint, aLineSeries.Points[indexOfPointToMove], SnapToCurrentXValueOnly, false);
                    this.SelectedPointDragEnd = this.SelectedPointDragStart;
                    this.SelectedPointDragDisplacement = new DataPoint(SelectedPointDragStart.X, SelectedPointDragEnd.Y - SelectedPointDragStart.Y);

                    FittingChartModel.InvalidatePlot(false);
                    e.Handled = true;
                    this.InternalResponseCurveUpdateEvent();
                }
                // The press is marked handled for any button, so a right or middle press on the
                // curve does not reach the chart-level MouseDown either.
                e.Handled = true;
            };

            // Moves act only while a grab index is set. Each step rewrites the grabbed point with
            // its own x and the cursor height rounded to whole dB; the 5 dB grid is not applied
            // while dragging. Example: after a press at (2, 25), a cursor at height 33.6 makes the
            // point (2, 34) and the displacement (2, 9).
            aLineSeries.MouseMove += (s, e) =>
            {
                if (indexOfPointToMove >= 0)
                {
                    aLineSeries.Points[indexOfPointToMove] = NormalizeDataPoint(aLineSeries.InverseTransform(e.Position), aLineSeries.Points[indexOfPointToMove], SnapToCurrentXValueOnly, false);
                    this.SelectedPointDragEnd = aLineSeries.Points[indexOfPointToMove];
                    this.SelectedPointDragDisplacement = new DataPoint(SelectedPointDragStart.X, SelectedPointDragEnd.Y - SelectedPointDragStart.Y);

                    // Labels are rebuilt so they follow the moving point. The clear step removes
                    // every chart annotation, including a message from AddAnnotation.
                    RefreshDatapointAnnotations(this.FittingChartModel, aLineSeries);
                    FittingChartModel.InvalidatePlot(false);
                    e.Handled = true;
                }
            };

            // Releasing ends the drag by clearing the grab index, restores the saved line style
            // and notifies listeners of the final curve.
            aLineSeries.MouseUp += (s, e) =>
            {
                indexOfPointToMove = -1;
                aLineSeries.LineStyle = origLineStyle;
                FittingChartModel.InvalidatePlot(false);
                e.Handled = true;
                this.InternalResponseCurveUpdateEvent();
            };

            // Reached for presses that no series handled, such as presses on empty chart area. A
            // left press clears the selection and adds or updates a snapped point through
            // EditDataPoints. Handled is left false so the plot controller's own bindings can
            // still act on the press.
            FittingChartModel.MouseDown += (s, e) =>
            {
                if (e.ChangedButton == OxyMouseButton.Left)
                {
                    ResetSelectedDataPoint();

                    // indexOfPointToMove is passed by ref. Because it is a captured local, the
                    // index written there is the same variable the curve handlers read.
                    EditDataPoints(aLineSeries, FittingChartModel, ref indexOfPointToMove, e);
                    this.InternalResponseCurveUpdateEvent();
                }
                e.Handled = false;
            };

            FittingChartModel.MouseUp += (s, e) =>
            {
                RaiseOnMouseClickEvent();
            };

            // Entering the plot shows diamond markers and value labels on the editable curve, and
            // leaving removes them. Handled stays false so the hover snap-tracking bound in
            // Initialize still runs.
            FittingChartModel.MouseEnter += (s, e) =>
            {
                AddDatapointAnnotations(FittingChartModel, aLineSeries);

                FittingChartModel.InvalidatePlot(false);
                e.Handled = false;
            };
            FittingChartModel.MouseLeave += (s, e) =>
            {
                // ClearAnnotations empties the whole annotation list, not only the labels added on
                // entry.
                ClearDatapointAnnotations(aLineSeries);

                FittingChartModel.InvalidatePlot(false);
                e.Handled = false;
            };
        }

        /// <summary>
        /// Recomputes the displacement from the stored start and end whenever the current value has
        /// no NaN coordinate. After ResetSelectedDataPoint all four fields are (0, 0), which counts
        /// as defined, so the result is (0, 0).
        /// </summary>
        DataPoint GetSelectedDragDisplacement()
        {
            if (this.SelectedPointDragDisplacement.IsDefined())
            {
                SelectedPointDragDisplacement = new DataPoint(SelectedPointDragStart.X, SelectedPointDragEnd.Y - SelectedPointDragStart.Y);
            }

            return this.SelectedPointDragDisplacement;
        }

        /// <summary>
        /// Passing false redraws without asking series to reload an ItemsSource. These curves keep
        /// their data in Points, so changes made there still show.
        /// </summary>
        public void Refresh()
        {
            this.FittingChartModel.InvalidatePlot(false);
        }

        /// <summary>
        /// Rebuilds the titles with the same formats as CreateFittingChartModel, re-reading the
        /// resource strings each time. Axes are addressed as 0 frequency, 1 gain and 2 output.
        /// </summary>
        public void EnableAxesTitles(bool IsAxesTitlesVisible = true)
        {
            if (IsAxesTitlesVisible)
            {
                FittingChartModel.Axes[0].Title = string.Format("{0} (Hz)", Resources.rsFrequency);
                FittingChartModel.Axes[1].Title = string.Format("{0} (dB)", Resources.rsAcousticGain);
                FittingChartModel.Axes[2].Title = string.Format("{0}: 90 (dB SPL)", Resources.rsOutput);
            }
            else
            {
                FittingChartModel.Axes[0].Title = string.Empty;
                FittingChartModel.Axes[1].Title = string.Empty;
                FittingChartModel.Axes[2].Title = string.Empty;
            }
        }

        /// <summary>
        /// Shows a shaded band, created on first request and reused afterwards by finding an
        /// AreaSeries whose title contains the speech-shadow text. It is appended after the seven
        /// line series, so indices 0 to 6 used elsewhere still point at line series. Hiding only
        /// clears IsVisible, so the band stays in Series. On an empty series list nothing happens,
        /// not even a redraw.
        /// </summary>
        public void EnableSpeechShadow(bool IsSpeechShadowVisible = true)
        {
            AreaSeries speechShadow = null;

            if (FittingChartModel.Series.Count > 0)
            {
                if (IsSpeechShadowVisible)
                {
                    foreach (var aSeries in FittingChartModel.Series)
                    {
                        if ((aSeries is AreaSeries) && aSeries.Title.Contains(Resources.rsSpeechShadow))
                        {
                            speechShadow = (AreaSeries)aSeries;
                            break;
                        }
                    }
                    if (speechShadow != null)
                    {
                        speechShadow.IsVisible = true;
                    }
                    else
                    {
                        // The band runs between Points as the lower edge and Points2 as the upper
                        // edge at 0.25, 0.5, 3 and 8 kHz, 30 dB apart at each, and is
                        // spline-smoothed. A zero stroke leaves only the fill visible.
                        var tmpSpeechShadow = new AreaSeries()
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
                            InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline,
                        };
                        tmpSpeechShadow.Points.Add(new DataPoint(0.25, 10));
                        tmpSpeechShadow.Points.Add(new DataPoint(0.5, 20));
                        tmpSpeechShadow.Points.Add(new DataPoint(3, 20));
                        tmpSpeechShadow.Points.Add(new DataPoint(8, 5));

                        tmpSpeechShadow.Points2.Add(new DataPoint(0.25, 40));
                        tmpSpeechShadow.Points2.Add(new DataPoint(0.5, 50));
                        tmpSpeechShadow.Points2.Add(new DataPoint(3, 50));
                        tmpSpeechShadow.Points2.Add(new DataPoint(8, 35));

                        this.FittingChartModel.Series.Add(tmpSpeechShadow);
                    }
                }
                else
                {
                    foreach (var aSeries in FittingChartModel.Series)
                    {
                        if ((aSeries is AreaSeries) && aSeries.Title.Contains(Resources.rsSpeechShadow))
                        {
                            ((AreaSeries)aSeries).IsVisible = false;
                            break;
                        }
                    }
                }
                this.FittingChartModel.InvalidatePlot(false);
            }
        }

        /// <summary>
        /// A curve is editable when its title names a side allowed by aSide, names the conduction
        /// type chosen in ContentTypeForMouseInput, and the curve is visible. Because &amp;&amp;
        /// binds tighter than ||, the side test reads (Left with aSide Left or Both) or (Right with
        /// aSide Right or Both). Example: a visible curve titled with Right and AC, aSide Both,
        /// AirConduction selected, gives true.
        /// </summary>
        private bool IsValidCurveToEdit(LineSeries aLineSeries, TSide aSide)
        {
            bool IsSideValid = false;
            bool IsTypeValid = false;

            if (aLineSeries.Title.Contains("Left") && (aSide == TSide.Left || aSide == TSide.Both) || aLineSeries.Title.Contains("Right") && (aSide == TSide.Right || aSide == TSide.Both))
            {
                IsSideValid = true;
            }
            else
            {
                IsSideValid = false;
            }

            if ((aLineSeries.Title.Contains("AC") && (ContentTypeForMouseInput.CompareTo(TAudiogramContentType.AirConduction) == 0)) || (aLineSeries.Title.Contains("BC") && (ContentTypeForMouseInput.CompareTo(TAudiogramContentType.BoneConduction) == 0)))
            {
                IsTypeValid = true;
            }
            else
            {
                IsTypeValid = false;
            }

            return (IsSideValid && IsTypeValid) && aLineSeries.IsVisible;
        }

        /// <summary>
        /// Checks Left before Right and returns Left when neither matches, so a hidden curve or a
        /// title without either word also yields Left.
        /// </summary>
        private TSide GetSelectedDataPointSide(LineSeries aLineSeries, TSide aSide)
        {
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

        /// <summary>
        /// Returns Undefined when the title's type word does not match the type selected in
        /// ContentTypeForMouseInput; an AC title is checked before a BC title.
        /// </summary>
        private TAudiogramContentType GetSelectedDataPointContentType(LineSeries aLineSeries, TSide aSide)
        {
            if (aLineSeries.Title.Contains("AC") && (ContentTypeForMouseInput.CompareTo(TAudiogramContentType.AirConduction) == 0))
            {
                return TAudiogramContentType.AirConduction;
            }
            else if (aLineSeries.Title.Contains("BC") && (ContentTypeForMouseInput.CompareTo(TAudiogramContentType.BoneConduction) == 0))
            {
                return TAudiogramContentType.BoneConduction;
            }

            return TAudiogramContentType.Undefined;
        }

        /// <summary>
        /// Returns an outline for OxyPlot custom markers, scaled by the marker size, in which y
        /// grows downward, so -1 is the top. Each non-empty outline runs out and back along the
        /// same path, so the closed shape encloses no area and draws as strokes. Marker types
        /// without a shape here get an empty array.
        /// </summary>
        static private ScreenPoint[] GetCustomMarkerOutline(TMarkerType aMarkerType, TSide aSide)
        {
            ScreenPoint[] MarkerOutline = new ScreenPoint[0] {  };

            switch (aMarkerType)
            {
                case TMarkerType.AirConductionUnmasked:
                    if (aSide == TSide.Left)
                    {
                        MarkerOutline = new ScreenPoint[5];
                    }
                    else if (aSide == TSide.Right)
                    {
                        MarkerOutline = new ScreenPoint[5];
                    }
                    else
                    {
                        // No Marker
                    }
                    break;

                case TMarkerType.AirConductionMasked:
                    if (aSide == TSide.Left)
                    {
                        MarkerOutline = new ScreenPoint[5];
                    }
                    else if (aSide == TSide.Right)
                    {
                        MarkerOutline = new ScreenPoint[5];
                    }
                    else
                    {
                        // No Marker
                    }
                    break;

                case TMarkerType.BoneConductionUnmasked:
                    if (aSide == TSide.Right)
                    {
                        // Right side: a chevron pointing left, from upper right to middle left to
                        // lower right and back.
                        MarkerOutline = new ScreenPoint[5] { new ScreenPoint(1, -1), new ScreenPoint(-1, 0), new ScreenPoint(1, 1), new ScreenPoint(-1, 0), new ScreenPoint(1, -1) };
                    }
                    else if (aSide == TSide.Left)
                    {
                        // Left side: the mirror image, a chevron pointing right.
                        MarkerOutline = new ScreenPoint[5] { new ScreenPoint(-1, -1), new ScreenPoint(1, 0), new ScreenPoint(-1, 1), new ScreenPoint(1, 0), new ScreenPoint(-1, -1) };
                    }
                    else
                    {
                        // Any other side: a caret with its point at the top.
                        MarkerOutline = new ScreenPoint[5] { new ScreenPoint(-1, 0), new ScreenPoint(0, -1), new ScreenPoint(1, 0), new ScreenPoint(0, -1), new ScreenPoint(-1, 0) };
                    }
                    break;

                case TMarkerType.BoneConductionMasked:
                    if (aSide == TSide.Left)
                    {
                        // Left side: a bracket two units tall and open to the left, drawn as top
                        // bar, right side, bottom bar, then retraced.
                        MarkerOutline = new ScreenPoint[7] { new ScreenPoint(-1, -2), new ScreenPoint(1, -2), new ScreenPoint(1, 2), new ScreenPoint(-1, 2), new ScreenPoint(1, 2), new ScreenPoint(1, -2), new ScreenPoint(-1, -2) };
                    }
                    else if (aSide == TSide.Right)
                    {
                        // Right side: the mirror image, a bracket open to the right.
                        MarkerOutline = new ScreenPoint[7] { new ScreenPoint(1, -2), new ScreenPoint(-1, -2), new ScreenPoint(-1, 2), new ScreenPoint(1, 2), new ScreenPoint(-1, 2), new ScreenPoint(-1, -2), new ScreenPoint(1, -2) };
                    }
                    else
                    {
                        MarkerOutline = new ScreenPoint[0] {  };
                    }
                    break;

                case TMarkerType.MCL:
                    // An M shape: up the left leg, down to the centre, up to the top right, down
                    // the right leg, then retraced.
                    MarkerOutline = new ScreenPoint[9] { new ScreenPoint(-1, 1), new ScreenPoint(-1, -1), new ScreenPoint(0, 0), new ScreenPoint(1, -1), new ScreenPoint(1, 1), new ScreenPoint(1, -1), new ScreenPoint(0, 0), new ScreenPoint(-1, -1), new ScreenPoint(-1, 1) };
                    break;

                case TMarkerType.UCL:
                    // A top bar with full-height legs at both ends and a shorter centre stem that
                    // reaches only 0.5.
                    MarkerOutline = new ScreenPoint[10] { new ScreenPoint(-1, 1), new ScreenPoint(-1, -1), new ScreenPoint(0, -1), new ScreenPoint(0, 0.5), new ScreenPoint(0, -1), new ScreenPoint(1, -1), new ScreenPoint(1, 1), new ScreenPoint(1, -1), new ScreenPoint(-1, -1), new ScreenPoint(-1, 1) };
                    break;

                case TMarkerType.SoundFieldUnaided:
                    break;

                case TMarkerType.SoundFieldAided:
                    break;
                default:
                    break;
            }

            return MarkerOutline;
        }

        /// <summary>
        /// Decides what a press on the curve grabs. The hit index is rounded to the nearest stored
        /// point; if that point lies within 10 pixels of the cursor, it is grabbed and moved to the
        /// cursor height rounded to whole dB, keeping its frequency. Otherwise a new point is
        /// inserted at the unsnapped cursor position. Either way the returned index is the point
        /// the drag will move.
        /// </summary>
        static private int InsertScreenPointIntoSeries(OxyMouseDownEventArgs e, LineSeries aLineSeries)
        {
            int IndexOfPointToMove = -1;
            TFreq10 Freq;
            int GainLevel;
            double x, y;
            bool IsDataPointSnapped = false;
            bool IsSnappedToExactXValue = true;
            bool OnlyAppendAndUpdateDataPoints = true;

            // The hit index can be fractional when the hit lies between points; for example, 2.7
            // rounds to point 3.
            int tmpIndex = (int)System.Math.Round(e.HitTestResult.Index);
            ScreenPoint tmpScreenPoint = aLineSeries.Transform(aLineSeries.Points[tmpIndex]);
            ValueToFreq(aLineSeries.InverseTransform(e.Position).X, aLineSeries.InverseTransform(e.Position).Y, out x, out y, out Freq, out GainLevel);
            // The distance is measured in screen pixels, so the grab radius stays the same
            // whatever the axis scales.
            if ((tmpScreenPoint - e.Position).Length < 10)
            {
                IndexOfPointToMove = tmpIndex;
                aLineSeries.Points[IndexOfPointToMove] = NormalizeDataPoint(aLineSeries.InverseTransform(e.Position), aLineSeries.Points[IndexOfPointToMove], IsSnappedToExactXValue, false);
            }
            else
            {
                if (OnlyAppendAndUpdateDataPoints)
                {
                    // The new point goes after every leading point whose X lies below the snapped
                    // frequency x. Example: points at 0.25, 0.5, 1, 2 and 4 and a press at 1.3
                    // kHz, snapped to 1.5, give index 3, between 1 and 2. If the first point is
                    // already at or past x, the loop stops at once and the hit index plus one is
                    // kept.
                    int indexToInsert = (int)e.HitTestResult.Index + 1;
                    for (int i = 0; i < aLineSeries.Points.Count; i++)
                    {
                        if (aLineSeries.Points[i].X < x)
                        {
                            indexToInsert = i + 1;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (IsDataPointSnapped)
                    {
                        aLineSeries.Points.Insert(indexToInsert, new DataPoint(x, Math.Round(aLineSeries.InverseTransform(e.Position).Y, 0, MidpointRounding.AwayFromZero)));
                    }
                    else
                    {
                        // The inserted value is the raw cursor position, so its X can sit off the
                        // supported frequencies and will not equal a snapped frequency in
                        // EditDataPoints' exact match.
                        aLineSeries.Points.Insert(indexToInsert, aLineSeries.InverseTransform(e.Position));
                    }
                    IndexOfPointToMove = indexToInsert;
                }
                else
                {
                    int indexToInsert = (int)e.HitTestResult.Index + 1;
                    if (IsDataPointSnapped)
                    {
                        aLineSeries.Points.Insert(indexToInsert, new DataPoint(x, Math.Round(aLineSeries.InverseTransform(e.Position).Y, 0, MidpointRounding.AwayFromZero)));
                    }
                    else
                    {
                        aLineSeries.Points.Insert(indexToInsert, aLineSeries.InverseTransform(e.Position));
                    }
                    IndexOfPointToMove = indexToInsert;
                }
            }

            return IndexOfPointToMove;
        }

        /// <summary>
        /// Adds or updates a point for a press on empty chart area, snapped by ValueToFreq. The
        /// loop walks the points in order. While they lie left of the snapped frequency, the target
        /// index moves past them (Append). The first point to the right stops it (Insert at that
        /// index). An exact match stops it too (Update, keeping X and taking the snapped gain). An
        /// empty series stays Append with index 0.
        /// </summary>
        static private void EditDataPoints(LineSeries aLineSeries, PlotModel aPlotModel, ref int indexOfPointToMove, OxyMouseDownEventArgs e)
        {
            bool SnapToSupportedFreqAndGainLevels = true;
            TDataPointOperation tmpPointOperation = TDataPointOperation.Append;

            TFreq10 Freq = default(TFreq10);
            int GainLevel = 0;
            double tmpXValue = 0;
            double tmpYValue = 0;

            ValueToFreq(aLineSeries.InverseTransform(e.Position).X, aLineSeries.InverseTransform(e.Position).Y, out tmpXValue, out tmpYValue, out Freq, out GainLevel);

            int tmpIndex = 0;
            for (int i = 0; i < aLineSeries.Points.Count; i++)
            {
                // Example: points at 0.25, 0.5, 1 and 2 and a press at (1.4, 27) snap to (1.5,
                // 25); three points lie left and 2 lies right, so the new point goes in at index
                // 3. A press at (1.1, 42) snaps to (1, 40) and updates index 2 to (1, 40).
                if (aLineSeries.Points[i].X < tmpXValue)
                {
                    tmpIndex = i + 1;
                    tmpPointOperation = TDataPointOperation.Append;
                }
                else if (aLineSeries.Points[i].X > tmpXValue)
                {
                    tmpPointOperation = TDataPointOperation.Insert;
                    break;
                }
                else
                {
                    // Exact equality works because snapped frequencies are exact values such as
                    // 0.5 or 1.5, and points added by this method carry those same values.
                    tmpIndex = i;
                    tmpPointOperation = TDataPointOperation.Update;
                    break;
                }
            }

            switch (tmpPointOperation)
            {
                case TDataPointOperation.Nothing:
                    break;
                case TDataPointOperation.Update:
                    aLineSeries.Points[tmpIndex] = new DataPoint(aLineSeries.Points[tmpIndex].X, tmpYValue);
                    break;
                case TDataPointOperation.Insert:
                    if (SnapToSupportedFreqAndGainLevels)
                        aLineSeries.Points.Insert(tmpIndex, new DataPoint(tmpXValue, tmpYValue));
                    else
                        aLineSeries.Points.Insert(tmpIndex, aLineSeries.InverseTransform(e.Position));
                    break;
                case TDataPointOperation.Append:
                    if (SnapToSupportedFreqAndGainLevels)
                        aLineSeries.Points.Add(new DataPoint(tmpXValue, tmpYValue));
                    else
                        aLineSeries.Points.Add(aLineSeries.InverseTransform(e.Position));
                    indexOfPointToMove = aLineSeries.Points.Count - 1;
                    break;
            }

            // In every case, Append included, the index ends at tmpIndex. After an Append this
            // equals the new last index, because tmpIndex has moved past every earlier point.
            indexOfPointToMove = tmpIndex;
            aPlotModel.InvalidatePlot(false);
            e.Handled = true;
        }

        public LineSeries GetLineSeriesFromContentType()
        {
            var retVal = new LineSeries();

            return retVal;
        }

        /// <summary>
        /// Sets all four selection fields to the default (0, 0) point, which counts as defined, not
        /// to an undefined NaN point.
        /// </summary>
        public void ResetSelectedDataPoint()
        {
            this.SelectedDataPoint = new DataPoint();
            this.SelectedPointDragStart = new DataPoint();
            this.SelectedPointDragEnd = new DataPoint();
            this.SelectedPointDragDisplacement = new DataPoint();
        }

        public void DeleteSelectedDataPoint()
        {
            // Deletion uses the raw press position kept in SelectedDataPoint; the selection fields
            // are reset afterwards.
            DeleteDataPoint(this.SelectedDataPoint);
            ResetSelectedDataPoint();
        }

        public void DeleteDataPoint(DataPoint aDataPoint)
        {
            bool SnapToSuppportedFreqAndGaindB = true;
            TFreq10 Freq = default(TFreq10);
            int GainLevel = 0;
            double x = 0;
            double y = 0;

            // The point is snapped first, so the value looked up is its grid version; for example,
            // (1.3, 13.4) becomes (1.5, 15).
            ValueToFreq(aDataPoint.X, aDataPoint.Y, out x, out y, out Freq, out GainLevel);

            LineSeries aLineSeries = GetLineSeriesFromContentType();
            if (SnapToSuppportedFreqAndGaindB)
                aLineSeries.Points.Remove(new DataPoint(x, y));
            else
                aLineSeries.Points.Remove(aDataPoint);

            FittingChartModel.InvalidatePlot(false);
        }

        /// <summary>
        /// Snaps x to the nearest supported frequency, using midpoints between neighbours as
        /// boundaries, such as 0.375 between 0.25 and 0.5 and 7 between 6 and 8. A value exactly on
        /// a boundary goes to the lower frequency. Everything at or below 0.375 becomes 0.25 and
        /// everything above 7 becomes 8. Freq returns the matching enum value. Example: 1.3 falls
        /// in the band above 1.25 and up to 1.75, so it becomes 1.5.
        /// </summary>
        static private void ValueToFreq(double xValue, double yValue, out double xValueCorrected, out double yValueCorrected, out TFreq10 Freq, out int GainLevel)
        {
            // Snap to supported frequency (0.25 to 8 kHz) and acoustic gain levels (5 dB grid)
            if (xValue <= 0.375)
            {
                Freq = TFreq10.Freq0250;
                xValueCorrected = 0.25;
            }
            else if (xValue <= 0.625)
            {
                Freq = TFreq10.Freq0500;
                xValueCorrected = 0.5;
            }
            else if (xValue <= 0.875)
            {
                Freq = TFreq10.Freq0750;
                xValueCorrected = 0.75;
            }
            else if (xValue <= 1.25)
            {
                Freq = TFreq10.Freq1000;
                xValueCorrected = 1;
            }
            else if (xValue <= 1.75)
            {
                Freq = TFreq10.Freq1500;
                xValueCorrected = 1.5;
            }
            else if (xValue <= 2.5)
            {
                Freq = TFreq10.Freq2000;
                xValueCorrected = 2;
            }
            else if (xValue <= 3.5)
            {
                Freq = TFreq10.Freq3000;
                xValueCorrected = 3;
            }
            else if (xValue <= 5)
            {
                Freq = TFreq10.Freq4000;
                xValueCorrected = 4;
            }
            else if (xValue <= 7.0)
            {
                Freq = TFreq10.Freq6000;
                xValueCorrected = 6;
            }
            else if (xValue <= 8)
            {
                Freq = TFreq10.Freq8000;
                xValueCorrected = 8;
            }
            else
            {
                Freq = TFreq10.Freq8000;
                xValueCorrected = 8;
            }

            // Snap to supported Acoustic gain (5 dB grid)
            GainLevel = (int)Math.Round(yValue, 0, MidpointRounding.AwayFromZero);
            // Gain is first rounded to whole dB, then its last digit decides. A last digit of 1 or
            // 2 rounds down to the ten, 3 to 7 go to the five, and 8 or 9 go up to the next ten.
            // Examples: 22 gives 20, 23 gives 25, 27 gives 25 and 28 gives 30. C# gives % the sign
            // of the dividend, so a negative gain has a negative remainder, skips this block and
            // keeps its whole-dB value; for example, -7 stays -7.
            int remainder = GainLevel % 10;
            if (remainder > 0)
            {
                if (remainder < 3)
                {
                    GainLevel = GainLevel - remainder;
                }
                else if (remainder < 8)
                {
                    GainLevel = GainLevel - remainder + 5;
                }
                else if (remainder >= 8)
                {
                    GainLevel = GainLevel - remainder + 10;
                }
            }

            yValueCorrected = GainLevel;
        }

        #region Annotations

        /// <summary>
        /// Stores the message in Annotation for binding and draws it on the chart. A second call
        /// adds a second text annotation rather than replacing the first.
        /// </summary>
        public void AddAnnotation(string aMessage)
        {
            Annotation = aMessage;
            ShowAnnotation(this.FittingChartModel, aMessage);
        }

        /// <summary>
        /// The text rides on a transparent vertical line at 2 kHz, capped at 110 on the default
        /// vertical axis, so only the large grey label shows.
        /// </summary>
        static void ShowAnnotation(PlotModel aPlotModel, string aMessage)
        {
            aPlotModel.Annotations.Add(new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = 2,

                Color = OxyColors.Transparent,
                MaximumY = 110,
                TextPadding = 8,

                TextOrientation = AnnotationTextOrientation.Horizontal,
                Text = aMessage,
                TextColor = OxyColors.LightGray,
                FontSize = 24
            });
        }

        /// <summary>
        /// Adds light lines at 0.75, 1.5, 3 and 6 kHz, the supported frequencies that have no major
        /// gridline on the base-2 axis. They are drawn below the series and reach up to 120.
        /// </summary>
        static void PlotVerticalGridLines(PlotModel aPlotModel)
        {
            aPlotModel.Annotations.Add(new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = 0.75,

                MaximumY = 120,

                Color = OxyColors.LightGray,
                StrokeThickness = 1,
                Layer = AnnotationLayer.BelowSeries
            });

            aPlotModel.Annotations.Add(new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = 1.5,

                MaximumY = 120,

                Color = OxyColors.LightGray,
                StrokeThickness = 1,
                Layer = AnnotationLayer.BelowSeries
            });

            aPlotModel.Annotations.Add(new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = 3,

                MaximumY = 120,

                Color = OxyColors.LightGray,
                StrokeThickness = 1,
                Layer = AnnotationLayer.BelowSeries
            });

            aPlotModel.Annotations.Add(new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = 6,

                MaximumY = 120,

                Color = OxyColors.LightGray,
                StrokeThickness = 1,
                Layer = AnnotationLayer.BelowSeries
            });
        }

        /// <summary>
        /// Turns on diamond markers in the curve colour and adds one point annotation per curve
        /// point, labelled with its gain in whole dB. It only adds, so repeated calls without
        /// clearing stack duplicate labels; RefreshDatapointAnnotations clears first.
        /// </summary>
        static void AddDatapointAnnotations(PlotModel aPlotModel, LineSeries aLineSeries)
        {
            aLineSeries.MarkerFill = aLineSeries.Color;
            aLineSeries.MarkerStroke = aLineSeries.Color;
            aLineSeries.MarkerType = MarkerType.Diamond;
            aLineSeries.MarkerSize = 3;
            aLineSeries.MarkerStrokeThickness = 1;

            foreach (var aDataPoint in aLineSeries.Points)
            {
                aPlotModel.Annotations.Add(new PointAnnotation()
                {
                    X = aDataPoint.X,
                    Y = aDataPoint.Y,
                    Text = string.Format("{0:N0}", aDataPoint.Y),
                    FontSize = 9,
                    Fill = aLineSeries.Color
                });
            }
        }

        /// <summary>
        /// Used on every drag step so labels track the moving point. The clear step empties every
        /// annotation in the model, not only these labels.
        /// </summary>
        void RefreshDatapointAnnotations(PlotModel aPlotModel, LineSeries aLineSeries)
        {
            ClearAnnotations();
            AddDatapointAnnotations(aPlotModel, aLineSeries);
        }

        /// <summary>
        /// Markers are switched off, but their size and colours stay set for the next MouseEnter.
        /// </summary>
        void ClearDatapointAnnotations(LineSeries aLineSeries)
        {
            aLineSeries.MarkerType = MarkerType.None;
            ClearAnnotations();
        }

        /// <summary>
        /// Empties the model's whole annotation list, including text from AddAnnotation and any
        /// vertical gridlines. The Annotation property keeps its text.
        /// </summary>
        public void ClearAnnotations()
        {
            this.FittingChartModel.Annotations.Clear();
        }

        #endregion
        #region Curves

        /// <summary>
        /// Empties points by fixed series index: Left clears 0 and 2, Right clears 1 and 3, and
        /// Both or any other value clears 0 to 3. With the order from CreateFittingChartModel,
        /// these are the loud, average and soft targets and the 90 dB response. MustRefresh chooses
        /// between redrawing now and waiting for a later Refresh.
        /// </summary>
        public void ClearAudiogramSeries(TAudiogramSide TargetSide = TAudiogramSide.Both, bool MustRefresh = false)
        {
            TAudiogramSide aTargetSide = TargetSide;

            switch (aTargetSide)
            {
                case TAudiogramSide.Left:
                    ((LineSeries)FittingChartModel.Series[0]).Points.Clear();
                    ((LineSeries)FittingChartModel.Series[2]).Points.Clear();
                    break;

                case TAudiogramSide.Right:
                    ((LineSeries)FittingChartModel.Series[1]).Points.Clear();
                    ((LineSeries)FittingChartModel.Series[3]).Points.Clear();
                    break;

                case TAudiogramSide.Both:
                default:
                    ((LineSeries)FittingChartModel.Series[0]).Points.Clear();
                    ((LineSeries)FittingChartModel.Series[1]).Points.Clear();
                    ((LineSeries)FittingChartModel.Series[2]).Points.Clear();
                    ((LineSeries)FittingChartModel.Series[3]).Points.Clear();
                    break;
            }
            bool mustRefresh = MustRefresh;
            if (mustRefresh)
                Refresh();
        }

        /// <summary>
        /// Indices 0 to 2 are the three target curves; the response curves keep their points.
        /// </summary>
        public void ClearTargetCurvesSeries(bool MustRefresh = false)
        {
            ((LineSeries)FittingChartModel.Series[0]).Points.Clear();
            ((LineSeries)FittingChartModel.Series[1]).Points.Clear();
            ((LineSeries)FittingChartModel.Series[2]).Points.Clear();

            if (MustRefresh)
                Refresh();
        }

        /// <summary>
        /// Indices 3 to 6 are the 90 dB output curve and the 80, 60 and 40 dB input curves.
        /// Clearing index 6 also empties the editable curve.
        /// </summary>
        public void ClearResponseCurvesSeries(bool MustRefresh = false)
        {
            ((LineSeries)FittingChartModel.Series[3]).Points.Clear();
            ((LineSeries)FittingChartModel.Series[4]).Points.Clear();
            ((LineSeries)FittingChartModel.Series[5]).Points.Clear();
            ((LineSeries)FittingChartModel.Series[6]).Points.Clear();

            if (MustRefresh)
                Refresh();
        }

        /// <summary>
        /// Left and Right both show all seven curves; None or any other value hides all seven. The
        /// speech shadow, if present, is not touched, and no redraw is requested here.
        /// </summary>
        public void EnableCurves(TFittingChartSide aSide)
        {
            switch (aSide)
            {
                case TFittingChartSide.Left:
                case TFittingChartSide.Right:
                    ((LineSeries)FittingChartModel.Series[0]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[1]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[2]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[3]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[4]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[5]).IsVisible = true;
                    ((LineSeries)FittingChartModel.Series[6]).IsVisible = true;
                    break;
                case TFittingChartSide.None:
                default:
                    ((LineSeries)FittingChartModel.Series[0]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[1]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[2]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[3]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[4]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[5]).IsVisible = false;
                    ((LineSeries)FittingChartModel.Series[6]).IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Sets visibility of index 2, index 3 or both, by side, then redraws. In the order from
        /// CreateFittingChartModel, these are the soft target and the 90 dB output curve. An empty
        /// series list skips everything, including the redraw.
        /// </summary>
        public void EnableBoneConduction(bool IsBoneConductionEnabled, TAudiogramSide aSide)
        {
            if (FittingChartModel.Series.Count > 0)
            {
                switch (aSide)
                {
                    case TAudiogramSide.Left:
                        FittingChartModel.Series[2].IsVisible = IsBoneConductionEnabled;
                        break;
                    case TAudiogramSide.Right:
                        FittingChartModel.Series[3].IsVisible = IsBoneConductionEnabled;
                        break;
                    case TAudiogramSide.Both:
                        FittingChartModel.Series[2].IsVisible = IsBoneConductionEnabled;
                        FittingChartModel.Series[3].IsVisible = IsBoneConductionEnabled;
                        break;
                    default:
                        break;
                }
                Refresh();
            }
        }

        //aReferencePlotViewWidth determines the overall dimensions of the graph and the visibility of the axes label texts.
        public void AdjustChartCurvesDimensions(double aReferencePlotViewWidth)
        {
            // Three width bands (above 300, above 200, and the rest) set stroke thickness 3, 2 or
            // 1 on all seven curves and axis fonts 12, 10 or 7. They also set marker size and
            // stroke on the editable curve at index 6. Only the widest band shows axis titles.
            // Example: a width of 250 gets 2-pixel lines, 10-point fonts and no titles; a width of
            // exactly 300 falls into the middle band.
            if (aReferencePlotViewWidth > 300)
            {
                ((LineSeries)FittingChartModel.Series[0]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[1]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[2]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[3]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[4]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[5]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[6]).StrokeThickness = 3;
                ((LineSeries)FittingChartModel.Series[6]).MarkerSize = 5;
                ((LineSeries)FittingChartModel.Series[6]).MarkerStrokeThickness = 3;
                FittingChartModel.Axes[0].FontSize = 12;
                FittingChartModel.Axes[1].FontSize = 12;
                FittingChartModel.Axes[2].FontSize = 12;
                EnableAxesTitles();
            }
            else if (aReferencePlotViewWidth > 200)
            {
                ((LineSeries)FittingChartModel.Series[0]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[1]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[2]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[3]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[4]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[5]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[6]).StrokeThickness = 2;
                ((LineSeries)FittingChartModel.Series[6]).MarkerSize = 4;
                ((LineSeries)FittingChartModel.Series[6]).MarkerStrokeThickness = 1;
                FittingChartModel.Axes[0].FontSize = 10;
                FittingChartModel.Axes[1].FontSize = 10;
                FittingChartModel.Axes[2].FontSize = 10;
                EnableAxesTitles(false);
            }
            else
            {
                ((LineSeries)FittingChartModel.Series[0]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[1]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[2]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[3]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[4]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[5]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[6]).StrokeThickness = 1;
                ((LineSeries)FittingChartModel.Series[6]).MarkerSize = 3;
                ((LineSeries)FittingChartModel.Series[6]).MarkerStrokeThickness = 1;
                FittingChartModel.Axes[0].FontSize = 7;
                FittingChartModel.Axes[1].FontSize = 7;
                FittingChartModel.Axes[2].FontSize = 7;
                EnableAxesTitles(false);
            }
            Refresh();
        }

        /// <summary>
        /// Recolours only the four response curves, indices 3 to 6. None or any other value makes
        /// them transparent, which hides them while IsVisible stays true. No redraw is requested
        /// here, so the new colours appear on the next redraw.
        /// </summary>
        public void UpdateResponseCurveColors(TFittingChartSide aSide)
        {
            switch (aSide)
            {
                case TFittingChartSide.Left:
                    ((LineSeries)FittingChartModel.Series[3]).Color = OxyColors.RoyalBlue;
                    ((LineSeries)FittingChartModel.Series[4]).Color = OxyColor.FromArgb(255, 201, 195, 239);
                    ((LineSeries)FittingChartModel.Series[5]).Color = OxyColor.FromArgb(255, 124, 114, 227);
                    ((LineSeries)FittingChartModel.Series[6]).Color = OxyColor.FromArgb(255, 59, 51, 173);
                    break;

                case TFittingChartSide.Right:
                    ((LineSeries)FittingChartModel.Series[3]).Color = OxyColors.Crimson;
                    ((LineSeries)FittingChartModel.Series[4]).Color = OxyColor.FromArgb(255, 251, 202, 208);
                    ((LineSeries)FittingChartModel.Series[5]).Color = OxyColor.FromArgb(255, 237, 134, 138);
                    ((LineSeries)FittingChartModel.Series[6]).Color = OxyColor.FromArgb(255, 168, 76, 90);
                    break;

                case TFittingChartSide.None:
                default:
                    ((LineSeries)FittingChartModel.Series[3]).Color = OxyColors.Transparent;
                    ((LineSeries)FittingChartModel.Series[4]).Color = OxyColors.Transparent;
                    ((LineSeries)FittingChartModel.Series[5]).Color = OxyColors.Transparent;
                    ((LineSeries)FittingChartModel.Series[6]).Color = OxyColors.Transparent;
                    break;
            }
        }

        #endregion
    }
}
