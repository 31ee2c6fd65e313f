using Hardcodet.Wpf.TaskbarNotification;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace CALRITRA.Compagnons.VALMETOR.Views
{

    #region Template part names
    // Declares the parts the default template is expected to provide; OnApplyTemplate tolerates
    // either being absent.
    [TemplatePart(Name = PART_Border, Type = typeof(Border)),
     TemplatePart(Name = PART_CloseButton, Type = typeof(Button))]
    #endregion
    public class NotificationBalloon : UserControl
    {
        #region Template part names
        private const string PART_Border = "PART_Border"; //name of the popup's border element in default template
        private const string PART_CloseButton = "PART_CloseButton"; //name of the popup's close button in default template
        #endregion

        #region Member declaration
        /// <summary>
        /// Set once the taskbar asks the balloon to close, so hovering during the fade-out no
        /// longer resets the close timer.
        /// </summary>
        private bool isClosing = false;

        private Button closeButton;
        private Storyboard fadeOutStoryboard;
        #endregion

        #region Constructors
        /// <summary>
        /// A static constructor to set the default style key.
        /// </summary>
        static NotificationBalloon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationBalloon),
                new FrameworkPropertyMetadata(typeof(NotificationBalloon)));
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public NotificationBalloon()
        {
            // Registers with the parent TaskbarIcon so the balloon can play its fade-out before it
            // is hidden.
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);
            MouseEnter += NotificationBalloon_MouseEnter;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Overriden, required to hook up balloon template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The close button and the fade-out are only looked up when the border part exists; a
            // template without it gets neither.
            Border border = GetTemplateChild(PART_Border) as Border;
            if (border != null)
            {
                closeButton = GetTemplateChild(PART_CloseButton) as Button;
                if (closeButton != null)
                    closeButton.Click += CloseButton_Click;

                // The storyboard is searched for from the border, so "FadeOut" must be a resource
                // the border can reach.
                fadeOutStoryboard = border.TryFindResource("FadeOut") as Storyboard;
                if (fadeOutStoryboard != null)
                    fadeOutStoryboard.Completed += OnFadeOutCompleted;
            }
        }
        #endregion

        #region Events handler
        /// <summary>
        /// This method is called when the parent taskbar signals that the balloon should be closed.
        /// Typically, this happens when other balloons are shown, or the taskbar icon is hidden.
        /// The method plays the fadeout and closes the popup when the animation has completed.
        /// </summary>
        private void OnBalloonClosing(object sender, RoutedEventArgs e)
        {
            //mark as closing to avoid redundant calls
            isClosing = true;

            //Remove this handler and run it manually. This is primarily triggered
            //to avoid an ongoing deferred call trying to access the taskbar.
            TaskbarIcon.RemoveBalloonClosingHandler(this, OnBalloonClosing);

            // Detaches the hover and click handlers so a balloon that is closing cannot restart
            // its timer or ask for a second close.
            this.MouseEnter -= NotificationBalloon_MouseEnter;
            if (closeButton != null)
                closeButton.Click -= CloseButton_Click;

            //play the fadeout if we have one, otherwise do nothing. We still
            //need to set HandledEventsToo to true if we want to hide the popup, otherwise
            //it's up to the caller
            if (fadeOutStoryboard != null)
            {
                // Marking the event handled stops the taskbar from hiding the popup at once;
                // OnFadeOutCompleted closes it instead. With no storyboard the taskbar's default
                // close goes ahead.
                e.Handled = true;
                fadeOutStoryboard.Begin();
            }
        }

        private void NotificationBalloon_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isClosing) return; //prevent this method from being called twice

            // once the balloon is being hovered, we have to make sure it doesn't
            // disappear (isClosing is used to not reset the timeout if fadeout
            // is playing).
            TaskbarIcon tbi = TaskbarIcon.GetParentTaskbarIcon(this);
            // This assumes the balloon is hosted by a TaskbarIcon; GetParentTaskbarIcon has to
            // return one.
            tbi.ResetBalloonCloseTimer();
        }

        /// <summary>
        /// Closes the popup once the fadeout animation completed.
        /// The animation was started in OnBallonClosing().
        /// </summary>
        private void OnFadeOutCompleted(object sender, EventArgs e)
        {
            // The balloon is expected to be the direct child of the Popup; any other parent is
            // left open.
            Popup pp = Parent as Popup;
            if (pp != null)
                pp.IsOpen = false;

            // Unhooks after the first completion so a later replay does not close the popup again.
            if (fadeOutStoryboard != null)
                fadeOutStoryboard.Completed -= OnFadeOutCompleted;
        }

        /// <summary>
        /// Bubbles the close event from the balloon.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing goes through the taskbar so that OnBalloonClosing and the fade-out still
            // run.
            TaskbarIcon tb = TaskbarIcon.GetParentTaskbarIcon(this);
            tb.CloseBalloon();
        }
        #endregion
    }
}
