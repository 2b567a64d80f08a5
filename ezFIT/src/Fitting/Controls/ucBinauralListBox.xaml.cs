/*
 * Pairs two list boxes, lstLeft and lstRight, and turns each one's SelectionChanged into a
 * bubbling routed event of its own. Both per-box handlers forward to one shared handler, which
 * tells the sides apart by the sender's Name and raises OnSelectionChangedLeft or
 * OnSelectionChangedRight. The event carries no selection data, so listeners read
 * SelectedIndexLeft or SelectedIndexRight, which go straight to the list boxes. CollapseSide
 * narrows one of the first two columns of grdControlLayoutRoot to one pixel, using the same column
 * rules as ucBinauralIPadSwitch.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using JALTENIX.App.Types;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucBinauralListBox.xaml
    /// </summary>
    public partial class ucBinauralListBox : UserControl
    {
        #region Events
        /// <summary>
        /// Raised for each selection change in lstLeft, including a change made from code through
        /// SelectedIndexLeft.
        /// </summary>
        public static readonly RoutedEvent OnSelectionChangedLeftEvent = EventManager.RegisterRoutedEvent(
            "OnSelectionChangedLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralListBox)
            );
        public event RoutedEventHandler OnSelectionChangedLeft
        {
            add { AddHandler(OnSelectionChangedLeftEvent, value); }
            remove { RemoveHandler(OnSelectionChangedLeftEvent, value); }
        }
        public static readonly RoutedEvent OnSelectionChangedRightEvent = EventManager.RegisterRoutedEvent(
            "OnSelectionChangedRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucBinauralListBox)
            );
        public event RoutedEventHandler OnSelectionChangedRight
        {
            add { AddHandler(OnSelectionChangedRightEvent, value); }
            remove { RemoveHandler(OnSelectionChangedRightEvent, value); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads and writes lstLeft directly; -1 means nothing is selected, as the list box
        /// reports. Writing a different index changes the selection and so also raises
        /// OnSelectionChangedLeft.
        /// </summary>
        public int SelectedIndexLeft
        {
            get     
                { 
                    return this.lstLeft.SelectedIndex; 
                }
            set     
                { 
                    this.lstLeft.SelectedIndex = value; 
                }
        }
        /// <summary>
        /// Same as SelectedIndexLeft but for lstRight, whose changes raise OnSelectionChangedRight.
        /// </summary>
        public int SelectedIndexRight
        {
            get             
                { 
                    return this.lstRight.SelectedIndex; 
                }
            set     
                { 
                    this.lstRight.SelectedIndex = value; 
                }
        }

        /// <summary>
        /// Registered as a dependency property so it can be set through a binding or style; its
        /// default is false.
        /// </summary>
        public static readonly DependencyProperty IsLinkedSidesProperty =
            DependencyProperty.Register("IsLinkedSides", typeof(bool), typeof(ucBinauralListBox), new FrameworkPropertyMetadata(default(bool), OnChangedIsLinkedSides));

        public bool IsLinkedSides
        {
            get { return (bool)GetValue(IsLinkedSidesProperty); ; }
            set { SetValue(IsLinkedSidesProperty, value); }
        }

        private static void OnChangedIsLinkedSides(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var uc = source as ucBinauralListBox;
            var value = (bool)e.NewValue; // Tip: value and uc.IsLinkedSides gives the same result
        }
        #endregion
        

        #region Methods
        
        // Constructor
        public ucBinauralListBox()
        {
            InitializeComponent();
        }


        // Functions
        public void CollapseSide(TSide aSide)
        {
            // Column 0 takes column 1's old width before column 1 drops to one pixel for Left, and
            // the reverse happens for Right. For example, widths * and 2* become 2* and 1 px after
            // CollapseSide(TSide.Left). Copying before shrinking matters, because otherwise the
            // one-pixel width would be copied.
            switch (aSide)
            {
                case TSide.Left:
                    {
                        this.grdControlLayoutRoot.ColumnDefinitions[0].Width = this.grdControlLayoutRoot.ColumnDefinitions[1].Width;
                        this.grdControlLayoutRoot.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                case TSide.Right:
                    {
                        this.grdControlLayoutRoot.ColumnDefinitions[1].Width = this.grdControlLayoutRoot.ColumnDefinitions[0].Width;
                        this.grdControlLayoutRoot.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Pixel);
                        break;
                    }
                default:
                    break;
            }
        }
        public void CollapseSide(TInstrumentDetectedResults aSideDetected)
        {
            // A Left detection shrinks column 0, as CollapseSide(TSide.Right) does, and Right
            // shrinks column 1, as CollapseSide(TSide.Left) does. Both, None and other values
            // leave the widths unchanged.
            switch (aSideDetected)
            {
                case TInstrumentDetectedResults.Both:
                    {
                        break;
                    }
                case TInstrumentDetectedResults.Left:
                    {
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

        #endregion


        #region Event Handling
        /// <summary>
        /// Both list boxes end in lst_SelectionChanged, which works out the side from the sender
        /// itself.
        /// </summary>
        private void lstLeft_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.lst_SelectionChanged(sender, e);
        }

        private void lstRight_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.lst_SelectionChanged(sender, e);
        }

        private void lst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Here a Name containing "Left" means left and anything else means right, the reverse
            // of the default in the switch control. A left list box renamed without "Left" would
            // therefore report as the right side. The cast throws InvalidCastException if the
            // sender is not a ListBox.
            var side = ((ListBox)sender).Name.Contains("Left") ? TSide.Left : TSide.Right;

            // The ternary yields only Left or Right, so these two cases cover every outcome, and
            // the SelectionChangedEventArgs are not passed on.
            switch (side)
            {
                case TSide.Left:
                    {
                        RaiseEvent(new RoutedEventArgs(OnSelectionChangedLeftEvent));
                        break;
                    }
                case TSide.Right:
                    {
                        RaiseEvent(new RoutedEventArgs(OnSelectionChangedRightEvent));
                        break;
                    }
            }
        }


        #endregion
    }
}
