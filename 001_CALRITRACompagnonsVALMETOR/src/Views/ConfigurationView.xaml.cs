/*
 * Configuration window, created anew for each import and bound to the imported view model. Each of
 * five passwords has a PasswordBox paired with a TextBox. Their handlers copy the value in both
 * directions, so either control can be edited and the other follows. The TextBox side writes back
 * only when the values differ, which keeps the two change events from re-triggering each other.
 */
using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALRITRA.Compagnons.VALMETOR.Views
{

    [Export("Configuration", typeof(Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConfigurationView : MetroWindow
    {
        public ConfigurationView()
        {
            InitializeComponent();
        }

        [Import]
        public ConfigurationViewModel ViewModel
        {
            set { DataContext = value; }
        }

        /// <summary>
        /// Setting the text raises TextChanged, whose handler finds the values equal and stops
        /// there.
        /// </summary>
        private void SecurityContextPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            SecurityContextPasswordText.Text = ((PasswordBox)sender).Password;
        }

        private void SecurityContextPasswordText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Example: typing "a" in the box sets the text to "a", and this check then sees "a"
            // equal to "a" and skips. Without it, each text change would set Password again and
            // raise another PasswordChanged.
            if (SecurityContextPasswordBox.Password != ((TextBox)sender).Text)
                SecurityContextPasswordBox.Password = ((TextBox)sender).Text;
        }

        /// <summary>
        /// Same two-way pairing, for the Maileva password.
        /// </summary>
        private void MailevaPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            MailevaPasswordText.Text = ((PasswordBox)sender).Password;
        }

        private void MailevaPasswordText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MailevaPasswordBox.Password != ((TextBox)sender).Text)
                MailevaPasswordBox.Password = ((TextBox)sender).Text;
        }

        /// <summary>
        /// Second Maileva password pair, kept in sync the same way.
        /// </summary>
        private void MailevaPasswordBox2_PasswordChanged(object sender, RoutedEventArgs e)
        {
            MailevaPasswordText2.Text = ((PasswordBox)sender).Password;
        }

        private void MailevaPasswordText2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MailevaPasswordBox2.Password != ((TextBox)sender).Text)
                MailevaPasswordBox2.Password = ((TextBox)sender).Text;
        }

        /// <summary>
        /// FTP server password pair.
        /// </summary>
        private void MailevaFTPServerPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            MailevaFTPServerPasswordText.Text = ((PasswordBox)sender).Password;
        }

        private void MailevaFTPServerPasswordText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MailevaFTPServerPasswordBox.Password != ((TextBox)sender).Text)
                MailevaFTPServerPasswordBox.Password = ((TextBox)sender).Text;
        }

        /// <summary>
        /// FTP proxy password pair, using the same pattern as the others.
        /// </summary>
        private void MailevaFTPServerProxyPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            MailevaFTPServerProxyPasswordText.Text = ((PasswordBox)sender).Password;
        }

        private void MailevaFTPServerProxyPasswordText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MailevaFTPServerProxyPasswordBox.Password != ((TextBox)sender).Text)
                MailevaFTPServerProxyPasswordBox.Password = ((TextBox)sender).Text;
        }
    }
}
