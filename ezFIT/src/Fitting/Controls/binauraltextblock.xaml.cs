/*
 * Shows two text blocks, txtLeft and txtRight, in grid columns 0 and 1. It can shrink either side
 * to a sliver while restoring the other side to a saved width. The constructor records both
 * starting column widths. CollapseSide saves a column's width again before hiding it, so repeated
 * or alternating calls reuse real widths instead of the collapsed one.
 */
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
namespace ezFIT.Fitting.Controls
{
    public partial class ucBinauralTextBlock : UserControl
    {
        /// <summary>
        /// Saved column widths. Slot 0 starts with column 1's width and slot 1 with column 0's,
        /// matching the slots CollapseSide reads.
        /// </summary>
        GridLength[] _OriginalColumnWidth = new GridLength[2];

        #region Constructor
        public ucBinauralTextBlock()
        {
            InitializeComponent();
            this._OriginalColumnWidth[0] = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;
            this._OriginalColumnWidth[1] = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
        }
        #endregion

        #region Hide Sides

        /// <summary>
        /// For Left, column 0 gets slot 1 back and column 1 shrinks to 0.1 pixel with txtLeft
        /// hidden; Right mirrors this using slot 0. A width is saved only while its text block is
        /// not yet hidden, so a second call for the same side doesn't store the 0.1-pixel width.
        /// The slot used for saving is the enum's numeric value.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    if (this.txtLeft.Visibility != Visibility.Hidden)
                        this._OriginalColumnWidth[((int)aSide)] = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width  = this._OriginalColumnWidth[1];
                    this.txtRight.Visibility = Visibility.Visible;

                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(0.1, GridUnitType.Pixel);
                    this.txtLeft.Visibility = Visibility.Hidden;
                    break;
                case TSide.Right:
                    if (this.txtRight.Visibility != Visibility.Hidden)
                        this._OriginalColumnWidth[((int)aSide)] = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
                    this.grdControlLayoutRoot.ColumnDefinitions[1].Width = this._OriginalColumnWidth[0];
                    this.txtLeft.Visibility = Visibility.Visible;

                    this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(0.1, GridUnitType.Pixel);
                    this.txtRight.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Collapses the side opposite the detected one; None changes nothing.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            switch (aSideDetected)
            {
                case TInstrumentDetectedResults.None:
                    break;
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

        #endregion
    }
}
