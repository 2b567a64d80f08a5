/*
 * Drives a panel of binaural equalizer sliders: a main gain slider plus up to twelve band sliders,
 * each bound by parameter name to the fitting view model held in DataContext. When the data
 * context changes, the sliders are bound and their left and right halves are shown or hidden
 * according to which ear was detected. Bands 11 and 12 are bound only if the valid side's
 * parameter memory holds them. The link-type list switches between per-group and whole-set up/down
 * button rows. Those buttons step every band of a group by one, on the side or sides that the
 * fitting's active-side setting selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Fitting;
using ezFIT.Tools;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucEqualizersGain.xaml
    /// </summary>
    public partial class ucEqualizersGain : UserControl
    {
        public ucEqualizersGain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Last detected-side value read from the fitting, kept so that DetectedSide can still
        /// answer when there is no fitting view model or when the read throws.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;


        /// <summary>
        /// A direct cast of DataContext, so it is null when DataContext is null and throws when
        /// DataContext holds another type; the members below check the type before using it.
        /// </summary>
        internal TFittingViewModel FittingVM
        {
            get { return (TFittingViewModel)this.DataContext; }
        }


        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                // The value is re-read from the fitting on every access; on failure a message box
                // is shown and the previous value is returned, which is None if no read has yet
                // succeeded.
                if ((this.DataContext != null) && (this.DataContext is TFittingViewModel))
                {
                    try
                    {
                        _DetectedSide = FittingVM.Fitting.DetectedResults;
                    }
                    catch (Exception winControlException)
                    {
                        MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, winControlException));
                    }
                }

                return _DetectedSide;
            }
        }

        /// <summary>
        /// Cached instrument array, null until HI is first read with a fitting view model in place;
        /// later reads without one return the last cached array.
        /// </summary>
        private THearingInstrument[] _HI = null; 
        public THearingInstrument[] HI
        {
            get
            {
                if ((this.DataContext != null) && (this.DataContext is TFittingViewModel))
                {
                    this._HI = FittingVM.Fitting.Instruments;
                }

                return _HI;
            }
        }

        public TSide ValidSide
        {
            get
            {
                // Left is the fallback when there is no fitting view model. Callers cast the
                // result to int and use it as an index into the instrument arrays, so its numeric
                // value picks the array slot.
                TSide _ValidSide = TSide.Left;
                if ((this.DataContext != null) && (this.DataContext is TFittingViewModel))
                {
                    _ValidSide = FittingVM.GetValidSide();
                }
                
                return _ValidSide;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set focus to listbox control (binded list linktype options).
            this.lstLinkType.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // Binding runs before side visibility is set; both are skipped when the context is
                // cleared to null.
                this.SetDataBinding();
                this.SetSliderVisibilityAll();
            }
        }

        private void SetDataBinding()
        {
            // Main slider  + EQ01..EQ10 +
            try
            {
                TBindingTools.BindControl(this.DataContext, this.sliderGain, "Matrix_gain");

                TBindingTools.BindControl(this.DataContext, this.sliderEQ01, "BEQ01_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ02, "BEQ02_gain");

                TBindingTools.BindControl(this.DataContext, this.sliderEQ03, "BEQ03_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ04, "BEQ04_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ05, "BEQ05_gain");

                TBindingTools.BindControl(this.DataContext, this.sliderEQ06, "BEQ06_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ07, "BEQ07_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ08, "BEQ08_gain");

                TBindingTools.BindControl(this.DataContext, this.sliderEQ09, "BEQ09_gain");
                TBindingTools.BindControl(this.DataContext, this.sliderEQ10, "BEQ10_gain");
                // BEQ11_gain, BEQ12_gain only available on 3p
                if (FittingVM.Fitting.Instruments[(int)ValidSide].ParametersMemory["BEQ11_gain"] != null)
                    TBindingTools.BindControl(this.DataContext, this.sliderEQ11, "BEQ11_gain");
                else
                    this.sliderEQ11.Visibility = Visibility.Collapsed;
                if (FittingVM.Fitting.Instruments[(int)ValidSide].ParametersMemory["BEQ12_gain"] != null)
                    TBindingTools.BindControl(this.DataContext, this.sliderEQ12, "BEQ12_gain");
                else
                    this.sliderEQ12.Visibility = Visibility.Collapsed;
            }
            catch (Exception winControlException)
            {
                // Any exception, such as one from looking up the instrument for ValidSide, is
                // reported here and ends the try block, so the bindings after the failing one are
                // not made.
                MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for {0} control. {1}", this.Name, winControlException));
            }
            
        }

        /// <summary>
        /// Repeats the band 11 and 12 presence checks, collapsing those sliders and skipping their
        /// side visibility when the parameter is absent from the valid side's memory.
        /// </summary>
        private void SetSliderVisibilityAll()
        {
            this.SetSliderVisibility(this.sliderGain);

            this.SetSliderVisibility(this.sliderEQ01);
            this.SetSliderVisibility(this.sliderEQ02);

            this.SetSliderVisibility(this.sliderEQ03);
            this.SetSliderVisibility(this.sliderEQ04);
            this.SetSliderVisibility(this.sliderEQ05);

            this.SetSliderVisibility(this.sliderEQ06);
            this.SetSliderVisibility(this.sliderEQ07);
            this.SetSliderVisibility(this.sliderEQ08);

            this.SetSliderVisibility(this.sliderEQ09);
            this.SetSliderVisibility(this.sliderEQ10);
            /* Make EQ11 and EQ12 not visible if not available*/
            if (FittingVM.Fitting.Instruments[(int)ValidSide].ParametersMemory["BEQ11_gain"] != null)
                this.SetSliderVisibility(this.sliderEQ11);
            else
                this.sliderEQ11.Visibility = Visibility.Collapsed;
            if (FittingVM.Fitting.Instruments[(int)ValidSide].ParametersMemory["BEQ12_gain"] != null)
                this.SetSliderVisibility(this.sliderEQ12);
            else
                this.sliderEQ12.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Side visibility follows DetectedSide: Right collapses the left half, Left collapses the
        /// right half, and any other value, such as None, leaves both halves visible.
        /// </summary>
        private void SetSliderVisibility(ucBinauralEQSlider slider)
        {
            if (this.DataContext != null)
            {
                // hide Left control if right is detected
                slider.VisibilityLeft = (DetectedSide != TInstrumentDetectedResults.Right) ? Visibility.Visible : Visibility.Collapsed;
                // hide Right control if left is detected
                slider.VisibilityRight = (DetectedSide != TInstrumentDetectedResults.Left) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void sliderGain_OnChanged(object sender, OnChangeEventArgs e)
        {

        }


        private void lstLinkType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which SetEQGroupsBorder treats like
            // Unknown.
            this.SetEQGroupsBorder(this.lstLinkType.SelectedIndex);
        }

        /// <summary>
        /// GroupIdx is the link-type list index. A value of 1 shows a border and a 40-unit button
        /// row around each of the four band groups. A value of 2 shows one dark gray border and one
        /// button row around all bands. A value of 0, or any other value including -1, hides every
        /// border and button row.
        /// </summary>
        private void SetEQGroupsBorder(int GroupIdx)
        {
            switch (GroupIdx)
            {
                case 1: // Independent
                    // Borders
                    this.brdEQGroupAll.BorderThickness = new Thickness(0);
                    this.brdEQGroupAll.BorderBrush = Brushes.Transparent;

                    this.brdEQGroup1.BorderThickness = new Thickness(2);
                    this.brdEQGroup2.BorderThickness = new Thickness(2);
                    this.brdEQGroup3.BorderThickness = new Thickness(2);
                    this.brdEQGroup4.BorderThickness = new Thickness(2);

                    // Row Definition Height for Buttons
                    this.rowBtnsGroupAll.Height = new GridLength(0);

                    this.rowBtnsGroup1.Height = new GridLength(40);
                    this.rowBtnsGroup2.Height = new GridLength(40);
                    this.rowBtnsGroup3.Height = new GridLength(40);
                    this.rowBtnsGroup4.Height = new GridLength(40);
                    break;
                case 2: // Binaural
                    // Borders
                    this.brdEQGroupAll.BorderThickness = new Thickness(2);
                    this.brdEQGroupAll.BorderBrush = Brushes.DarkGray;
                    
                    this.brdEQGroup1.BorderThickness = new Thickness(0);
                    this.brdEQGroup2.BorderThickness = new Thickness(0);
                    this.brdEQGroup3.BorderThickness = new Thickness(0);
                    this.brdEQGroup4.BorderThickness = new Thickness(0);

                    // Row Definition Height for Buttons
                    this.rowBtnsGroupAll.Height = new GridLength(40);

                    this.rowBtnsGroup1.Height = new GridLength(0);
                    this.rowBtnsGroup2.Height = new GridLength(0);
                    this.rowBtnsGroup3.Height = new GridLength(0);
                    this.rowBtnsGroup4.Height = new GridLength(0);
                    break;
                case 0: // Unknown
                default:
                    // Borders
                    this.brdEQGroupAll.BorderThickness = new Thickness(2);
                    this.brdEQGroupAll.BorderBrush = Brushes.Transparent;
                    this.brdEQGroupAll.BorderThickness = new Thickness(0);

                    this.brdEQGroup1.BorderThickness = new Thickness(0);
                    this.brdEQGroup2.BorderThickness = new Thickness(0);
                    this.brdEQGroup3.BorderThickness = new Thickness(0);
                    this.brdEQGroup4.BorderThickness = new Thickness(0);

                    // Row Definition Height for Buttons
                    this.rowBtnsGroupAll.Height = new GridLength(0);

                    this.rowBtnsGroup1.Height = new GridLength(0);
                    this.rowBtnsGroup2.Height = new GridLength(0);
                    this.rowBtnsGroup3.Height = new GridLength(0);
                    this.rowBtnsGroup4.Height = new GridLength(0);
                    break;
            }
        }

        /// <summary>
        /// Shared click handler for all group up/down buttons; the button's lowercased name carries
        /// both direction and group. For example, "btnDownGroup3" becomes "btndowngroup3": it
        /// contains "down", so IsIncrement is false, it lacks "all", and its only digit gives 3,
        /// which is cast to TEQGroup.
        /// </summary>
        private void btnUpDownGroupAll_Click(object sender, RoutedEventArgs e)
        {
            string sSender = ((Button)sender).Name.ToLower();
            bool IsIncrement = sSender.Contains("down") ? false : true;
            TEQGroup SelectedGroup = TEQGroup.Unknown;

            if (sSender.Contains("all"))
            {
                SelectedGroup = TEQGroup.All;
            }
            else
            {
                // Every digit anywhere in the name is concatenated, so a name such as "btnup1x2"
                // would yield 12.
                string sGroupNumber = string.Empty;
                // Group number in the button's name
                sSender.ToCharArray().Where(c => char.IsDigit(c)).ToList().ForEach(c => sGroupNumber += c.ToString());
                int GroupNumber;
                // With no digits the string stays empty, TryParse fails and SelectedGroup stays
                // Unknown, so the click does nothing.
                if (int.TryParse(sGroupNumber, out GroupNumber))
                    SelectedGroup = (TEQGroup)GroupNumber;
            }
            
            if (SelectedGroup != TEQGroup.Unknown)
            {
                if (this.DataContext != null)
                {
                    // Left and Right adjust only that instrument, and only if its parameter memory
                    // exists; Binaural and any other value adjust the left instrument and, when
                    // the instruments are unlinked, the right one too.
                    switch (FittingVM.Fitting.ActiveInstrumentSide)
                    {
                        case TActiveInstrumentSide.Left:
                            if (HI[(int)TSide.Left].ParametersMemory != null)
                            {
                                // Adjust left 
                                this.AdjustEQGroup((int)TSide.Left, IsIncrement, SelectedGroup);
                            }
                            break;
                        case TActiveInstrumentSide.Right:
                            if (HI[(int)TSide.Right].ParametersMemory != null)
                            {
                                // Adjust right 
                                this.AdjustEQGroup((int)TSide.Right, IsIncrement, SelectedGroup);
                            }
                            break;
                        case TActiveInstrumentSide.Binaural:
                        default:
                            if (HI[(int)TSide.Left].ParametersMemory != null)
                            {
                                // Adjust left
                                this.AdjustEQGroup((int)TSide.Left, IsIncrement, SelectedGroup);
                            }
                            if (FittingVM.Fitting.InstrumentsLinked == false && HI[(int)TSide.Right].ParametersMemory != null)
                            {
                                // Adjust right only if fitting is independent
                                this.AdjustEQGroup((int)TSide.Right, IsIncrement, SelectedGroup);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list of band parameters for SelectedGroup, drops the bands that the
        /// instrument at index side lacks, then steps each remaining band by one in the same
        /// direction. All collects all twelve bands. On an instrument whose memory lacks BEQ11_gain
        /// and BEQ12_gain, Group4 shrinks from four bands to two, and All shrinks from twelve to
        /// ten.
        /// </summary>
        private void AdjustEQGroup(int side, bool IsIncrement, TEQGroup SelectedGroup)
        {
            List<TParamName> EQGroup = new List<TParamName>();

            if (SelectedGroup == TEQGroup.Group1 || SelectedGroup == TEQGroup.All)
            {
                EQGroup.AddRange(new TParamName[]{TParamName.BEQ01_gain,
                                                  TParamName.BEQ02_gain});
            }
            if (SelectedGroup == TEQGroup.Group2 || SelectedGroup == TEQGroup.All)
            {
                EQGroup.AddRange(new TParamName[]{TParamName.BEQ03_gain,
                                                  TParamName.BEQ04_gain,
                                                  TParamName.BEQ05_gain});
            }
            if (SelectedGroup == TEQGroup.Group3 || SelectedGroup == TEQGroup.All)
            {
                EQGroup.AddRange(new TParamName[]{TParamName.BEQ06_gain,
                                                  TParamName.BEQ07_gain,
                                                  TParamName.BEQ08_gain});
            }
            if (SelectedGroup == TEQGroup.Group4 || SelectedGroup == TEQGroup.All)
            {
                EQGroup.AddRange(new TParamName[]{TParamName.BEQ09_gain,
                                                  TParamName.BEQ10_gain,
                                                  TParamName.BEQ11_gain,
                                                  TParamName.BEQ12_gain});
            }

            // check which parameters are available in this instrument model.
            EQGroup.RemoveAll(Param => HI[side].ParametersMemory[Param] == null);

            // disable writing to iic per parameter
            HI[side].WriteImmediately = TWriteImmediately.ToComputerMemory;

            // Picks IncrementBy(1) or DecrementBy(1) once, so the loop applies the same one-step
            // change to every band in the list.
            Action<TParameter> AdjustEQBand = IsIncrement ? (Param => Param.IncrementBy(1)) : (Action<TParameter>)(Param => Param.DecrementBy(1));
            // adjust specified parameter
            for (int i = 0; i < EQGroup.Count; i++)
            {
                // enable writing single parameters to iic after last adjustment
                if (i == EQGroup.Count - 1)
                    HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                
                // Bands are adjusted in list order, so only the final band is changed after the
                // write mode becomes ToInstrumentRAM; the RemoveAll above ensures each lookup here
                // finds a parameter.
                AdjustEQBand(HI[side].ParametersMemory[EQGroup[i]]);
            }
        }
    }
}
