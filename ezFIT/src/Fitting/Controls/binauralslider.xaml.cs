/*
 * Hosts two sliders, sliderLeft and sliderRight, and exposes their value, range and visibility as
 * plain properties that read and write the slider controls directly. Each value change reaches
 * slider_ValueChanged, which records the whole-number step for that side, raises that side's event
 * and then the combined OnChanged event. The dependency properties SliderValueLeft and
 * SliderValueRight let bindings push values into the sliders in one direction only. IsLinkedSides
 * re-applies the stored visibilities. CollapseSide shrinks one grid column to a single pixel and
 * gives its width to the other column.
 */
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
namespace ezFIT.Fitting.Controls
{
    public partial class ucBinauralSlider : UserControl
    {
        /// <summary>
        /// Desired visibility of each slider. It is kept here so that AdjustElementsVisibility can
        /// apply both sides together whenever either side or IsLinkedSides changes.
        /// </summary>
        Visibility m_VisibilityLeft = Visibility.Visible;
        Visibility m_VisibilityRight = Visibility.Visible;
        /// <summary>
        /// Last whole-number change of each slider. Only slider_ValueChanged writes it, and
        /// ValueDiffLeft and ValueDiffRight read it. It stays zero until that slider first changes.
        /// </summary>
        double m_ValueDiffLeft = 0;
        double m_ValueDiffRight = 0;

        #region Get / Set Properties
        /// <summary>
        /// Reads and writes the slider itself, so the getter returns the live position, unlike
        /// SliderValueRight, which only pushes values in.
        /// </summary>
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

        /// <summary>
        /// Read-only. It holds the diff from the most recent right-side change, and that diff is
        /// stored before OnChangedRight fires, so its handlers already see the value for this
        /// change.
        /// </summary>
        public double ValueDiffRight
        {
            get { return m_ValueDiffRight; }            
        }
        public double ValueDiffLeft
        {
            get { return m_ValueDiffLeft; }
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


        public string LabelTop
        {
            get { return this.lblTop.Text; }
            set { this.lblTop.Text = value; }
        }

        public string LabelBottom
        {
            get { return this.lblBottom.Text; }
            set { this.lblBottom.Text = value; }
        }

        /// <summary>
        /// Each setter stores that side's visibility and then applies both sides to the slider
        /// controls.
        /// </summary>
        public Visibility VisibilityLeft { get { return m_VisibilityLeft; } set { m_VisibilityLeft = value; AdjustElementsVisibility(); } }
        public Visibility VisibilityRight { get { return m_VisibilityRight; } set { m_VisibilityRight = value; AdjustElementsVisibility(); } }
        #endregion

        #region Event Handling
        public delegate void onChangedHandler(object sender, OnChangeEventArgs e);
        /// <summary>
        /// Raised after the side-specific event on every slider change. It carries the slider's new
        /// value and a side index: 0 for left, 1 for right, or -1 when the slider's name contains
        /// neither word.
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
            typeof(ucBinauralSlider),
            new FrameworkPropertyMetadata(0.0, OnChangedValueLeft));

        /// <summary>
        /// One-way input: setting it moves sliderLeft through OnChangedValueLeft, but nothing here
        /// writes slider moves back to it, so read ValueLeft for the current position.
        /// </summary>
        public double SliderValueLeft
        {
            get { return (double)GetValue(ValueLeftProperty); }
            set { SetValue(ValueLeftProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the property value actually changes. The Slider coerces a value
        /// outside its range to its Minimum or Maximum.
        /// </summary>
        static void OnChangedValueLeft(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralSlider ctrl = source as ucBinauralSlider;
            ctrl.sliderLeft.Value = (double)e.NewValue;
        }



        public static readonly DependencyProperty ValueRightProperty =
            DependencyProperty.Register("SliderValueRight",
            typeof(double),
            typeof(ucBinauralSlider),
            new FrameworkPropertyMetadata(0.0, OnChangedValueRight));

        public double SliderValueRight
        {
            get { return (double)GetValue(ValueRightProperty); }
            set { SetValue(ValueRightProperty, value); }
        }

        static void OnChangedValueRight(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralSlider ctrl = source as ucBinauralSlider;
            ctrl.sliderRight.Value = (double)e.NewValue;
        }




        public static readonly DependencyProperty IsLinkedSidesProperty =
           DependencyProperty.Register("IsLinkedSides",
           typeof(bool),
           typeof(ucBinauralSlider),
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
            ucBinauralSlider ctrl = source as ucBinauralSlider;
            bool sLinkVal = (bool)e.NewValue;

            ctrl.AdjustElementsVisibility();
        }
        #endregion

        public ucBinauralSlider()
        {
            InitializeComponent();
        }

        private void AdjustElementsVisibility()
        {
            sliderLeft.Visibility = m_VisibilityLeft;
            sliderRight.Visibility = m_VisibilityRight;
        }

        /// <summary>
        /// The side is found by checking whether the sender's Name contains Left or Right, so each
        /// slider's XAML name must include one of these words. The diff truncates both values
        /// toward zero before subtracting: a move from 3.7 to 5.2 gives 5 - 3 = 2, and a move from
        /// 2.9 to 2.1 gives 0.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            string sLinkName = ((Slider)sender).Name ;
            int diff = (int) e.NewValue - (int)e.OldValue;
            int sideIdx = -1;

            if (sLinkName.Contains("Left"))
            {
                // Stored before OnChangedLeft fires so that handlers can read ValueDiffLeft for
                // this same change.
                m_ValueDiffLeft = diff;
                if (OnChangedLeft != null)
                {
                    OnChangedLeft(this, new System.EventArgs());
                } sideIdx = 0;
            }
            if (sLinkName.Contains("Right"))
            {
                m_ValueDiffRight = diff;
                if (OnChangedRight != null)
                {
                    OnChangedRight(this, new System.EventArgs());
                } sideIdx = 1;
            }

            // Fires after the side event and carries the slider's current value, not the diff.
            if (OnChanged != null)
            {
                OnChanged(this, new OnChangeEventArgs(((Slider)sender).Value, sideIdx));
            }
        }

        /// <summary>
        /// For Left, column 0 takes column 1's width and column 1 shrinks to one pixel; Right is
        /// the mirror image. The previous widths are not saved, so a second call for the same side
        /// copies the one-pixel width and leaves both columns at one pixel.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;

                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                    break;
                case TSide.Right:
                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;

                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the detected side and collapses the other. Left shrinks column 0 exactly as
        /// CollapseSide(TSide.Right) does, Right shrinks column 1 as CollapseSide(TSide.Left) does,
        /// and None changes nothing.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            switch (aSideDetected)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;

                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                    break;
                case TInstrumentDetectedResults.Right:
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;

                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                    break;
                default:
                    break;
            }
        }
    }
}
