/*
 * Shows a bordered message with an optional title and hides it on a timer, the close button, or
 * after mouse movement when AutoHideOnMouseMove is set. SetTextMessage fills the text, picks a
 * border color from the icon, shows the control and restarts the hide timer; HideNotification
 * stops that timer and collapses the control. Setting Text or Message calls SetTextMessage with
 * its defaults, clearing the title and setting a 4-second duration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using ezFIT.Properties;

namespace ezFIT.Tools.Controls
{
    public partial class ucUserNotificationArea : UserControl
    {
        private string _Message = "";
        public string Text
        {
            get { return _Message; }
            set
            {
                _Message = value;
                this.SetTextMessage(_Message);
            }
        }
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
                this.SetTextMessage(_Message);
            }
        }

        string _Title = "";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        double _MessageTimeSpanInSeconds = 10;
        public double MessageTimeSpanInSeconds
        {
            get { return _MessageTimeSpanInSeconds; }
            set { _MessageTimeSpanInSeconds = value; }
        }

        private MessageBoxImage _MessageBoxImage = MessageBoxImage.None;
        public MessageBoxImage MessageBoxImage
        {
            get { return _MessageBoxImage; }
            set { _MessageBoxImage = value; }
        }

        public bool AutoHideOnMouseMove { get; set; }

        /// <summary>
        /// _Timer hides after the message's duration, _DelayTimer after mouse movement; both are
        /// created once and reused.
        /// </summary>
        DispatcherTimer _Timer = new DispatcherTimer();
        DispatcherTimer _DelayTimer = new DispatcherTimer();

        public ucUserNotificationArea()
        {
            InitializeComponent();
        }

        public void SetTextMessage(string aMessage, string aTitle = "", MessageBoxImage aMessageBoxImage = MessageBoxImage.None, double aTimeSpanInSeconds = 4)
        {
            txtMessage.Text = aMessage;
            txtTitle.Text = aTitle;
            this.MessageTimeSpanInSeconds = aTimeSpanInSeconds;
            this.MessageBoxImage = aMessageBoxImage;

            // Whitespace-only titles count as empty, so "  " collapses the title block instead of
            // leaving a blank row.
            if(aTitle.Trim() == String.Empty)
            {
                txtTitle.Visibility = Visibility.Collapsed;
            }
            else
            {
                txtTitle.Visibility = Visibility.Visible;
            }

            this.SetBorderColor();

            this.Visibility = Visibility.Visible;

            // Stopping first makes a new message restart the countdown; with zero or negative
            // seconds the timer stays stopped and the message remains until closed.
            _Timer.Stop();
            if (aTimeSpanInSeconds > 0)
            {
                this.ActivateTimer();
            }

        }

        private void SetBorderColor()
        {
            // Question and Exclamation give yellow, Hand crimson, everything else light gray; enum
            // members sharing a value, such as Error with Hand, map the same way.
            switch (this.MessageBoxImage)
            {
                case MessageBoxImage.Question:
                case MessageBoxImage.Exclamation:
                    brdUserNotificationArea.BorderBrush = Brushes.Yellow;
                    break;
                case MessageBoxImage.Hand:
                    brdUserNotificationArea.BorderBrush = Brushes.Crimson;
                    break;
                case MessageBoxImage.None:
                case MessageBoxImage.Asterisk:
                default:
                    brdUserNotificationArea.BorderBrush = Brushes.LightGray;
                    break;

            }
        }

        private void ActivateTimer()
        {
            _Timer.Interval = TimeSpan.FromSeconds(this._MessageTimeSpanInSeconds);
            // Removing before adding keeps one tick handler however often this runs; otherwise
            // each message would add another call to timer_Tick.
            _Timer.Tick -= new EventHandler(timer_Tick);
            _Timer.Tick += new EventHandler(timer_Tick);
            _Timer.Start();
        }

        /// <summary>
        /// The timer repeats, but HideNotification stops it, so each activation hides once.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            this.HideNotification();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.HideNotification();
        }

        public void HideNotification()
        {
            _Timer.Stop();
            this.Visibility = Visibility.Collapsed;
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if(AutoHideOnMouseMove == true)
            {
                // Hides about a second after the mouse moves over the area, not at once.
                ActivateDelay(1);  
            }
        }

        private void ActivateDelay(double aDelayInSeconds = 1)
        {
            _DelayTimer.Interval = TimeSpan.FromSeconds(aDelayInSeconds);
            _DelayTimer.Tick -= new EventHandler(DelayTimer_Tick);
            _DelayTimer.Tick += new EventHandler(DelayTimer_Tick);
            _DelayTimer.Start();
        }

        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            // Stopped here because the delay timer would otherwise keep ticking on its interval
            // after the area is hidden.
            _DelayTimer.Stop();
            this.HideNotification();
        }


    }
}
