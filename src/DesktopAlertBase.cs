/*
 * Shows a borderless, topmost alert window in the bottom-right corner of the screen work area. The
 * window fades in, stays for a set time, then fades out and closes. Loading starts the fade-in,
 * and the end of the fade-in starts the display timer. A timer tick or a click on the template's
 * close button starts the fade-out, and the window closes when the fade-out completes.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace DesktopAlert
{
    public abstract class DesktopAlertBase : Window
    {
        DoubleAnimation _fadeInAnimation;
        DoubleAnimation _fadeOutAnimation;
        DispatcherTimer _activeTimer;

        static DesktopAlertBase()
        {
            // Keys default style lookup to this type, so a theme style targeting DesktopAlertBase
            // supplies the template that OnApplyTemplate searches.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DesktopAlertBase),
                    new FrameworkPropertyMetadata(typeof(DesktopAlertBase)));
        }

        /// <summary>
        /// Duration in seconds of how long the alert should be on the screen
        /// </summary>
        int TimeOnScreenInSec = 10;

        public DesktopAlertBase()
        {
            this.Visibility = Visibility.Visible;
            this.Width = 350;
            this.Height = 75;
            this.ShowInTaskbar = false;
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            this.Topmost = true;
            // WPF accepts transparency only with WindowStyle.None, which is set above, and only
            // before the window is shown.
            this.AllowsTransparency = true;

            //Default look
            this.Opacity = 0.8;
            this.BorderThickness = new Thickness(1);
            this.BorderBrush = Brushes.Black;
            this.Background = Brushes.White;

            _fadeInAnimation = new DoubleAnimation();
            _fadeInAnimation.From = 0;
            _fadeInAnimation.To = 0.8;
            _fadeInAnimation.Duration = new Duration(TimeSpan.Parse("0:0:1.5"));

            _fadeOutAnimation = new DoubleAnimation();
            // With no From value, the fade-out starts at the window's current opacity, even
            // partway through the fade-in.
            _fadeOutAnimation.To = 0;
            _fadeOutAnimation.Duration = new Duration(TimeSpan.Parse("0:0:1.5"));

            _activeTimer = new DispatcherTimer();
            // The field initializer has already run, so the interval is 10 seconds.
            _activeTimer.Interval = new TimeSpan(0, 0, TimeOnScreenInSec);
            _activeTimer.Tick += new EventHandler(_activeTimer_Tick);

            this.Loaded += new RoutedEventHandler(DesktopAlertBase_Loaded);
            _fadeInAnimation.Completed += new EventHandler(_fadeInAnimation_Completed);
           
        }

        protected virtual void _activeTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer so the tick fires only once for each display.
            _activeTimer.Stop();
            FadeOut();
        }

        public override void OnApplyTemplate()
        {
            // If the template has no ButtonBase named PART_CloseButton, the alert closes only
            // through the timer.
            ButtonBase closeButton = this.Template.FindName("PART_CloseButton", this) as ButtonBase;
            if (closeButton != null)
            {
                closeButton.Click += new RoutedEventHandler(closeButton_Click);
            }
        }

        protected virtual void DesktopAlertBase_Loaded(object sender, RoutedEventArgs e)
        {
            Rect workingArea = SystemParameters.WorkArea;
            // With a work-area right edge of 1920, width 350 and border 1, Left is 1569.
            this.Left = workingArea.Right - this.Width - this.BorderThickness.Right;
            this.Top = workingArea.Bottom - this.Height - this.BorderThickness.Bottom;

            this.BeginAnimation(Window.OpacityProperty, _fadeInAnimation);

        }
        
        protected void _fadeInAnimation_Completed(object sender, EventArgs e)
        {
            _activeTimer.Start();
        }

        private void FadeOut()
        {
            // Closing here lets the fade-out finish before the window disappears.
            _fadeOutAnimation.Completed += new EventHandler((sender, e) => { this.Close(); });
            this.BeginAnimation(Window.OpacityProperty, _fadeOutAnimation, HandoffBehavior.SnapshotAndReplace);

        }

        public void closeButton_Click(object sender, RoutedEventArgs e)
        {
            if(_activeTimer != null)
            {
                // Keeps a later tick from starting a second fade-out.
                _activeTimer.Stop();
            }
            FadeOut();
        }
    }
}
