/*
 * Pairs a left and a right combo box in one two-column grid, exposing each side's selected item
 * and index and re-raising their selection changes as bubbling routed events. A change in either
 * box raises its side-specific event and then the shared SelectionChanged event, so a parent can
 * listen per side or to both at once. CollapseSide hides one box and squeezes its column to one
 * pixel while giving the other column back a width saved earlier. Those widths live in a two-slot
 * array filled in the constructor and refreshed before each collapse. A second overload maps
 * detection results onto the side-based collapse.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// This class extends ComboBox control with the feature of being able to multibind to both devices.<br />
    /// </summary>
    public partial class ucBinauralComboBox : UserControl
    {
        private Orientation _Orientation = Orientation.Horizontal;        
        /// <summary>
        /// One saved width per side, indexed by (int)TSide, used to restore a column when the
        /// opposite side is collapsed.
        /// </summary>
        private GridLength[] _OriginalColumnWidth = new GridLength[2];
        public Orientation Orientation
        {
            get { return _Orientation; }
            set { _Orientation = value; }
        }
        
        public ucBinauralComboBox()
            : base()
        {
            InitializeComponent();

            // Column 1 is the one shrunk when the left side collapses and column 0 when the right
            // does, so the left slot stores column 1 and the right slot column 0. This runs after
            // InitializeComponent because the grid exists only from then on.
            _OriginalColumnWidth[(int)TSide.Left] = grdControlLayoutRoot.ColumnDefinitions[1].Width;
            _OriginalColumnWidth[(int)TSide.Right] = grdControlLayoutRoot.ColumnDefinitions[0].Width;
        }

        /// <summary>
        /// Bubbling, so handlers on any ancestor element receive it. It is raised after every
        /// change in either box, following that side's own event.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralComboBox));
        public event RoutedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }
        public static readonly RoutedEvent SelectionChangedLeftEvent = EventManager.RegisterRoutedEvent("SelectionChangedLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralComboBox));
        /// <summary>
        /// Items must be strings or the cast throws; returns null when nothing is selected.
        /// </summary>
        public string SelectedItemLeft
        {
            get
            {
                return (string)cbxLeft.SelectedItem;
            }
            set
            {
                cbxLeft.SelectedItem = value;
            }
        }
        
        public static readonly RoutedEvent SelectionChangedRightEvent = EventManager.RegisterRoutedEvent("SelectionChangedRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralComboBox));
        public string SelectedItemRight
        {
            get
            {
                return (string)cbxRight.SelectedItem;
            }
            set
            {
                cbxRight.SelectedItem = value;
            }
        }
        public event RoutedEventHandler SelectionChangedLeft
        {
            add { AddHandler(SelectionChangedLeftEvent, value); }
            remove { RemoveHandler(SelectionChangedLeftEvent, value); }
        }
        
        public event RoutedEventHandler SelectionChangedRight
        {
            add { AddHandler(SelectionChangedRightEvent, value); }
            remove { RemoveHandler(SelectionChangedRightEvent, value); }
        }

        /// <summary>
        /// Returns -1 when nothing is selected. Setting a different index changes cbxLeft's
        /// selection, which in turn raises the routed events below.
        /// </summary>
        public int SelectedIndexLeft
        {
            get
            {
                return cbxLeft.SelectedIndex;
            }
            set
            {
                cbxLeft.SelectedIndex = value;
            }
        }

        public int SelectedIndexRight
        {
            get
            {
                return cbxRight.SelectedIndex;
            }
            set
            {
                cbxRight.SelectedIndex = value;
            }
        }

        public static readonly DependencyProperty IsLinkedSidesProperty =
            DependencyProperty.Register(
                "IsLinkedSides",
                typeof(Boolean),
                typeof(ucBinauralComboBox),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnChangedIsLinkedSides)));

        public Boolean IsLinkedSides
        {
            get { return (Boolean)GetValue(IsLinkedSidesProperty); }
            set { SetValue(IsLinkedSidesProperty, value); }
        }

        private static void OnChangedIsLinkedSides(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ucBinauralComboBox aucBinauralComboBox = source as ucBinauralComboBox;
            bool IsLinked = (Boolean)e.NewValue;
        }

        /// <summary>
        /// The Visibility check keeps a second collapse of the same side from overwriting the saved
        /// width with the one-pixel width. Example: with the left column at 2*, collapsing Left
        /// saves 2* and sets 1 px. Collapsing Left again skips the save, and a later collapse of
        /// Right restores column 1 to 2*.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch(aSide)
            {
                // Save the left column's width, then give column 0 back the width stored for the
                // right side. This undoes an earlier right collapse: the column width comes back
                // and cbxRight is made visible again.
                case TSide.Left:
                    // Save current width
                    if (cbxLeft.Visibility != Visibility.Collapsed)
                        this._OriginalColumnWidth[(int)aSide] = grdControlLayoutRoot.ColumnDefinitions[1].Width;
                    // Show right column
                    grdControlLayoutRoot.ColumnDefinitions[0].Width = _OriginalColumnWidth[(int)TSide.Right];
                    // Shrinks the left side's column; together with collapsing cbxLeft, this
                    // leaves only the right box shown.
                    grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                    cbxLeft.Visibility = Visibility.Collapsed;
                    cbxRight.Visibility = Visibility.Visible;
                    break;
                case TSide.Right:
                    // Same as above.
                    if (cbxRight.Visibility != Visibility.Collapsed)
                        this._OriginalColumnWidth[(int)aSide] = grdControlLayoutRoot.ColumnDefinitions[0].Width;
                    // Restores column 1 from the left slot, which holds either the constructor's
                    // width or the width saved at the last left collapse.
                    grdControlLayoutRoot.ColumnDefinitions[1].Width = _OriginalColumnWidth[(int)TSide.Left];
                    grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                    cbxRight.Visibility = Visibility.Collapsed;
                    cbxLeft.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Right and Left collapse that same side. None, Both and any other value change nothing,
        /// so a side hidden earlier stays hidden.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aDetectedSide)
        {
            switch (aDetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Right:
                    CollapseSide(TSide.Right);
                    break;
                case TInstrumentDetectedResults.Left:
                    CollapseSide(TSide.Left);
                    break;
                case TInstrumentDetectedResults.Both:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both boxes forward to one shared handler, which tells the sides apart by the sender's
        /// name.
        /// </summary>
        private void cbxLeft_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbx_SelectionChanged(sender, e);
        }

        private void cbxRight_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbx_SelectionChanged(sender, e);
        }

        private void cbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string SenderName = ((ComboBox)sender).Name;

            // Any sender whose Name lacks "Left" is treated as the right box, so a left box
            // renamed without "Left" would raise the right-side event.
            switch (SenderName.Contains("Left") ? TSide.Left : TSide.Right)
            {
                case TSide.Left:
                    // The side event is raised first, then the shared one, so a handler attached
                    // to both sees the side event before the combined one.
                    this.RaiseEvent(new RoutedEventArgs(SelectionChangedLeftEvent));
                    this.RaiseEvent(new RoutedEventArgs(SelectionChangedEvent));
                    break;
                case TSide.Right:
                    this.RaiseEvent(new RoutedEventArgs(SelectionChangedRightEvent));
                    this.RaiseEvent(new RoutedEventArgs(SelectionChangedEvent));
                    break;
                default:
                    break;
            }
        }
    }
}
