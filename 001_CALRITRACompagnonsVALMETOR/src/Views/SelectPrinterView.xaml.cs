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
    }
}
