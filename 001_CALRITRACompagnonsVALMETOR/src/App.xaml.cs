/*
 * Bootstraps the WPF application on Prism with the Unity container. On startup it looks for
 * another process with the same name in the same session and shuts down if one exists; otherwise
 * it adjusts TLS settings through Helpers. The overrides below register the services, the named
 * windows and their view models, and the view-to-view-model mappings. They also build the shell,
 * publish the container statically and hook up UI persistence.
 */
using System.Linq;
using Prism.Ioc;

namespace CALRITRA.Compagnons.VALMETOR
{
    public partial class App : Prism.Unity.PrismApplication
    {
        /// <summary>
        /// Static access to the container for code that cannot take constructor injection; it is
        /// null until CreateShell runs.
        /// </summary>
        internal static Prism.Ioc.IContainerProvider ContainerProvider { get; private set; }

        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            // Prism's base startup drives the whole initialization, including the registration and
            // shell overrides below, so that work happens before the duplicate check.
            base.OnStartup(e);

            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();

            // A duplicate must have a different Id, the same session and an exact, case-sensitive
            // ordinal name match, so instances in other users' sessions are ignored.
            if (System.Diagnostics.Process.GetProcesses().Where(process => process.Id != currentProcess.Id
                                                                          && process.SessionId == currentProcess.SessionId
                                                                          && process.ProcessName.Equals(currentProcess.ProcessName, System.StringComparison.Ordinal))
                                                          .FirstOrDefault() != null)
            {
                // Ends this second instance and leaves the one already running untouched.
                Current.Shutdown();
            }
            else
            {
                // Reached only when no other instance was found.
                Helpers.HandleAvailableTlsVersions();
            }
        }

        protected override System.Windows.Window CreateShell()
        {
            // Assigned before resolving the shell, so the shell and its view model can already use
            // ContainerProvider while they are constructed.
            ContainerProvider = Container;
            return Container.Resolve<Views.Shell>();
        }

        protected override void RegisterTypes(Prism.Ioc.IContainerRegistry containerRegistry)
        {
            // Singleton: every resolve shares one logger, whereas plain Register creates a new
            // instance for each resolve.
            containerRegistry.RegisterSingleton<Compagnons.Logging.ILogger, Compagnons.Framework.TraceLogger>();
            containerRegistry.Register<Interfaces.IMailevaService, Models.Maileva.MailevaService>();
            containerRegistry.Register<Interfaces.IPrintersService, Models.PrintersService>();
            containerRegistry.Register<Interfaces.ILoggingService, Models.LoggingService>();
            // Singleton, so all consumers share the same print-processing state.
            containerRegistry.RegisterSingleton<Interfaces.IPrintProcessingService, Models.PrintProcessingService>();
            containerRegistry.Register<Framework.UI.IViewFactory, Framework.UI.ViewFactory>();
            containerRegistry.Register<Interfaces.IClientPrinterModel, Models.ClientPrinterModel>();

            // Windows are keyed by name, so resolving Window with "Configuration" yields a
            // ConfigurationView.
            containerRegistry.Register<System.Windows.Window, Views.ApplicationLogView>("ApplicationLog");
            containerRegistry.Register<System.Windows.Window, Views.ConfigurationView>("Configuration");
            containerRegistry.Register<System.Windows.Window, Views.ExceptionView>("Exception");
            containerRegistry.Register<System.Windows.Window, Views.ProxyConnectionView>("ProxyConnection");
            containerRegistry.Register<System.Windows.Window, Views.SelectPrinterView>("SelectPrinter");
            containerRegistry.Register<System.Windows.Window, Views.SelectProceduresView>("SelectProcedures");

            // The same view types are registered again under PrintProcessing keys, and the view
            // models below use identical keys, so one key picks both a window and its matching
            // view model.
            containerRegistry.Register<System.Windows.Window, Views.ExceptionView>("PrintProcessingExceptionMessage");
            containerRegistry.Register<System.Windows.Window, Views.SelectPrinterView>("PrintProcessingSelectPrinterMessage");
            containerRegistry.Register<System.Windows.Window, Views.SelectProceduresView>("PrintProcessingSelectProceduresMessage");
            containerRegistry.Register<Interfaces.IPrintProcessingMessageViewModel, ViewModels.ExceptionViewModel>("PrintProcessingExceptionMessage");
            containerRegistry.Register<Interfaces.IPrintProcessingMessageViewModel, ViewModels.SelectPrinterViewModel>("PrintProcessingSelectPrinterMessage");
            containerRegistry.Register<Interfaces.IPrintProcessingMessageViewModel, ViewModels.SelectProceduresViewModel>("PrintProcessingSelectProceduresMessage");
        }

        protected override void InitializeShell(System.Windows.Window shell)
        {
            base.InitializeShell(shell);

            // The persistence hooks are static delegates and are set after the shell is
            // initialized.
            Compagnons.Framework.Behaviours.UIPersistenceBehavior.LoadPersistenceData = Models.UIPersistence.LoadUIPersistenceData;
            Compagnons.Framework.Behaviours.UIPersistenceBehavior.SavePersistenceData = Models.UIPersistence.SaveUIPersistenceData;
        }

        protected override void ConfigureViewModelLocator()
        {
            base.ConfigureViewModelLocator();

            // Explicit pairs let each view find its view model without relying on the naming
            // convention.
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.Shell, ViewModels.ShellViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.ApplicationLogView, ViewModels.ApplicationLogViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.ConfigurationView, ViewModels.ConfigurationViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.ExceptionView, ViewModels.ExceptionViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.ProxyConnectionView, ViewModels.ProxyConnectionViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.SelectPrinterView, ViewModels.SelectPrinterViewModel>();
            Prism.Mvvm.ViewModelLocationProvider.Register<Views.SelectProceduresView, ViewModels.SelectProceduresViewModel>();
        }
    }
}
