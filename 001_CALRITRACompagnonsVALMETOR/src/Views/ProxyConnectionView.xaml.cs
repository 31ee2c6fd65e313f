/*
 * Proxy connection window, created anew for each import and bound to the imported view model. A
 * password box and a text box are kept in sync in both directions.
 */
using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALRITRA.Compagnons.VALMETOR.Views
{

    [Export("ProxyConnection", typeof(Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ProxyConnectionView : MetroWindow
    {
        public ProxyConnectionView()
        {
            InitializeComponent();
        }

        [Import]
        public ProxyConnectionViewModel ViewModel
        {
            set { DataContext = value; }
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordText.Text = ((PasswordBox)sender).Password;
        }

        private void PasswordText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Comparing first stops the echo: text set from PasswordChanged already equals
            // Password, so nothing is written back.
            if (PasswordBox.Password != ((TextBox)sender).Text)
                PasswordBox.Password = ((TextBox)sender).Text;
        }
    }
}
