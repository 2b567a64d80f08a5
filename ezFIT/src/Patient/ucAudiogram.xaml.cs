using System;
using System.Windows;
using System.Windows.Controls;
using OxyPlot;
using OxyPlot.Series;
using JALTENIX.App.Types;

namespace ezFIT.Patient
{
    /// <summary>
    /// Interaction logic for ucAudiogram.xaml: the audiogram chart of one or both ears. Its
    /// TAudiogramViewModel holds the plot model that chartAudiogram shows. The four arrays hold one
    /// value per TFreq10 band in dB HL, NotTested (-11) for a band not measured. A chart shows the
    /// ears whose air conduction array it was given.
    /// </summary>
    public partial class ucAudiogram : UserControl
    {
        private const int NotTested = -11;

        /// <summary>
        /// The X value of each TFreq10 band, in kHz as on the chart's frequency axis.
        /// </summary>
        private static readonly double[] BandFrequencies = { 0.25, 0.5, 0.75, 1, 1.5, 2, 3, 4, 6, 8 };

        private readonly TAudiogramViewModel _AudiogramVM = new TAudiogramViewModel();

        /// <summary>
        /// Set while mouse edits are copied back into the arrays, so that the curves are not
        /// redrawn under the mouse.
        /// </summary>
        private bool _IsReadingChart = false;

        private bool _IsBoneConductionEnabled = true;

        #region Events

        /// <summary>
        /// Raised with this control as sender after a mouse edit has been copied into the arrays.
        /// </summary>
        public event EventHandler OnInternalAudiogramUpdate;

        /// <summary>
        /// Raised when a mouse button is released over the chart.
        /// </summary>
        public event EventHandler OnMouseClickEvent;

        #endregion
        #region Dependency properties

        public static readonly DependencyProperty AudiogramLeftProperty =
            DependencyProperty.Register("AudiogramLeft", typeof(int[]), typeof(ucAudiogram), new PropertyMetadata(null, OnAudiogramPropertyChanged));
        public static readonly DependencyProperty AudiogramRightProperty =
            DependencyProperty.Register("AudiogramRight", typeof(int[]), typeof(ucAudiogram), new PropertyMetadata(null, OnAudiogramPropertyChanged));
        public static readonly DependencyProperty AudiogramBCLeftProperty =
            DependencyProperty.Register("AudiogramBCLeft", typeof(int[]), typeof(ucAudiogram), new PropertyMetadata(null, OnAudiogramPropertyChanged));
        public static readonly DependencyProperty AudiogramBCRightProperty =
            DependencyProperty.Register("AudiogramBCRight", typeof(int[]), typeof(ucAudiogram), new PropertyMetadata(null, OnAudiogramPropertyChanged));

        /// <summary>
        /// Left air conduction.
        /// </summary>
        public int[] AudiogramLeft
        {
            get { return (int[])GetValue(AudiogramLeftProperty); }
            set { SetValue(AudiogramLeftProperty, value); }
        }

        /// <summary>
        /// Right air conduction.
        /// </summary>
        public int[] AudiogramRight
        {
            get { return (int[])GetValue(AudiogramRightProperty); }
            set { SetValue(AudiogramRightProperty, value); }
        }

        /// <summary>
        /// Left bone conduction.
        /// </summary>
        public int[] AudiogramBCLeft
        {
            get { return (int[])GetValue(AudiogramBCLeftProperty); }
            set { SetValue(AudiogramBCLeftProperty, value); }
        }

        /// <summary>
        /// Right bone conduction.
        /// </summary>
        public int[] AudiogramBCRight
        {
            get { return (int[])GetValue(AudiogramBCRightProperty); }
            set { SetValue(AudiogramBCRightProperty, value); }
        }

        /// <summary>
        /// A new array redraws the curves of its ear.
        /// </summary>
        private static void OnAudiogramPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucAudiogram control = (ucAudiogram)source;
            if (!control._IsReadingChart)
            {
                bool isLeft = (e.Property == AudiogramLeftProperty) || (e.Property == AudiogramBCLeftProperty);
                control.LoadAudiogramAllTypes(isLeft ? TAudiogramSide.Left : TAudiogramSide.Right);
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Shows or hides the bone conduction curves of the ears shown.
        /// </summary>
        public bool IsBoneConductionEnabled
        {
            get { return _IsBoneConductionEnabled; }
            set
            {
                _IsBoneConductionEnabled = value;
                ShowCurves();
            }
        }

        /// <summary>
        /// Shows or hides the speech shadow (speech banana).
        /// </summary>
        public bool IsSpeechShadowEnabled
        {
            set { _AudiogramVM.EnableSpeechShadow(value); }
        }

        /// <summary>
        /// The curves that mouse clicks add to or change.
        /// </summary>
        public TAudiogramContentType ContentTypeForMouseInput
        {
            get { return _AudiogramVM.ContentTypeForMouseInput; }
            set { _AudiogramVM.ContentTypeForMouseInput = value; }
        }

        #endregion
        #region Constructor

        public ucAudiogram()
        {
            InitializeComponent();

            // The chart binds to the view model; the control's own DataContext stays inherited.
            chartAudiogram.DataContext = _AudiogramVM;

            _AudiogramVM.OnInternalAudiogramUpdate += AudiogramVM_OnInternalAudiogramUpdate;
            _AudiogramVM.OnMouseClickEvent += (sender, e) => OnMouseClickEvent?.Invoke(this, EventArgs.Empty);

            ShowCurves();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Empties the curves of the side given; the arrays keep their values.
        /// </summary>
        public void ClearAudiogram(TAudiogramSide aSide)
        {
            _AudiogramVM.ClearAudiogramSeries(aSide, true);
        }

        /// <summary>
        /// Copies the values into the array of the side (0 = Left, 1 = Right) and type given. An
        /// array already held is filled in place, so the audiometry that it belongs to gets the
        /// values too.
        /// </summary>
        public void SetAudiogramValues(int[] aValues, int aSide, TAudiogramContentType aContentType)
        {
            if (aValues == null)
                return;

            DependencyProperty property = GetAudiogramProperty(aSide == (int)TAudiogramSide.Left ? TSide.Left : TSide.Right, aContentType);
            int[] target = (int[])GetValue(property);

            if ((target != null) && (target.Length == aValues.Length))
            {
                Array.Copy(aValues, target, aValues.Length);
            }
            else
            {
                SetValue(property, (int[])aValues.Clone());
            }
        }

        /// <summary>
        /// Redraws the air and bone conduction curves of the side given from the arrays.
        /// </summary>
        public void LoadAudiogramAllTypes(TAudiogramSide aSide)
        {
            if (aSide == TAudiogramSide.Left || aSide == TAudiogramSide.Both)
            {
                LoadCurve(AudiogramLeft, TSide.Left, TAudiogramContentType.AirConduction);
                LoadCurve(AudiogramBCLeft, TSide.Left, TAudiogramContentType.BoneConduction);
            }
            if (aSide == TAudiogramSide.Right || aSide == TAudiogramSide.Both)
            {
                LoadCurve(AudiogramRight, TSide.Right, TAudiogramContentType.AirConduction);
                LoadCurve(AudiogramBCRight, TSide.Right, TAudiogramContentType.BoneConduction);
            }

            ShowCurves();
        }

        /// <summary>
        /// Sizes lines, markers and fonts to the chart's width. With ShowAxesTitles the axis
        /// titles stay on at any width; otherwise narrow charts drop them.
        /// </summary>
        public void AdjustAudiogramChartDimensions(bool ShowAxesTitles)
        {
            _AudiogramVM.AdjustChartCurvesDimensions(this.ActualWidth);

            if (ShowAxesTitles)
            {
                _AudiogramVM.EnableAxesTitles(true);
                _AudiogramVM.Refresh();
            }
        }

        private void LoadCurve(int[] aValues, TSide aSide, TAudiogramContentType aContentType)
        {
            LineSeries series = _AudiogramVM.GetLineSeriesFromContentType(aContentType, aSide);
            series.Points.Clear();

            if (aValues != null)
            {
                for (int band = 0; band < Math.Min(aValues.Length, BandFrequencies.Length); band++)
                {
                    // The level axis starts at -10 dB HL; anything below marks a band not measured.
                    if (aValues[band] >= -10)
                    {
                        series.Points.Add(new DataPoint(BandFrequencies[band], aValues[band]));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the curves of the ears given an air conduction array (none given: both), and the
        /// bone conduction curves only while IsBoneConductionEnabled.
        /// </summary>
        private void ShowCurves()
        {
            TAudiogramSide side = TAudiogramSide.Both;
            if (AudiogramLeft != null && AudiogramRight == null) side = TAudiogramSide.Left;
            if (AudiogramLeft == null && AudiogramRight != null) side = TAudiogramSide.Right;

            _AudiogramVM.Side = side;
            _AudiogramVM.EnableAudiograms(side);
            _AudiogramVM.EnableBoneConduction(_IsBoneConductionEnabled && (side != TAudiogramSide.Right), TAudiogramSide.Left);
            _AudiogramVM.EnableBoneConduction(_IsBoneConductionEnabled && (side != TAudiogramSide.Left), TAudiogramSide.Right);
        }

        /// <summary>
        /// Copies the edited curves of the ears shown back into their arrays, then tells the host.
        /// </summary>
        private void AudiogramVM_OnInternalAudiogramUpdate(object sender, EventArgs e)
        {
            _IsReadingChart = true;
            try
            {
                if (_AudiogramVM.Side != TAudiogramSide.Right)
                {
                    ReadCurve(TSide.Left, TAudiogramContentType.AirConduction);
                    ReadCurve(TSide.Left, TAudiogramContentType.BoneConduction);
                }
                if (_AudiogramVM.Side != TAudiogramSide.Left)
                {
                    ReadCurve(TSide.Right, TAudiogramContentType.AirConduction);
                    ReadCurve(TSide.Right, TAudiogramContentType.BoneConduction);
                }
            }
            finally
            {
                _IsReadingChart = false;
            }

            OnInternalAudiogramUpdate?.Invoke(this, EventArgs.Empty);
        }

        private void ReadCurve(TSide aSide, TAudiogramContentType aContentType)
        {
            DependencyProperty property = GetAudiogramProperty(aSide, aContentType);
            int[] values = (int[])GetValue(property);
            bool isNewArray = (values == null) || (values.Length != BandFrequencies.Length);
            if (isNewArray)
                values = new int[BandFrequencies.Length];

            for (int band = 0; band < values.Length; band++)
                values[band] = NotTested;

            foreach (DataPoint point in _AudiogramVM.GetLineSeriesFromContentType(aContentType, aSide).Points)
            {
                int band = Array.IndexOf(BandFrequencies, point.X);
                if (band >= 0)
                    values[band] = (int)point.Y;
            }

            if (isNewArray)
                SetValue(property, values);
        }

        private static DependencyProperty GetAudiogramProperty(TSide aSide, TAudiogramContentType aContentType)
        {
            bool isBoneConduction = (aContentType == TAudiogramContentType.BoneConduction);
            if (aSide == TSide.Left)
                return isBoneConduction ? AudiogramBCLeftProperty : AudiogramLeftProperty;
            return isBoneConduction ? AudiogramBCRightProperty : AudiogramRightProperty;
        }

        #endregion
    }
}
