/*
 * Edits the proxy account, domain and password held in the global configuration. The constructor
 * loads the three values for the view to bind to. ValidateCommand writes them back and saves the
 * configuration only when one of them differs, then closes the window with a true result.
 * CancelCommand closes it with false and writes nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.VALMETOR.Utilities;
using Localized = CALRITRA.Compagnons.VALMETOR.Localization;

using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProxyConnectionViewModel : ClientModel
    {
        #region Fields

        private string title;
        private string description;
        private string proxyAccount;
        private string proxyDomain;
        private string proxyPassword;

        private MetroDialogSettings dialogSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ProxyConnectionViewModel class.
        /// </summary>
        public ProxyConnectionViewModel()
        {
            // Initialize Commands
            ValidateCommand = new DelegateCommand<MetroWindow>(Validate);
            CancelCommand = new DelegateCommand<MetroWindow>((window) => AsyncHelper.CloseWindow(window, false));

            // Initialize the Text Bindings
            this.title = Localized.ProxyConnectionView.Window_Title;
            this.description = Localized.ProxyConnectionView.Description;

            // Initialize the Proxy Authentication Settings
            this.ProxyAccount = Global.Configuration.ProxyAccount;
            // The domain goes straight to the field, so no change notification is raised for it
            // during construction.
            this.proxyDomain = Global.Configuration.ProxyDomain;
            // Assigned after the account because the ProxyAccount setter clears the password; in
            // the other order the loaded password would be wiped.
            this.ProxyPassword = Global.Configuration.ProxyPassword;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the window title.
        /// </summary>
        public string Title
        {
            get => this.title;
            set => this.SetProperty(ref this.title, value);
        }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        public string Description
        {
            get => this.description;
            set => this.SetProperty(ref this.description, value);
        }

        /// <summary>
        /// Gets or sets the account for the proxy authentication.
        /// </summary>
        [Required(
            ErrorMessageResourceType = typeof(Localized.ProxyConnectionView),
            ErrorMessageResourceName = "Error_AccountUndefined")]
        public string ProxyAccount
        {
            get => this.proxyAccount;
            set
            {
                // Any account change, including the one made in the constructor, empties the
                // password, so a password typed for one account is not kept for another.
                this.SetProperty(ref this.proxyAccount, value);
                // [ProxyConnection] Clear the password field at each proxy account change
                this.ProxyPassword = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the domain for the proxy authentication.
        /// </summary>
        public string ProxyDomain
        {
            get => this.proxyDomain;
            set => this.SetProperty(ref this.proxyDomain, value);
        }

        /// <summary>
        /// Gets or sets the password for the proxy authentication.
        /// </summary>
        public string ProxyPassword
        {
            get => this.proxyPassword;
            set => this.SetProperty(ref this.proxyPassword, value);
        }

        public ICommand ValidateCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        private async void Validate(MetroWindow window)
        {
            bool settingsHaveChanged = false;

            // Account and domain compare case-insensitively and the password case-sensitively:
            // changing only the account from "Admin" to "admin" counts as no change and saves
            // nothing, while the same change in the password does.
            if (string.Compare(Global.Configuration.ProxyAccount, this.proxyAccount, true) != 0 ||
                string.Compare(Global.Configuration.ProxyDomain, this.proxyDomain, true) != 0 ||
                string.Compare(Global.Configuration.ProxyPassword, this.proxyPassword, false) != 0)
            {
                // All three values are written together even when only one of them differs.
                Global.Configuration.ProxyAccount = this.proxyAccount;
                Global.Configuration.ProxyDomain = this.proxyDomain;
                Global.Configuration.ProxyPassword = this.proxyPassword;
                settingsHaveChanged = true;
            }

            if (settingsHaveChanged)
            {
                ProgressDialogController controller =
                    await DialogManager.ShowProgressAsync(window,
                                                          Localized.Messages.Progress_PleaseWait,
                                                          Localized.ConfigurationView.Progress_SavingConfiguration,
                                                          false,
                                                          this.dialogSettings)
                                       .ConfigureAwait(false);

                // Persists the whole configuration while the progress dialog is open; the second
                // message is shown just before the dialog closes.
                Global.Configuration.Save();
                controller.SetMessage(Localized.ConfigurationView.Progress_ApplyingConfiguration);
                await controller.CloseAsync();
            }

            // The window closes with a true result whether or not anything was saved.
            AsyncHelper.CloseWindow(window, true);
        }
        #endregion
    }
}
