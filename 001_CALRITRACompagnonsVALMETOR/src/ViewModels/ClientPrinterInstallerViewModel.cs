/*
 * Runs the client printer install from the UI. Install sets a running flag, subscribes to progress
 * events on the UI thread and starts the model's asynchronous install. Each progress event updates
 * the status text until one reports 100 percent, which clears the flag and unsubscribes. The flag
 * drives both commands' CanExecute, so Install and Abort are never enabled at the same time.
 */
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export]
    public class ClientPrinterInstallerViewModel : BindableBase
    {
        #region Fields
        private readonly IClientPrinterModel clientPrinter;
        private readonly IEventAggregator eventAggregator;

        private readonly DelegateCommand installCommand;
        private readonly DelegateCommand abortInstallCommand;

        /// <summary>
        /// Both commands' CanExecute predicates read this flag, so after every change both must
        /// raise CanExecuteChanged or bound buttons keep a stale enabled state.
        /// </summary>
        private bool installationRunning = false;
        private string installationStatus = "";
        #endregion

        #region Constructors
        [ImportingConstructor]
        public ClientPrinterInstallerViewModel(IClientPrinterModel clientPrinter,
                                               IEventAggregator eventAggregator)
        {
            this.clientPrinter = clientPrinter;
            this.eventAggregator = eventAggregator;

            // The predicates are complementary: at start only Install can execute.
            installCommand = new DelegateCommand(Install, () => !installationRunning);
            abortInstallCommand = new DelegateCommand(AbortInstall, () => installationRunning);
        }
        #endregion

        #region Properties
        public ICommand InstallCommand
        {
            get { return installCommand; }
        }

        public string InstallationStatus
        {
            get { return installationStatus; }
            set { SetProperty<string>(ref installationStatus, value, "InstallationStatus"); }
        }
        #endregion

        #region Methods
        private void Install()
        {
            installationRunning = true;
            installCommand.RaiseCanExecuteChanged();
            abortInstallCommand.RaiseCanExecuteChanged();

            // s'abonner au suivi de l'installation
            eventAggregator.GetEvent<ClientPrinterInstallEvent>().Subscribe(InstallationProgress, ThreadOption.UIThread);

            // lancement de l'intallation
            clientPrinter.InstallAsync(Global.ClientPrinterName);
        }

        /// <summary>
        /// Only a Percent of exactly 100 ends the run; any other value just replaces the status
        /// text.
        /// </summary>
        private void InstallationProgress(ClientPrinterInstallProgress e)
        {
            InstallationStatus = e.Title;
            if (e.Percent == 100)
            {
                installationRunning = false;
                installCommand.RaiseCanExecuteChanged();
                abortInstallCommand.RaiseCanExecuteChanged();

                // Without this, the next Install would subscribe again and each progress event
                // would reach this handler twice.
                eventAggregator.GetEvent<ClientPrinterInstallEvent>().Unsubscribe(InstallationProgress);
            }
        }

        public ICommand AbortInstallCommand
        {
            get { return abortInstallCommand; }
        }

        /// <summary>
        /// This only asks the model to stop; the running flag is cleared only when a progress event
        /// reports 100.
        /// </summary>
        private void AbortInstall()
        {
            clientPrinter.AbortInstall();
        }
        #endregion
    }
}
