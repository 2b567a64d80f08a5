/*
 * Wraps two ucIPadSwitch toggles, chkSwitchLeft and chkSwitchRight, into one control that reports
 * their state as bubbling routed events and lets callers shrink or hide one side. When a toggle is
 * checked or unchecked, a shared handler works out the side from the sender's Name. It then raises
 * a side-specific event followed by a generic Checked or Unchecked event, so a parent can listen
 * at either level. IsCheckedLeft and IsCheckedRight read and write the toggles directly and keep
 * no state of their own. CollapseSide rearranges the widths of the first two columns of
 * grdControlLayoutRoot, while SetVisibility acts on the toggles themselves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using JALTENIX.App.Types;
using ezFIT.Tools.Controls;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucBinauralIPadSwitch.xaml
    /// </summary>
    public partial class ucBinauralIPadSwitch : UserControl
    {
        #region Events
        /// <summary>
        /// Bubbling means the event is raised on this control and then travels up through its
        /// ancestors, so any parent element can handle it. It is raised after CheckedLeft or
        /// CheckedRight each time a toggle becomes checked.
        /// </summary>
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent(
            "Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent(
            "Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }
        /// <summary>
        /// Raised only for a toggle whose Name does not contain "Right", just before the generic
        /// Checked event.
        /// </summary>
        public static readonly RoutedEvent CheckedLeftEvent = EventManager.RegisterRoutedEvent(
            "CheckedLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler CheckedLeft
        {
            add { AddHandler(CheckedLeftEvent, value); }
            remove { RemoveHandler(CheckedLeftEvent, value); }
        }
        /// <summary>
        /// Raised only for a toggle whose Name contains "Right", just before the generic Checked
        /// event.
        /// </summary>
        public static readonly RoutedEvent CheckedRightEvent = EventManager.RegisterRoutedEvent(
            "CheckedRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler CheckedRight
        {
            add { AddHandler(CheckedRightEvent, value); }
            remove { RemoveHandler(CheckedRightEvent, value); }
        }

        public static readonly RoutedEvent UncheckedLeftEvent = EventManager.RegisterRoutedEvent(
            "UncheckedLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler UncheckedLeft
        {
            add { AddHandler(UncheckedLeftEvent, value); }
            remove { RemoveHandler(UncheckedLeftEvent, value); }
        }
        public static readonly RoutedEvent UncheckedRightEvent = EventManager.RegisterRoutedEvent(
            "UncheckedRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralIPadSwitch)
            );
        public event RoutedEventHandler UncheckedRight
        {
            add { AddHandler(UncheckedRightEvent, value); }
            remove { RemoveHandler(UncheckedRightEvent, value); }
        }


        #endregion


        /// <summary>
        /// Compares with true, so both a false and a null (indeterminate) IsChecked on the left
        /// toggle read as false.
        /// </summary>
        public bool IsCheckedLeft
        {
            get { return chkSwitchLeft.IsChecked == true; }
            set { chkSwitchLeft.IsChecked = value; }
        }

        public bool IsCheckedRight
        {
            get { return chkSwitchRight.IsChecked == true; }
            set { chkSwitchRight.IsChecked = value; }
        }

        /// <summary>
        /// Registered as a dependency property so it can be set through a binding or style; its
        /// default is false.
        /// </summary>
        public static readonly DependencyProperty IsLinkedSidesProperty =
            DependencyProperty.Register("IsLinkedSides", typeof(bool), typeof(ucBinauralIPadSwitch), new FrameworkPropertyMetadata(default(bool), OnChangedIsLinkedSides));

        public bool IsLinkedSides
        {
            get { return (bool)GetValue(IsLinkedSidesProperty); ; }
            set { SetValue(IsLinkedSidesProperty, value); }
        }

        private static void OnChangedIsLinkedSides(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var uc = source as ucBinauralIPadSwitch;
            var value = (bool)e.NewValue; // Tip: value and uc.IsLinkedSides gives the same result
        }


        public ucBinauralIPadSwitch()
        {
            InitializeComponent();
        }


        #region event handlers

        private void chkSwitch_Checked(object sender, RoutedEventArgs e)
        {
            // Any toggle whose Name contains "Right" counts as the right side, and every other
            // name counts as the left. A right toggle renamed without that word would therefore
            // raise left events. The cast throws InvalidCastException if the sender is not a
            // ucIPadSwitch.
            var side = ((ucIPadSwitch)sender).Name.Contains("Right") ? TSide.Right : TSide.Left; // Warning: Careful to use correct name right, while developping.
            switch (side)
            {
                case TSide.Left:
                    {
                        RaiseEvent(new RoutedEventArgs(CheckedLeftEvent));
                        break;
                    }
                case TSide.Right:
                    {
                        RaiseEvent(new RoutedEventArgs(CheckedRightEvent));
                        break;
                    }

                default: break;
            }
            // The generic event comes after the side-specific one, so a listener for both sees
            // CheckedLeft or CheckedRight first.
            RaiseEvent(new RoutedEventArgs(CheckedEvent));
        }

        private void chkSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same side rule as the Checked handler: only a Name containing "Right" is treated as
            // the right side.
            var side = ((ucIPadSwitch)sender).Name.Contains("Right") ? TSide.Right : TSide.Left; // Warning: Careful to use correct name right, while developping.
            switch (side)
            {
                case TSide.Left:
                    {
                        RaiseEvent(new RoutedEventArgs(UncheckedLeftEvent));
                        break;
                    }
                case TSide.Right:
                    {
                        RaiseEvent(new RoutedEventArgs(UncheckedRightEvent));
                        break;
                    }

                default: break;
            }
            // Raised after UncheckedLeft or UncheckedRight, mirroring the order used for checking.
            RaiseEvent(new RoutedEventArgs(UncheckedEvent));
        }

        #endregion

        private ucIPadSwitch GetOppositeControl(TSide aSide)
        {
            ucIPadSwitch chk = new ucIPadSwitch();
            switch (aSide)
            {
                case TSide.Left:
                    {
                        chk = chkSwitchRight;
                        break;
                    }
                case TSide.Right:
                    {
                        chk = chkSwitchLeft;
                        break;
                    }
                default:
                    break;
            }

            return chk;
        }

        /// <summary>
        /// One column takes over the width the other had, and that other column drops to one pixel.
        /// Example with widths 200 and 300 px: CollapseSide(TSide.Left) gives 300 and 1, while
        /// CollapseSide(TSide.Right) gives 1 and 200. With star widths * and *, Left gives * and 1
        /// px, so column 0 fills the remaining space. No call restores both columns; calling the
        /// other side afterwards only swaps which column is one pixel wide.
        /// </summary>
        public void CollapseSide(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    {
                        // The width must be copied before column 1 is shrunk; in the reverse order
                        // column 0 would copy the one-pixel width.
                        grdControlLayoutRoot.ColumnDefinitions[0].Width = grdControlLayoutRoot.ColumnDefinitions[1].Width;
                        grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                case TSide.Right:
                    {
                        grdControlLayoutRoot.ColumnDefinitions[1].Width = grdControlLayoutRoot.ColumnDefinitions[0].Width;
                        grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Left does the same as CollapseSide(TSide.Right), shrinking column 0, and Right does the
        /// same as CollapseSide(TSide.Left), shrinking column 1. Both, None and any other value
        /// leave the layout unchanged.
        /// </summary>
        public void CollapseSide(TInstrumentDetectedResults aDetectedSide)
        {
            switch (aDetectedSide)
            {
                case TInstrumentDetectedResults.Both:
                    {
                        break;
                    }
                case TInstrumentDetectedResults.Left:
                    {
                        // Column 1 takes column 0's old width first, then column 0 drops to one
                        // pixel.
                        this.grdControlLayoutRoot.ColumnDefinitions[1].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
                        this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                case TInstrumentDetectedResults.Right:
                    {
                        this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;
                        this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                case TInstrumentDetectedResults.None:
                    {
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// The given visibility goes to the detected side, and the other toggle is set to Collapsed
        /// so it takes no layout space. Example: SetVisibility(Left, Hidden) hides the left toggle
        /// while keeping its space and collapses the right one. SetVisibility(Right) shows only the
        /// right toggle. Values outside the four cases change nothing.
        /// </summary>
        public void SetVisibility(TInstrumentDetectedResults Side, Visibility aVisibility = Visibility.Visible)
        {
            switch (Side)
            {
                case TInstrumentDetectedResults.Both:
                    {
                        this.chkSwitchLeft.Visibility = aVisibility;
                        this.chkSwitchRight.Visibility = aVisibility;
                        break;
                    }
                case TInstrumentDetectedResults.Left:
                    {
                        this.chkSwitchLeft.Visibility = aVisibility;
                        this.chkSwitchRight.Visibility = Visibility.Collapsed;
                        break;
                    }
                case TInstrumentDetectedResults.Right:
                    {
                        this.chkSwitchLeft.Visibility = Visibility.Collapsed;
                        this.chkSwitchRight.Visibility = aVisibility;
                        break;
                    }
                // None is handled like Both, so with no side detected both toggles still receive
                // aVisibility.
                case TInstrumentDetectedResults.None:
                    {
                        this.chkSwitchLeft.Visibility = aVisibility;
                        this.chkSwitchRight.Visibility = aVisibility;
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
