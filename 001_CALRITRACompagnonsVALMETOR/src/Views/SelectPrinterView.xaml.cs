using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALRITRA.Compagnons.VALMETOR.Views
{
    /// <summary>
    /// Logique d'interaction pour SelectPrinterView.xaml
    /// </summary>
    [Export("PrintProcessingSelectPrinterMessage", typeof(System.Windows.Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SelectPrinterView : MetroWindow
    {
        /// <summary>
        /// Exported as "PrintProcessingSelectPrinterMessage" and non-shared, so each print job gets
        /// a new dialog; the caller supplies its DataContext.
        /// </summary>
        public SelectPrinterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button's command runs as well; these only close the dialog with its result.
        /// </summary>
        private void ValidateButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
