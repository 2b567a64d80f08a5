/*
 * Shows the left and right instruments of the current fitting in two property grids, and on
 * request calculates fitting ranges for both sides. The range rows are turned into "Min: … Max: …"
 * text for each side and prefixed with the product code and StyleID. The combined text is copied
 * to the clipboard, written to the ranges.txt log and shown in the control. A busy indicator is
 * turned on while this runs.
 */
namespace ezFIT.Fitting.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using JALTENIX.App.ViewModel;
    using JALTENIX.App.Types;

    /// <summary>
    /// ezFIT ucInstrumentState partial class.
    /// </summary>
    public partial class ucInstrumentState : UserControl
    {
        /// <summary>
        /// Default ezFIT ucInstrumentState public constructor.
        /// </summary>
        public ucInstrumentState()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlHIParamRightPropertyGrid.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // The grids get the instrument objects themselves. A null context leaves the
                // previous selections in place.
                ctrlHIParamLeftPropertyGrid.SelectedObject =((TFittingViewModel)this.DataContext).Fitting.InstrumentLeft;
      
                ctrlHIParamRightPropertyGrid.SelectedObject =((TFittingViewModel)this.DataContext).Fitting.InstrumentRight;
            }
        }

        private void btnGetFittingRange_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation comes first because, as the message says, the instruments need an
            // Initial Fit again after the ranges are calculated.
            if (MessageBox.Show("After calculating Fitting Ranges, the instruments will \n\r" +
                    "require an Initial Fit again (not performed here).  \n\r" +
                    "\n\rDo you want to get fitting ranges now?",
                    "Range Calculation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (this.DataContext != null)
                {
                    ((TFittingViewModel)DataContext).SetBusyIndicator(true);
                    // Row 0 of each result is labelled Min and row 1 Max; any further rows are
                    // appended without a label.
                    int[][] rangeL = ((TFittingViewModel)DataContext).Fitting.GetFittingRange(TSide.Left);
                    int[][] rangeR = ((TFittingViewModel)DataContext).Fitting.GetFittingRange(TSide.Right);
                    string rangeLog = ""; //log parsing. 
                    string rangeLogRight;
                    string fullLog;
                    for (int i = 0; i < rangeL.Length; i++)
                    {
                         if (i==0)
                        {
                            rangeLog += "Min: ";
                        }
                        else if (i == 1)
                        {
                            rangeLog += "Max: ";
                        }                       
                        for (int j = 0; j < rangeL[i].Length; j++) 
                        {
                            // Each value is followed by ", ", so {{1,2},{5,6}} builds "Min: 1, 2,
                            // Max: 5, 6, ", which Trim and TrimEnd(',') below reduce to "Min: 1,
                            // 2, Max: 5, 6".
                            rangeLog += String.Format("{0}, ", rangeL[i][j]);
                        }
                    }
                    rangeLogRight = "";
                    for (int i = 0; i < rangeR.Length; i++)
                    {
                        if (i == 0)
                        {
                            rangeLogRight += "Min: ";
                        }
                        else if (i == 1)
                        {
                            rangeLogRight += "Max: ";
                        }
                        for (int j = 0; j < rangeR[i].Length; j++)
                        {
                            rangeLogRight += String.Format("{0}, ", rangeR[i][j]);
                        }
                    }

                    // Each side's line pairs the product code with the StyleID display value read
                    // from that instrument's custom parameters.
                    fullLog = String.Format("{0} ({1}) Left = [{2}] \n{3} ({4}) Right = [{5}]",
                        ((TFittingViewModel)DataContext).GetProductSpecs(TSide.Left).Code,
                        ((TFittingViewModel)DataContext).Fitting.InstrumentLeft.ParametersCustom["StyleID"].DisplayValue,
                        rangeLog.Trim().TrimEnd(','),
                        ((TFittingViewModel)DataContext).GetProductSpecs(TSide.Right).Code,
                        ((TFittingViewModel)DataContext).Fitting.InstrumentRight.ParametersCustom["StyleID"].DisplayValue,
                       rangeLogRight.Trim().TrimEnd(','));
       
                    // The same text goes to the clipboard, the log file and the text box, so all
                    // three match.
                    Clipboard.SetText(fullLog);
                    JALTENIX.App.Logging.TAppLog.LogMessage(String.Format("{0}\n", fullLog), false, "ranges.txt");
                    txtFittingRange.Text=String.Format("Fitting Range (in Clipboard): \n{0}", fullLog);
                    ((TFittingViewModel)DataContext).SetBusyIndicator(false);
                }
            }
        }        
    }
}
