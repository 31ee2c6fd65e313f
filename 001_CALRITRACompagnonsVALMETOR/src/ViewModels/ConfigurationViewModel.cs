/*
 * Edits a working copy of the settings in Global.Configuration for a configuration window. The
 * constructor copies each stored value into a private field, and bound properties let the user
 * change those values while recomputing validation messages through SetPropertyError. Command
 * handlers probe the server service endpoint, the security account and the FTP server. Several
 * setters trigger others: the host rebuilds the URI, each sender line reruns a shared address
 * check, and both password fields rerun the user check. The constructor therefore writes some
 * values straight into fields to avoid those chains. Validate writes back only the groups that
 * differ, saves them and passes them to the logging and print processing services, while Cancel
 * closes the window with a false result and copies nothing back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.Framework.Interaction;
using CALRITRA.Compagnons.Framework.Security;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models.IO;
using CALRITRA.Compagnons.VALMETOR.ProceduresTraitement;
using CALRITRA.Compagnons.VALMETOR.ServerService;
using CALRITRA.Compagnons.VALMETOR.Utilities;
using FejesJoco.Library.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    /// <summary>
    /// With a non-shared creation policy, each import gets a new instance, so every opening of the
    /// window starts again from the current Global.Configuration values rather than from edits left
    /// in an earlier instance.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConfigurationViewModel: ClientModel
    {
        /// <summary>
        /// Receives the server URI, security account, password and actual printing mode after
        /// Validate has saved them.
        /// </summary>
        private readonly IPrintProcessingService _printProcessingService;
        /// <summary>
        /// Receives the log retention in days after Validate has saved it.
        /// </summary>
        private readonly ILoggingService         _loggingService;
        /// <summary>
        /// Used by the progress dialogs of both ServerServiceTest and Validate, so both follow
        /// Global.AnimateDialogs.
        /// </summary>
        private MetroDialogSettings dialogSettings;
        
         /// <summary>
         /// The order of the assignments below matters: some values go through property setters so
         /// their initial error state is computed, while others are written straight into fields so
         /// setters do not clear related values or raise messages when the window opens.
         /// </summary>
         public ConfigurationViewModel(IPrintProcessingService printProcessingService, ILoggingService loggingService)
         {
            _printProcessingService = printProcessingService;
            _loggingService         = loggingService;

            // Both commands take the owner window as their parameter; it hosts the progress
            // dialogs and is closed with a true or false result.
            ValidateCommand = new DelegateCommand<MetroWindow>(Validate);
            CancelCommand   = new DelegateCommand<MetroWindow>(window => window.CloseWindow(false));

            // Written to the field rather than the property, so opening the window does not run
            // the comparison in the UriServerService setter; the interpolation turns a null stored
            // value into an empty string.
            uriServerService         = $"{Global.Configuration.UriServerService}";
            hostServerService        = string.IsNullOrWhiteSpace ( uriServerService ) ? "" : new UriBuilder ( uriServerService ).Host;
            // Starts empty, so a stored URI is treated as already verified until the user edits
            // it.
            ServerServiceError       = string.Empty;
            ApplicationLogMaxDays    = Global.Configuration.ApplicationLogMaxDays;
            NotifyOnPrintingProcessed= Global.Configuration.NotifyOnPrintingProcessed;
            // Takes the window for its progress dialog, unlike the other test commands, which take
            // no parameter.
            ServerServiceTestCommand = new DelegateCommand<MetroWindow> ( ServerServiceTest );

            // The SecurityContextLocal setter sets the account to empty (true) or sets account and
            // password to null (false), and through the account setter it also resets the password
            // and the error. The two field assignments below must follow it, so the stored account
            // and password replace those placeholders without raising the "should be verified"
            // message.
            SecurityContextLocal         = Global.Configuration.SecurityContextAccount != null;
            securityContextAccount       = Global.Configuration.SecurityContextAccount;
            securityContextPassword      = Global.Configuration.SecurityContextPassword;
            // Starts empty even when an account is stored, so a saved account is not asked to be
            // verified again on opening.
            SecurityContextError         = string.Empty;
            SecurityContextSearchCommand = new DelegateCommand(SecurityContextSearch);
            SecurityContextTestCommand   = new DelegateCommand ( SecurityContextTest );

            // The order matters here too. Setting ActualPrintingLocal to true first selects Never,
            // and then the one setter below that receives true replaces it with the stored mode.
            // For example, a stored Always gives Never, then Always. Setters that receive false
            // only raise notifications and leave the field alone. When no mode is stored, the
            // field stays null.
            ActualPrintingLocal             = Global.Configuration.ActualPrinting != null;
            ActualPrintingNever             = Global.Configuration.ActualPrinting == ActualPrintingMode.Never;
            ActualPrintingAlways            = Global.Configuration.ActualPrinting == ActualPrintingMode.Always;
            ActualPrintingNoProcedurePerformed = Global.Configuration.ActualPrinting == ActualPrintingMode.NoProcedurePerformed;
            ActualPrintingNoPrintingPerformed  = Global.Configuration.ActualPrinting == ActualPrintingMode.NoPrintingPerformed;
            // The printer name is kept only when automatic printing is on; otherwise it is empty,
            // and Validate reads an empty name as automatic printing turned off.
            AutomaticActualPrinterName      = Global.Configuration.AutomaticActualPrinting ? Global.Configuration.DefaultPrinterName : "";
            automaticAutualPrinterIsVisible = Global.Configuration.AutomaticActualPrinting;

            // Created before the sender setters, which raise it when the stored address is
            // incomplete.
            MailevaSenderErrorInteractionRequest = new InteractionRequest<Notification> ();
            // MailevaUser goes through its setter while both password fields are still null, so it
            // only clears any user error. The passwords are then written directly, so the
            // confirmation check is not rerun at load, and the confirmation starts equal to the
            // stored password.
            MailevaUser                      = Global.Configuration.Maileva.User;
            mailevaPassword                  = Global.Configuration.Maileva.Password;
            mailevaPassword2                 = Global.Configuration.Maileva.Password;
            MailevaSenderAddressLine1        = Global.Configuration.Maileva.SenderAddressLine1;
            MailevaSenderAddressLine2        = Global.Configuration.Maileva.SenderAddressLine2;
            MailevaSenderAddressLine3        = Global.Configuration.Maileva.SenderAddressLine3;
            MailevaSenderAddressLine4        = Global.Configuration.Maileva.SenderAddressLine4;
            MailevaSenderAddressLine5        = Global.Configuration.Maileva.SenderAddressLine5;
            MailevaSenderAddressLine6        = Global.Configuration.Maileva.SenderAddressLine6;
            MailevaSenderCountry             = Global.Configuration.Maileva.SenderCountry;
            MailevaSenderCountryCode         = Global.Configuration.Maileva.SenderCountryCode;

            // A missing FTPServer object is replaced on the shared configuration itself, before
            // any save, so the reads below and the comparisons in Validate can dereference it.
            if (Global.Configuration.Maileva.FTPServer == null) {
                Global.Configuration.Maileva.FTPServer = new FTPServer ();
            }

            // The FTP values go into fields directly, so the MailevaFTPServerAddress setter does
            // not clear the user, password and proxy values when the stored address is blank.
            mailevaFTPServerAddress        = Global.Configuration.Maileva.FTPServer.Server;
            mailevaFTPServerPort           = Global.Configuration.Maileva.FTPServer.Port;
            mailevaFTPServerExplicitTls    = Global.Configuration.Maileva.FTPServer.ExplicitTls;
            mailevaFTPServerUser           = Global.Configuration.Maileva.FTPServer.User;
            mailevaFTPServerPassword       = Global.Configuration.Maileva.FTPServer.Password;
            mailevaFTPServerPassiveMode    = Global.Configuration.Maileva.FTPServer.PassiveMode;
            mailevaFTPServerTimeOut        = Global.Configuration.Maileva.FTPServer.TimeOut;
            mailevaFTPServerProxyAddress   = Global.Configuration.Maileva.FTPServer.ProxyServer;
            mailevaFTPServerProxyPort      = Global.Configuration.Maileva.FTPServer.ProxyPort;
            mailevaFTPServerProxyUser      = Global.Configuration.Maileva.FTPServer.ProxyUser;
            mailevaFTPServerProxyPassword  = Global.Configuration.Maileva.FTPServer.ProxyPassword;
            mailevaFTPServerError          = string.Empty;
            // MailevaFTPServerError starts empty, so a stored server is not flagged until the test
            // command or SetMailevaFTPServerError sets a message.
            MailevaFTPServerTestCommand   = new DelegateCommand ( MailevaFTPServerTest );

            // The directory goes through its setter, so an undefined stored directory shows its
            // error immediately.
            MailevaDirectory        = Global.Configuration.Maileva.Directory;
            MailevaChooseDirectoryCommand = new DelegateCommand(MailevaChooseDirectory);

            dialogSettings = new MetroDialogSettings () {
                AnimateShow=Global.AnimateDialogs,
                AnimateHide=Global.AnimateDialogs
            };
        }

        /// <summary>
        /// The Required attribute supplies a localized message for an empty URI; the setter below
        /// covers the separate case of a changed URI that has not been verified.
        /// </summary>
        [Required     ( ErrorMessageResourceType=typeof(VALMETOR.Localization.ConfigurationView), ErrorMessageResourceName="Error_URIServerServiceInvalid" ) ]
        public string UriServerService
        {
            get { 
                return uriServerService;
            }
            set
            {
                SetProperty(ref uriServerService, value);
                // The message is cleared when the URI is blank or equals the stored one ignoring
                // case. Any other value asks for verification: typing a different host over the
                // stored URI sets Error_ServerServiceShouldBeVerified until ServerServiceTest
                // succeeds.
                ServerServiceError = string.IsNullOrWhiteSpace(uriServerService) || string.Compare (uriServerService, Global.Configuration.UriServerService, ignoreCase: true ) == 0 ? string.Empty : VALMETOR.Localization.ConfigurationView.Error_ServerServiceShouldBeVerified;
            }
        }
        private string uriServerService;

        [Required     ( ErrorMessageResourceType=typeof(VALMETOR.Localization.ConfigurationView), ErrorMessageResourceName="Error_HostServerInvalid" ) ]

        public string HostServerService {
            get {
                return hostServerService;
            }
            set {
                SetProperty(ref hostServerService, value);
                UriServerService = string.IsNullOrWhiteSpace(value) ? string.Empty : new UriBuilder ( "http", value, 29001, "valmetor/serverservice").Uri.ToString();
            }
        }
        private string hostServerService;
        
        public string ServerServiceError
        {
            get
            {
                return serverServiceError;
            }
            set
            {
                SetProperty(ref serverServiceError, value);
                // The message is attached to ServerServiceError itself, so a view bound to it
                // shows the validation state.
                SetPropertyError ( () => ServerServiceError, value);
            }
        }
        private string serverServiceError;

        public ICommand ServerServiceTestCommand { get; private set; }

        /// <summary>
        /// Does nothing when the URI is blank. Otherwise it shows a progress dialog, opens a client
        /// and makes one call. ServerServiceError is set to empty on success, or to the
        /// verification failure message on any exception.
        /// </summary>
        private async void ServerServiceTest(MetroWindow window)
        {
            if (! string.IsNullOrWhiteSpace ( uriServerService )) {

                // The false argument makes the dialog non-cancellable, so it stays open until
                // CloseAsync at the end of this method.
                var progressDialogController = await DialogManager.ShowProgressAsync(window, Messages.Progress_PleaseWait, VALMETOR.Localization.ConfigurationView.Progress_TestingServerService, false, dialogSettings).ConfigureAwait(false);
                // Only the host of the entered URI is used. It replaces "localhost" in the address
                // of each configured client endpoint, so scheme, port and path come from the
                // client configuration rather than from the URI typed here.
                var host = new Uri (uriServerService).Host;

                ServerServiceClient client = null;

                try {

                    Exception lastException = null;

                    // Client configurations are tried in order: the default one (empty name), then
                    // the two named ones. The loop stops at the first one that opens.
                    foreach ( var configurationName in new List<string> { "", "ServerServiceHttpClient", "ServerServiceNetTcpClient" }) {

                        // Reset on every attempt, so after the loop it is non-null only when the
                        // last configuration also failed, and that exception is rethrown into the
                        // outer catch.
                        lastException = null;

                        try {

                            client = new ServerServiceClient ( configurationName );
                            client.Endpoint.Address = new EndpointAddress(client.Endpoint.Address.Uri.AbsoluteUri.Replace("localhost", host));
                            client.Open ();
                            break;

                        }
                        catch (Exception exc) {

                            lastException = exc;
                        }
                    }

                    if (lastException != null) {
                        throw lastException;
                    }
                    
                    // Opening the channel alone does not exercise the service; this operation
                    // makes a real call, its result is ignored, and any fault lands in the catch
                    // below.
                    client.GetConfigurationTimestamp();

                    ServerServiceError = string.Empty;

                }
                catch
                {
                    // Every failure, whether in opening, in rethrowing the last attempt's
                    // exception or in the call, ends with the same message.
                    ServerServiceError = VALMETOR.Localization.ConfigurationView.Error_ServerServiceVerificationFailed;
                }
                finally
                {
                    if (client != null) {
                        // Abort tears the channel down at once, whatever state the test left it
                        // in, including the case where the last client never opened.
                        client.Abort ();
                    }
                }

                // Reached on both success and failure, because the catch above handles every
                // exception.
                await progressDialogController.CloseAsync();
            }
        }

        /// <summary>
        /// No range check is made here; Validate stores the value as it is and passes it to the
        /// logging service.
        /// </summary>
        public int ApplicationLogMaxDays
        {
            get
            {
                return applicationLogMaxDays;
            }
            set
            {
                SetProperty(ref applicationLogMaxDays, value);
            }
        }
        private int applicationLogMaxDays;

        public bool NotifyOnPrintingProcessed
        {
            get
            {
                return notifyOnPrintingProcessed;
            }
            set
            {
                SetProperty(ref notifyOnPrintingProcessed, value);
            }
        }
        private bool notifyOnPrintingProcessed;

        #region SecureSecurityContext

        /// <summary>
        /// Indique si un compte spécifique est utilisé pour le contexte sécurisé.
        /// </summary>
        public bool SecurityContextLocal
        {
            // Derived only from the account field: null means no dedicated account, and any
            // string, even an empty one, means one is set. This property has no backing field of
            // its own.
            get
            {
                return securityContextAccount != null;
            }
            set
            {
                // Turning it on sets an empty account, which through the account setter also
                // empties the password and clears the error, ready for input.
                if (value) {

                    SecurityContextAccount = string.Empty;

                } else {

                    // Turning it off sets both to null, the same value the constructor reads as no
                    // local account, and Validate stores those nulls.
                    SecurityContextAccount  = null;
                    SecurityContextPassword = null;
                }

                // Needed because the setters above raise notifications only for the account and
                // the password.
                RaisePropertyChanged(nameof(SecurityContextLocal));
            }
        }
        
        /// <summary>
        /// Obtient/définit le compte du contexte sécurisé.
        /// </summary>
        public string SecurityContextAccount
        {
            get
            {
                return securityContextAccount;
            }
            set
            {
                // Any account change empties the password, so a stored password never stays paired
                // with another account. The password setter then clears the error, which is why
                // the error is computed again on the next line.
                SetProperty(ref securityContextAccount, value);
                SecurityContextPassword = string.Empty;
                // A non-blank account shows "should be verified" until SecurityContextTest
                // succeeds; a blank account clears the message.
                SecurityContextError    = string.IsNullOrWhiteSpace(securityContextAccount) ? string.Empty : VALMETOR.Localization.ConfigurationView.Error_AccountShouldBeVerified;
            }
        }
        private string securityContextAccount;

        /// <summary>
        /// Obtient/définit le mot de passe du compte du contexte sécurisé.
        /// </summary>
        public string SecurityContextPassword
        {
            get
            {
                return securityContextPassword;
            }
            set
            {
                SetProperty(ref securityContextPassword, value);
                // A non-blank password asks for verification again; clearing it removes the
                // message even when an account remains.
                SecurityContextError = string.IsNullOrWhiteSpace(securityContextPassword) ? string.Empty : VALMETOR.Localization.ConfigurationView.Error_AccountShouldBeVerified;
            }
        }
        private string securityContextPassword;
        
        /// <summary>
        /// Obtient/définit l'erreur sur le compte du contexte sécurisé.
        /// </summary>
        public string SecurityContextError
        {
            get
            {
                return securityContextError;
            }
            set
            {
                SetProperty(ref securityContextError, value);
                // The message is attached to SecurityContextAccount rather than to this property,
                // so it shows on the account input.
                SetPropertyError ( () => SecurityContextAccount, value);
            }
        }
        private string securityContextError;

        /// <summary>
        /// Obtient la commande pour afficher le navigateur du compte du contexte sécurisé.
        /// </summary>
        public ICommand SecurityContextSearchCommand { get; private set; }

        /// <summary>
        /// Obtient la commande pour tester le compte du contexte sécurisé.
        /// </summary>
        public ICommand SecurityContextTestCommand { get; private set; }

        /// <summary>
        /// Affiche le navigateur pour sélectionner un objet directory.
        /// </summary>
        private void SecurityContextSearch()
        {
            // A single selection is allowed, with users and groups both in scope; the boolean
            // arguments of AddScope are passed as given.
            using ( var dialog = new DirectoryObjectDialog () { MultiSelect = false } ) {

                dialog.AddScope(DirectoryScope.Users, true,false,false,false,false,false,false);
                dialog.AddScope(DirectoryScope.Groups, true,false,false,false,false,false,false);

                // A cancelled dialog or an empty selection leaves the account untouched.
                if (dialog.ShowDialog()== DialogResult.OK && dialog.Selections.Count > 0 ) {

                    // The UPN is preferred, with Name as the fallback when the UPN is blank.
                    // Assigning the account also empties the password and sets the verification
                    // message.
                    SecurityContextAccount = string.IsNullOrWhiteSpace(dialog.Selections [ 0 ].UPN) ? dialog.Selections [ 0 ].Name : dialog.Selections[0].UPN;
                }
            }
        }

        /// <summary>
        /// Vérifie si le compte en cours peut impersoner.
        /// </summary>
        private void SecurityContextTest()
        {
            // A blank account is not tested, and its message is left as it is.
            if (! string.IsNullOrWhiteSpace (securityContextAccount)) {

                Impersonator impersonator = null;

                try {

                    // The test passes when the constructor does not throw with the account, an
                    // empty second argument and the password; the instance is only disposed right
                    // after.
                    impersonator       = new Impersonator (securityContextAccount, "", securityContextPassword);
                    SecurityContextError  = string.Empty;

                } catch {

                    // Every exception maps to the same failure message.
                    SecurityContextError = VALMETOR.Localization.ConfigurationView.Error_AccountVerificationFailed;
                    
                } finally {

                    if (impersonator != null) {
                        impersonator.Dispose ();
                    }
                }
            }
        }

        #endregion

        #region ActualPrinting

        /// <summary>
        /// Définit ou obtient si un mode d'impression en situation réelle est défini localement.
        /// Ce paramètre ne sera pas enregistré tel quel.
        /// </summary>
        public bool ActualPrintingLocal {
            // A mode held in actualPrinting counts as local; null means no local mode, and
            // Validate stores that null.
            get {
                return actualPrinting != null;
            }
            set {

                // Enabling selects Never as the default, and the three assignments below then make
                // the other options report false.
                if (value) {
                    ActualPrintingNever = true;
                }
                else {
                    // Setting Never to false only raises a notification; the field is then nulled,
                    // so all four options report false.
                    ActualPrintingNever = false;
                    actualPrinting      = null;
                }

                // These false assignments leave the field alone and only raise notifications so
                // bound controls refresh.
                ActualPrintingAlways     = false;
                ActualPrintingNoProcedurePerformed = false;
                ActualPrintingNoPrintingPerformed  = false;

                RaisePropertyChanged ( nameof(ActualPrintingLocal) );
            }
        }

        /// <summary>
        /// Définit ou obtient si le mode d'impression "jamais réel" est sélectionné.
        /// </summary>
        public bool ActualPrintingNever {
            get {
                return actualPrinting == ActualPrintingMode.Never;
            }
            set {

                // Only true writes the field; false is ignored, so selecting another option
                // replaces the mode and clearing one never leaves the field half-set. The same
                // rule applies to the three setters below.
                if (value) {
                    actualPrinting = ActualPrintingMode.Never;
                }

                RaisePropertyChanged ( nameof(ActualPrintingNever) );
            }
        }

        /// <summary>
        /// Définit ou obtient si le mode d'impression "toujours réel" est sélectionné.
        /// </summary>
        public bool ActualPrintingAlways {
            get {
                return actualPrinting == ActualPrintingMode.Always;
            }
            set {

                if (value) {
                    actualPrinting = ActualPrintingMode.Always;
                }

                RaisePropertyChanged ( nameof(ActualPrintingAlways) );
            }
        }

        /// <summary>
        /// Définit ou obtient si le mode d'impression "réel si procédure sans traitement" est sélectionné.
        /// </summary>
        public bool ActualPrintingNoProcedurePerformed {
            get {
                return actualPrinting == ActualPrintingMode.NoProcedurePerformed;
            }
            set {

                if (value) {
                    actualPrinting = ActualPrintingMode.NoProcedurePerformed;
                }

                RaisePropertyChanged ( nameof(ActualPrintingNoProcedurePerformed) );
            }
        }

        /// <summary>
        /// Définit ou obtient si le mode d'impression "réel si sans impression interne" est sélectionné.
        /// </summary>
        public bool ActualPrintingNoPrintingPerformed {
            get {
                return actualPrinting == ActualPrintingMode.NoPrintingPerformed;
            }
            set {

                if (value) {
                    actualPrinting = ActualPrintingMode.NoPrintingPerformed;
                }

                RaisePropertyChanged ( nameof(ActualPrintingNoPrintingPerformed) );
            }
        }
        /// <summary>
        /// A single nullable value holds the selected mode; ActualPrintingLocal and the four option
        /// properties all read and write it.
        /// </summary>
        private ActualPrintingMode? actualPrinting;

        /// <summary>
        /// Définit ou obtient le nom de l'imprimante utilisée si AutomaticActualPrinting est à TRUE.
        /// </summary>
        public string AutomaticActualPrinterName {
            get {
                return automaticActualPrinterName;
            }
            set {
                SetProperty ( ref automaticActualPrinterName, value );
            }
        }
        private string automaticActualPrinterName;

        /// <summary>
        /// Définit ou obtient si le paramètre est visible.
        /// </summary>
        public Visibility AutomaticActualPrinterVisibility {
            get {
                // Based on a readonly flag fixed at construction from AutomaticActualPrinting, so
                // it never changes while the window is open and raises no notification.
                return automaticAutualPrinterIsVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private readonly bool automaticAutualPrinterIsVisible;

        #endregion
        
        #region Maileva

        /// <summary>
        /// Obtient/définit l'utilisateur Maileva.
        /// </summary>
        public string MailevaUser
        {
            get
            {
                return mailevaUser;
            }
            set
            {
                // This logic is rerun whenever either password changes, because both password
                // setters reassign the current user to this property.
                SetProperty(ref mailevaUser, value);
                
                // Clearing the user while both passwords are filled clears them too. Each of those
                // assignments re-enters this setter, and the recursion ends because the passwords
                // are then blank.
                if (string.IsNullOrWhiteSpace(mailevaUser) && !string.IsNullOrWhiteSpace(MailevaPassword) && !string.IsNullOrWhiteSpace(MailevaPassword2)) {
                    MailevaPassword  = string.Empty;
                    MailevaPassword2 = string.Empty;
                }
                else if (mailevaPassword == mailevaPassword2) {
                    // The error on the user stays until password and confirmation are identical:
                    // "abc" and "ab" set it, "abc" twice clears it, and two nulls or two empty
                    // strings also count as equal.
                    SetPropertyError(() => MailevaUser, string.Empty);
                } else {
                    SetPropertyError(() => MailevaUser, VALMETOR.Localization.ConfigurationView.Error_MailevaPasswordNotVerified);
                }
            }
        }
        private string mailevaUser;

        /// <summary>
        /// Obtient/définit le mot de passe de l'utilisateur Maileva.
        /// </summary>
        public string MailevaPassword {
            get {
                return mailevaPassword;
            }
            set {
                SetProperty ( ref mailevaPassword, value );
                // Emptying the password also empties the confirmation, so the confirmation is
                // never left filled on its own.
                if (string.IsNullOrWhiteSpace ( mailevaPassword )) {
                    MailevaPassword2 = string.Empty;
                } 
                // Reassigning the current user reruns the user setter's logic, which holds the
                // password comparison.
                MailevaUser      = mailevaUser;
            }
        }
        private string mailevaPassword;

        /// <summary>
        /// Obtient/définit la confirmation du mot de passe de l'utilisateur Maileva.
        /// </summary>
        public string MailevaPassword2 {
            get {
                return mailevaPassword2;
            }
            set {
                SetProperty ( ref mailevaPassword2, value );
                // Reruns the same comparison through the user setter after each confirmation
                // change.
                MailevaUser      = mailevaUser;
            }
        }
        private string mailevaPassword2;

        /// <summary>
        /// Obtient/définit la ligne 1 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine1 {
            get {
                return mailevaSenderAddressLine1;
            }
            set {

                // Protection contre l'appel récursif par SetMailevaSenderError
                if (mailevaSenderAddressLine1Counter > 0) {
                    return;
                }

                mailevaSenderAddressLine1Counter++;

                SetProperty (ref mailevaSenderAddressLine1, value );
                SetMailevaSenderError();

                mailevaSenderAddressLine1Counter--;
            }
        }
        private string mailevaSenderAddressLine1;
        private int mailevaSenderAddressLine1Counter;

        /// <summary>
        /// Obtient/définit la ligne 2 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine2 {
            get {
                return mailevaSenderAddressLine2;
            }
            set {
                SetProperty ( ref mailevaSenderAddressLine2, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderAddressLine2;

        /// <summary>
        /// Obtient/définit la ligne 3 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine3 {
            get {
                return mailevaSenderAddressLine3;
            }
            set {
                SetProperty ( ref mailevaSenderAddressLine3, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderAddressLine3;

        /// <summary>
        /// Obtient/définit la ligne 4 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine4 {
            get {
                return mailevaSenderAddressLine4;
            }
            set {
                SetProperty ( ref mailevaSenderAddressLine4, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderAddressLine4;

        /// <summary>
        /// Obtient/définit la ligne 5 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine5 {
            get {
                return mailevaSenderAddressLine5;
            }
            set {
                SetProperty ( ref mailevaSenderAddressLine5, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderAddressLine5;

        /// <summary>
        /// Obtient/définit la ligne 6 de l'adresse du postier.
        /// </summary>
        public string MailevaSenderAddressLine6 {
            get {
                return mailevaSenderAddressLine6;
            }
            set {
                SetProperty ( ref mailevaSenderAddressLine6, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderAddressLine6;

        /// <summary>
        /// Obtient/définit le pays du postier.
        /// </summary>
        public string MailevaSenderCountry {
            get {
                return mailevaSenderCountry;
            }
            set {
                SetProperty ( ref mailevaSenderCountry, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderCountry;

        /// <summary>
        /// Obtient/définit le code iso du pays du postier.
        /// </summary>
        public string MailevaSenderCountryCode {
            get {
                return mailevaSenderCountryCode;
            }
            set {
                SetProperty ( ref mailevaSenderCountryCode, value );
                SetMailevaSenderError();
            }
        }
        private string mailevaSenderCountryCode;

        /// <summary>
        /// Définit/obtient l'état d'erreur de l'adresse du postier.
        /// </summary>
        private void SetMailevaSenderError()
        {
            var error = false;

            if (!string.IsNullOrWhiteSpace(mailevaSenderAddressLine1) || 
                !string.IsNullOrWhiteSpace(mailevaSenderAddressLine2) || 
                !string.IsNullOrWhiteSpace(mailevaSenderAddressLine3) || 
                !string.IsNullOrWhiteSpace(mailevaSenderAddressLine4) || 
                !string.IsNullOrWhiteSpace(mailevaSenderAddressLine5) || 
                !string.IsNullOrWhiteSpace(mailevaSenderAddressLine6) || 
                !string.IsNullOrWhiteSpace(mailevaSenderCountry) || 
                !string.IsNullOrWhiteSpace(mailevaSenderCountryCode)) {

            
                if (string.IsNullOrWhiteSpace ( mailevaSenderAddressLine1 ) || 
                    string.IsNullOrWhiteSpace ( mailevaSenderAddressLine6 ) || 
                    string.IsNullOrWhiteSpace ( mailevaSenderCountry ) ) {
           
                    // The same message is set on all three required properties together, so each
                    // input shows it whichever field is missing.
                    SetPropertyError( () => MailevaSenderAddressLine1, VALMETOR.Localization.ConfigurationView.Error_MailevaSenderAddress);
                    SetPropertyError( () => MailevaSenderAddressLine6, VALMETOR.Localization.ConfigurationView.Error_MailevaSenderAddress);
                    SetPropertyError( () => MailevaSenderCountry, VALMETOR.Localization.ConfigurationView.Error_MailevaSenderAddress);

                    error = true;
                }
                else {

                    // The address is complete, so all three messages are cleared.
                    SetPropertyError( () => MailevaSenderAddressLine1, string.Empty);
                    SetPropertyError( () => MailevaSenderAddressLine6, string.Empty);
                    SetPropertyError( () => MailevaSenderCountry, string.Empty);
                }
            }
            else {

                // The address is entirely blank, which is allowed, so all three messages are
                // cleared.
                SetPropertyError( () => MailevaSenderAddressLine1, string.Empty);
                SetPropertyError( () => MailevaSenderAddressLine6, string.Empty);
                SetPropertyError( () => MailevaSenderCountry, string.Empty);
            }

            // The interaction request is raised, with a null context, only when the state switches
            // between valid and invalid, not on every edit; mailevaSenderInError keeps the last
            // state.
            if (mailevaSenderInError != error) {
                
                mailevaSenderInError = error;
                MailevaSenderErrorInteractionRequest.Raise(null);
            }
        }
        private bool mailevaSenderInError;

        /// <summary>
        /// Obtient la requète d'interraction pour notifier l'erreur sur l'adresse du postier.
        /// </summary>
        public InteractionRequest<Notification> MailevaSenderErrorInteractionRequest { get; private set; }

        /// <summary>
        /// Obtient/définit l'adresse IP ou le nom DNS du serveur FTP Maileva.
        /// </summary>
        public string MailevaFTPServerAddress
        {
            get
            {
                return mailevaFTPServerAddress;
            }
            set
            {
                // Blanking the address clears the user, the password and the proxy address, user
                // and password. Port, TLS, passive mode, timeout and proxy port keep their values.
                SetProperty(ref mailevaFTPServerAddress, value);
                if ( string.IsNullOrWhiteSpace ( mailevaFTPServerAddress ) )
                {
                    MailevaFTPServerUser          = string.Empty;
                    MailevaFTPServerPassword      = string.Empty;
                    MailevaFTPServerProxyAddress  = string.Empty;
                    MailevaFTPServerProxyUser     = string.Empty;
                    MailevaFTPServerProxyPassword = string.Empty;
                }
            }
        }
        private string mailevaFTPServerAddress;
        
        /// <summary>
        /// Obtient/définit le numéro de port du serveur FTP Maileva.
        /// </summary>
        public int MailevaFTPServerPort
        {
            get
            {
                return mailevaFTPServerPort;
            }
            set
            {
                SetProperty(ref mailevaFTPServerPort, value);
            }
        }
        private int mailevaFTPServerPort;

        /// <summary>
        /// Obtient/définit si les considérer les extension de sécurité TLS/SSL.
        /// </summary>
        public bool MailevaFTPServerExplicitTls
        {
            get
            {
                return mailevaFTPServerExplicitTls;
            }
            set
            {
                SetProperty(ref mailevaFTPServerExplicitTls, value);
            }
        }
        private bool mailevaFTPServerExplicitTls;

        /// <summary>
        /// Obtient/définit l'utilisateur du serveur FTP Maileva.
        /// </summary>
        public string MailevaFTPServerUser
        {
            get
            {
                return mailevaFTPServerUser;
            }
            set
            {
                SetProperty(ref mailevaFTPServerUser, value);
            }
        }
        private string mailevaFTPServerUser;

        /// <summary>
        /// Obtient/définit le mot de passe du serveur FTP Maileva.
        /// </summary>
        public string MailevaFTPServerPassword
        {
            get
            {
                return mailevaFTPServerPassword;
            }
            set
            {
                SetProperty(ref mailevaFTPServerPassword, value);
            }
        }
        private string mailevaFTPServerPassword;

        /// <summary>
        /// Obtient/définit si définir le mode d'échange FTP en passif.
        /// </summary>
        /// <remarks>
        /// Mode actif (false) : Le rôle de serveur dans l'initiation des connexions de données (côté client ou serveur),
        /// engendre des problèmes de pare-feu et de sécurité.
        /// Mode passif (true) : Le client peut initier les connexions de données vers le serveur, ce qui résout le problème
        /// des pare-feu côté client.
        /// </remarks>
        public bool MailevaFTPServerPassiveMode
        {
            get
            {
                return mailevaFTPServerPassiveMode;
            }
            set
            {
                SetProperty(ref mailevaFTPServerPassiveMode, value);
            }
        }
        private bool mailevaFTPServerPassiveMode;

        /// <summary>
        /// Obtient/définit le délai de timeout du serveur FTP Maileva.
        /// </summary>
        public int MailevaFTPServerTimeOut
        {
            get
            {
                return mailevaFTPServerTimeOut;
            }
            set
            {
                SetProperty(ref mailevaFTPServerTimeOut, value);
            }
        }
        private int mailevaFTPServerTimeOut;

        /// <summary>
        /// Obtient/définit l'adresse IP ou le nom DNS du serveur proxy FTP Maileva.
        /// </summary>
        public string MailevaFTPServerProxyAddress
        {
            get
            {
                return mailevaFTPServerProxyAddress;
            }
            set
            {
                SetProperty(ref mailevaFTPServerProxyAddress, value);
            }
        }
        private string mailevaFTPServerProxyAddress;

        /// <summary>
        /// Obtient/définit le numéro de port du serveur proxy FTP Maileva.
        /// </summary>
        public int MailevaFTPServerProxyPort
        {
            get
            {
                return mailevaFTPServerProxyPort;
            }
            set
            {
                SetProperty(ref mailevaFTPServerProxyPort, value);
            }
        }
        private int mailevaFTPServerProxyPort;

        /// <summary>
        /// Obtient/définit l'utilisateur du serveur proxy FTP Maileva.
        /// </summary>
        public string MailevaFTPServerProxyUser
        {
            get
            {
                return mailevaFTPServerProxyUser;
            }
            set
            {
                SetProperty(ref mailevaFTPServerProxyUser, value);
            }
        }
        private string mailevaFTPServerProxyUser;

        /// <summary>
        /// Obtient/définit le mot de passe de l'utilisateur du serveur proxy FTP Maileva.
        /// </summary>
        public string MailevaFTPServerProxyPassword
        {
            get
            {
                return mailevaFTPServerProxyPassword;
            }
            set
            {
                SetProperty(ref mailevaFTPServerProxyPassword, value);
            }
        }
        private string mailevaFTPServerProxyPassword;

        /// <summary>
        /// Définit/obtient l'état d'erreur du serveur FTP Maileva.
        /// </summary>
        public void SetMailevaFTPServerError()
        {
            // The message is empty only when all six text fields are blank. Once any of them is
            // filled, the "should be verified" message is set whatever it holds. Port, timeout and
            // the boolean settings are not considered.
            if (string.IsNullOrWhiteSpace(mailevaFTPServerAddress ) &&
                string.IsNullOrWhiteSpace(mailevaFTPServerUser ) &&
                string.IsNullOrWhiteSpace(mailevaFTPServerPassword ) &&
                string.IsNullOrWhiteSpace(mailevaFTPServerProxyAddress ) &&
                string.IsNullOrWhiteSpace(mailevaFTPServerProxyUser ) &&
                string.IsNullOrWhiteSpace(mailevaFTPServerProxyPassword ) )
                {
                    MailevaFTPServerError = string.Empty;
                }
            else {
                MailevaFTPServerError = VALMETOR.Localization.ConfigurationView.Error_MailevaFTPServerShouldBeVerified;
            }            
        }
        /// <summary>
        /// Obtient/définit l'erreur du serveur FTP Maileva.
        /// </summary>
        public string MailevaFTPServerError
        {
            get
            {
                return mailevaFTPServerError;
            }
            set
            {
                SetProperty(ref mailevaFTPServerError, value);
                // The message is attached to MailevaFTPServerError itself.
                SetPropertyError(() => MailevaFTPServerError, value);
            }
        }
        private string mailevaFTPServerError;

        /// <summary>
        /// Obtient la commande pour tester le serveur FTP Maileva.
        /// </summary>
        public ICommand MailevaFTPServerTestCommand { get; private set; }

        /// <summary>
        /// Vérifie si la connexion au serveur FTP Maileva fonctionne.
        /// </summary>
        private void MailevaFTPServerTest()
        {
            // Nothing is tested, and the message is left as it is, when the address is blank.
            if (! string.IsNullOrWhiteSpace(mailevaFTPServerAddress)) {

                // Every current FTP field is passed to the client; the literal 1 and the empty
                // string arguments are passed as they stand.
                var ftpClient = new FTPClient(mailevaFTPServerAddress, mailevaFTPServerPort, mailevaFTPServerExplicitTls, mailevaFTPServerUser, mailevaFTPServerPassword, mailevaFTPServerPassiveMode, 
                                              mailevaFTPServerTimeOut, 1, string.Empty, mailevaFTPServerProxyAddress, mailevaFTPServerProxyPort, mailevaFTPServerProxyUser, mailevaFTPServerProxyPassword);

                try {

                    // The test passes when Open returns without an exception; no file is
                    // transferred.
                    ftpClient.Open ();
                    MailevaFTPServerError = string.Empty;

                } catch {

                    MailevaFTPServerError = VALMETOR.Localization.ConfigurationView.Error_MailevaFTPServerVerificationFailed;

                } finally {

                    // Close runs in the finally block, even when Open threw.
                    ftpClient.Close ();
                }
            }
        }

        /// <summary>
        /// Obtient/définit le répertoire de dépôt des documents destinés à l'impression par Maileva.
        /// </summary>
        public string MailevaDirectory
        {
            get
            {
                return mailevaDirectory;
            }
            set
            {

                SetProperty(ref mailevaDirectory, value);

                // A blank directory is always an error, unlike the other Maileva settings, which
                // may be left empty.
                if (string.IsNullOrWhiteSpace(mailevaDirectory)) {

                    SetPropertyError(()=>MailevaDirectory, VALMETOR.Localization.ConfigurationView.Error_MailevaDirectoryUndefined);

                } else {

                    SetPropertyError(()=>MailevaDirectory, string.Empty);
                }
            }
        }
        private string mailevaDirectory;

        /// <summary>
        /// Obtient la commande pour afficher le navigateur de dossiers.
        /// </summary>
        public ICommand MailevaChooseDirectoryCommand { get; private set; }

        /// <summary>
        /// Affiche le navigateur pour sélectionner un dossier.
        /// </summary>
        private void MailevaChooseDirectory()
        {
            // The browser opens at the currently entered directory.
            var dialog = new FolderBrowserDialog() { SelectedPath=mailevaDirectory };
            
            // Only OK assigns the result, and it goes through the property, so the
            // undefined-directory error is re-evaluated.
            if (dialog.ShowDialog()==DialogResult.OK) {

                MailevaDirectory = dialog.SelectedPath;
            }
            // Disposed after either outcome of the dialog.
            dialog.Dispose();
        }

        #endregion

        #region Procedures

        /// <summary>
        /// Obtient les procédures définis.
        /// </summary>
        public IList<ProcedureTraitement> Procedures 
        { 
            get
            {
                // Null when the engine holds no procedure collection. It is read when the view
                // binds, and no change notification is raised for it.
                return Moteur.ProceduresTraitement?.Values;
            }
        }

        /// <summary>
        /// Obtient la date et l'heure du dernier chargement des procédures.
        /// </summary>
        public DateTime ProceduresLoadedAt
        { 
            get
            {
                // A read-only pass-through of the engine's last initialization time.
                return Moteur.InitializedAt;
            }
        }
        #endregion

        /// <summary>
        /// Obtient la commande pour valider la saisie des informations.
        /// </summary>
        public ICommand ValidateCommand { get; private set; }

        /// <summary>
        /// Obtient la commande pour annuler la saisie des informations.
        /// </summary>
        public ICommand CancelCommand { get; private set; }
        /// <summary>
        /// Copies each group back to Global.Configuration only when it differs, and records in
        /// isUseful whether anything changed. An unchanged form closes without saving or reapplying
        /// settings to the services.
        /// </summary>
        private async void Validate(MetroWindow window)
        {
            var isUseful = false;

            // The URI is compared ignoring case, the same way as in the UriServerService setter,
            // so a change only in letter case is not saved.
            if (string.Compare(Global.Configuration.UriServerService, uriServerService, true) != 0)
            {
                Global.Configuration.UriServerService = uriServerService;
                isUseful = true;
            }

            if (Global.Configuration.ApplicationLogMaxDays != applicationLogMaxDays)
            {
                Global.Configuration.ApplicationLogMaxDays = applicationLogMaxDays;
                isUseful = true;
            }
            
            if (Global.Configuration.NotifyOnPrintingProcessed != notifyOnPrintingProcessed)
            {
                Global.Configuration.NotifyOnPrintingProcessed = notifyOnPrintingProcessed;
                isUseful = true;
            }
            
            // The account is compared ignoring case, but the password with case. A change in
            // either writes both, so they stay paired.
            if (string.Compare(Global.Configuration.SecurityContextAccount, securityContextAccount, true) != 0 || 
                string.Compare(Global.Configuration.SecurityContextPassword, securityContextPassword) != 0)
            {
                Global.Configuration.SecurityContextAccount  = securityContextAccount;
                Global.Configuration.SecurityContextPassword = securityContextPassword;
                isUseful = true;
            }

            // A nullable comparison, so switching between no local mode (null) and any mode counts
            // as a change.
            if ( Global.Configuration.ActualPrinting != actualPrinting ) {

                Global.Configuration.ActualPrinting = actualPrinting;
                isUseful = true;
            }

            // The stored flag is derived from whether the name is non-empty, and the name itself
            // is not written back. For example, an empty name with a stored true writes false.
            if ( Global.Configuration.AutomaticActualPrinting != ( automaticActualPrinterName != "" ) ) {

                Global.Configuration.AutomaticActualPrinting = automaticActualPrinterName != "";
                isUseful = true;
            }
            
            // The whole block is compared at once, and any single difference rewrites every field.
            // Only mailevaPassword is saved; the confirmation serves only the user check.
            if (Global.Configuration.Maileva.User != mailevaUser ||
                Global.Configuration.Maileva.Password != mailevaPassword ||
                Global.Configuration.Maileva.SenderAddressLine1 != mailevaSenderAddressLine1 ||
                Global.Configuration.Maileva.SenderAddressLine2 != mailevaSenderAddressLine2 ||
                Global.Configuration.Maileva.SenderAddressLine3 != mailevaSenderAddressLine3 ||
                Global.Configuration.Maileva.SenderAddressLine4 != mailevaSenderAddressLine4 ||
                Global.Configuration.Maileva.SenderAddressLine5 != mailevaSenderAddressLine5 ||
                Global.Configuration.Maileva.SenderAddressLine6 != mailevaSenderAddressLine6 ||
                Global.Configuration.Maileva.SenderCountry != mailevaSenderCountry ||
                Global.Configuration.Maileva.SenderCountryCode != mailevaSenderCountryCode ||
                Global.Configuration.Maileva.FTPServer.Server != mailevaFTPServerAddress ||
                Global.Configuration.Maileva.FTPServer.Port != mailevaFTPServerPort ||
                Global.Configuration.Maileva.FTPServer.ExplicitTls != mailevaFTPServerExplicitTls ||
                Global.Configuration.Maileva.FTPServer.User != mailevaFTPServerUser ||
                Global.Configuration.Maileva.FTPServer.Password != mailevaFTPServerPassword ||
                Global.Configuration.Maileva.FTPServer.PassiveMode != mailevaFTPServerPassiveMode ||
                Global.Configuration.Maileva.FTPServer.TimeOut != mailevaFTPServerTimeOut ||
                Global.Configuration.Maileva.FTPServer.ProxyServer != mailevaFTPServerProxyAddress ||
                Global.Configuration.Maileva.FTPServer.ProxyPort != mailevaFTPServerProxyPort ||
                Global.Configuration.Maileva.FTPServer.ProxyUser != mailevaFTPServerProxyUser ||
                Global.Configuration.Maileva.FTPServer.ProxyPassword != mailevaFTPServerProxyPassword ||
                Global.Configuration.Maileva.Directory != mailevaDirectory
            )
            {
                Global.Configuration.Maileva.User                          = mailevaUser;
                Global.Configuration.Maileva.Password                      = mailevaPassword;
                Global.Configuration.Maileva.SenderAddressLine1            = mailevaSenderAddressLine1;
                Global.Configuration.Maileva.SenderAddressLine2            = mailevaSenderAddressLine2;
                Global.Configuration.Maileva.SenderAddressLine3            = mailevaSenderAddressLine3;
                Global.Configuration.Maileva.SenderAddressLine4            = mailevaSenderAddressLine4;
                Global.Configuration.Maileva.SenderAddressLine5            = mailevaSenderAddressLine5;
                Global.Configuration.Maileva.SenderAddressLine6            = mailevaSenderAddressLine6;
                Global.Configuration.Maileva.SenderCountry                 = mailevaSenderCountry;
                Global.Configuration.Maileva.SenderCountryCode             = mailevaSenderCountryCode;
                Global.Configuration.Maileva.FTPServer.Server              = mailevaFTPServerAddress;
                Global.Configuration.Maileva.FTPServer.Port                = mailevaFTPServerPort;
                Global.Configuration.Maileva.FTPServer.ExplicitTls         = mailevaFTPServerExplicitTls;
                Global.Configuration.Maileva.FTPServer.User                = mailevaFTPServerUser;
                Global.Configuration.Maileva.FTPServer.Password            = mailevaFTPServerPassword;
                Global.Configuration.Maileva.FTPServer.PassiveMode         = mailevaFTPServerPassiveMode;
                Global.Configuration.Maileva.FTPServer.TimeOut             = mailevaFTPServerTimeOut;
                Global.Configuration.Maileva.FTPServer.ProxyServer         = mailevaFTPServerProxyAddress;
                Global.Configuration.Maileva.FTPServer.ProxyPort           = mailevaFTPServerProxyPort;
                Global.Configuration.Maileva.FTPServer.ProxyUser           = mailevaFTPServerProxyUser;
                Global.Configuration.Maileva.FTPServer.ProxyPassword       = mailevaFTPServerProxyPassword;
                Global.Configuration.Maileva.Directory                     = mailevaDirectory;

                isUseful = true;
            }

            if (isUseful) {

                // Saving and applying run under a non-cancellable progress dialog whose message
                // changes between the two steps.
                ProgressDialogController progress = await DialogManager.ShowProgressAsync(window, Messages.Progress_PleaseWait, VALMETOR.Localization.ConfigurationView.Progress_SavingConfiguration, false, dialogSettings).ConfigureAwait(false);
                
                // Saved before the services are updated, so the services receive the values read
                // back from Global.Configuration.
                Global.Configuration.Save();

                progress.SetMessage ( VALMETOR.Localization.ConfigurationView.Progress_ApplyingConfiguration );

                _loggingService.SetServiceParameters ( Global.Configuration.ApplicationLogMaxDays);
                // The print processing service receives the URI, the account,
                // SecureSecurityContextPassword (not the SecurityContextPassword written above)
                // and the actual printing mode.
                _printProcessingService.SetServiceParameters(Global.Configuration.UriServerService, Global.Configuration.SecurityContextAccount, Global.Configuration.SecureSecurityContextPassword, Global.Configuration.ActualPrinting);

                await progress.CloseAsync();
            }
            
            // Closes with true whether or not anything changed, unlike CancelCommand, which closes
            // with false.
            window.CloseWindow (true);
        }
    }
}
