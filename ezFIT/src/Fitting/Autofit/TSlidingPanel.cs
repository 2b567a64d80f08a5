/*
 * Builds a rounded, shadowed white panel that holds a title, an X close button and a caller's
 * element. It places the panel in given cells of a host grid and slides it open by animating its
 * height from zero. Display builds the visual tree and stores the row, span and margin values,
 * then calls OpenPanel, which uses those values to size the open animation. Closing runs through
 * the X button's click handler, where subscribers can veto through CanClose. If not vetoed, the
 * handler shrinks the panel and removes it from its parent when that animation completes;
 * ClosePanel and Close reach the same handler by raising a click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
namespace ezFIT.Fitting.Autofit
{
    public class TSlidingPanel
    {
        #region Member Variables and Properties
        /// <summary>
        /// Host grid the panel is added to. Close sets it to null, after which OpenPanel does
        /// nothing until Display runs again.
        /// </summary>
        private Grid m_grdLayoutRoot = null;
        private Border m_borderMain = null;
        public Button btnCloseX;
        private UIElement m_MainControl;
        private int m_Col = 0;
        private int m_Row = 0;
        private int m_ColSpan = 1;
        private int m_RowSpan = 1;
        private int m_Margin = 0;
        /// <summary>
        /// True only while the close button's click handler runs, so OnCanClosePanel and
        /// OnClosePanel subscribers can tell that a close is in progress.
        /// </summary>
        private bool m_IsClosing = false;
        /// <summary>
        /// Checked after OnCanClosePanel subscribers run. A handler that sets it false stops the
        /// close, and nothing here sets it back to true.
        /// </summary>
        private bool m_CanClose = true;
        public bool IsOpen { get; set; }
        public UIElement MainControl { get { return m_MainControl; } set { m_MainControl = value; } }
        public bool IsClosing { get { return m_IsClosing; } set { m_IsClosing = value; } }
        public bool CanClose { get { return m_CanClose; } set { m_CanClose = value; } }
        #endregion
        #region Events
        public delegate void OnOpenPanelHandler(object sender, EventArgs e);
        public event OnOpenPanelHandler OnOpenPanel;
        public delegate void OnCanClosePanelHandler(object sender, EventArgs e);
        public event OnCanClosePanelHandler OnCanClosePanel;

        public delegate void OnClosePanelHandler(object sender, EventArgs e);
        public event OnClosePanelHandler OnClosePanel;
        
        public delegate void OnCustomCommandEventHandler(object sender, EventArgs e);
        public event OnCustomCommandEventHandler OnCustomCommandEvent;
        #endregion
        #region Controller
        /// <summary>
        /// The new grid is in no window and has not been laid out, so its ActualHeight is 0 and,
        /// with margin 0, the open animation targets a height of 0.
        /// </summary>
        public TSlidingPanel() : this(new Grid(), null, "", 0, 0, 1, 1, 0) { }
        public TSlidingPanel(Grid grdLayoutRoot, UIElement Element, string Title, int Col = 0, int Row = 0, int ColSpan = 1, int RowSpan = 1, int Margin = 0)
        {
            Display(grdLayoutRoot, Element, Title, Col, Row, ColSpan, RowSpan, Margin);
        }

        #endregion
        #region Display
        /// <summary>
        /// Each call builds a new border and adds it to grdLayoutRoot. The close animation later
        /// removes that border.
        /// </summary>
        public void Display(Grid grdLayoutRoot, UIElement Element, string Title, int Col = 0, int Row = 0, int ColSpan = 1, int RowSpan = 1, int Margin = 0)
        {
            #region Member variables

            m_Col = Col;
            m_Row = Row;
            m_ColSpan = ColSpan;
            m_RowSpan = RowSpan;
            m_MainControl = Element;
            m_Margin = Margin;    
            #endregion 
            #region Main Panel
            m_borderMain = new Border();
            m_borderMain.CornerRadius = new CornerRadius(10);
            m_borderMain.Background = Brushes.White;
            m_borderMain.BorderBrush = Brushes.Gray;
            m_borderMain.BorderThickness = new Thickness(1);
            m_borderMain.Margin = new Thickness(m_Margin);
            m_borderMain.Padding = new Thickness(10);
            // Bottom alignment makes the panel grow upward from the bottom of its cells as its
            // Height animates.
            m_borderMain.VerticalAlignment = VerticalAlignment.Bottom;
            m_borderMain.Effect = new DropShadowEffect()
            {
                Opacity = .5,
                ShadowDepth = 3.0,
                BlurRadius = 10
            };
            m_borderMain.MouseLeave -= new System.Windows.Input.MouseEventHandler(OnMouseLeave);
            m_borderMain.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);
            #endregion
            #region Panel Title and Grid

            var grdMainControl = new Grid();
            grdMainControl.Background = Brushes.White;
            grdMainControl.ShowGridLines = false;
            grdMainControl.Opacity = 1;
            grdMainControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            // Row 0 is a fixed 25-pixel strip shared by the title and the close button; row 1
            // takes the rest for the caller's element.
            grdMainControl.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(25)
            });
            grdMainControl.RowDefinitions.Add(new RowDefinition());
            grdMainControl.ColumnDefinitions.Add(new ColumnDefinition());

            var lblPanelTitle = new TextBlock()
            {
                FontWeight = FontWeights.Bold,
                FontSize = 14,
                Text = Title,
            };
            grdMainControl.Children.Add(lblPanelTitle);
            Grid.SetRow(lblPanelTitle, 0);
            Grid.SetColumn(lblPanelTitle, 0);
            #endregion
            #region Close Button

            System.Windows.Shapes.Path closeBtnPath = new System.Windows.Shapes.Path();
            closeBtnPath.Stroke = Brushes.Gray;
            closeBtnPath.Fill = Brushes.MediumSlateBlue;
            closeBtnPath.StrokeThickness = 3;
            closeBtnPath.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            closeBtnPath.VerticalAlignment = VerticalAlignment.Center;
            GeometryGroup geoGroup = new GeometryGroup();
            // The two unit lines cross corner to corner, and with Stretch.Fill the 12 by 12 path
            // draws them as an X.
            LineGeometry line1 = new LineGeometry();
            LineGeometry line2 = new LineGeometry();
            line1.StartPoint = new System.Windows.Point(0, 0);
            line1.EndPoint = new System.Windows.Point(1, 1);
            line2.StartPoint = new System.Windows.Point(0, 1);
            line2.EndPoint = new System.Windows.Point(1, 0);
            geoGroup.Children.Add(line1);
            geoGroup.Children.Add(line2);
            closeBtnPath.Data = geoGroup;
            closeBtnPath.Width = 12;
            closeBtnPath.Height = 12;
            closeBtnPath.Stretch = System.Windows.Media.Stretch.Fill;
            closeBtnPath.VerticalAlignment = VerticalAlignment.Center;
            closeBtnPath.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            btnCloseX = new Button();
            btnCloseX.Content = closeBtnPath;
            btnCloseX.Width = 20;
            btnCloseX.Height = 20;
            btnCloseX.BorderThickness = new System.Windows.Thickness(0);
            btnCloseX.Background = Brushes.Transparent;
            btnCloseX.Style = null;
            // Right and top alignment keep the button in the corner of the same cell that holds
            // the title.
            btnCloseX.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            btnCloseX.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            btnCloseX.Click += new RoutedEventHandler(btnCloseX_Click);
            grdMainControl.Children.Add(btnCloseX);
            Grid.SetRow(btnCloseX, 0);
            Grid.SetColumn(btnCloseX, 0);
            #endregion

            // A WPF element can have only one parent, so Element must not already sit in another
            // panel when it is added here.
            if (Element != null)
            {
                grdMainControl.Children.Add(Element);
                Grid.SetRow(Element, 1);
                Grid.SetColumn(Element, 0);
            }
            m_borderMain.Child = grdMainControl;

            m_grdLayoutRoot = grdLayoutRoot;
            m_grdLayoutRoot.Children.Add(m_borderMain);
            Grid.SetRow(m_borderMain, m_Row);
            Grid.SetColumn(m_borderMain, m_Col);

            Grid.SetColumnSpan(m_borderMain, m_ColSpan);
            Grid.SetRowSpan(m_borderMain, m_RowSpan);
            OpenPanel();
        }

        #endregion

        #region OnMouseLeave
        public void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        #endregion

        #region OpenPanel
        /// <summary>
        /// Animates the border's Height from 0 over 300 ms with a quartic ease-out and marks the
        /// panel open. The target is the sum, over the spanned rows that exist, of each row's
        /// ActualHeight minus twice the margin. For example, Row 1 and RowSpan 2 with rows of 100
        /// and 200 and Margin 5 give (100 - 10) + (200 - 10) = 280. A host with no row definitions
        /// uses its own ActualHeight minus twice the margin.
        /// </summary>
        public void OpenPanel()
        {
            if (m_grdLayoutRoot != null && m_borderMain != null)
            {
                DoubleAnimation OpenPanelAnimation = new DoubleAnimation();


                OpenPanelAnimation.From = 0;
                if (m_grdLayoutRoot.RowDefinitions.Count > 0)
                {
                    OpenPanelAnimation.To = 0;
                    // The loop stops at the host's last row, so a span reaching past the defined
                    // rows adds nothing for the rows that don't exist.
                    for (int ridx = m_Row; ridx < m_grdLayoutRoot.RowDefinitions.Count && ridx < m_Row + m_RowSpan; ridx++)
                    {
                        OpenPanelAnimation.To += m_grdLayoutRoot.RowDefinitions[ridx].ActualHeight - (m_Margin * 2);
                    }
                }
                else
                {
                    OpenPanelAnimation.To = m_grdLayoutRoot.ActualHeight - (m_Margin * 2);
                }
                OpenPanelAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
                OpenPanelAnimation.EasingFunction = new QuarticEase() { EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut };
                // Grid.HeightProperty is the inherited FrameworkElement.HeightProperty, so this
                // animates the border's Height, and the default fill behavior holds the final
                // value afterwards.
                m_borderMain.BeginAnimation(Grid.HeightProperty, OpenPanelAnimation);

                // IsOpen and OnOpenPanel follow the start of the animation, not its end.
                IsOpen = true;

                if (OnOpenPanel != null)
                {
                    OnOpenPanel(this, new EventArgs());
                }
            }
        }

        #endregion
        #region btnCloseX
        private void btnCloseX_Click(object sender, RoutedEventArgs e)
        {
            m_IsClosing = true;
            try
            {
                if (OnCanClosePanel != null)
                {
                    OnCanClosePanel(this, new EventArgs());
                }
                if (m_CanClose == true)
                {

                    DoubleAnimation CloseXAnimation = new DoubleAnimation();

                    // The start height comes from the button's parent grid and that grid's parent
                    // border, which relies on the button sitting directly in the title grid inside
                    // the border.
                    CloseXAnimation.From = ((Border)((Grid)((Button)sender).Parent).Parent).ActualHeight;
                    CloseXAnimation.To = 0;
                    CloseXAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 100));
                    // HoldEnd keeps the height at 0 until the completion handler removes the
                    // border.
                    CloseXAnimation.FillBehavior = FillBehavior.HoldEnd;
                    CloseXAnimation.Completed += new EventHandler(animationCloseX_Completed);
                    m_borderMain.BeginAnimation(Grid.HeightProperty, CloseXAnimation);
                    // IsOpen turns false and OnClosePanel is raised right away, about 100 ms
                    // before the border is removed.
                    IsOpen = false;

                    if (OnClosePanel != null)
                    {
                        OnClosePanel(this, new EventArgs());
                    }
                }
            }
            finally
            {
                // Reset in finally so IsClosing returns to false even when a subscriber throws.
                m_IsClosing = false;
            }
        }


        /// <summary>
        /// Runs when the 100 ms shrink ends. Removal goes through the border's Parent instead of
        /// the stored host, so it still works after Close has cleared m_grdLayoutRoot.
        /// </summary>
        void animationCloseX_Completed(object sender, EventArgs e)
        {
            // Removes the border from whichever panel currently holds it.
            Panel parent = m_borderMain.Parent as Panel;
            if (parent != null)
            {
                parent.Children.Remove(m_borderMain);
            }
        }

        /// <summary>
        /// Raises a Click routed event on the close button, so this close follows the same veto,
        /// animation and event path as a user click. It does nothing once Close has cleared
        /// btnCloseX.
        /// </summary>
        public void ClosePanel()
        {
            if (btnCloseX != null)
            {
                btnCloseX.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
            }
        }

        /// <summary>
        /// Starts a close only when the panel is open, then drops the references to the button,
        /// host grid and main control. If a subscriber vetoes, the panel stays on screen after this
        /// call.
        /// </summary>
        public void Close()
        {
            if (IsOpen)
            {
                ClosePanel();
            }
            this.btnCloseX = null;
            this.m_grdLayoutRoot = null;
            this.MainControl = null;
        }
        #endregion

        /// <summary>
        /// Lets code holding the panel raise OnCustomCommandEvent to its subscribers, with this
        /// panel as sender.
        /// </summary>
        public void CustomCommandEvent()
        {
            if (OnCustomCommandEvent != null)
            {
                OnCustomCommandEvent(this, new EventArgs());
            }
        }

    }
}
