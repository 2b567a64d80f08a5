/*
 * Plots left and right audiogram lines as WPF polylines and a fitting range as a closed filled
 * path, using six x slots from 20 to 120 plus edge points at 2 and 140. Data comes in through
 * dependency properties. The array properties redraw when a new array is assigned; the list
 * properties copy their entries into the matching array and then redraw, because writing into an
 * array in place raises no change notification. Side, a plain property, chooses which lines and
 * which range path are shown, and the Display flags gate drawing and clear shapes when false. Each
 * draw empties its target shape and rebuilds it, and nothing appears until a property changes or a
 * public draw method is called, since dependency property defaults raise no change callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using JALTENIX.App.Types;

namespace ezFIT.Tools.Controls
{
    public partial class ucBasicChart : UserControl
    {
        /// <summary>
        /// The field initialiser sets _DisplayTitle to false before this body runs, so the title
        /// starts hidden. Hidden keeps the text block's layout space, unlike Collapsed.
        /// </summary>
        public ucBasicChart()
        {
            InitializeComponent();

            if (_DisplayTitle)
            {
                txtTitle.Visibility = Visibility.Visible; 
            }
            else
            {
                txtTitle.Visibility = Visibility.Hidden ;
            }
        }

        /// <summary>
        /// A plain property with no change notification, so setting it redraws nothing; call
        /// DrawAudiogram and DrawFittingRange afterwards. Data properties set before Side, for
        /// example earlier in XAML attribute order, are drawn or cleared against whatever Side
        /// holds at that moment.
        /// </summary>
        public TAudiogramSide Side { get; set; }

        #region DisplayAudiogramProperty

        /// <summary>
        /// These initial values are not applied through the setters, so DisplayAudiogram and
        /// DisplayFittingRange starting true does not draw anything on its own.
        /// </summary>
        private Boolean _DisplayTitle = false;
        private Boolean _DisplayAudiogram = true;
        private Boolean _DisplayFittingRange = true;

        public Boolean DisplayAudiogram
        {
            get
            {
                return _DisplayAudiogram;
            }
            set
            {
                // The flag is stored before drawing because the private draw methods read
                // DisplayAudiogram and would clear instead of draw if it still held the old value.
                _DisplayAudiogram = value;
                if (_DisplayAudiogram)
                {
                    DrawAudiogram();
                }
                else
                {
                    // Clears both lines whatever Side holds.
                    this.ClearAudiogram(TSide.Left);
                    this.ClearAudiogram(TSide.Right);
                }
            }
        }
        #endregion

        #region DisplayFittingRangeProperty
        public Boolean DisplayFittingRange
        {
            get
            {
                return _DisplayFittingRange;
            }
            set
            {
                // Stored first for the same reason as DisplayAudiogram:
                // DrawFittingRange(TAudiogramSide) checks this flag before building anything.
                _DisplayFittingRange = value;
                if (_DisplayFittingRange)
                {
                    DrawFittingRange();
                }
                else
                {
                    // Both reaches the default branch of ClearFittingRange, so all three range
                    // paths are emptied.
                    ClearFittingRange(TAudiogramSide.Both);
                }
            }
        }
        #endregion

        public string Title
        {
            get
            {
              // There is no backing field; the text block itself holds the title.
              return txtTitle.Text;
            }
            set
            {
                txtTitle.Text = value;
            }
        }

        public Boolean DisplayTitle
        {
            get
            {
                return _DisplayTitle;
            }
            set
            {
                // Only visibility changes; the title text is kept, so switching the flag back on
                // shows the same text again.
                _DisplayTitle = value;
                if (_DisplayTitle)
                {
                    txtTitle.Visibility = Visibility.Visible;
                }
                else
                {
                    txtTitle.Visibility = Visibility.Hidden;
                }
            }
        }

        #region AudiogramLeftProperty
        /// <summary>
        /// The registered default array is one instance shared by every control that has not been
        /// given its own array. The list callbacks clone it before writing so that one control's
        /// edits do not reach the others.
        /// </summary>
        public static readonly DependencyProperty AudiogramLeftProperty =
            DependencyProperty.Register("AudiogramLeft", typeof(int[]), typeof(ucBasicChart), new FrameworkPropertyMetadata(new int[] {-11,-11,-11,-11,-11,-11,-11,-11,-11,-11 }, OnAudiogramLeftPropertyChanged));
        public int[] AudiogramLeft
        {
            get { return (int[])GetValue(AudiogramLeftProperty); }
            set { SetValue(AudiogramLeftProperty, value); }
        }
        /// <summary>
        /// Runs only when a different array reference is assigned; writing into the current array
        /// does not call it. A null assignment is ignored, which leaves the previously drawn line
        /// on screen. Only the left line is drawn or cleared, depending on Side, and
        /// DisplayAudiogram is checked inside DrawAudiogram.
        /// </summary>
        private static void OnAudiogramLeftPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                if (uccc.Side == TAudiogramSide.Left || uccc.Side == TAudiogramSide.Both)
                {
                    uccc.DrawAudiogram(TSide.Left);
                }
                else
                {
                    uccc.ClearAudiogram(TSide.Left);
                }
            }
        }
        #endregion

        #region AudiogramRightProperty
        public static readonly DependencyProperty AudiogramRightProperty =
            DependencyProperty.Register("AudiogramRight", typeof(int[]), typeof(ucBasicChart), new FrameworkPropertyMetadata(new int[] {-11,-11,-11,-11,-11,-11,-11,-11,-11,-11}, OnAudiogramRightPropertyChanged));
        public int[] AudiogramRight
        {
            get { return (int[])GetValue(AudiogramRightProperty); }
            set { SetValue(AudiogramRightProperty, value); }
        }
        /// <summary>
        /// Mirror of the left callback for the right line: a Side of Left or None clears the right
        /// line instead of drawing it.
        /// </summary>
        private static void OnAudiogramRightPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                if (uccc.Side == TAudiogramSide.Right || uccc.Side == TAudiogramSide.Both)
                {
                    uccc.DrawAudiogram(TSide.Right);
                }
                else
                {
                    uccc.ClearAudiogram(TSide.Right);
                }
            }
        }
        #endregion

        #region AudiogramLeftListProperty
        /// <summary>
        /// The default list is likewise a single shared instance, but it is only ever read here,
        /// never written.
        /// </summary>
        public static readonly DependencyProperty AudiogramLeftListProperty =
            DependencyProperty.Register("AudiogramLeftList", typeof(IList<int>), typeof(ucBasicChart), new FrameworkPropertyMetadata(new List<int> { -11,-11,-11,-11, -11, -11, -11, -11, -11, -11 }, OnAudiogramLeftListPropertyChanged));
        public IList<int> AudiogramLeftList
        {
            get { return (IList<int>)GetValue(AudiogramLeftListProperty); }
            set { SetValue(AudiogramLeftListProperty, value); }
        }
        /// <summary>
        /// Copies element by element into the array held by AudiogramLeft rather than replacing it,
        /// except that the shared registered default is first replaced by a copy of its own.
        /// The list must have no more entries than that array or the copy throws. A shorter list
        /// leaves the remaining entries unchanged.
        /// </summary>
        private static void OnAudiogramLeftListPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                // Assigning the clone raises OnAudiogramLeftPropertyChanged, which draws the still
                // unchanged copy once before the loop below writes the new values; the draw at the
                // end of this method then shows them.
                if (ReferenceEquals(uccc.AudiogramLeft, AudiogramLeftProperty.DefaultMetadata.DefaultValue))
                {
                    uccc.AudiogramLeft = (int[])uccc.AudiogramLeft.Clone();
                }
                // Reads the property rather than e.NewValue; inside this callback both refer to
                // the same list.
                for (int i = 0; i < uccc.AudiogramLeftList.Count; i++)
                {
                    uccc.AudiogramLeft[i] = uccc.AudiogramLeftList[i];
                }

                // The element-by-element copy raises no AudiogramLeft change, so the redraw has to
                // be done here.
                if (uccc.Side == TAudiogramSide.Left || uccc.Side == TAudiogramSide.Both)
                {
                    uccc.DrawAudiogram(TSide.Left);
                }
                else
                {
                    uccc.ClearAudiogram(TSide.Left);
                }
            }
        }
        #endregion

        #region AudiogramRightListProperty
        public static readonly DependencyProperty AudiogramRightListProperty =
            DependencyProperty.Register("AudiogramRightList", typeof(IList<int>), typeof(ucBasicChart), new FrameworkPropertyMetadata(new List<int> { -11, -11, -11, -11, -11, -11, -11, -11 ,-11 ,-11 }, OnAudiogramRightListPropertyChanged));

        public IList<int> AudiogramRightList
        {
            get { return (IList<int>)GetValue(AudiogramRightListProperty); }
            set { SetValue(AudiogramRightListProperty, value); }
        }
        /// <summary>
        /// Mirror of the left list callback: clones the shared default of AudiogramRight if needed,
        /// copies the list into it, then draws or clears the right line.
        /// </summary>
        private static void OnAudiogramRightListPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                if (ReferenceEquals(uccc.AudiogramRight, AudiogramRightProperty.DefaultMetadata.DefaultValue))
                {
                    uccc.AudiogramRight = (int[])uccc.AudiogramRight.Clone();
                }
                for (int i = 0; i < uccc.AudiogramRightList.Count; i++)
                {
                    uccc.AudiogramRight[i] = uccc.AudiogramRightList[i];
                }

                if (uccc.Side == TAudiogramSide.Right || uccc.Side == TAudiogramSide.Both)
                {
                    uccc.DrawAudiogram(TSide.Right);
                }
                else
                {
                    uccc.ClearAudiogram(TSide.Right);
                }
            }
        }
        #endregion

        /// <summary>
        /// Both draws both lines, None clears both.
        /// </summary>
        public void DrawAudiogram()
        {
            // A Side outside these four cases leaves both lines as they are. Each draw call still
            // checks DisplayAudiogram, so with the flag off every branch ends up clearing.
            switch (this.Side)
            {
                case TAudiogramSide.None: { this.ClearAudiogram(TSide.Left); this.ClearAudiogram(TSide.Right); break; }
                case TAudiogramSide.Left: { this.DrawAudiogram(TSide.Left); this.ClearAudiogram(TSide.Right); break; }
                case TAudiogramSide.Right: { this.ClearAudiogram(TSide.Left); this.DrawAudiogram(TSide.Right); break; }
                case TAudiogramSide.Both: { this.DrawAudiogram(TSide.Left); this.DrawAudiogram(TSide.Right); break; }
            }
        }

        /// <summary>
        /// The TFreq10 entries are visited in order. The four excluded TFreq10 values get no point
        /// and no x slot, so the six others take x = 20 to 120 in steps of 20.
        /// </summary>
        private void DrawAudiogram(TSide aSide)
        {
            // With the flag off the chosen line is cleared instead, so callers can call this
            // without checking the flag themselves.
            if (this.DisplayAudiogram)
            {
                Polyline line;
                int[] Audiogram;

                if (aSide == TSide.Left)
                {
                    line = lineAudiogramLeft;
                    Audiogram = this.AudiogramLeft;
                }
                else
                {
                    line = lineAudiogramRight;
                    Audiogram = this.AudiogramRight;
                }

                // Clearing first makes a redraw replace the line rather than append six more
                // points to it.
                line.Points.Clear();
                // The loop ends on x, not on f: f advances on every pass while x advances only
                // when a point is added, so exactly six points are plotted whatever index f
                // reaches.
                for (int x = 20, f = 0; x < 140; f++)
                {
                    switch ((TFreq10)f)
                    {
                        case TFreq10.Freq0250:
                        case TFreq10.Freq1000:
                        case TFreq10.Freq3000:
                        case TFreq10.Freq8000:
                            {
                                break;
                            }
                        default:
                            {
                                // Indexes Audiogram directly, so the array must hold the TFreq10
                                // entries up to 6 kHz.
                                line.Points.Add(new Point(x, Audiogram[f]));
                                // Values become y coordinates as they are, with no scaling in this
                                // method; WPF y grows downward, so a larger value sits lower on
                                // the chart.
                                x += 20;
                                break;
                            }
                    }
                }
            }
            else
            {
                this.ClearAudiogram(aSide);
            }
        }

        /// <summary>
        /// Takes TSide rather than TAudiogramSide; any value other than Left and Right clears
        /// nothing.
        /// </summary>
        private void ClearAudiogram(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left: { lineAudiogramLeft.Points.Clear(); break; }
                case TSide.Right: { lineAudiogramRight.Points.Clear(); break; }
            }
        }

        #region FittingRangeMinProperty
        /// <summary>
        /// Shares its default array across instances in the same way as AudiogramLeft; the min list
        /// callback clones it before writing.
        /// </summary>
        public static readonly DependencyProperty FittingRangeMinProperty =
            DependencyProperty.Register("FittingRangeMin", typeof(int[]), typeof(ucBasicChart), new FrameworkPropertyMetadata(new int[] {-11,-11,-11,-11,-11,-11,-11,-11,-11,-11 }, OnFittingRangeMinPropertyChanged));

        public int[] FittingRangeMin
        {
            get { return (int[])GetValue(FittingRangeMinProperty); }
            set { SetValue(FittingRangeMinProperty, value); }
        }
        /// <summary>
        /// Redraws the whole range for the current Side rather than one side, because every range
        /// path is built from the same FittingRangeMin and FittingRangeMax arrays. A null
        /// assignment is ignored.
        /// </summary>
        private static void OnFittingRangeMinPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                uccc.DrawFittingRange();
            }
        }
        #endregion

        #region FittingRangeMaxProperty
        public static readonly DependencyProperty FittingRangeMaxProperty =
            DependencyProperty.Register("FittingRangeMax", typeof(int[]), typeof(ucBasicChart), new FrameworkPropertyMetadata(new int[] {-11,-11,-11,-11,-11,-11,-11,-11,-11,-11 }, OnFittingRangeMaxPropertyChanged));

        public int[] FittingRangeMax
        {
            get { return (int[])GetValue(FittingRangeMaxProperty); }
            set { SetValue(FittingRangeMaxProperty, value); }
        }
        /// <summary>
        /// Mirror of the min callback; either array changing rebuilds the full band.
        /// </summary>
        private static void OnFittingRangeMaxPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                uccc.DrawFittingRange();
            }
        }
        #endregion

        #region FittingRangeMinListProperty
        public static readonly DependencyProperty FittingRangeMinListProperty =
            DependencyProperty.Register("FittingRangeMinList", typeof(IList<int>), typeof(ucBasicChart), new FrameworkPropertyMetadata(new List<int> { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 }, OnFittingRangeMinListPropertyChanged));

        public IList<int> FittingRangeMinList
        {
            get { return (IList<int>)GetValue(FittingRangeMinListProperty); }
            set { SetValue(FittingRangeMinListProperty, value); }
        }
        private static void OnFittingRangeMinListPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                // Assigning the clone raises OnFittingRangeMinPropertyChanged, which rebuilds the
                // band once from the unchanged copy before the loop writes the new values.
                if (ReferenceEquals(uccc.FittingRangeMin, FittingRangeMinProperty.DefaultMetadata.DefaultValue))
                {
                    uccc.FittingRangeMin = (int[])uccc.FittingRangeMin.Clone();
                }
                // A list longer than the array throws here; a shorter one overwrites only the
                // leading entries and keeps the rest.
                for (int i = 0; i < uccc.FittingRangeMinList.Count; i++)
                {
                    uccc.FittingRangeMin[i] = uccc.FittingRangeMinList[i];
                }

                // The in-place copy raises no FittingRangeMin change, so the band is rebuilt here.
                uccc.DrawFittingRange();
            }
        }
        #endregion

        #region FittingRangeMaxListProperty
        public static readonly DependencyProperty FittingRangeMaxListProperty =
            DependencyProperty.Register("FittingRangeMaxList", typeof(IList<int>), typeof(ucBasicChart), new FrameworkPropertyMetadata(new List<int> { -11, -11, -11, -11, -11, -11, -11, -11, -11, -11 }, OnFittingRangeMaxListPropertyChanged));

        public IList<int> FittingRangeMaxList
        {
            get { return (IList<int>)GetValue(FittingRangeMaxListProperty); }
            set { SetValue(FittingRangeMaxListProperty, value); }
        }
        private static void OnFittingRangeMaxListPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBasicChart uccc = source as ucBasicChart;
            if (e.NewValue != null)
            {
                // Same clone-before-write step as the min list, so the shared default array of
                // FittingRangeMax stays untouched.
                if (ReferenceEquals(uccc.FittingRangeMax, FittingRangeMaxProperty.DefaultMetadata.DefaultValue))
                {
                    uccc.FittingRangeMax = (int[])uccc.FittingRangeMax.Clone();
                }
                for (int i = 0; i < uccc.FittingRangeMaxList.Count; i++)
                {
                    uccc.FittingRangeMax[i] = uccc.FittingRangeMaxList[i];
                }

                uccc.DrawFittingRange();
            }
        }
        #endregion

        /// <summary>
        /// Left and right share one pair of min and max arrays; Side only chooses which Path
        /// element shows the band. Both draws into the separate pathRangeBoth rather than into the
        /// left and right paths together.
        /// </summary>
        public void DrawFittingRange()
        {
            switch (this.Side)
            {
                case TAudiogramSide.None:
                    {
                        ClearFittingRange(TAudiogramSide.Both);
                        break;
                    }
                case TAudiogramSide.Left:
                    {
                        DrawFittingRange(TAudiogramSide.Left);
                        // ClearFittingRange(Right) also empties pathRangeBoth, which
                        // DrawFittingRange(Left) has already cleared.
                        ClearFittingRange(TAudiogramSide.Right);
                        break;
                    }
                case TAudiogramSide.Right:
                    {
                        ClearFittingRange(TAudiogramSide.Left);
                        DrawFittingRange(TAudiogramSide.Right);
                        break;
                    }
                case TAudiogramSide.Both:
                    {
                        DrawFittingRange(TAudiogramSide.Both);
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds one closed figure: along FittingRangeMax from left to right, down the right edge,
        /// back along FittingRangeMin from right to left, then IsClosed joins the end to the start.
        /// Traced: (2, Max[0]), six max points at x 20 to 120, (140, Max[last]), (140, Min[last]),
        /// six min points at x 120 down to 20, then (2, Min[last]).
        /// </summary>
        private void DrawFittingRange(TAudiogramSide aSide)
        {
            if (DisplayFittingRange)
            {
                Path pht;
                switch (aSide)
                {
                    case TAudiogramSide.Left:
                        {
                            pht = pathRangeLeft;
                            break;
                        }
                    case TAudiogramSide.Right:
                        {
                            pht = pathRangeRight;
                            break;
                        }
                    // None also lands here and selects pathRangeBoth, but the check after clearing
                    // returns before anything is drawn.
                    default:
                        {
                            pht = pathRangeBoth;
                            break;
                        }
                }

                // Clearing comes first so no older shape stays on this path or on pathRangeBoth
                // next to the new one; for None the default branch of ClearFittingRange empties
                // all three paths before the return.
                this.ClearFittingRange(aSide);
                if (aSide == TAudiogramSide.None) { return; }

                PathGeometry pg = new PathGeometry();
                PathFigure pf = new PathFigure();

                pf.IsClosed = true;
                // The start point reads index 0 directly, while the closing point at x = 2 later
                // takes its value through last.
                pf.StartPoint = new Point(2, this.FittingRangeMax[0]);

                // Holds the index of the most recently plotted frequency, so the extra edge points
                // at x = 140 and x = 2 repeat the nearest plotted value. For example, index 8
                // (6 kHz) is the last one kept going right, so the right edge point is (140,
                // FittingRangeMax[8]).
                int last = 0;

                for (int x = 20, f = 0; x < 140; f++)
                {
                    switch ((TFreq10)f)
                    {
                        case TFreq10.Freq0250:
                        case TFreq10.Freq1000:
                        case TFreq10.Freq3000:
                        case TFreq10.Freq8000:
                            {
                                break;
                            }
                        default:
                            {
                                pf.Segments.Add(new LineSegment()
                                {
                                    Point = new Point(x, FittingRangeMax[f])
                                });

                                last = f;
                                x += 20;
                                break;
                            }
                    }
                }
                // The two points at x = 140 repeat the last plotted max and min values, giving the
                // band a vertical right side.
                pf.Segments.Add(new LineSegment()
                {
                    Point = new Point(140, this.FittingRangeMax[last])
                });

                pf.Segments.Add(new LineSegment()
                {
                    Point = new Point(140, this.FittingRangeMin[last])
                });

                // Walks x from 120 down to 20 while f counts down from 9, matching the max edge.
                for (int x = 120, f = 9; x > 0; f--)
                {
                    switch ((TFreq10)f)
                    {
                        case TFreq10.Freq0250:
                        case TFreq10.Freq1000:
                        case TFreq10.Freq3000:
                        case TFreq10.Freq8000:
                            {
                                break;
                            }
                        default:
                            {
                                pf.Segments.Add(new LineSegment()
                                {
                                    Point = new Point(x, FittingRangeMin[f])
                                });

                                // When this loop ends, last holds the index plotted at x = 20,
                                // which the closing point at x = 2 reuses.
                                last = f;
                                x -= 20;
                                break;
                            }
                    }
                }

                // IsClosed then adds the final edge from this point back to the start at (2,
                // FittingRangeMax[0]).
                pf.Segments.Add(new LineSegment()
                {
                    Point = new Point(2, this.FittingRangeMin[last])
                });
                pg.Figures.Add(pf);
                // Assigning a new geometry to Data makes the path show the rebuilt band in place
                // of the previous one.
                pht.Data = pg;
            }
            else
            {
                ClearFittingRange(aSide);
            }
        }

        /// <summary>
        /// Clearing one side always clears pathRangeBoth too, so switching from Both to a single
        /// side never leaves the combined band showing. Both and None reach the default branch and
        /// empty all three paths.
        /// </summary>
        private void ClearFittingRange(TAudiogramSide aSide)
        {
            switch (aSide)
            {
                case TAudiogramSide.Left:
                    {
                        pathRangeLeft.Data = null;
                        pathRangeBoth.Data = null;
                        break;
                    }
                case TAudiogramSide.Right:
                    {
                        pathRangeRight.Data = null;
                        pathRangeBoth.Data = null;
                        break;
                    }
                default:
                    {
                        pathRangeLeft.Data = null;
                        pathRangeRight.Data = null;
                        pathRangeBoth.Data = null;
                        break;
                    }
            }
        }
    }
}
