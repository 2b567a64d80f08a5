/*
 * Builds a rounded white border holding a bold title, an X close button and a caller-supplied
 * element, places it over a cell range of a layout grid, and animates its height open from 0.
 * Closing runs from the X button or Close() through ClosePanel. ClosePanel raises OnCanClosePanel
 * so handlers can set CanClose to false, then shrinks the border to 0 and removes it from its
 * parent when that animation completes. IsOpen, IsClosing and CanClose are the state shared
 * between these steps and event handlers.
 */
using System;

using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


namespace ezFIT.Tools
{
    public class TAdjustmentsPanel
    {
        /// <summary>
        /// All four delegates take plain EventArgs, so handlers learn which panel raised the event
        /// only through sender.
        /// </summary>
        public delegate void OnOpenPanelHandler(object sender, EventArgs e);
        public delegate void OnCanClosePanelHandler(object sender, EventArgs e);
        public delegate void OnClosePanelHandler(object sender, EventArgs e);
        public delegate void OnCustomCommandEventHandler(object sender, EventArgs e);

        public event OnOpenPanelHandler OnOpenPanel;
        /// <summary>
        /// Raised by ClosePanel before it reads m_CanClose, so a handler can veto the close by
        /// setting CanClose to false.
        /// </summary>
        public event OnCanClosePanelHandler OnCanClosePanel;
        public event OnClosePanelHandler OnClosePanel;

        public event OnCustomCommandEventHandler OnCustomCommandEvent;

        /// <summary>
        /// The outer element whose Height property the open and close animations drive.
        /// </summary>
        Border m_borderMain;

        /// <summary>
        /// Public and wired to ClosePanel. ClosePanel reads its grandparent, the border built by
        /// Display, to get the starting height. Close sets it to null.
        /// </summary>
        public Button btnCloseX;

        Grid m_grdLayoutRoot;

        UIElement m_MainControl;

        /// <summary>
        /// Cell placement and margin are kept so OpenPanel can compute the open height after
        /// Display returns.
        /// </summary>
        int m_Col = 0;
        int m_Row = 0;
        int m_ColSpan = 1;
        int m_RowSpan = 1;

        int m_Margin = 0;



        /// <summary>
        /// Set by OpenPanel and ClosePanel as soon as their animations start, not when they finish.
        /// </summary>
        bool m_IsOpen = false;

        public bool IsOpen
        {
            get
            {
                return m_IsOpen;
            }
            set
            {
                m_IsOpen = value;
            }
        }

        public UIElement MainControl
        {
            get { return m_MainControl; }
            set { m_MainControl = value; }
        }

            /// <summary>
            /// ClosePanel sets this to true for the length of its call, so OnCanClosePanel and
            /// OnClosePanel handlers can see that a close is in progress.
            /// </summary>
            bool m_IsClosing = false;
        public bool IsClosing
        {
            get
            {
                return m_IsClosing;
            }
            set
            {
                m_IsClosing = value;
            }
        }

        /// <summary>
        /// Starts true. Both ClosePanel and Close read it, and a handler can change it.
        /// </summary>
        bool m_CanClose = true;
        public bool CanClose
        {
            get
            {
                return m_CanClose;
            }
            set
            {
                m_CanClose = value;
            }
        }

        #region Constructors

        /// <summary>
        /// Uses fresh grids that are in no visual tree. Such a grid has ActualHeight 0 before
        /// layout, so the open animation targets a height of 0.
        /// </summary>
        public TAdjustmentsPanel()
            : this(new Grid(), new Grid(), "")
        {
            return;
        }

        /// <summary>
        /// Constructing the panel shows it and starts the open animation at once, because Display
        /// ends by calling OpenPanel.
        /// </summary>
        public TAdjustmentsPanel(Grid grdLayoutRoot, UIElement Element, string Title, int Col = 0, int Row = 0, int ColSpan = 1, int RowSpan = 1, int Margin = 0)
        {
            Display(grdLayoutRoot, Element, Title, Col, Row, ColSpan, RowSpan, Margin);

            return;
        }

        /// <summary>
        /// Display Adjustments Panel
        /// </summary>
        public void Display(Grid grdLayoutRoot, UIElement Element, string Title, int Col = 0, int Row = 0, int ColSpan = 1, int RowSpan = 1, int Margin = 0)
        {
            // Each call builds and adds a new border, and m_borderMain then refers to that new
            // one.
            m_Col = Col;
            m_Row = Row;
            m_ColSpan = ColSpan;
            m_RowSpan = RowSpan;
            m_MainControl = Element;
            m_Margin = Margin;

            m_borderMain = new Border();
            m_borderMain.CornerRadius = new CornerRadius(15);
            m_borderMain.Background = System.Windows.Media.Brushes.White;
            m_borderMain.BorderBrush = System.Windows.Media.Brushes.SteelBlue;
            m_borderMain.BorderThickness = new Thickness(1);
            // The margin applies on every side, which is why OpenPanel subtracts it twice from the
            // available height.
            m_borderMain.Margin = new Thickness(m_Margin);
            m_borderMain.Padding = new Thickness(10);
            // The Height is set explicitly by animation and the border is bottom-aligned, so the
            // panel grows upward from the bottom of its cells.
            m_borderMain.VerticalAlignment = VerticalAlignment.Bottom;
            m_borderMain.Effect = new System.Windows.Media.Effects.DropShadowEffect
            {
                Opacity = 0.5,
                ShadowDepth = 3,
                BlurRadius = 10
            };
            // Removing and then adding the handler leaves exactly one OnMouseLeave subscription on
            // this border. OnMouseLeave currently does nothing.
            m_borderMain.MouseLeave -= new System.Windows.Input.MouseEventHandler(OnMouseLeave);
            m_borderMain.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);


            // Add content for this panel
            Grid grdPanelStack = new Grid();
            grdPanelStack.Background = System.Windows.Media.Brushes.White;
            grdPanelStack.ShowGridLines = false;
            grdPanelStack.Opacity = 1;
            grdPanelStack.HorizontalAlignment = HorizontalAlignment.Stretch;
            grdPanelStack.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(15, GridUnitType.Pixel) });
            grdPanelStack.RowDefinitions.Add(new RowDefinition());
            grdPanelStack.ColumnDefinitions.Add(new ColumnDefinition());

            // Replaces the 15 px height set above with Auto, so row 0 sizes to the header. Row 1
            // keeps the default star height and gives Element the remaining space.
            grdPanelStack.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);

            // Add header title
            TextBlock Header = new TextBlock();
            Header.FontWeight = FontWeights.Bold;
            Header.FontSize = 14;
            Header.Text = Title;
            grdPanelStack.Children.Add(Header);
            Grid.SetRow(Header, 0);
            Grid.SetColumn(Header, 0);


            // Add Close Button
            Path myPath = new Path();
            myPath.Stroke = Brushes.Gray;
            myPath.Fill = Brushes.MediumSlateBlue;
            myPath.StrokeThickness = 3;
            myPath.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myPath.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            GeometryGroup myGeometryGroup = new GeometryGroup();
            LineGeometry myLineGeometry1 = new LineGeometry();
            LineGeometry myLineGeometry2 = new LineGeometry();

            // The two lines are diagonals of a unit square. Stretch.Fill scales them to the 12 by
            // 12 path to draw an X.
            myLineGeometry1.StartPoint = new Point(0, 0);
            myLineGeometry1.EndPoint = new Point(1, 1);

            myLineGeometry2.StartPoint = new Point(0, 1);
            myLineGeometry2.EndPoint = new Point(1, 0);

            // Create the GeometryGroup.
            myGeometryGroup.Children.Add(myLineGeometry1);
            myGeometryGroup.Children.Add(myLineGeometry2);
            myPath.Data = myGeometryGroup;
            myPath.Width = 12;
            myPath.Height = 12;

            myPath.Stretch = Stretch.Fill;
            myPath.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myPath.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            // Close Button
            btnCloseX = new Button();
            btnCloseX.Content = myPath;
            btnCloseX.Width = 20;
            btnCloseX.Height = 20;
            btnCloseX.BorderThickness = new Thickness(0);
            btnCloseX.Background = System.Windows.Media.Brushes.Transparent;
            btnCloseX.Style = null;
            btnCloseX.HorizontalAlignment = HorizontalAlignment.Right;
            btnCloseX.VerticalAlignment = VerticalAlignment.Top;
            // Clicking the X runs the same ClosePanel path that Close uses.
            btnCloseX.Click +=new RoutedEventHandler(btnCloseX_Click);
            grdPanelStack.Children.Add(btnCloseX);
            // The button shares cell (0,0) with the title and sits at its top right, overlapping
            // the header row.
            Grid.SetRow(btnCloseX, 0);
            Grid.SetColumn(btnCloseX, 0);

            // As in WPF generally, Element must not already be a child of another panel, or adding
            // it here throws.
            grdPanelStack.Children.Add(Element);
            Grid.SetRow(Element, 1);
            Grid.SetColumn(Element, 0);

            // Add Panel into the Border
            m_borderMain.Child = grdPanelStack;

            // Place the Panel on top of the main layout grid
            m_grdLayoutRoot = grdLayoutRoot;
            // ClosePanel animates and removes m_borderMain itself, wherever it then sits.
            m_grdLayoutRoot.Children.Add(m_borderMain);
            // Attached properties place the border over rows Row to Row+RowSpan-1 and columns Col
            // to Col+ColSpan-1 of the layout grid.
            Grid.SetRow(m_borderMain, m_Row);
            Grid.SetColumn(m_borderMain, m_Col);
            Grid.SetColumnSpan(m_borderMain, m_ColSpan);
            Grid.SetRowSpan(m_borderMain, m_RowSpan);

            // Open this panel immediately
            OpenPanel();

            return;
        }

       


        #endregion

        #region Mouse Events

        public void OnMouseLeave(object sender, MouseEventArgs e)
        {
            return;
        }
        #endregion Mouse Events

        #region FrontPanel Animations

        /// <summary>
        /// Open the adjustments panel
        /// </summary>
        public void OpenPanel()
        {
            // Does nothing until Display has stored both the layout grid and the border.
            if (m_grdLayoutRoot != null && m_borderMain != null)
            {
                   // Locate the ROW container that is closest and below the control's position.
                DoubleAnimation animationOpen = new DoubleAnimation();
                animationOpen.From = 0;
                // The target height sums the ActualHeight of each spanned row that exists, minus
                // twice the margin per row. For example, rows of 100 and 80 with RowSpan 2 and
                // Margin 5 give (100-10)+(80-10)=160.
                if (m_grdLayoutRoot.RowDefinitions.Count > 0)
                {
                    animationOpen.To = 0;
                    for (int r = m_Row; r < m_grdLayoutRoot.RowDefinitions.Count && r < (m_Row + m_RowSpan); r++)
                    {
                        animationOpen.To += (m_grdLayoutRoot.RowDefinitions[r].ActualHeight - m_Margin *2);// Need to adjust for bottom-margin and top-margin
                    }
                }
                else
                    animationOpen.To = m_grdLayoutRoot.ActualHeight - m_Margin * 2; // Need to adjust for bottom-margin and top-margin


                // Lasts 300 ms with a quartic ease-out, so the panel grows fast at first and slows
                // near full height.
                animationOpen.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
                animationOpen.EasingFunction = new QuarticEase() { EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut };
                // BeginAnimation replaces any height animation already running on the border, such
                // as a close still in progress.
                m_borderMain.BeginAnimation(Border.HeightProperty, animationOpen);

                IsOpen = true;
                if (OnOpenPanel != null)
                    OnOpenPanel(this, new EventArgs());
            }

            return;
        }

        private void btnCloseX_Click(object sender, RoutedEventArgs e)
        {
            ClosePanel();

            return;
        }

        /// <summary>
        /// Attached to the close animation and runs after its 100 ms, once the height has reached
        /// 0.
        /// </summary>
        void animationCloseX_Completed(object sender, EventArgs e)
        {
            // Close() may already have cleared m_grdLayoutRoot, so the border is removed from
            // whichever panel holds it.
            Panel parent = m_borderMain.Parent as Panel;
            if (parent != null)
                parent.Children.Remove(m_borderMain);
        }

        public void ClosePanel()
        {
            m_IsClosing = true;

            try
            {
                // Raised before m_CanClose is tested, so a handler's change to CanClose decides
                // this close.
                if (OnCanClosePanel != null)
                    OnCanClosePanel(this, new EventArgs());

                if (m_CanClose)
                {
                    DoubleAnimation animationCloseX = new DoubleAnimation();
                    // Starts from the height currently on screen, so a panel closed mid-open
                    // shrinks smoothly from where it is.
                    animationCloseX.From = ((Border)((Grid)btnCloseX.Parent).Parent).ActualHeight;
                    animationCloseX.To = 0;

                    animationCloseX.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 100));
                    // HoldEnd keeps the height at 0 after the animation ends, so the border stays
                    // collapsed until the completion handler removes it.
                    animationCloseX.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;

                    // Take it out of the parent
                    animationCloseX.Completed += new EventHandler(animationCloseX_Completed);

                    m_borderMain.BeginAnimation(Border.HeightProperty, animationCloseX);

                    // Cleared immediately, even though the border stays in the grid until the
                    // animation completes.
                    IsOpen = false;

                    if (OnClosePanel != null)
                        OnClosePanel(this, new EventArgs());
                }

                return;
            }
            finally
            {
                // Runs even if a handler throws, so IsClosing never stays true after ClosePanel
                // returns.
                m_IsClosing = false;
            }
        }
        #endregion

        /// <summary>
        /// Destroy this control and remove it from the formlayout grid
        /// </summary>
        public void Close()
        {
            // Checked before OnCanClosePanel is raised. A close refused during ClosePanel leaves
            // the panel open and its references kept.
            if (m_CanClose)
            {
                if (IsOpen)
                    ClosePanel();

                // If a handler vetoed the close, IsOpen is still true here, and the references are
                // kept.
                if (IsOpen)
                    return;

                // Remove references
                btnCloseX = null;
                m_grdLayoutRoot = null;
                MainControl = null;
            }

            return;
        }

        /// <summary>
        /// Lets outside code raise OnCustomCommandEvent with this panel as sender. It does nothing
        /// when there are no subscribers.
        /// </summary>
        public void CustomCommandEvent()
        {
            if (OnCustomCommandEvent != null)
                OnCustomCommandEvent(this, new EventArgs());

            return;
        }
    }
}
