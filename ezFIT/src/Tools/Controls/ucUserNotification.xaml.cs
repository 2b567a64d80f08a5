/*
 * Lets a control pass notification requests up the element tree without showing them itself.
 * SendUserNotification stores message, title, duration and alignment in fields, then raises a
 * bubbling routed event whose args carry those values plus an icon; ClearUserNotification raises a
 * second bubbling event with no payload. An ancestor handling these events does the display; the
 * control's own text block only shows or collapses with IsNotificationAreaVisible.
 */
using System.Windows;
using System.Windows.Controls;

namespace ezFIT.Tools.Controls
{
    public partial class ucUserNotification : UserControl
    {
        /// <summary>
        /// Registered as the notification event's handler type, so subscribers receive
        /// UserNotificationRoutedEventArgs already typed.
        /// </summary>
        public delegate void UserNotificationRoutedEventHandler(object sender, UserNotificationRoutedEventArgs e);

        /// <summary>
        /// Bubbling means a handler on any ancestor, such as the window, receives notifications
        /// from every such control beneath it.
        /// </summary>
        public static readonly RoutedEvent OnUserNotificationRoutedEvent = EventManager.RegisterRoutedEvent("OnUserNotificationRoutedEvent", RoutingStrategy.Bubble, typeof(UserNotificationRoutedEventHandler), typeof(ucUserNotification));
        public event UserNotificationRoutedEventHandler OnUserNotification
        {
            add { AddHandler(OnUserNotificationRoutedEvent, value); }
            remove { RemoveHandler(OnUserNotificationRoutedEvent, value); }
        }
        /// <summary>
        /// Private, so the event is raised only through SendUserNotification, which always passes
        /// every argument; these defaults therefore never take effect.
        /// </summary>
        private void RaiseOnUserNotificationRoutedEvent(string aMessage, string aTitle = "", MessageBoxImage aMessageBoxImage = MessageBoxImage.None, double aTimeSpanInSeconds = 5, VerticalAlignment aVerticalAlignmentRequested = VerticalAlignment.Center)
        {
            UserNotificationRoutedEventArgs args = new UserNotificationRoutedEventArgs(OnUserNotificationRoutedEvent, aMessage, aTitle, aMessageBoxImage, aTimeSpanInSeconds, aVerticalAlignmentRequested);            
            RaiseEvent(args);
        }
        
        /// <summary>
        /// Carries plain RoutedEventArgs, so handlers tell a clear request apart only by which
        /// event fired.
        /// </summary>
        public static readonly RoutedEvent OnUserNotificationClearRoutedEvent = EventManager.RegisterRoutedEvent("OnUserNotificationClearRoutedEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucUserNotification));
        public event RoutedEventHandler OnUserNotificationClear
        {
            add { AddHandler(OnUserNotificationClearRoutedEvent, value); }
            remove { RemoveHandler(OnUserNotificationClearRoutedEvent, value); }
        }
        private void RaiseOnUserNotificationClearRoutedEvent()
        {
            RoutedEventArgs args = new RoutedEventArgs(OnUserNotificationClearRoutedEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// Written by SendUserNotification before raising; setting Message or Title directly raises
        /// no event.
        /// </summary>
        string _Message = "";
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        string _Title = "";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        

        /// <summary>
        /// Starts at 4, while a send with the default duration stores 5.
        /// </summary>
        double _TimeSpanInSeconds = 4;
        public double TimeSpanInSeconds
        {
            get { return _TimeSpanInSeconds; }
            set { _TimeSpanInSeconds = value; }
        }

        private VerticalAlignment _VerticalAlignmentRequested = VerticalAlignment.Center;
        public VerticalAlignment VerticalAlignmentRequested
        {
            get { return _VerticalAlignmentRequested;  }
            set { _VerticalAlignmentRequested = value; }
        }

        /// <summary>
        /// Defaults to false, so the text block stays collapsed until a caller sets this to true.
        /// </summary>
        private bool _IsNotificationAreaVisible;
        public bool IsNotificationAreaVisible
        {
            get { return _IsNotificationAreaVisible; }
            set { _IsNotificationAreaVisible = value; RefreshUserNotificationVisibility(); }
        }

        public ucUserNotification()
        {
            InitializeComponent();
            // Runs before any caller or XAML attribute can set IsNotificationAreaVisible, so the
            // text block starts collapsed; setting the property later refreshes it.
            RefreshUserNotificationVisibility();
        }

        /// <summary>
        /// Uses Collapsed rather than Hidden, so a hidden text block takes no layout space.
        /// </summary>
        private void RefreshUserNotificationVisibility()
        {
            if (IsNotificationAreaVisible == true)
            {
                txtUserNotification.Visibility = Visibility.Visible;
            }
            else
            {
                txtUserNotification.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Fields are written before the event is raised, so a handler reading the sender's
        /// properties sees this request's values; the icon is kept only in the event args.
        /// </summary>
        public void SendUserNotification(string aMessage, string aTitle, MessageBoxImage aMessageBoxImage = MessageBoxImage.None, double aTimeSpanInSeconds = 5, VerticalAlignment aVerticalAlignment = VerticalAlignment.Center)
        {            
            _Message = aMessage;
            _Title = aTitle;
            _TimeSpanInSeconds = aTimeSpanInSeconds;
            _VerticalAlignmentRequested = aVerticalAlignment;
            RaiseOnUserNotificationRoutedEvent(aMessage, aTitle, aMessageBoxImage, aTimeSpanInSeconds, aVerticalAlignment);
        }

        /// <summary>
        /// Only raises the clear event; Message, Title and the other stored values keep the last
        /// request.
        /// </summary>
        public void ClearUserNotification()
        {
            RaiseOnUserNotificationClearRoutedEvent();
        }
    }

    /// <summary>
    /// Every value is set once in the constructor and exposed read-only, so handlers cannot alter a
    /// notification as it bubbles.
    /// </summary>
    public class UserNotificationRoutedEventArgs : RoutedEventArgs
    {
        private readonly string _Message;
        public string Message
        {
            get { return _Message; }
        }


        private readonly string _Title;
        public string Title
        {
            get { return _Title; }
        }

        private readonly MessageBoxImage _MessageBoxImage;
        public MessageBoxImage MessageBoxImage
        {
            get { return _MessageBoxImage; }
        }

        private readonly double _TimeSpanInSeconds = 5;
        public double TimeSpanInSeconds
        {
            get { return _TimeSpanInSeconds; }
        }

        private readonly VerticalAlignment _VerticalAlignmentRequested = VerticalAlignment.Center;
        public VerticalAlignment VerticalAlignmentRequested
        {
            get { return _VerticalAlignmentRequested; }
        }

        /// <summary>
        /// Passing aRoutedEvent to the base binds the args to that event; the defaults match those
        /// of RaiseOnUserNotificationRoutedEvent.
        /// </summary>
        public UserNotificationRoutedEventArgs(RoutedEvent aRoutedEvent, string aMessage, string aTitle = "", MessageBoxImage aMessageBoxImage = MessageBoxImage.None, double aTimeSpanInSeconds = 5, VerticalAlignment aVerticalAlignmentRequested = VerticalAlignment.Center)
            : base(aRoutedEvent)
        {
            _Message = aMessage;
            _Title = aTitle;
            _MessageBoxImage = aMessageBoxImage;
            _TimeSpanInSeconds = aTimeSpanInSeconds;
            _VerticalAlignmentRequested = aVerticalAlignmentRequested;
        }
    }
}
