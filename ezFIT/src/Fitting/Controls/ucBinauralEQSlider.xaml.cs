/*
 * A WPF user control shows two vertical progress bars, left and right, as adjustable bars. The
 * user changes them with the mouse wheel, by clicking a bar, or with up/down buttons. Each path
 * changes the bar's Value and then raises the side-specific event and the general OnChanged with
 * the value and a side index (0 left, 1 right, -1 unmatched). The dependency properties
 * SliderValueLeft/SliderValueRight push values into the bars. IsLinkedSides and
 * VisibilityLeft/VisibilityRight all funnel into AdjustElementsVisibility. Hovering widens the
 * bars and reveals the button rows, and OnReachLimitsEvent disables any button whose bar is at its
 * limit.
 */
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.Products.Specifications;
using JALTENIX.App.ViewModel;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;



using System.Windows.Threading;
using System.Windows.Media.Animation;

using System.Xml.Serialization;
using JALTENIX.Instrument.Circuit;
using System.Windows.Input;
using JALTENIX.Fitting;


namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucBinauralEQSlider.xaml
    /// </summary>
    public partial class ucBinauralEQSlider : UserControl
    {
        //slider event
        public delegate void onChangedHandler(object sender, OnChangeEventArgs e);
        /// <summary>
        /// Raised when a wheel step actually moves a bar, on every click on a bar, and on every
        /// button click, including a click that did not move the value because the bar was already
        /// at a limit.
        /// </summary>
        public event onChangedHandler OnChanged;

        /// <summary>
        /// The side-specific events carry empty EventArgs, so handlers must read
        /// ValueLeft/ValueRight or the slider properties to get the new value.
        /// </summary>
        public delegate void onChangedLeftHandler(object sender, EventArgs e);
        public event onChangedLeftHandler OnChangedLeft;

        public delegate void onChangedRightHandler(object sender, EventArgs e);
        public event onChangedRightHandler OnChangedRight;

        /// <summary>
        /// Backing fields for VisibilityLeft/VisibilityRight; only AdjustElementsVisibility applies
        /// them to the child elements, combined with IsLinkedSides.
        /// </summary>
        private Visibility m_VisibilityLeft = Visibility.Visible;
        private Visibility m_VisibilityRight = Visibility.Visible;

        public ucBinauralEQSlider()
        {
            // Zero-height rows keep the up/down buttons out of view until UserControl_MouseEnter
            // gives them room.
            InitializeComponent();
            //set the buttons to hide
            rowBtnsUp.Height = new GridLength(0);
            rowBtnsDown.Height = new GridLength(0);
        }


        //On mouse enter on control
        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //first make the progress bar wider
            prgbarEQLeft.Width = 20;
            prgbarEQRight.Width = 20;
            //show the buttons
            rowBtnsUp.Height = new GridLength(10); ;
            rowBtnsDown.Height = new GridLength(10);
            thumbUp.Visibility = Visibility.Visible;
            thumbDown.Visibility = Visibility.Visible;
            // Button enable states are refreshed on each hover, so values set from outside
            // (SliderValueLeft, ValueLeft) only disable a button once the mouse enters again or a
            // button is clicked.
            OnReachLimitsEvent();
        }

        //On mouse leave on control
        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //first make the progress bar normal
            prgbarEQLeft.Width = 10;
            prgbarEQRight.Width = 10;
            //hide the buttons
            rowBtnsUp.Height = new GridLength(0);
            rowBtnsDown.Height = new GridLength(0);
            // Collapsing the thumbs as well matters because a zero-height row alone would still
            // leave them in the layout.
            thumbUp.Visibility = Visibility.Collapsed;
            thumbDown.Visibility = Visibility.Collapsed;
        }

        //resize the progress bar
        public void ResizeProgressbar(ProgressBar prgbarEQ)
        {
            // Toggles between 10 and 20; any other width becomes 10. Because MouseEnter already
            // sets 20, a double-click while hovering shrinks the bar to 10 until the mouse leaves
            // and re-enters.
            if (prgbarEQ.Width == 10)
            {
                prgbarEQ.Width = 20;

            }
            else
            {
                prgbarEQ.Width = 10;
            }
        }

        private void prgbarEQ_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ResizeProgressbar(sender as ProgressBar);
        }

        //by scrolling up or down the user can modify the progress bar control
        private void prgbarEQ_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Side stays -1 when the sender's name matches neither bar, and OnChanged is still
            // raised with -1.
            int Side = -1; //0 left, 1 right
            bool bMoved = false;
            // Each wheel notch moves the bar by exactly one unit whatever the size of Delta; a
            // Delta of 0 leaves bMoved false, so no event fires.
            if (e.Delta > 0) //up
            {
                // The limit is checked before the step, so a value already at Maximum is left
                // unchanged and no event fires.
                if ((sender as ProgressBar).Value < (sender as ProgressBar).Maximum)
                {
                    (sender as ProgressBar).Value += 1;
                    bMoved = true;
                }
            }
            else if (e.Delta < 0) //down
            {
                if ((sender as ProgressBar).Value > (sender as ProgressBar).Minimum)
                {
                    (sender as ProgressBar).Value -= 1;
                    bMoved = true;
                }
            }

            if (bMoved) //fire event
            {
                if ((sender as ProgressBar).Name == "prgbarEQLeft")
                {
                    if (OnChangedLeft != null)
                    {
                        // SliderValueLeft is written back only when OnChangedLeft has a
                        // subscriber, and only after the handlers ran, so handlers reading
                        // SliderValueLeft still see the previous value; the write then re-enters
                        // OnChangedValueLeft, which assigns the same value to the bar.
                        OnChangedLeft(this, new EventArgs());
                        SliderValueLeft = (sender as ProgressBar).Value;
                    }
                    Side = 0;
                }
                if ((sender as ProgressBar).Name == "prgbarEQRight")
                {
                    if (OnChangedRight != null)
                    {
                        OnChangedRight(this, new EventArgs());
                        SliderValueRight = (sender as ProgressBar).Value;
                    }
                    Side = 1;
                }

                if (OnChanged != null)
                {
                    OnChanged(this, new OnChangeEventArgs((sender as ProgressBar).Value, Side));
                }
            }
        }

        //move the pointer to the place it was clicked
        private void prgbarEQ_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Position is relative to the clicked bar, with Y measured from its top edge.
            System.Windows.Point pointpos = e.GetPosition(sender as ProgressBar);

            // Inverts Y so the top maps to Maximum and the bottom to 0, e.g. Maximum 20,
            // ActualHeight 100, click at Y 25 gives 20 - 0.25 * 20 = 15; Minimum is not part of
            // the formula, which is why the result is clamped below.
            double newValue = (sender as ProgressBar).Maximum - ((pointpos.Y / (sender as ProgressBar).ActualHeight) * (sender as ProgressBar).Maximum);

            if (newValue > (sender as ProgressBar).Maximum)
                (sender as ProgressBar).Value = (sender as ProgressBar).Maximum;
            else if (newValue < (sender as ProgressBar).Minimum)
                (sender as ProgressBar).Value = (sender as ProgressBar).Minimum;
            else
                (sender as ProgressBar).Value = newValue;

            //event
            int Side = -1; //0 left, 1 right
            // Unlike the wheel path, a click neither copies the value into
            // SliderValueLeft/SliderValueRight nor refreshes the button enable states.
            if ((sender as ProgressBar).Name == "prgbarEQLeft")
            {
                if (OnChangedLeft != null)
                    OnChangedLeft(this, new EventArgs());
                Side = 0;
            }
            if ((sender as ProgressBar).Name == "prgbarEQRight")
            {
                if (OnChangedRight != null)
                    OnChangedRight(this, new EventArgs());
                Side = 1;
            }

            if (OnChanged != null)
                OnChanged(this, new OnChangeEventArgs((sender as ProgressBar).Value, Side));
        }

        private void prgbarEQ_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            int Side = -1; //0 left, 1 right
            // The branch is chosen by the button's XAML name; any other name leaves Side at -1 and
            // changes no bar.
            switch ((sender as Button).Name)
            {
                case "btnUpLeft":
                    if (prgbarEQLeft.Value < prgbarEQLeft.Maximum)
                        prgbarEQLeft.Value += 1;
                    Side = 0;
                    break;
                case "btnDownLeft":
                    if (prgbarEQLeft.Value > prgbarEQLeft.Minimum)
                        prgbarEQLeft.Value -= 1;
                    Side = 0;
                    break;
                case "btnUpRight":
                    if (prgbarEQRight.Value < prgbarEQRight.Maximum)
                        prgbarEQRight.Value += 1;
                    Side = 1;
                    break;
                case "btnDownRight":
                    if (prgbarEQRight.Value > prgbarEQRight.Minimum)
                        prgbarEQRight.Value -= 1;
                    Side = 1;
                    break;
                default:
                    break;
            }

            //fire events
            switch (Side)
            {
                // Side -1 raises neither side-specific event.
                case 0:
                    if (OnChangedLeft != null)
                        OnChangedLeft(this, new EventArgs());
                    break;
                case 1:
                    if (OnChangedRight != null)
                        OnChangedRight(this, new EventArgs());
                    break;
            }

            // Refreshing after the step disables a button as soon as its bar reaches the limit,
            // e.g. the up button right after the value hits Maximum.
            OnReachLimitsEvent();

            if (OnChanged != null)
                OnChanged(this, new OnChangeEventArgs(Side == 0 ? prgbarEQLeft.Value : prgbarEQRight.Value, Side));
        }

        //resize the value label font of the changed side
        private void prgbarEQ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
			//resize textblock
            string Side = (sender as ProgressBar).Name;
            // Any bar name without "Left" is treated as the right side. The label's text is not
            // changed here, so the font follows whatever text ValueLabelLeft/ValueLabelRight
            // currently holds.
            switch (Side.Contains("Left") ? TSide.Left : TSide.Right)
            {
                case TSide.Left:
                    ResizeTextBlockFont(lblValueLabelLeft);
                    break;
                case TSide.Right:
                    ResizeTextBlockFont(lblValueLabelRight);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The registered names match the CLR wrappers below so XAML bindings resolve; the values
        /// default to 0.0.
        /// </summary>
        public static readonly DependencyProperty ValueLeftProperty = DependencyProperty.Register("SliderValueLeft", typeof(double), typeof(ucBinauralEQSlider),
            new FrameworkPropertyMetadata(0.0, OnChangedValueLeft));

        public static readonly DependencyProperty ValueRightProperty = DependencyProperty.Register("SliderValueRight", typeof(double), typeof(ucBinauralEQSlider),
            new FrameworkPropertyMetadata(0.0, OnChangedValueRight));

        /// <summary>
        /// Defaults to false, so the sides start unlinked with all four buttons shown.
        /// </summary>
        public static readonly DependencyProperty IsLinkedSidesProperty = DependencyProperty.Register("IsLinkedSides", typeof(bool), typeof(ucBinauralEQSlider),
            new FrameworkPropertyMetadata(false, OnChangedIsLinkedSides));

        public double SliderValueLeft
        {
            get { return (double)GetValue(ValueLeftProperty); }
            set { SetValue(ValueLeftProperty, value); }
        }

        public double SliderValueRight
        {
            get { return (double)GetValue(ValueRightProperty); }
            set { SetValue(ValueRightProperty, value); }
        }

        private static void OnChangedValueLeft(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralEQSlider ctrl = source as ucBinauralEQSlider;
            // One-way push from the property into the bar; bar changes reach this property only
            // through the wheel path.
            ctrl.prgbarEQLeft.Value = (double)e.NewValue;
        }

        private static void OnChangedValueRight(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralEQSlider ctrl = source as ucBinauralEQSlider;
            ctrl.prgbarEQRight.Value = (double)e.NewValue;
        }

        public bool IsLinkedSides
        {
            get { return (bool)GetValue(IsLinkedSidesProperty); }
            set { SetValue(IsLinkedSidesProperty, value); }
        }

        private static void OnChangedIsLinkedSides(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralEQSlider ctrl = source as ucBinauralEQSlider;
            // The new value is not used directly, because AdjustElementsVisibility reads
            // IsLinkedSides itself.
            bool value = (bool)e.NewValue;
            ctrl.AdjustElementsVisibility();
        }

        /// <summary>
        /// ValueRight/ValueLeft read and write the bars directly, bypassing the dependency
        /// properties, so SliderValueRight can differ from the bar after a set here.
        /// </summary>
        public double ValueRight
        {
            get { return prgbarEQRight.Value; }
            set { prgbarEQRight.Value = value; }
        }

        public double ValueLeft
        {
            get { return prgbarEQLeft.Value; }
            set { prgbarEQLeft.Value = value; }
        }

        public string Label
        {
            get { return lblLabel.Text; }
            set { lblLabel.Text = value; }
        }

        public string ValueLabelRight
        {
            get { return lblValueLabelRight.Text; }
            set { lblValueLabelRight.Text = value; }
        }

        public string ValueLabelLeft
        {
            get { return lblValueLabelLeft.Text; }
            set { lblValueLabelLeft.Text = value; }
        }

        /// <summary>
        /// Each set reapplies visibility to every element, so changing one side also re-evaluates
        /// the link layout.
        /// </summary>
        public Visibility VisibilityLeft
        {
            get { return m_VisibilityLeft; }
            set
            {
                m_VisibilityLeft = value;
                AdjustElementsVisibility();
            }
        }

        public Visibility VisibilityRight
        {
            get { return m_VisibilityRight; }
            set
            {
                m_VisibilityRight = value;
                AdjustElementsVisibility();
            }
        }

        /// <summary>
        /// The left bar, buttons and label follow m_VisibilityLeft only, whether or not the sides
        /// are linked.
        /// </summary>
        private void AdjustElementsVisibility()
        {
            //left
            prgbarEQLeft.Visibility = m_VisibilityLeft;
            btnUpLeft.Visibility = m_VisibilityLeft;
            btnDownLeft.Visibility = m_VisibilityLeft;
            lblValueLabelLeft.Visibility = m_VisibilityLeft;

            //right
            if (IsLinkedSides)
            {
                // When linked, the right buttons are collapsed and the left ones widened from 20
                // to 40 to take their space; the right bar and label still follow
                // m_VisibilityRight.
                btnUpRight.Visibility = Visibility.Collapsed;
                btnDownRight.Visibility = Visibility.Collapsed;
                btnUpLeft.Width = 40;
                btnDownLeft.Width = 40;
            }
            else
            {
                btnUpRight.Visibility = m_VisibilityRight;
                btnDownRight.Visibility = m_VisibilityRight;
                btnUpLeft.Width = 20;
                btnDownLeft.Width = 20;
            }
            prgbarEQRight.Visibility = m_VisibilityRight;
            lblValueLabelRight.Visibility = m_VisibilityRight;            
        }

        /// <summary>
        /// A button is enabled only while its bar is strictly inside its range. When the sides are
        /// linked, the right buttons are skipped and keep whatever IsEnabled they last had.
        /// </summary>
        private void OnReachLimitsEvent()
        {
            btnUpLeft.IsEnabled = prgbarEQLeft.Value < prgbarEQLeft.Maximum ? true : false;
            btnDownLeft.IsEnabled = prgbarEQLeft.Value > prgbarEQLeft.Minimum ? true : false;

            if (!IsLinkedSides)
            {
                btnUpRight.IsEnabled = prgbarEQRight.Value < prgbarEQRight.Maximum ? true : false;
                btnDownRight.IsEnabled = prgbarEQRight.Value > prgbarEQRight.Minimum ? true : false;
            }
        }

        private void ResizeTextBlockFont(TextBlock aTextBlock)
        {
            // Longer text gets a smaller font, e.g. "-12.5" (5 characters) gets 8 while "12" gets
            // 9.
            if (aTextBlock.Text.Length > 3)
            {
                aTextBlock.FontSize = 8;
            }
            else
            {
                aTextBlock.FontSize = 9;
            }
        }
    }

    /// <summary>
    /// Carries the bar's value after the change and the side index used by the control: 0 left, 1
    /// right, -1 unmatched.
    /// </summary>
    public class OnChangeEventArgs : EventArgs
    {
        public double NewValue;
        public int Side;

        /// <summary>
        /// Side defaults to -1 when a caller passes only the value.
        /// </summary>
        public OnChangeEventArgs(double NewValue, int Side = -1)
        {
            this.NewValue = NewValue;
            this.Side = Side;
        }
    }
}
