// Stand-in for Hardcodet.NotifyIcon.Wpf's TaskbarIcon. Hardcodet.NotifyIcon.Wpf is not served by any
// registry here. The stand-in shows the icon in the notification area through WinForms' NotifyIcon,
// opens its WPF ContextMenu on a right click and shows a custom balloon in a popup at the bottom
// right of the work area; closing a balloon raises BalloonClosing on it first, so the balloon can
// play its own fade-out.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Drawing = System.Drawing;
using Forms = System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// An icon in the notification area, declared in XAML, with a context menu and custom balloons.
    /// </summary>
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        #region Dependency properties and events

        /// <summary>The icon shown in the notification area.</summary>
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).SetIcon(e.NewValue as BitmapSource)));

        /// <summary>The text shown when the mouse rests on the icon.</summary>
        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register("ToolTipText", typeof(string), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).SetToolTipText(e.NewValue as string)));

        /// <summary>Raised on a balloon before it is closed; a handler that marks it handled closes the balloon's popup itself.</summary>
        public static readonly RoutedEvent BalloonClosingEvent =
            EventManager.RegisterRoutedEvent("BalloonClosing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        /// <summary>The taskbar icon that shows a balloon, inherited by the balloon's elements.</summary>
        private static readonly DependencyProperty ParentTaskbarIconProperty =
            DependencyProperty.RegisterAttached("ParentTaskbarIcon", typeof(TaskbarIcon), typeof(TaskbarIcon),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region Member declaration

        private readonly Forms.NotifyIcon notifyIcon = new Forms.NotifyIcon();
        private readonly DispatcherTimer balloonCloseTimer = new DispatcherTimer();
        private Popup balloonPopup;
        private bool disposed;

        #endregion

        #region Constructors

        public TaskbarIcon()
        {
            notifyIcon.MouseUp += NotifyIcon_MouseUp;
            balloonCloseTimer.Tick += (sender, e) => CloseBalloon();
            // The icon leaves the notification area when the application shuts down.
            Dispatcher.ShutdownStarted += (sender, e) => Dispose();
        }

        #endregion

        #region Properties

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }

        #endregion

        #region Balloons

        /// <summary>
        /// Shows the element as a balloon, closing the balloon shown before. With a timeout (in
        /// milliseconds) the balloon is closed when it runs out.
        /// </summary>
        public void ShowCustomBalloon(UIElement balloon, PopupAnimation animation, int? timeout)
        {
            CloseBalloon();

            balloon.SetValue(ParentTaskbarIconProperty, this);
            Rect workArea = SystemParameters.WorkArea;
            // Placed at the work area's bottom-right corner; the popup keeps itself on screen.
            balloonPopup = new Popup
            {
                AllowsTransparency = true,
                PopupAnimation = animation,
                Placement = PlacementMode.AbsolutePoint,
                HorizontalOffset = workArea.Right,
                VerticalOffset = workArea.Bottom,
                StaysOpen = true,
                Child = balloon
            };
            balloonPopup.IsOpen = true;

            if (timeout.HasValue)
            {
                balloonCloseTimer.Interval = TimeSpan.FromMilliseconds(timeout.Value);
                balloonCloseTimer.Start();
            }
        }

        /// <summary>
        /// Closes the balloon shown: BalloonClosing is raised on it first, and its popup is closed
        /// here unless a handler marked the event handled.
        /// </summary>
        public void CloseBalloon()
        {
            balloonCloseTimer.Stop();

            Popup popup = balloonPopup;
            if (popup == null)
                return;
            balloonPopup = null;

            var args = new RoutedEventArgs(BalloonClosingEvent, this);
            if (popup.Child != null)
                popup.Child.RaiseEvent(args);
            if (!args.Handled)
            {
                popup.IsOpen = false;
                popup.Child = null;
            }
        }

        /// <summary>
        /// Stops the close timeout, so the balloon shown stays open until it is closed.
        /// </summary>
        public void ResetBalloonCloseTimer()
        {
            balloonCloseTimer.Stop();
        }

        public static void AddBalloonClosingHandler(UIElement element, RoutedEventHandler handler)
        {
            element.AddHandler(BalloonClosingEvent, handler);
        }

        public static void RemoveBalloonClosingHandler(UIElement element, RoutedEventHandler handler)
        {
            element.RemoveHandler(BalloonClosingEvent, handler);
        }

        /// <summary>
        /// The taskbar icon showing the balloon the element belongs to, or null.
        /// </summary>
        public static TaskbarIcon GetParentTaskbarIcon(DependencyObject element)
        {
            return (TaskbarIcon)element.GetValue(ParentTaskbarIconProperty);
        }

        #endregion

        #region Icon and context menu

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == VisibilityProperty)
                UpdateVisible();
            // A context menu without a data context of its own follows the icon's one.
            else if (e.Property == ContextMenuProperty && ContextMenu != null
                     && ContextMenu.ReadLocalValue(DataContextProperty) == DependencyProperty.UnsetValue)
                ContextMenu.SetBinding(DataContextProperty, new Binding("DataContext") { Source = this });
        }

        private void NotifyIcon_MouseUp(object sender, Forms.MouseEventArgs e)
        {
            if (e.Button != Forms.MouseButtons.Right || ContextMenu == null)
                return;

            ContextMenu.Placement = PlacementMode.MousePoint;
            ContextMenu.IsOpen = true;
            // The menu's window is brought to the foreground so that a click elsewhere closes it.
            var source = PresentationSource.FromVisual(ContextMenu) as HwndSource;
            if (source != null)
                SetForegroundWindow(source.Handle);
        }

        private void SetIcon(BitmapSource source)
        {
            Drawing.Icon icon = null;
            if (source != null)
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                using (var stream = new MemoryStream())
                {
                    encoder.Save(stream);
                    stream.Position = 0;
                    using (var bitmap = new Drawing.Bitmap(stream))
                    {
                        IntPtr handle = bitmap.GetHicon();
                        icon = (Drawing.Icon)Drawing.Icon.FromHandle(handle).Clone();
                        DestroyIcon(handle);
                    }
                }
            }

            Drawing.Icon old = notifyIcon.Icon;
            notifyIcon.Icon = icon;
            if (old != null)
                old.Dispose();
            UpdateVisible();
        }

        private void SetToolTipText(string text)
        {
            // The notification area takes at most 63 characters.
            notifyIcon.Text = text != null && text.Length > 63 ? text.Substring(0, 63) : text;
        }

        private void UpdateVisible()
        {
            if (!disposed)
                notifyIcon.Visible = notifyIcon.Icon != null && Visibility == Visibility.Visible;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Closes the balloon and removes the icon from the notification area.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
                return;
            CloseBalloon();
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
            disposed = true;
        }

        #endregion

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
