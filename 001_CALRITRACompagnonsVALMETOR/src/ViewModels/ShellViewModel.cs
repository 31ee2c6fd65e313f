/*
 * Runs the application shell. The constructor applies the saved theme. Initialize then runs
 * startup as a chain of steps: database migration, configuration load with an optional
 * configuration dialog, service resolution with background print processing, a watched prints
 * folder, installation of the local copy printer, and an update check. Each step runs only if no
 * earlier step failed or asked to quit. Print files reach the print processing service from the
 * folder watcher and from one scan of existing files after startup. Messages that come back
 * through the event aggregator are shown, answered, logged or forwarded on the UI thread. Quit
 * disposes the subscriptions, watcher, print service and client printer before it shuts the
 * application down.
 */
using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.Framework.Interaction;
using CALRITRA.Compagnons.Framework.UI;
using CALRITRA.Compagnons.VALMETOR.Database;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Framework.UI;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Properties;
using Kjs.AppLife.Update.Controller;
using MahApps.Metro;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    /// <summary>
    /// Exported for composition through the importing constructor, which receives only the view
    /// factory, container and event aggregator. The logging, mailing, print processing and client
    /// printer services are resolved from the container later, inside Initialize.
    /// </summary>
    [Export]
    public class ShellViewModel : BindableBase, IDisposable
    {
        #region Private properties

        /// <summary>
        /// Used as a service locator during Initialize, and to look up an optional view model for
        /// each message by the name of the message's type.
        /// </summary>
        private readonly IContainerProvider _containerProvider;
        private readonly IViewFactory _viewFactory;
        /// <summary>
        /// Carries print processing messages and client printer installation progress. Both
        /// subscriptions ask for UIThread delivery, so their handlers can open windows.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// -----------------------------------------------------------------------------
        /// LoadingViewModel
        /// -----------------------------------------------------------------------------
        private int initializationProgress;

        /// <summary>
        /// Assigned when the copy printer installation starts. It is released either when the
        /// installation reports 100 percent or in Dispose, whichever comes first. Both places set
        /// it to null, so the other one skips it.
        /// </summary>
        private IClientPrinterModel clientPrinter = null;

        /// <summary>
        /// Stays null until the services step of Initialize and is set back to null by Dispose.
        /// This is why the watcher handler, ProcessPrints and the reply path all test it before
        /// use.
        /// </summary>
        private IPrintProcessingService printProcessingService = null;

        private ILoggingService loggingService = null;

        private IMailevaService mailevaService = null;

        /// <summary>
        /// Created in Initialize on the prints folder and torn down in Dispose, where its Created
        /// handler is detached before disposal.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher = null;

        private string initializationStatus = string.Empty;
        /// -----------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------
        /// ShellViewModel
        /// -----------------------------------------------------------------------------
        private bool contextMenuEnabled;

        /// <summary>
        /// Kept as a field because UpdateController_CheckForUpdateCompleted changes its proxy
        /// settings and starts a new check on it.
        /// </summary>
        private UpdateController updateController = null;

        /// <summary>
        /// Linked to updateController. The update completion handler hides it when a check fails in
        /// a way the handler does not recover from.
        /// </summary>
        private UpdateNotifyIconDisplay updateNotifyIconDisplay = null;
        /// -----------------------------------------------------------------------------

        #endregion Private properties

        #region Constructor - destructor

        /// -----------------------------------------------------------------------------
        /// LoadingViewModel
        /// -----------------------------------------------------------------------------
        [ImportingConstructor]
        public ShellViewModel(IViewFactory viewFactory, IContainerProvider containerProvider, IEventAggregator eventAggregator)
        {
            _viewFactory = viewFactory;
            _containerProvider = containerProvider;
            this.eventAggregator = eventAggregator;

            // InitializeCommand runs the asynchronous startup in Initialize. ContextMenuEnabled
            // stays false until that startup ends without error.
            this.InitializeCommand = new DelegateCommand(this.Initialize);

            /// -----------------------------------------------------------------------------
            /// ShellViewModel
            /// -----------------------------------------------------------------------------
            this.ConfigureCommand = new DelegateCommand(this.Configure);

            this.ApplicationLogCommand = new DelegateCommand(this.ShowApplicationLog);

            this.QuitCommand = new DelegateCommand(Quit);

            // The three interaction requests let the views show the error popup, the
            // end-of-initialization notice and the printing notifications, so this class never
            // opens those windows itself.
            this.ErrorInteractionRequest = new InteractionRequest<Notification>();

            this.InitializationEndedInteractionRequest = new InteractionRequest<Notification>();

            this.PrintingProcessedNotificationRequest = new InteractionRequest<Notification>();

            /// -----------------------------------------------------------------------------
            /// Application initial parameters
            /// -----------------------------------------------------------------------------
            string themeName = Settings.Default.ThemeName.Trim();
            // A saved theme name that matches none of the registered app themes falls back to
            // BaseLight. For example, a misspelled or removed theme name yields BaseLight, while a
            // name that matches is kept after trimming.
            if (ThemeManager.AppThemes.Count(t => t.Name == themeName) == 0)
            {
                themeName = "BaseLight";
            }

            // Only the R, G and B channels of the stored color are read, and FromRgb makes the
            // accent fully opaque.
            Color accentBaseColor = Color.FromRgb(Settings.Default.ThemeColor.R, Settings.Default.ThemeColor.G, Settings.Default.ThemeColor.B);
            // The nested checks replace the stored color only when all three channels are zero.
            // Stored (0,0,0) becomes (162,24,24), while (0,0,5) or (10,0,0) is kept as is.
            if (accentBaseColor.R == 0) if (accentBaseColor.G == 0) if (accentBaseColor.B == 0)
                    {
                        accentBaseColor = Color.FromRgb(162, 24, 24);
                    }

            // Applied once, at construction, with the checked theme name and the final accent
            // color.
            MahAppsHelper.SetThemeColor(themeName, accentBaseColor);
        }

        /// <summary>
        /// Standard dispose pattern. Quit calls it before shutting down, and since every field is
        /// set to null after release, a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases objects only when called from Dispose(). The finalizer passes false and
        /// releases nothing, because other managed objects may already be finalized at that point.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                /// -----------------------------------------------------------------------------
                /// LoadingViewModel
                /// -----------------------------------------------------------------------------
                if (this.clientPrinter != null)
                {
                    // Disposed here only if installation had not reached 100 percent yet;
                    // otherwise the progress handler already released it and the field is null.
                    this.clientPrinter.Dispose();
                    this.clientPrinter = null;
                }

                /// -----------------------------------------------------------------------------
                /// ShellViewModel
                /// -----------------------------------------------------------------------------
                if (this.printProcessingService != null)
                {
                    // Unsubscribed before the service is disposed, so a message published during
                    // shutdown does not reach a handler that would post replies to a released
                    // service.
                    this.eventAggregator.GetEvent<PubSubEvent<IPrintProcessingMessage>>().Unsubscribe(this.ProcessPrintProcessingMessage);

                    this.printProcessingService.Dispose();
                    this.printProcessingService = null;
                }

                if (this.fileSystemWatcher != null)
                {
                    // The handler is detached before disposal, so a file created during teardown
                    // is not posted to the print service.
                    this.fileSystemWatcher.Created -= this.FileSystemWatcher_Created;
                    this.fileSystemWatcher.Dispose();
                    this.fileSystemWatcher = null;
                }
            }
        }

        ~ShellViewModel()
        {
            // Passes false, so nothing is released from the finalizer thread. A call to Dispose()
            // suppresses this finalizer altogether.
            this.Dispose(false);
        }

        #endregion Constructor - destructor

        #region ShellViewModel part

        #region Interactions

        /// <summary>
        /// Raised with the exception message when startup fails, and with the progress title when
        /// the client printer installation reports an error.
        /// </summary>
        public InteractionRequest<Notification> ErrorInteractionRequest { get; private set; }

        /// <summary>
        /// Raised at the end of a successful Initialize and again when the client printer
        /// installation reports completion.
        /// </summary>
        public InteractionRequest<Notification> InitializationEndedInteractionRequest { get; private set; }

        /// <summary>
        /// Raised for each PrintingProcessed report when the configuration asks for notifications;
        /// the content is the printing name.
        /// </summary>
        public InteractionRequest<Notification> PrintingProcessedNotificationRequest { get; private set; }

        #endregion Interactions

        #region Commands

        public bool ContextMenuEnabled
        {
            get { return this.contextMenuEnabled; }
            // Bound by the view to enable the context menu. It is set to true only at the end of a
            // successful Initialize.
            set { this.SetProperty(ref this.contextMenuEnabled, value); }
        }

        public ICommand ConfigureCommand { get; private set; }

        private void Configure()
        {
            // Modal. The result is ignored here, unlike at startup, where a result other than true
            // ends the application.
            _viewFactory.ShowDialog("Configuration");
        }

        public ICommand ApplicationLogCommand { get; private set; }

        private void ShowApplicationLog()
        {
            // Not modal, so the log window can stay open beside the shell.
            _viewFactory.Show("ApplicationLog");
        }

        public ICommand QuitCommand { get; private set; }

        private void Quit()
        {
            // Disposes first, so the watcher and print service stop before the application shuts
            // down. Initialize also ends here when a step fails or the configuration dialog is
            // declined.
            this.Dispose();

            Application.Current.Shutdown();
        }

        #endregion Commands

        #endregion ShellViewModel part

        #region LoadingViewModel part

        #region Commands

        public ICommand InitializeCommand { get; private set; }

        /// <summary>
        /// Shown by the loading view. Initialize writes it, in part from worker threads, and the
        /// client printer progress handler writes it while installation runs.
        /// </summary>
        public string InitializationStatus
        {
            get
            {
                return this.initializationStatus;
            }

            set
            {
                this.SetProperty(ref this.initializationStatus, value);
            }
        }

        /// <summary>
        /// The only value written is 100, by the client printer progress handler when installation
        /// completes.
        /// </summary>
        public int InitializationProgress
        {
            get
            {
                return this.initializationProgress;
            }

            set
            {
                this.SetProperty(ref this.initializationProgress, value);
            }
        }

        #endregion Commands

        #region Methods

        /// <summary>
        /// This method is async void because it is a command target. Each step catches its own
        /// exception into the shared exception variable, and a later step runs only while exception
        /// is null and quit is false. The first failure therefore skips the remaining steps and
        /// goes to the common error handling at the end. The order is database, configuration,
        /// services, client printer, then update check.
        /// </summary>
        private async void Initialize()
        {
            bool servicesInitialized = false;

            Exception exception = null;
            bool quit = false;

            /// -----------------------------------------------------------------------------
            /// Initialisation de la base de données
            /// -----------------------------------------------------------------------------
            await Task.Factory.StartNew(() =>
            {
                // Started without a scheduler argument, so the migration runs off the UI thread.
                // Any error is handed back through the captured variable instead of faulting the
                // awaited task.
                try
                {
                    this.InitializationStatus = Messages.Shell_InitializingDatabase;

                    using (ApplicationDb db = new ApplicationDb())
                    {
                        // Registers migration to the latest version. Initialize(true) forces the
                        // initializer to run even if this context type was already initialized in
                        // the process, so pending migrations are applied before the configuration
                        // is read.
                        System.Data.Entity.Database.SetInitializer<ApplicationDb>(new MigrateDatabaseToLatestVersion<ApplicationDb, CALRITRA.Compagnons.VALMETOR.Database.Configuration>());

                        db.Database.Initialize(true);
                    }

                    this.InitializationStatus = Messages.Shell_LoadingConfiguration;
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            });

            // At this point quit can only be false, because only the configuration step sets it.
            if ((exception == null) && (quit == false))
            {
                // Scheduled on the captured UI synchronization context, because this step may open
                // the configuration dialog, which needs the UI thread.
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Global.Configuration is shared with every later step and with the event
                        // handlers, all of which read it after this assignment.
                        Global.Configuration = Configuration.Load();

                        /// -----------------------------------------------------------------------------
                        /// Display the configuration view if the configuration is empty
                        /// -----------------------------------------------------------------------------
                        if (Global.Configuration.UriServerService == string.Empty)
                        {
                            // Only an exactly empty UriServerService opens the dialog. Declining
                            // or closing it sets quit, which skips all remaining steps and ends in
                            // Quit.
                            bool? result = this._viewFactory.ShowDialog("Configuration");
                            if (result != true)
                            {
                                quit = true;

                                return;
                            }

                            // After the dialog is accepted this flag is true, so the three
                            // SetServiceParameters calls in the next step are skipped.
                            servicesInitialized = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                }
                ,CancellationToken.None
                ,TaskCreationOptions.None
                ,TaskScheduler.FromCurrentSynchronizationContext()
                );
            }

            /// -----------------------------------------------------------------------------
            /// Services initialization
            /// -----------------------------------------------------------------------------
            if ((exception == null) && (quit == false))
            {
                // Runs without a UI scheduler. ConfigureAwait(true) makes the rest of Initialize
                // resume on the captured context, where the client printer is resolved and the
                // interaction requests are raised.
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        this.InitializationStatus = Messages.Shell_InitializingServices;

                        /// -----------------------------------------------------------------------------
                        /// Logging service initialization
                        /// -----------------------------------------------------------------------------
                        this.loggingService = _containerProvider.Resolve<ILoggingService>();
                        // Skipped when servicesInitialized is true, that is, when the
                        // configuration dialog was accepted in the previous step.
                        if (servicesInitialized == false)
                        {
                            this.loggingService.SetServiceParameters(Global.Configuration.ApplicationLogMaxDays);
                        }

                        /// -----------------------------------------------------------------------------
                        /// Maileva service initialization
                        /// -----------------------------------------------------------------------------
                        this.mailevaService = _containerProvider.Resolve<IMailevaService>();
                        if (servicesInitialized == false)
                        {
                            // All sender address lines, the country, the document directory, the
                            // credentials and the FTP server come straight from the loaded
                            // configuration section.
                            this.mailevaService.SetServiceParameters(
                                directoryDocuments: Global.Configuration.Maileva.Directory,
                                user: Global.Configuration.Maileva.User,
                                password: Global.Configuration.Maileva.Password,
                                senderAddressLine1: Global.Configuration.Maileva.SenderAddressLine1,
                                senderAddressLine2: Global.Configuration.Maileva.SenderAddressLine2,
                                senderAddressLine3: Global.Configuration.Maileva.SenderAddressLine3,
                                senderAddressLine4: Global.Configuration.Maileva.SenderAddressLine4,
                                senderAddressLine5: Global.Configuration.Maileva.SenderAddressLine5,
                                senderAddressLine6: Global.Configuration.Maileva.SenderAddressLine6,
                                senderCountry: Global.Configuration.Maileva.SenderCountry,
                                senderCountryCode: Global.Configuration.Maileva.SenderCountryCode,
                                ftpServer: Global.Configuration.Maileva.FTPServer
                                );
                        }

                        /// -----------------------------------------------------------------------------
                        /// Service de création des documents avant impression physique
                        /// -----------------------------------------------------------------------------
                        this.printProcessingService = _containerProvider.Resolve<IPrintProcessingService>();

                        // Subscribed before StartBackgroundProcessing, so messages published as
                        // soon as processing begins are delivered. UIThread delivery lets
                        // ProcessPrintProcessingMessage show modal windows.
                        this.eventAggregator.GetEvent<PubSubEvent<IPrintProcessingMessage>>().Subscribe(this.ProcessPrintProcessingMessage, ThreadOption.UIThread);
                        if (servicesInitialized == false)
                        {
                            // Receives the server URI, the security context account with its
                            // secure password, and the flag that selects actual printing.
                            this.printProcessingService.SetServiceParameters(Global.Configuration.UriServerService, Global.Configuration.SecurityContextAccount, Global.Configuration.SecureSecurityContextPassword, Global.Configuration.ActualPrinting);
                        }

                        // Started once the parameters are set. Files are posted to it later, by
                        // the watcher and by ProcessPrints.
                        this.printProcessingService.StartBackgroundProcessing();

                        /// -----------------------------------------------------------------------------
                        /// File system watcher for a quicker file access
                        /// -----------------------------------------------------------------------------
                        if (Directory.Exists(Global.PrintsFolder) == false)
                        {
                            // Compression is attempted only when the folder is newly created; a
                            // folder that already exists keeps its current state.
                            Directory.CreateDirectory(Global.PrintsFolder);

                            /// -----------------------------------------------------------------------------
                            /// Compresser le répertoire
                            /// -----------------------------------------------------------------------------
                            try
                            {
                                // Builds a WMI object path from the folder. Backslashes are
                                // doubled, the trailing pair is trimmed, and quotes are escaped.
                                // For example, C:\Prints\ becomes C:\\Prints\\ and then C:\\Prints
                                // inside Name='...'.
                                using (ManagementObject directory = new ManagementObject("Win32_Directory.Name='" + Global.PrintsFolder.Replace("\\", "\\\\").TrimEnd('\\').Replace("'", "\\'") + "'"))
                                {
                                    // Calls the WMI Compress method with no arguments. The
                                    // returned parameters object is disposed unread, and any
                                    // failure is swallowed, so startup continues with an
                                    // uncompressed folder.
                                    using (ManagementBaseObject inParams = directory.InvokeMethod("Compress", null, null)) { }
                                }
                            }
                            catch
                            { }
                        }

                        // Watches only for creation of *.inf files. Files that are already in the
                        // folder are picked up by ProcessPrints once initialization finishes.
                        this.fileSystemWatcher = new FileSystemWatcher(Global.PrintsFolder, "*.inf");
                        this.fileSystemWatcher.Created += this.FileSystemWatcher_Created;
                        // Events are raised only from here on, after the handler is attached.
                        // Created then fires on a thread-pool thread, not on the UI thread.
                        this.fileSystemWatcher.EnableRaisingEvents = true;

                        /// -----------------------------------------------------------------------------
                        /// Attendre 2 seconde pour éviter un problème de concurrence avec le fichier WebConfig.json
                        /// -----------------------------------------------------------------------------
                        Thread.Sleep(2000);
                    }
                    catch (Exception ex)
                    {
                        // Any failure here, including one while resolving a service or creating
                        // the folder, skips the printer installation and the update check.
                        exception = ex;
                    }
                }
                ).ConfigureAwait(true);
            }

            /// -----------------------------------------------------------------------------
            /// Installation de l'imprimante locale de copie
            /// -----------------------------------------------------------------------------
            if ((exception == null) && (quit == false))
            {
                try
                {
                    // Resolved on the UI thread, so the model's progress reports keep their order.
                    this.clientPrinter = _containerProvider.Resolve<IClientPrinterModel>();
                    // Subscribed before InstallAsync starts, so the first progress reports reach
                    // ClientPrinterInstallationProgress.
                    this.eventAggregator.GetEvent<ClientPrinterInstallEvent>().Subscribe(this.ClientPrinterInstallationProgress, ThreadOption.UIThread);
                    // Not awaited. Installation continues in the background and reports through
                    // ClientPrinterInstallEvent, so Initialize moves on to the update check at
                    // once.
                    _ = this.clientPrinter.InstallAsync(Global.ClientPrinterName);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }

            /// -----------------------------------------------------------------------------
            /// Update verification
            /// -----------------------------------------------------------------------------
            if ((exception == null) && (quit == false))
            {
                try
                {
                    this.InitializationStatus = "Recherche de mise à jour...";

                    /// -----------------------------------------------------------------------------
                    /// Initialisation du contrôleur de mise à jour
                    /// -----------------------------------------------------------------------------
                    this.updateController = new UpdateController();
                    this.updateController.ApplicationId = new Guid("00000000-0000-0000-0000-000000000000");
                    this.updateController.PublicKeyToken = "<RSAKeyValue><Modulus>0EPALmnhFGHyeKJ+kz5FkfINrN1XQ8mIOjjO/SoR29Zy1FWXWzchgwq3GANjZPxP81fiBHxaKsjmNIVFVOwj4eu41PEMItz6iQXFYbiFMkfblRVrRwCqunUeV3oDCVh0vXSdLLufjVHgH/lZZa4kFM6f9J26cwhCXYXkwGIEKr0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    this.updateController.UpdateLocation = "http://updates.example/taiclient";
                    this.updateController.UpdateLocationUserName = "update";
                    this.updateController.UpdateLocationPassword = "<update-location-password>";
                    // Options for the update controller, set before the notify icon is linked to
                    // it and before the check starts.
                    this.updateController.EnableAutoChaining = true;
                    this.updateController.UseHostAssemblyVersion = true;
                    this.updateController.ElevationType = UpdateElevationType.UpdaterSilentElevation;
                    this.updateController.AutoDetectProxy = true;
                    this.updateController.BypassProxyOnLocal = true;

                    /// -----------------------------------------------------------------------------
                    /// UpdateNotifyIconDisplay
                    /// -----------------------------------------------------------------------------
                    this.updateNotifyIconDisplay = new UpdateNotifyIconDisplay();
                    this.updateNotifyIconDisplay.AutoStart = false;
                    // The icon displays the state of the controller assigned here, under the
                    // application title.
                    this.updateNotifyIconDisplay.UpdateController = this.updateController;
                    this.updateNotifyIconDisplay.ApplicationName = Global.ApplicationTitle;

                    /// -----------------------------------------------------------------------------
                    /// What to do when a new update is detected
                    /// -----------------------------------------------------------------------------
                    this.updateController.CheckForUpdateCompleted += this.UpdateController_CheckForUpdateCompleted;

                    /// -----------------------------------------------------------------------------
                    /// Proxy détecté
                    /// -----------------------------------------------------------------------------
                    if ((Global.Configuration.ProxyAccount != string.Empty) && (this.updateController.ProxyAddress != null))
                    {
                        // Used when a proxy account is configured and the controller reports a
                        // proxy address. Detection is then turned off, and the configured account,
                        // domain and password are used for the check.
                        this.updateController.AutoDetectProxy = false;
                        this.updateController.ProxyUserName = Global.Configuration.ProxyAccount;
                        this.updateController.ProxyDomain = Global.Configuration.ProxyDomain;
                        this.updateController.ProxyPassword = Global.Configuration.ProxyPassword;
                    }

                    /// -----------------------------------------------------------------------------
                    /// Démarrage de la vérification de mise à jour
                    /// -----------------------------------------------------------------------------
                    this.updateController.CheckForUpdateAsync();
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }

            // Every step's failure ends here. The full exception is written to the Windows event
            // log under the application name; if that write fails, the error is swallowed and the
            // finally block still shows the popup.
            if (exception != null)
            {
                try
                {
                    EventLog.WriteEntry(Global.ApplicationName, exception.ToString(), EventLogEntryType.Error);
                }
                catch
                { }
                finally
                {
                    // The callback is empty. quit is set right after the popup is raised, so the
                    // application shuts down through Quit below.
                    this.ErrorInteractionRequest.Raise(
                        new Notification() { Content = exception.Message, Title = Global.ApplicationTitle },
                        (n) =>
                        {
                            /// -----------------------------------------------------------------------------
                            /// Retour de la popup en cas d'erreur fatale
                            /// -----------------------------------------------------------------------------
                        });

                    quit = true;
                }
            }

            // Reached either after a failure or after the configuration dialog was declined; both
            // paths dispose and shut down.
            if (quit == true)
            {
                this.Quit();

                return;
            }

            // Success path: the status text is updated, the context menu is enabled, and the end
            // of initialization is signalled before the existing print files are posted.
            this.InitializationStatus = "Initialisation terminée.";

            this.ContextMenuEnabled = true;

            this.InitializationEndedInteractionRequest.Raise(new Notification());

            /// -----------------------------------------------------------------------------
            /// Process existing prints
            /// -----------------------------------------------------------------------------
            this.ProcessPrints();
        }

        /// -----------------------------------------------------------------------------
        /// Event handler - Installation de l'imprimante locale de copie
        /// -----------------------------------------------------------------------------
        private void ClientPrinterInstallationProgress(ClientPrinterInstallProgress e)
        {
            // Errors show the popup with the progress title. Reports below 100 percent only update
            // the status text. A report of 100 percent without an error sets the progress to 100
            // and signals the end of initialization. For example, 40 percent updates the text, and
            // 100 percent completes.
            if (e.Error == true)
            {
                this.ErrorInteractionRequest.Raise(
                    new Notification() { Content = e.Title, Title = Global.ApplicationTitle },
                    (n) =>
                    {
                        /// -----------------------------------------------------------------------------
                        /// Retour de la popup en cas d'erreur fatale
                        /// -----------------------------------------------------------------------------
                    });
            }
            else if (e.Percent < 100)
            {
                this.InitializationStatus = e.Title;
            }
            else
            {
                this.InitializationProgress = 100;

                this.InitializationEndedInteractionRequest.Raise(
                    new Notification(),
                    (n) =>
                    {
                    });
            }

            // Tested apart from the branches above, so a report at 100 percent releases the
            // subscription and the client printer even when it also carries an error. An error
            // below 100 percent keeps the subscription active.
            if (e.Percent == 100)
            {
                this.eventAggregator.GetEvent<ClientPrinterInstallEvent>().Unsubscribe(this.ClientPrinterInstallationProgress);

                // The field is set to null, so the later Dispose skips the client printer.
                this.clientPrinter.Dispose();
                this.clientPrinter = null;
            }
        }

        /// -----------------------------------------------------------------------------
        /// Event handler - Update
        /// -----------------------------------------------------------------------------
        private void UpdateController_CheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
        {
            // Only failed checks are handled here; a check that completes without error changes
            // nothing in this handler.
            if (e.Error != null)
            {
                /// -----------------------------------------------------------------------------
                /// L'erreur produite est une erreur d'accès à Internet - Il faut certainement utiliser le proxy
                /// -----------------------------------------------------------------------------
                WebException webException = e.Error.InnerException as WebException;
                // Proxy handling applies only when the inner exception is a WebException. Any
                // other inner exception, or none, goes to the else branch and hides the icon.
                if (webException != null)
                {
                    /// -----------------------------------------------------------------------------
                    /// Message retourné par le proxy
                    /// -----------------------------------------------------------------------------
                    HttpWebResponse webResponse = webException.Response as HttpWebResponse;

                    /// -----------------------------------------------------------------------------
                    /// Code retourné par le proxy
                    /// -----------------------------------------------------------------------------
                    if ((webResponse != null) && (webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired))
                    {
                        // The dialog opens only for HTTP 407. A WebException with another status,
                        // or without an HTTP response, leaves the icon as it is. Any exception
                        // while showing the dialog or retrying is swallowed.
                        try
                        {
                            // The view is looked up by name; when it is null, nothing is shown and
                            // no retry happens.
                            Window viewProxyConnection = this._viewFactory.GetView("ProxyConnection", true);
                            if (viewProxyConnection != null)
                            {
                                ((ProxyConnectionViewModel)viewProxyConnection.DataContext).Title = Messages.Update_ProxyWindowTitle;

                                // When the proxy response carries a Server header, its value is
                                // formatted into Update_ProxyServer and inserted into the
                                // description. Otherwise an empty string is inserted.
                                string description = (webResponse != null) & webResponse.Headers.AllKeys.Contains("Server") ? string.Format(Messages.Update_ProxyServer, webResponse.Headers["Server"]) : string.Empty;
                                ((ProxyConnectionViewModel)viewProxyConnection.DataContext).Description = string.Format(Messages.Update_ProxyAuthenticationRequired, description);

                                // When the dialog is accepted, the proxy settings are taken again
                                // from Global.Configuration, as in Initialize, and the check
                                // restarts. Its completion calls this handler again, so a second
                                // 407 reopens the dialog.
                                bool? result = viewProxyConnection.ShowDialog();
                                if (result == true)
                                {
                                    this.updateController.AutoDetectProxy = false;
                                    this.updateController.ProxyUserName = Global.Configuration.ProxyAccount;
                                    this.updateController.ProxyDomain = Global.Configuration.ProxyDomain;
                                    this.updateController.ProxyPassword = Global.Configuration.ProxyPassword;

                                    this.updateController.CheckForUpdateAsync();
                                }
                                else
                                {
                                    // Declining hides the update icon, and no retry is made.
                                    this.updateNotifyIconDisplay.Visible = false;
                                }
                            }
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    /// -----------------------------------------------------------------------------
                    /// Une erreur inconnue
                    /// -----------------------------------------------------------------------------
                    this.updateNotifyIconDisplay.Visible = false;
                }
            }
        }

        /// -----------------------------------------------------------------------------
        /// Event handler - Impression reçue
        /// -----------------------------------------------------------------------------
        private void FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread. The null test drops files that arrive after Dispose.
            if (this.printProcessingService != null)
            {
                this.printProcessingService.PostFileToProcess(e.FullPath);
            }
        }

        private void ProcessPrints()
        {
            if (this.printProcessingService != null)
            {
                // Scans the top level of the prints folder once, at the end of startup, for .inf
                // files created before the watcher started.
                foreach (string fileName in Directory.GetFiles(Global.PrintsFolder, "*.inf"))
                {
                    this.printProcessingService.PostFileToProcess(fileName);
                }
            }
        }

        /// <summary>
        /// Messages arrive on the UI thread. A message that expects a reply may be shown to the
        /// user and is always answered. Any other message is logged and then routed by its concrete
        /// type.
        /// </summary>
        private void ProcessPrintProcessingMessage(IPrintProcessingMessage message)
        {
            if (message.ExpectedReply == true)
            {
                /// -----------------------------------------------------------------------------
                /// L'utilisateur est-il sollicité ?
                /// -----------------------------------------------------------------------------
                bool userIsPrompted = true;

                IPrintProcessingMessageViewModel iViewModel;
                // The view model is looked up by the message's runtime type name, so each message
                // type can have its own named registration. When none is found, the user is
                // prompted by default.
                if (this._containerProvider.TryResolve<IPrintProcessingMessageViewModel>(message.GetType().Name, out iViewModel))
                {
                    iViewModel.Message = message;

                    // A resolved view model can decide that no prompt is needed; the reply is then
                    // posted without any dialog.
                    userIsPrompted = iViewModel.UserIsPrompted;
                }

                if (userIsPrompted == true)
                {
                    // The view uses the same type name. When GetView returns null, no dialog is
                    // shown, but the reply is still posted.
                    Window viewPrintProcessingMessage = this._viewFactory.GetView(message.GetType().Name, false);
                    if (viewPrintProcessingMessage != null)
                    {
                        // Without a resolved view model, the view binds directly to the message.
                        if (iViewModel == null)
                        {
                            viewPrintProcessingMessage.DataContext = message;
                        }
                        else
                        {
                            viewPrintProcessingMessage.DataContext = iViewModel;
                        }

                        // Modal, so PostReply below runs only after the user closes the dialog.
                        viewPrintProcessingMessage.ShowDialog();
                    }
                }

                /// -----------------------------------------------------------------------------
                /// Retour de la réponse sollicitée par le message
                /// -----------------------------------------------------------------------------
                if (this.printProcessingService != null)
                {
                    this.printProcessingService.PostReply(message);
                }
                else
                {
                    // If Dispose already cleared the service, the reply is logged instead of
                    // posted.
                    this.loggingService.Log(Global.UserApplicationLauncher, message);
                }
            }
            else
            {
                // Every message that expects no reply is logged first, whatever its type.
                this.loggingService.Log(Global.UserApplicationLauncher, message);

                PrintProcessingMailevaMessage mailevaMessage = message as PrintProcessingMailevaMessage;
                if (mailevaMessage != null)
                {
                    // Mailing messages are also registered with the mailing service resolved
                    // during Initialize.
                    this.mailevaService.RegisterRequest(mailevaMessage);
                }

                PrintProcessingReportMessage reportMessage = message as PrintProcessingReportMessage;
                // Only reports of type PrintingProcessed can notify. For example, such a report
                // with NotifyOnPrintingProcessed true raises a notification showing the printing
                // name; with the setting false, it is only logged.
                if ((reportMessage != null) && (reportMessage.Type == PrintProcessingReportMessage.ReportType.PrintingProcessed))
                {
                    if (Global.Configuration.NotifyOnPrintingProcessed == true)
                    {
                        this.PrintingProcessedNotificationRequest.Raise(new Notification()
                        {
                            Title = Messages.Notification_PrintingProcessed_Title,
                            Content = message.Context.PrintingName
                        });
                    }
                }
            }
        }

        #endregion Methods

        #endregion LoadingViewModel part
    }
}
