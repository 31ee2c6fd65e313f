/*
 * Main window that, once loaded, subscribes to three interaction requests on the view model and
 * then runs its initialize command. An error request shows a modal message box. The
 * end-of-initialization request hides the window. A printing-processed request shows a custom tray
 * balloon for five seconds. Each handler then invokes the request's callback if one is given.
 */
using CALRITRA.Compagnons.Framework.Interaction;
using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace CALRITRA.Compagnons.VALMETOR.Views
{
    [Export]
    public partial class Shell : MetroWindow
    {
        public Shell()
        {
            InitializeComponent();
        }

        [Import]
        public ShellViewModel ViewModel
        {
            set { DataContext = value; }
        }

        /// <summary>
        /// Once the window is shown, it reacts to the view model's interaction requests and starts
        /// the initialization.
        /// </summary>
        private void Shell_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached before InitializeCommand runs, so requests raised during
            // initialization already have a listener.
            ShellViewModel viewModel = (ShellViewModel)DataContext;
            viewModel.ErrorInteractionRequest.Raised += ErrorInteractionRequest_Raised;
            viewModel.InitializationEndedInteractionRequest.Raised += InitializationEndedInteractionRequest_Raised;
            viewModel.PrintingProcessedNotificationRequest.Raised += PrintingProcessedNotificationRequest_Raised;

            viewModel.InitializeCommand.Execute(null);
        }

        private void ErrorInteractionRequest_Raised(object sender, InteractionRequestedEventArgs e)
        {
            // The box is modal, so the callback runs only after the user dismisses it.
            MessageBox.Show(e.Context.Content as string, e.Context.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            e.Callback?.Invoke();
        }

        /// <summary>
        /// Hidden rather than closed: the window holds the tray icon and is the application's main
        /// window.
        /// </summary>
        private void InitializationEndedInteractionRequest_Raised(object sender, InteractionRequestedEventArgs e)
        {
            Hide();
            e.Callback?.Invoke();
        }

        private void PrintingProcessedNotificationRequest_Raised(object sender, InteractionRequestedEventArgs e)
        {
            // The request context becomes the balloon's DataContext; 5000 is the display time in
            // milliseconds.
            TrayIcon.ShowCustomBalloon(new PrintingProcessedNotificationView() { DataContext = e.Context }, PopupAnimation.Slide, 5000);
            e.Callback?.Invoke();
        }
    }
}
