using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALRITRA.Compagnons.VALMETOR.Views
{
    /// <summary>
    /// Logique d'interaction pour ExceptionView.xaml
    /// </summary>
    [Export("PrintProcessingExceptionMessage", typeof(System.Windows.Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ExceptionView : MetroWindow
    {
        /// <summary>
        /// Exported as "PrintProcessingExceptionMessage" and created anew on every request; it
        /// imports no view model, so whoever opens it must set its DataContext.
        /// </summary>
        public ExceptionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Retry, Ignore and Abort each carry their result in Tag: it becomes the message's Result
        /// and the dialog closes.
        /// </summary>
        private void ResultButton_Click(object sender, RoutedEventArgs e)
        {
            ((PrintProcessingExceptionMessage)((ExceptionViewModel)DataContext).Message).Result = (PrintProcessingExceptionMessage.ExceptionResult)((Button)sender).Tag;
            DialogResult = true;
        }
    }
}
