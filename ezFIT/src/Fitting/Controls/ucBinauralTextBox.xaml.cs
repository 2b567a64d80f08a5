/*
 * Shows two text boxes side by side in a two-column grid, one per ear, and can reduce the control
 * to a single ear by squeezing one column and hiding its box. The constructor captures the
 * designed column widths after InitializeComponent. CollapseSide reuses those widths to restore
 * the column it makes visible again. The overload taking a detection result only chooses which
 * side to collapse.
 */
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucBinauralTextBox.xaml
    /// </summary>
    public partial class ucBinauralTextBox : UserControl
    {
        /// <summary>
        /// Column widths captured by the constructor: index 0 holds column 1's width and index 1
        /// holds column 0's width.
        /// </summary>
        GridLength[] _OriginalColumnWidth = new GridLength[2];
        public ucBinauralTextBox()
        {
            InitializeComponent();
                        _OriginalColumnWidth[0] = grdControlLayoutRoot.ColumnDefinitions[1].Width;
            _OriginalColumnWidth[1] = grdControlLayoutRoot.ColumnDefinitions[0].Width;
        }

        /// <summary>
        /// Shrinks the given ear's column to 0.1 pixel, hides its text box and shows the other
        /// ear's text box at the width stored in _OriginalColumnWidth (stored only while shown). The right ear is column 0 and the left
        /// ear is column 1.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    // The width is saved only while this box is still visible, so collapsing the
                    // same side twice does not overwrite the stored width with the 0.1 pixel one.
                    if (txtLeft.Visibility != Visibility.Hidden)
                        _OriginalColumnWidth[(int)aSide] = grdControlLayoutRoot.ColumnDefinitions[1].Width;
                    grdControlLayoutRoot.ColumnDefinitions[0].Width = _OriginalColumnWidth[1];
                    txtRight.Visibility = Visibility.Visible;
                    grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(0.1, GridUnitType.Pixel);
                    txtLeft.Visibility = Visibility.Hidden;
                    
                    break;
                case TSide.Right:
                    // Same guard as the left case: a right box that is already hidden keeps its
                    // earlier saved width.
                    if (txtRight.Visibility != Visibility.Hidden)
                        _OriginalColumnWidth[(int)aSide] = grdControlLayoutRoot.ColumnDefinitions[0].Width;
                    grdControlLayoutRoot.ColumnDefinitions[1].Width = _OriginalColumnWidth[0];
                    txtLeft.Visibility = Visibility.Visible;
                    grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(0.1, GridUnitType.Pixel);
                    txtRight.Visibility = Visibility.Hidden;
                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps only the detected ear: a Left result collapses the right side and a Right result
        /// collapses the left side. Any other result changes nothing, so this overload never brings
        /// back both columns.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            switch (aSideDetected)
            {
                case TInstrumentDetectedResults.Left:
                    this.CollapseSide(TSide.Right);
                    break;
                case TInstrumentDetectedResults.Right:
                    this.CollapseSide(TSide.Left);
                    break;
                default:
                    break;

            }
        }
    }
}
