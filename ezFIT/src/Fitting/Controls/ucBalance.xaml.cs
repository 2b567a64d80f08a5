using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;

namespace ezFIT.Fitting.Controls
{
/// <summary>Interaction logic for ucBalance.xaml</summary>
public partial class ucBalance : UserControl
{
    // Variables
    private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;  // Default value of -1
    /// <summary>
    /// Holds the last array read from a TFittingViewModel, so HI keeps returning it after the
    /// DataContext changes to something else.
    /// </summary>
    private THearingInstrument[] _HI = null;
    private bool _IsInitializingElements = false;
    
    
    #region Convenience Properties

    /// <summary> Convenience property. Determines which instrument to show. </summary>
    public TInstrumentDetectedResults DetectedSide
    {
        get
        {
            if (this.DataContext != null && this.DataContext is TFittingViewModel)
            {
                try
                {
                    // Caches the result. If this read throws, the message box is shown and the
                    // last cached value is returned, which starts as None.
                    _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, ex));
                }
            }

            return _DetectedSide;
        }
    }

    /// <summary> Convenience property. Has list of HIs on the patient's hearing loss. </summary>
    public THearingInstrument[] HI
    {
        get
        {
            if (this.DataContext != null && this.DataContext is TFittingViewModel)
            {
                _HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
            }

            return _HI;
        }
    }

    /// <summary> Convenience property. Identifies valid side(s). </summary>
    public TSide ValidSide
    {
        get
        {
            TSide ValidSide = TSide.Unknown;

            if (this.DataContext != null && this.DataContext is TFittingViewModel)
            {
                ValidSide = ((TFittingViewModel)this.DataContext).GetValidSide();
            }

            return ValidSide;
        }
    }

    /// <summary> Flag used to determine whether the UI elements are still initializing. If TRUE, ignore SelectionChanged events which stream data to device.
    /// This can be problematic if data changes prior to finishing UI initialization, causing extremely erratic compensation behaviour. </summary>
    public bool IsInitializingElements
    {
        get { return _IsInitializingElements; }
        set { _IsInitializingElements = value; }
    }
    #endregion


    #region Constructors
    /// <summary>Initializes a new instance of the ucBalance class.</summary>
    public ucBalance()
    {
        // The value text blocks start collapsed and nothing in this control shows them again.
        this.InitializeComponent();

        txtValueRight.Visibility = Visibility.Collapsed;
        txtValueLeft.Visibility = Visibility.Collapsed;
    }
    #endregion

    
    #region Events
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        // Focus lets the slider take keyboard steps as soon as the control loads.
        sliderBalance.Focus();
    }

    /// <summary>Occurs every time the control's DataContext is changed, eg.: Changing the data context of an upper-level container will also change the data context of this control.</summary>
    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (this.DataContext != null)
        {
            // Restore runs before SetControlVisibility, so the stored value is already on the
            // slider before enabling is decided.
            SetupUIElementsState();
            SetDataBinding();
            SetControlVisibility();
        }
    }

    /// <summary>Restore control's elements values</summary>
    private void SetupUIElementsState()
    {
        if (this.DataContext is TFittingViewModel)
        {
            // Restoring Value raises sliderBalance_ValueChanged. The flag stops that handler from
            // sending a gain change for a value that is already on the devices.
            this.IsInitializingElements = true;

            if (((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Min != null)
            {
                // Minimum and Maximum are set before Value because the slider coerces Value into
                // its current range; otherwise a stored value outside the old range would be
                // clipped.
                sliderBalance.Minimum = (double)((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Min;
            }
            if (((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Max != null)
            {
                sliderBalance.Maximum = (double)((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Max;
            }
            if (((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Value != null)
            {
                sliderBalance.Value = (double)((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Value;
            }

            this.IsInitializingElements = false;
        }
    }

    /// <summary>Store control's elements values'</summary>
    private void StoreUIElementsState()
    {
        if (this.DataContext is TFittingViewModel)
        {
            ((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Min = sliderBalance.Minimum;
            ((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Max = sliderBalance.Maximum;
            ((TFittingViewModel)this.DataContext).UIElements["sliderBalance"].Value = sliderBalance.Value;
        }
    }

    private static void SetDataBinding()
    {
    }

    /// <summary> Sets control's visibility in reference to the detected instruments </summary>
    private void SetControlVisibility()
    {
        bool DataContextIsNotNull = this.DataContext != null;
        if (DataContextIsNotNull)
        {
            switch (this.DetectedSide)
            {
                // With one instrument, the missing side and the slider are disabled. No case
                // re-enables them except the default branch.
                case TInstrumentDetectedResults.Left:
                    imgRightEar.IsEnabled = false;
                    btnRight.IsEnabled = false;
                    sliderBalance.IsEnabled = false;

                    imgRightEar.Opacity = 0.10;
                    btnRight.Opacity = 0.30;
                    sliderBalance.Opacity = 0.30;
                    break;
                case TInstrumentDetectedResults.Right:
                    imgLeftEar.IsEnabled = false;
                    btnLeft.IsEnabled = false;
                    sliderBalance.IsEnabled = false;

                    imgLeftEar.Opacity = 0.10;
                    btnLeft.Opacity = 0.30;
                    sliderBalance.Opacity = 0.30;
                    break;
                case TInstrumentDetectedResults.Both:
                // The default branch also covers None and any other result, so every element is
                // enabled when detection is unknown.
                default:
                    imgLeftEar.IsEnabled = true;
                    imgRightEar.IsEnabled = true;
                    btnLeft.IsEnabled = true;
                    btnRight.IsEnabled = true;
                    sliderBalance.IsEnabled = true;

                    // The ear images stay dimmed even when they are enabled.
                    imgLeftEar.Opacity = 0.30;
                    imgRightEar.Opacity = 0.30;
                    btnLeft.Opacity = 1;
                    btnRight.Opacity = 1;
                    sliderBalance.Opacity = 1;
                    break;
            }
        }
    }

    /// <summary> Event (mouse up) executed when hearing instruments' icon is clicked </summary>
    private void ImageEarSide_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        string SenderName = ((Image)sender).Name;

        MoveBalanceSlider(SenderName);
    }

    /// <summary> Event (click) executed when hearing instruments' buttons are clicked </summary>
    private void btnEarSide_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        string SenderName = ((Button)sender).Name;

        MoveBalanceSlider(SenderName);
    }

    /// <summary> Emulates slider dragging </summary>
    /// <param name="SenderName">Name of the event sender</param>
    private void MoveBalanceSlider(string SenderName)
    {
        if (this.DetectedSide == TInstrumentDetectedResults.Both)
        {
            // The side depends on the element name, so x:Name must keep "Left" or "Right". A click
            // on the left side raises the value by 1, and a click on the right side lowers it by
            // 1, within Minimum and Maximum.
            if (SenderName.Contains("Left"))
            {
                if (sliderBalance.Value < sliderBalance.Maximum)
                {
                    sliderBalance.Value = sliderBalance.Value + 1;
                }
            }
            else if (SenderName.Contains("Right"))
            {
                if (sliderBalance.Value > sliderBalance.Minimum)
                {
                    sliderBalance.Value = sliderBalance.Value - 1;
                }
            }
        }
    }

    /// <summary> Event (value changed) executed when balance slider is moved </summary>
    private void sliderBalance_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
        int Value = (int)e.NewValue;
        int OldValue = (int)e.OldValue;
        // Direction and Amount both use truncated ints. For example, going
        // from 2.4 to 2.9 gives no direction, so nothing is sent. Going from 2.0 to 3.7 sends 1.
        ushort Amount = (ushort)Math.Abs(Value - OldValue);

        bool SliderMovedRight = Value > OldValue;
        bool SliderMovedLeft = Value < OldValue;

        if (this.DataContext != null)
        {
            if (!_IsInitializingElements)
            {
                if (DetectedSide == TInstrumentDetectedResults.Both)
                {
                    // Both instruments change by the same Amount in opposite directions, so their
                    // sum of "Matrix_gain" steps stays the same.
                    if (SliderMovedRight)
                    {
                        HI[0].ParametersMemory["Matrix_gain", false].IncrementBy(Amount);
                        HI[1].ParametersMemory["Matrix_gain", false].DecrementBy(Amount);
                    }
                    else if (SliderMovedLeft)
                    {
                        HI[0].ParametersMemory["Matrix_gain", false].DecrementBy(Amount);
                        HI[1].ParametersMemory["Matrix_gain", false].IncrementBy(Amount);
                    }
                }
            }

            // The slider state is stored on every change, including changes during restore and
            // changes while only one side is detected.
            StoreUIElementsState();
        }
    }
    #endregion
}
}
