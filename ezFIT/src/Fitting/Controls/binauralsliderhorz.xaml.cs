/*
 * Places a pair of sliders in columns 0, 1 and 2 of a layout grid, with east and west labels for
 * each side. It exposes the sliders' values, ranges, labels, tick placement and visual style.
 * Plain properties read and write the slider controls directly, while dependency properties take
 * slider values and minimum and maximum label strings from bindings. slider_ValueChanged reports
 * each change through that side's event and then the combined OnChanged event. CollapseSide
 * shrinks outer columns to a pixel and hides the labels on the collapsed edge, and SetStyle swaps
 * slider styles and background brushes looked up from resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    public partial class ucBinauralSliderHorz : UserControl
    {
        /// <summary>
        /// Desired visibility of each slider. AdjustElementsVisibility applies both values to the
        /// sliders together.
        /// </summary>
        private Visibility m_VisibilityLeft = Visibility.Visible;
        private Visibility m_VisibilityRight = Visibility.Visible;
        /// <summary>
        /// Current style, kept in step with the sliders by SetStyle. The constructor does not run
        /// SetStyle, so the sliders keep the look the XAML gives them until SliderStyle is set.
        /// </summary>
        private TSliderStyle _SliderStyle = TSliderStyle.Default;

        #region Get / Set Properties
        public double ValueRight
        {
            get { return sliderRight.Value; }
            set { this.sliderRight.Value = value; }
        }

        public double ValueLeft
        {
            get { return sliderLeft.Value; }
            set { this.sliderLeft.Value = value; }
        }

        public double MaximumRight
        {
            get { return sliderRight.Maximum; }
            set { this.sliderRight.Maximum = value; }
        }

        public double MaximumLeft
        {
            get { return sliderLeft.Maximum; }
            set { this.sliderLeft.Maximum = value; }
        }

        public double MinimumRight
        {
            get { return sliderRight.Minimum; }
            set { this.sliderRight.Minimum = value; }
        }

        public double MinimumLeft
        {
            get { return sliderLeft.Minimum; }
            set { this.sliderLeft.Minimum = value; }
        }

        /// <summary>
        /// The setter writes the same text to lblEastLeft and lblWestLeft, and the getter returns
        /// only lblEastLeft's text.
        /// </summary>
        public string LabelRight
        {
            get { return this.lblEastLeft.Text; }
            set { this.lblEastLeft.Text = value;
            this.lblWestLeft.Text = value;
            }
        }

        /// <summary>
        /// The setter writes the same text to lblEastRight and lblWestRight, and the getter returns
        /// lblEastRight's text.
        /// </summary>
        public string LabelBottom
        {
            get { return this.lblEastRight.Text; }
            set { this.lblEastRight.Text = value;
            this.lblWestRight.Text = value;
            }
        }

        public Visibility VisibilityLeft { get { return m_VisibilityLeft; } set { m_VisibilityLeft = value; AdjustElementsVisibility(); } }
        public Visibility VisibilityRight { get { return m_VisibilityRight; } set { m_VisibilityRight = value; AdjustElementsVisibility(); } }

        /// <summary>
        /// Applies one placement to both sliders. The getter reports sliderLeft's placement, which
        /// matches sliderRight's unless one of them was changed somewhere else.
        /// </summary>
        public TickPlacement TickPlacement { get { return sliderLeft.TickPlacement; } set { sliderLeft.TickPlacement = value; sliderRight.TickPlacement = value; } }

        /// <summary>
        /// Setting it runs SetStyle, which stores the value again and restyles both sliders at
        /// once.
        /// </summary>
        public TSliderStyle SliderStyle { get { return _SliderStyle; } set { _SliderStyle = value; SetStyle(value); } }
        #endregion

        #region Event Handling
        public delegate void onChangedHandler(object sender, OnChangeEventArgs e);
        /// <summary>
        /// Raised after the side event on every slider change. It carries the slider's new value
        /// and side index 0, 1, or -1 when the name holds neither word.
        /// </summary>
        public event onChangedHandler OnChanged;

        public delegate void onChangedLeftHandler(object sender, System.EventArgs e);
        public event onChangedLeftHandler OnChangedLeft;

        public delegate void onChangedRightHandler(object sender, System.EventArgs e);
        public event onChangedRightHandler OnChangedRight;
        #endregion

        #region Get/Set Dependency properties

        public static readonly DependencyProperty ValueLeftProperty =
            DependencyProperty.Register("SliderValueLeft",
            typeof(double),
            typeof(ucBinauralSliderHorz),
            new FrameworkPropertyMetadata(0.0, OnChangedValueLeft));

        /// <summary>
        /// One-way input into sliderLeft. Slider drags are not written back to it, so ValueLeft is
        /// the property that reports the live position.
        /// </summary>
        public double SliderValueLeft
        {
            get { return (double)GetValue(ValueLeftProperty); }
            set { SetValue(ValueLeftProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the value changes. The Slider coerces an out-of-range value to
        /// its Minimum or Maximum.
        /// </summary>
        static void OnChangedValueLeft(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralSliderHorz ctrl = source as ucBinauralSliderHorz;
            ctrl.sliderLeft.Value = (double)e.NewValue;
        }



        public static readonly DependencyProperty ValueRightProperty =
            DependencyProperty.Register("SliderValueRight",
            typeof(double),
            typeof(ucBinauralSliderHorz),
            new FrameworkPropertyMetadata(0.0, OnChangedValueRight));

        public double SliderValueRight
        {
            get { return (double)GetValue(ValueRightProperty); }
            set { SetValue(ValueRightProperty, value); }
        }

        static void OnChangedValueRight(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralSliderHorz ctrl = source as ucBinauralSliderHorz;
            ctrl.sliderRight.Value = (double)e.NewValue;
        }


        /// <summary>
        /// The default text is read from the localized resources only once, when the type's static
        /// fields are initialized. A later culture change therefore does not alter the default that
        /// new instances get.
        /// </summary>
        public static readonly DependencyProperty LabelMinLeftProperty = DependencyProperty.Register("LabelMinLeft", typeof(string), typeof(ucBinauralSliderHorz), new FrameworkPropertyMetadata(JALTENIX.App.Localization.Resources.rsMinimumAbbrev));

        public string LabelMinLeft
        {
            get { return (string)GetValue(LabelMinLeftProperty); }
            set { SetValue(LabelMinLeftProperty, value); }
        }

        public static readonly DependencyProperty LabelMaxLeftProperty = DependencyProperty.Register("LabelMaxLeft", typeof(string), typeof(ucBinauralSliderHorz), new FrameworkPropertyMetadata(JALTENIX.App.Localization.Resources.rsMaximumAbbrev));

        public string LabelMaxLeft
        {
            get { return (string)GetValue(LabelMaxLeftProperty); }
            set { SetValue(LabelMaxLeftProperty, value); }
        }

        public static readonly DependencyProperty LabelMinRightProperty = DependencyProperty.Register("LabelMinRight", typeof(string), typeof(ucBinauralSliderHorz), new FrameworkPropertyMetadata(JALTENIX.App.Localization.Resources.rsMinimumAbbrev));

        public string LabelMinRight
        {
            get { return (string)GetValue(LabelMinRightProperty); }
            set { SetValue(LabelMinRightProperty, value); }
        }

        public static readonly DependencyProperty LabelMaxRightProperty = DependencyProperty.Register("LabelMaxRight", typeof(string), typeof(ucBinauralSliderHorz), new FrameworkPropertyMetadata(JALTENIX.App.Localization.Resources.rsMaximumAbbrev));

        public string LabelMaxRight
        {
            get { return (string)GetValue(LabelMaxRightProperty); }
            set { SetValue(LabelMaxRightProperty, value); }
        }

        public static readonly DependencyProperty IsLinkedSidesProperty =
           DependencyProperty.Register("IsLinkedSides",
           typeof(bool),
           typeof(ucBinauralSliderHorz),
           new FrameworkPropertyMetadata(false, OnChangedIsLinkedSides));

        public bool IsLinkedSides
        {
            get { return (bool)GetValue(IsLinkedSidesProperty); }
            set { SetValue(IsLinkedSidesProperty, value); }
        }

        /// <summary>
        /// Applies the stored per-side visibilities to both sliders again whenever the linked flag
        /// changes.
        /// </summary>
        static void OnChangedIsLinkedSides(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralSliderHorz ctrl = source as ucBinauralSliderHorz;
            bool sLinkVal = (bool)e.NewValue;

            ctrl.AdjustElementsVisibility();
        }
        #endregion

        public ucBinauralSliderHorz()
        {
            InitializeComponent();
        }

        private void AdjustElementsVisibility()
        {
            sliderLeft.Visibility = m_VisibilityLeft;
            sliderRight.Visibility = m_VisibilityRight;
        }

        /// <summary>
        /// The side is taken from whether the sender's Name contains Left or Right. A name with
        /// neither word gives index -1 and raises only OnChanged.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            string sLinkName = ((Slider)sender).Name;
            int diff = (int)e.NewValue - (int)e.OldValue;
            int sideIdx = -1;

            if (sLinkName.Contains("Left"))
            {
                if (OnChangedLeft != null)
                {
                    OnChangedLeft(this, new System.EventArgs());
                }
                sideIdx = 0;
            }
            if (sLinkName.Contains("Right"))
            {
                if (OnChangedRight != null)
                {
                    OnChangedRight(this, new System.EventArgs());
                }
                sideIdx = 1;
            }

            if (OnChanged != null)
            {
                // Carries the slider's current value, not a difference.
                OnChanged(this, new OnChangeEventArgs(((Slider)sender).Value, sideIdx));
            }
        }
        
        /// <summary>
        /// For Left, column 0 takes column 2's width, column 2 shrinks to one pixel and both east
        /// labels are hidden. Right is the mirror image: it shrinks column 0 and hides the west
        /// labels. Column 1 is left as it is. The None case of the other overload makes hidden
        /// labels visible again.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[2].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Pixel);
                    this.lblEastLeft.Visibility = System.Windows.Visibility.Hidden;
                    this.lblEastRight.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case TSide.Right:
                    this.grdControlLayoutRoot.ColumnDefinitions[2].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                    this.lblWestLeft.Visibility = System.Windows.Visibility.Hidden;
                    this.lblWestRight.Visibility = System.Windows.Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the detected side and collapses the other. Right does what
        /// CollapseSide(TSide.Left) does and Left does what CollapseSide(TSide.Right) does, and
        /// both also shrink column 1 to one pixel. None and any unlisted value make all four labels
        /// visible again but leave the column widths unchanged.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            switch (aSideDetected)
            {
                // Grouped with default so that an unrecognized result also makes the labels
                // visible again.
                case TInstrumentDetectedResults.None:
                default:
                    this.lblWestLeft.Visibility = System.Windows.Visibility.Visible;
                    this.lblWestRight.Visibility = System.Windows.Visibility.Visible;
                    this.lblEastLeft.Visibility = System.Windows.Visibility.Visible;
                    this.lblEastRight.Visibility = System.Windows.Visibility.Visible;
                    break;
                case TInstrumentDetectedResults.Left:
                    this.grdControlLayoutRoot.ColumnDefinitions[2].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                    this.lblWestLeft.Visibility = System.Windows.Visibility.Hidden;
                    this.lblWestRight.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case TInstrumentDetectedResults.Right:
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[2].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Pixel);
                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                    this.lblEastLeft.Visibility = System.Windows.Visibility.Hidden;
                    this.lblEastRight.Visibility = System.Windows.Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Stores the style and assigns a matching Style and Background to both sliders.
        /// FindResource searches the control's resources and those of its ancestors and throws if a
        /// key is missing, so every named style and brush must be reachable from this control.
        /// </summary>
        public void SetStyle(TSliderStyle aSliderStyle)
        {
            _SliderStyle = aSliderStyle;
            switch (aSliderStyle)
            {
                case TSliderStyle.Default:
                    // A null Style returns the sliders to their default WPF look, and the
                    // transparent background removes any gradient an earlier style set.
                    this.sliderLeft.Style = null;
                    this.sliderRight.Style = null;

                    this.sliderLeft.Background = System.Windows.Media.Brushes.Transparent;
                    this.sliderRight.Background = System.Windows.Media.Brushes.Transparent;
                    break;
                case TSliderStyle.Crescendo:
                    this.sliderLeft.Style = (Style)this.FindResource("CrescendoSliderStyle");
                    this.sliderRight.Style = (Style)this.FindResource("CrescendoSliderStyle");

                    // Both sliders share one style, but each side gets its own gradient brush.
                    this.sliderLeft.Background = (System.Windows.Media.Brush)this.FindResource("brushGradientLeft");
                    this.sliderRight.Background = (System.Windows.Media.Brush)this.FindResource("brushGradientRight"); 
                    break;
                case TSliderStyle.RoudThumb:
                    this.sliderLeft.Style = (Style)this.FindResource("SimpleSliderStyle");
                    this.sliderRight.Style = (Style)this.FindResource("SimpleSliderStyle");

                    this.sliderLeft.Background = (System.Windows.Media.Brush)this.FindResource("brushGradientLeft");
                    this.sliderRight.Background = (System.Windows.Media.Brush)this.FindResource("brushGradientRight");
                    break;
                default:
                    break;
            }
        }
    }
}
