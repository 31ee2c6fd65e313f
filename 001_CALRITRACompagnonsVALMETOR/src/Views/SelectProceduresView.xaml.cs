using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALRITRA.Compagnons.VALMETOR.Views
{
    /// <summary>
    /// Logique d'interaction pour SelectProceduresView.xaml
    /// </summary>
    [Export("PrintProcessingSelectProceduresMessage", typeof(System.Windows.Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SelectProceduresView : MetroWindow
    {
        /// <summary>
        /// Exported as "PrintProcessingSelectProceduresMessage" and non-shared; no view model is
        /// imported, so the caller binds it.
        /// </summary>
        public SelectProceduresView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validate keeps the choices made in the grid, cancel's command untargets them; both
        /// close the dialog with its result.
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
