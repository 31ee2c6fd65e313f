/*
 * Installs a client printer through the printers service and relays its progress to the rest of
 * the application through the event aggregator. InstallAsync starts the service call with the
 * instance's token source and shared Progress object, and keeps the returned task. Each progress
 * report reaches install_ProgressChanged, which reads that task's current state, puts its fault or
 * cancellation outcome into the report, and publishes it as a ClientPrinterInstallEvent.
 * AbortInstall cancels the token source, and the next InstallAsync replaces it.
 */
using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using Prism.Events;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;

namespace CALRITRA.Compagnons.VALMETOR.Models
{
    [Export(typeof(IClientPrinterModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ClientPrinterModel : ClientModel, IClientPrinterModel, IDisposable
    {
        private readonly IPrintersService printersService;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Holds the running or last-started installation; it is set back to null when a progress
        /// report finds it completed.
        /// </summary>
        private Task installationTask;
        private Progress<ClientPrinterInstallProgress> installationProgress;
        private CancellationTokenSource cancellationTokenSource;

        [ImportingConstructor]
        public ClientPrinterModel(IPrintersService printersService, IEventAggregator eventAggregator)
        {
            this.printersService = printersService;
            this.eventAggregator = eventAggregator;
            // Progress<T> raises ProgressChanged through the synchronization context captured
            // here, so the handler runs on the constructing thread's context when one exists.
            this.installationProgress = new Progress<ClientPrinterInstallProgress>();
            this.installationProgress.ProgressChanged += install_ProgressChanged;
            this.cancellationTokenSource = new CancellationTokenSource();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running again once resources have been released explicitly.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // On the finalizer path nothing is touched, since the handler and token source may
            // already have been finalized.
            if (disposing)
            {
                if (this.installationProgress != null)
                {
                    this.installationProgress.ProgressChanged -= install_ProgressChanged;
                    this.installationProgress = null;
                }
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Dispose();
                    this.cancellationTokenSource = null;
                }
            }
        }

        // This destructor will run only if compliance code "forget" to call Dispose explicitely inside (using...).
        ~ClientPrinterModel()
        {
            Dispose(false);
        }

        public Task InstallAsync(string printerName)
        {
            if (printerName == null || printerName.Trim() == "")
            {
                throw new ArgumentException(Localization.Messages.ArgumentException_IsNullOrEmpty, "printerName");
            }

            // Only one installation at a time per instance; a completed task no longer counts,
            // whether or not install_ProgressChanged has cleared the field yet.
            if (this.installationTask != null && !this.installationTask.IsCompleted)
            {
                throw new Exception(Localization.Messages.ClientPrinter_InstallationAlreadyRunning);
            }

            // A source cancelled by AbortInstall is replaced, so the new installation can run.
            if (this.cancellationTokenSource.IsCancellationRequested)
            {
                this.cancellationTokenSource.Dispose();
                this.cancellationTokenSource = new CancellationTokenSource();
            }

            // The same task is returned to the caller and kept, so progress reports can inspect
            // its state.
            return this.installationTask = this.printersService.InstallClientPrinterAsync(printerName, this.cancellationTokenSource.Token, this.installationProgress);
        }

        private void install_ProgressChanged(object sender, ClientPrinterInstallProgress e)
        {
            // The task state is read when the report is handled, not when the service reported it,
            // so a late report can show the final outcome.
            if (this.installationTask != null)
            {
                if (this.installationTask.IsFaulted)
                {
                    // Task.Exception is an AggregateException; the title takes the first inner
                    // error's message, while the comments keep the full aggregate text.
                    e.Title = this.installationTask.Exception.InnerException.Message;
                    e.Comments = this.installationTask.Exception.ToString();
                    e.Error = true;
                }
                else if (this.installationTask.IsCanceled)
                {
                    e.Title = Localization.Messages.ClientPrinter_InstallationCanceled;
                    e.Comments = "";
                    e.Error = false;
                }
                // True for faulted, cancelled and successful tasks alike, which frees the instance
                // for another installation.
                if (this.installationTask.IsCompleted)
                {
                    this.installationTask = null;
                }
            }
            this.eventAggregator.GetEvent<ClientPrinterInstallEvent>().Publish(e);
        }

        public void AbortInstall()
        {
            if (this.cancellationTokenSource != null)
            {
                // With true, an exception thrown by a registered cancellation callback propagates
                // at once and the remaining callbacks are skipped.
                this.cancellationTokenSource.Cancel(true);
            }
        }
    }
}
