/*
 * Shows three per-ear values, the TotalUsage, MostUsedMem and AvgBattLife custom parameters of the
 * fitting view model, and hides the side of each control for the ear that is not detected. Every
 * DataContext change rebinds the three controls and then reapplies the side layout, with
 * DetectedSide read from the view model on each access.
 */
#region using directives

using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;

#endregion

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucDatalog.xaml
    /// </summary>
    public partial class ucDatalog : UserControl
    {
        #region Members
        //Gets the current DetectedSide. 
        //This value is updated when the value presented in Settings is updated.
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Each access refreshes the cached value from the view model. With no TFittingViewModel,
        /// or after a failed read (shown in a message box), the last cached value is returned,
        /// which is None initially.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = (DataContext as TFittingViewModel).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }

        //Gets the current instruments. 
        private THearingInstrument[] _HI = null;
        /// <summary>
        /// Without a TFittingViewModel this returns the last array read, or null if none was read.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = (DataContext as TFittingViewModel).Fitting.Instruments;
                }
                return _HI;
            }
        }

        //Gets the current side for use in binding/property matching.
        public TSide ValidSide
        {
            get
            {
                // Falls back to Left when there is no TFittingViewModel to ask.
                TSide side = TSide.Left;
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    side = (DataContext as TFittingViewModel).GetValidSide();
                }
                return side;
            }
        }

        #endregion

        #region Methods
        public ucDatalog()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlDatalogStatus.Focus();
        }

        /// <summary>
        /// Runs both steps even when the DataContext becomes null. Failures inside either step are
        /// caught and shown in message boxes rather than thrown.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetDataBinding();
            SetBinauralView();
        }

        /// <summary>
        /// Binds each control to the custom parameter of the matching name. An exception skips the
        /// remaining bindings and is shown in a message box.
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                TBindingTools.BindControl(DataContext, ctrlTotalUsage, "TotalUsage", TParamType.Custom);
                TBindingTools.BindControl(DataContext, ctrlMostUsedMem, "MostUsedMem", TParamType.Custom);
                TBindingTools.BindControl(DataContext, ctrlAvgBattLife, "AvgBattLife", TParamType.Custom);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", Name, ex));
            }
        }

        /// <summary>
        /// Passes the detected side to each control's CollapseSide. With no view model, this is the
        /// last cached side.
        /// </summary>
        private void SetBinauralView()
        {
            try
            {
                ctrlTotalUsage.CollapseSide(DetectedSide);
                ctrlMostUsedMem.CollapseSide(DetectedSide);
                ctrlAvgBattLife.CollapseSide(DetectedSide);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetBinauralView(): Failed to update binaural view in {0} control. \n\r\n\rException: {1}", Name, ex));
            }
        }
        #endregion
    }
}
