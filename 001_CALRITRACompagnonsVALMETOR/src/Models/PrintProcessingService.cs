/*
 * Runs a single background worker that takes print-job files from a queue, reloads the server
 * configuration when it has changed, runs the configured processing procedures on each job and can
 * then send the job to a printer the client picks. Files arrive through PostFileToProcess and are
 * handed to the worker by getFileToProcess, which gives it a task that completes once a file is
 * posted. Each question to the client is published as an event, and the worker blocks in askClient
 * until PostReply supplies the answer. Procedure events are wired to handlers only while a
 * procedure runs, and those handlers fill the shared messageContext that every report carries.
 * AbortBackgroundProcessing stops the worker by posting an empty file name and a null reply, then
 * cancelling the token that procedures poll.
 */
using CALRITRA.Compagnons.Framework.Security;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.ProceduresTraitement;
using CALRITRA.Compagnons.VALMETOR.ServerService;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Action = CALRITRA.Compagnons.VALMETOR.ProceduresTraitement.Action;

namespace CALRITRA.Compagnons.VALMETOR.Models {
  /// <summary>
  /// Exported to the composition container as one shared instance, so every importer talks to the
  /// same worker, queue and pending question.
  /// </summary>
  [Export(typeof(IPrintProcessingService))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  public class PrintProcessingService : IPrintProcessingService, IDisposable {

    #region private properties

    /// <summary>
    /// Paths waiting for the worker. Together with tasksWaitingFiles it keeps one rule under
    /// lock(fileNames): at most one of the two queues holds items, because a file is only queued
    /// when no waiter exists and a waiter is only queued when no file exists.
    /// </summary>
    private Queue<string> fileNames = new Queue<string>();
    /// <summary>
    /// Promises handed out by getFileToProcess while the queue was empty. The next posted name
    /// completes the oldest one.
    /// </summary>
    private Queue<TaskCompletionSource<string>> tasksWaitingFiles = new Queue<TaskCompletionSource<string>>();
    /// <summary>
    /// Guards taskWaitingClientMessage, so asking a question and answering it do not interleave.
    /// </summary>
    private object lockMessages = new object();
    /// <summary>
    /// The one question now waiting for a reply. It is null when nothing is expected, and PostReply
    /// then rejects any non-null message.
    /// </summary>
    private TaskCompletionSource<IPrintProcessingMessage> taskWaitingClientMessage;
    private readonly IEventAggregator eventAggregator;
    private Task processTask;
    private CancellationTokenSource cancellationTokenSource;
    /// <summary>
    /// Windows user name captured when processing starts. getServerConfiguration later checks it
    /// against the server's usage rights.
    /// </summary>
    private string userServiceLauncher;
    /// <summary>
    /// Guards the values set by SetServiceParameters: the server URI, the local account and
    /// password, and the printing mode. The worker thread reads them while a caller may be
    /// replacing them.
    /// </summary>
    private object lockParameters = new object();
    private string uriServerService;
    private string localSecurityContextAccount;
    private SecureString localSecurityContextPassword;
    private ActualPrintingMode? localActualPrinting;
    private readonly IPrintersService _printersService;
    /// <summary>
    /// Time stamp of the previous job, taken from the job and not from the clock. It starts far in
    /// the past, so the first job is always more than five seconds later and the printer question
    /// is asked.
    /// </summary>
    private DateTime dateTimeLastPrintingJob = new DateTime(1900, 1, 1);
    /// <summary>
    /// The printer chosen for the most recent prompted print. An empty string means no printer is
    /// chosen or the client declined, and it forces the question to be asked again for the next
    /// job.
    /// </summary>
    private string actualPrinterName = "";
    private string actualPrintPages = "";
    /// <summary>
    /// Next page number passed to the printers service. It resets to 1 whenever a new printer is
    /// chosen and grows by the count each print returns, so jobs sent within five seconds of each
    /// other continue one numbering.
    /// </summary>
    private int actualPrintPageCount = 1;
    /// <summary>
    /// Context of the job now running. Every procedure event handler updates it before building its
    /// report, so reports show the current procedure, document, pages, variables and actions.
    /// </summary>
    private IPrintPocessingMessageContext messageContext;
    /// <summary>
    /// Reset before each job's procedures run. ActionEnded and a rejected printer request set it,
    /// and the NoPrintingPerformed mode reads it.
    /// </summary>
    private bool printingActionPerformed = false;
    private byte[] actualPrintProperties = null;
    private Impersonator impersonator;

    #endregion

    #region constructors

    /// <summary>
    ///   Initializes a new instance of the PrintProcessingService class.
    /// </summary>
    [ImportingConstructor]
    public PrintProcessingService(IEventAggregator eventAggregator,
                                  IPrintersService printersService) {
      _printersService = printersService;
      this.eventAggregator = eventAggregator;
      cancellationTokenSource = new CancellationTokenSource();
    }

    #endregion

    #region IDisposable implementation

    /// <summary>
    ///   IDisposable implementation
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    ///   Disposes the PrintProcessingService.
    /// </summary>
    private void Dispose(bool disposing) {
      // The finalizer path does nothing, because the task, token source and password may already
      // be finalized.
      if (disposing) {
        if (processTask != null &&
            processTask.Status != TaskStatus.RanToCompletion &&
            processTask.Status != TaskStatus.Canceled &&
            processTask.Status != TaskStatus.Faulted) {

          // Only a worker that is still running is told to stop. A finished, cancelled or faulted
          // task needs no wake-up.
          AbortBackgroundProcessing();
        }

        // Setting the field to null also changes procedure_CancellationQuestioned, which then
        // reports true to any procedure still polling.
        if (cancellationTokenSource != null) {
          cancellationTokenSource.Dispose();
          cancellationTokenSource = null;
        }

        if (localSecurityContextPassword != null) {
          localSecurityContextPassword.Dispose();
        }
      }
    }

    /// <summary>
    ///   Finalizes the PrintProcessingService.
    /// </summary>
    ~PrintProcessingService() {
      // Finalizer called - do not dispose other objects since they
      // may have also been finalized.
      Dispose(false);
    }

    #endregion

    #region IPrintProcessingService implementation

    /// <summary>
    ///   Sets the name of the file for processing.
    /// </summary>
    /// <param name="fileName">Name of the file for processing</param>
    public void PostFileToProcess(string fileName) {
      // The waiter is completed outside the lock. A continuation attached to it may then run
      // inline without holding lock(fileNames).
      TaskCompletionSource<string> task = null;
      lock (fileNames) {
        // Only names still waiting in the queue are checked. A name already handed to the worker,
        // or being processed, can be queued again.
        if (fileNames.Contains(fileName)) {
          return;
        }
        // A waiting worker gets the name directly and it never enters the queue. This keeps the
        // rule that only one of the two queues is non-empty.
        if (tasksWaitingFiles.Count > 0) {
          task = tasksWaitingFiles.Dequeue();
        } else {
          fileNames.Enqueue(fileName);
        }
      }
      // TrySetResult is used, so a waiter that has already completed is ignored and no exception
      // is raised.
      if (task != null) {
        task.TrySetResult(fileName);
      }
    }

    /// <summary>
    /// Returns a task that has already completed when a file is queued. Otherwise it returns a
    /// pending task that the next PostFileToProcess completes. process() blocks on its Result, so
    /// the worker thread sleeps until work or the empty abort name arrives.
    /// </summary>
    private Task<string> getFileToProcess() {
      lock (fileNames) {
        if (fileNames.Count > 0) {
          return Task.FromResult<string>(fileNames.Dequeue());
        } else {
          TaskCompletionSource<string> taskWaitingFileToProcess = new TaskCompletionSource<string>();
          tasksWaitingFiles.Enqueue(taskWaitingFileToProcess);

          return taskWaitingFileToProcess.Task;
        }
      }
    }

    /// <summary>
    ///   Posts a reply from the client in response to a message.
    /// </summary>
    /// <param name="message">Message replied by the client</param>
    public void PostReply(IPrintProcessingMessage message) {
      // A null message with no pending question is accepted silently. AbortBackgroundProcessing
      // relies on this when it posts null while no question is open.
      lock (lockMessages) {
        // The field is cleared after completion, so a second reply to the same question goes
        // through the no-response-expected check. A duplicate non-null reply therefore throws.
        if (taskWaitingClientMessage == null) {
          if (message != null) {
            throw new InvalidOperationException(Messages.PrintProcessing_NoResponseExpected);
          }
        } else {
          // to unblock "askClient" method, and allow the procesing to continue
          taskWaitingClientMessage.TrySetResult(message);
          // Clearing the field here, and not in askClient, means the next question can be
          // registered as soon as this answer is delivered.
          taskWaitingClientMessage = null;
        }
      }
    }

    /// <summary>
    ///   Sends a message to the client and awaits its reaction.
    /// </summary>
    /// <param name="message">Message sent to the client</param>
    private IPrintProcessingMessage askClient(IPrintProcessingMessage message) {
      // Called only from the worker thread. It blocks until PostReply supplies an answer, which
      // may be null when processing is being aborted.
      Task<IPrintProcessingMessage> task;
      lock (lockMessages) {
        // Registered before publishing, so a subscriber that answers synchronously inside Publish
        // finds the question already pending. The lock is re-entrant on the same thread, so that
        // reply does not deadlock.
        taskWaitingClientMessage = new TaskCompletionSource<IPrintProcessingMessage>();

        // Impersonation is dropped while subscribers run and restored afterwards, so the worker
        // thread's identity during Publish is its own and not the configured account.
        cancelImpersonation();
        eventAggregator.GetEvent<PubSubEvent<IPrintProcessingMessage>>().Publish(message);
        impersonate();

        // When a reply arrives, it is published once more with ExpectedReply cleared. The client
        // therefore sees the answered question as a plain report, while askClient still gets the
        // reply itself back.
        task = taskWaitingClientMessage.Task.ContinueWith((t) => {
          if (t.Result != null) {
            t.Result.ExpectedReply = false;
            notifyClient(t.Result);
          }
          return t.Result;
        });
      }
      // This waits outside the lock, so PostReply can take lockMessages and complete the question.
      // A null reply passes through the continuation unchanged and is returned as null.
      return task.Result;
    }

    /// <summary>
    ///   Notifies the client by sending a message
    /// </summary>
    /// <param name="message">Message sent to the client</param>
    private void notifyClient(IPrintProcessingMessage message) {
      cancelImpersonation();
      eventAggregator.GetEvent<PubSubEvent<IPrintProcessingMessage>>().Publish(message);
      impersonate();
    }

    /// <summary>
    ///   Impersonates while talking to the client
    /// </summary>
    private void impersonate() {
      // A local account set through SetServiceParameters takes precedence. Without one, the
      // account and encrypted password from the server configuration in Moteur are used.
      string securityContextAccount = "";
      string securityContextPassword = "";
      lock (lockParameters) {
        // A local account of "" is not null, so it still wins over the configured account. It then
        // leads to no impersonation at all at the whitespace check below.
        securityContextAccount = localSecurityContextAccount != null ? localSecurityContextAccount : Moteur.SecurityContextAccount;
        if (localSecurityContextAccount == null) {
          // An empty stored password is kept empty and not passed to Decrypt.
          securityContextPassword = (Moteur.SecurityContextPassword == "" ? "" : Encryption.Decrypt(Moteur.SecurityContextPassword, "YOUR_ENCRYPTION_KEY"));
        } else {
          // The SecureString is copied to unmanaged memory only long enough to read it as a
          // string. The buffer is zeroed and freed in the finally even if reading fails.
          if (localSecurityContextPassword != null) {
            IntPtr valuePtr = IntPtr.Zero;
            try {
              valuePtr = Marshal.SecureStringToGlobalAllocUnicode(localSecurityContextPassword);
              securityContextPassword = Marshal.PtrToStringUni(valuePtr);
            } finally {
              Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
          }
        }
      }

      // Reuses the existing impersonation when account and password are unchanged. This avoids a
      // new logon each time askClient or notifyClient restores it.
      if (impersonator != null) {
        if (impersonator.IsEqual(securityContextAccount, "", securityContextPassword)) {
          // no need to impersonate again, already done
          return;
        }
        // The old identity is released before a different one is created, so at most one
        // Impersonator is active.
        impersonator.Dispose();
      }

      // A blank account means the worker keeps running under its own identity.
      if (!String.IsNullOrWhiteSpace(securityContextAccount)) {
        impersonator = new Impersonator(securityContextAccount, "", securityContextPassword);
      }
    }
    
    /// <summary>
    ///   Cancels impersonation
    /// </summary>
    private void cancelImpersonation() {
      // Safe to call repeatedly. The second call finds the field null and does nothing.
      if (impersonator != null) {
        impersonator.Dispose();
        impersonator = null;
      }
    }

    /// <summary>
    ///   Sets service parameters.
    /// </summary>
    /// <param name="uriServerService">URI used to access the server service</param>
    /// <param name="securityContextAccount">Local account used to impersonate</param>
    /// <param name="securityContextPassword">Password for the local account used to impersonate</param>
    /// <param name="actualPrinting">Actual printing mode</param>
    public void SetServiceParameters(string uriServerService, string securityContextAccount, SecureString securityContextPassword, ActualPrintingMode? actualPrinting) {
      lock (lockParameters) {
        this.uriServerService = uriServerService;
        localSecurityContextAccount = securityContextAccount;
        if (localSecurityContextPassword != null) {
          // The previous password is disposed here, and the one kept is disposed in Dispose, so
          // the caller hands over ownership of the SecureString it passes.
          localSecurityContextPassword.Dispose();
          localSecurityContextPassword = null;
        }
        if (securityContextPassword != null) {
          localSecurityContextPassword = securityContextPassword;
        }
        localActualPrinting = actualPrinting;
      }
    }

    /// <summary>
    ///   Starts the background processing.
    /// </summary>
    public void StartBackgroundProcessing() {
      // The URI must be set through SetServiceParameters before starting. getServerConfiguration
      // parses it to find the server host.
      if (string.IsNullOrEmpty(uriServerService)) {
        throw new ArgumentException(Messages.ArgumentException_IsNullOrEmpty, "uriServerService");
      }

      // A second call while a worker exists is ignored. processTask is only cleared by the
      // continuation that AbortBackgroundProcessing attaches.
      if (processTask != null) {
        // the processing is already started
        return;
      }

      // Captured here on the calling thread, before the worker starts impersonating, so it names
      // the user who started the service.
      userServiceLauncher = Environment.UserName;

      // LongRunning asks for a dedicated thread, because the loop blocks for long periods on
      // getFileToProcess and askClient results.
      processTask = Task.Factory.StartNew(() => process(), TaskCreationOptions.LongRunning);
    }

    /// <summary>
    /// Worker loop. It blocks for each file, then retries that file while the client answers Retry
    /// to an unexpected exception. Unless a retry is pending, it deletes every file sharing the
    /// job's base name before taking the next one. The impersonation it builds up is released when
    /// the loop ends.
    /// </summary>
    private void process() {
      try {
        while (true) {
          // Blocks the worker thread until a name is available.
          string fileName = getFileToProcess()
                              .Result;

          // AbortBackgroundProcessing posts "". Because it joins the back of the queue, files
          // already queued are processed before the loop ends.
          if (String.IsNullOrEmpty(fileName)) {
            // get out from process if the fileName is empty
            break;
          }

          // loop is true only when the client answers Retry to an exception. printingProcessed
          // records whether any procedure's Executer returned true, which selects the final report
          // and the NoProcedurePerformed printing mode.
          bool loop;
          bool printingProcessed = false;

          do {
            loop = false;

            // A fresh context per attempt, so a retry does not keep the procedure, document or
            // action details of the failed pass.
            messageContext = new PrintProcessingMessageContext(fileName);
            Exception exception = null;
            TravailImpression printJob = null;
            string path = "";
            string baseName = "";
            try {
              path = Path.GetDirectoryName(fileName);
              baseName = Path.GetFileNameWithoutExtension(fileName);
              notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.NewPrinting,
                           string.Format(Messages.PrintProcessing_NewPrinting, baseName)));
              //NB : on recherche le fichier emf pour s'assurer que la lecture démarre avec des fichiers complets
              string fn = path + @"\" + baseName + ".emf";
              // The other files of a job may be present before the .emf is written out. An absent
              // or zero-length .emf is treated as an incomplete job.
              if (!File.Exists(fn) || new FileInfo(fn).Length == 0) {
                // il y a un any dans les fichiers, mais il n'y a pas l'emf. 
                // => on supprime les fichiers
                foreach (string f in Directory.GetFiles(path, baseName + ".*", SearchOption.TopDirectoryOnly)) {
                  File.Delete(f);
                }
                // In a do-while, continue jumps to the while(loop) test. loop is still false here,
                // so the file is abandoned with no exception prompt and no second deletion pass.
                continue;
              }

              notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.Processing,
                           string.Format(Messages.PrintProcessing_GetConfiguration, uriServerService)));
              // Runs for every job, but it only reloads definitions when the server's
              // configuration time stamp has changed.
              getServerConfiguration();
            
              // Impersonation starts after the configuration is read, so a newly downloaded
              // security account applies to this same job.
              impersonate();
           
              notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.Processing,
                         string.Format(Messages.PrintProcessing_OpenPrintintJob, baseName)));
              // Opens the job from its folder and base name. Example: "C:\spool\job42.emf" gives
              // path "C:\spool" and base name "job42".
              printJob = new TravailImpression(path, baseName);
              messageContext.PrintingDateTime = printJob.DateHeure;
              messageContext.PrintingName = printJob.Nom;
              messageContext.PrintingUser = printJob.Utilisateur;

              printingProcessed = false;
              printingActionPerformed = false;

              // First pass: active procedures with at least one condition whose operator is not
              // Aucun, in name order. They run without asking the client. The outcome of Executer
              // is taken here as whether the job was processed.
              foreach (ProcedureTraitement pTraitement in Moteur.ProceduresTraitement.Values
                                                                                     .Where(p => p.Active && p.Conditions.Count(c => c.Operateur != OperateurConditionnel.Aucun) != 0)
                                                                                     .OrderBy(p => p.Nom)) {

                // Each procedure starts reading the job from the beginning, since an earlier
                // procedure may have moved its position.
                printJob.AllerAuDebut();

                // Handlers are attached only for this run and removed in the finally. The
                // procedure objects stay in Moteur between jobs, so handlers left attached would
                // pile up and report each event several times.
                connectProcedureEvents(pTraitement);
                try {
                  if (pTraitement.Executer(printJob)) {
                    printingProcessed = true;
                  }
                } finally {
                  disconnectProcedureEvents(pTraitement);
                }
              }


              // Second pass: active procedures with no effective condition are never run on their
              // own. They are offered to the client, which ticks the ones to run.
              List<string> proceduresToProcess = Moteur.ProceduresTraitement.Values
                                                   .Where(p => p.Active && p.Conditions.Count(c => c.Operateur != OperateurConditionnel.Aucun) == 0)
                                                   .Select(p => p.Nom)
                                                   .ToList();
              // With no unconditional procedure, the client is not asked at all.
              if (proceduresToProcess.Count > 0) {
                PrintProcessingSelectProceduresMessage message = new PrintProcessingSelectProceduresMessage(messageContext);
                proceduresToProcess.ForEach(p => {
                  message.Procedures.Add(new PrintProcessingSelectProceduresMessage.TargetProcedure(p));
                });
                message = askClient(message) as PrintProcessingSelectProceduresMessage;
                // A null reply, as sent by an abort, leaves the retry loop directly, as for the
                // printer question below.
                if (message == null) {
                  break;
                }

                // Procedures are run in the order the client's reply lists them, and only those
                // marked Targeted.
                foreach (PrintProcessingSelectProceduresMessage.TargetProcedure targetProcedure in
                                                                                     message.Procedures
                                                                                            .Where(tp => tp.Targeted)) {

                  // Looked up by name again, because the configuration may have been reloaded. A
                  // name that no longer exists is skipped.
                  ProcedureTraitement pTraitement = Moteur.ProceduresTraitement.Values
                                                                               .Where(p => p.Nom == targetProcedure.Name)
                                                                               .FirstOrDefault();
                  if (pTraitement != null) {
                    printJob.AllerAuDebut();

                    connectProcedureEvents(pTraitement);
                    try {
                      if (pTraitement.Executer(printJob)) {
                        printingProcessed = true;
                      }
                    } finally {
                      disconnectProcedureEvents(pTraitement);
                    }
                  }
                }
              }

              // A mode given through SetServiceParameters overrides the one from the server
              // configuration.
              ActualPrintingMode actualPrinting;
              lock (lockParameters) {
                actualPrinting = localActualPrinting ?? Moteur.ActualPrinting;
              }
              // Always prints every job. NoProcedurePerformed prints only when no procedure
              // reported the job as processed. NoPrintingPerformed prints only when no action
              // printed it and no printer request was rejected. Never prints none.
              if ((actualPrinting == ActualPrintingMode.Always) ||
                  (actualPrinting == ActualPrintingMode.NoProcedurePerformed && !printingProcessed) ||
                  (actualPrinting == ActualPrintingMode.NoPrintingPerformed && !printingActionPerformed)) {

                // The printer question is skipped when a printer is already chosen and this job is
                // at most five seconds after the previous one. Example: previous job at 10:00:00,
                // this one at 10:00:04, gives 4 seconds, so the same printer, properties and page
                // count are reused. At 10:00:06 the client is asked again.
                if (actualPrinterName == "" || printJob.DateHeure.Subtract(dateTimeLastPrintingJob).TotalSeconds > 5) {
                  PrintProcessingSelectPrinterMessage printer = askClient(
                                           new PrintProcessingSelectPrinterMessage(messageContext) {
                                             Document = messageContext.PrintingName,
                                             Orientation = printJob.Parametres.Orientation == TravauxImpression.OrientationImpression.Portrait ? 1 : 2,
                                             PaperSize = printJob.Parametres.TaillePapier,
                                             PaperWidth = (short)printJob.Parametres.Largeur,
                                             PaperLength = (short)printJob.Parametres.Hauteur,
                                             Copies = printJob.Parametres.Copies
                                           }
                                           ) as PrintProcessingSelectPrinterMessage;
                  if (printer == null) {
                    break;
                  }
                  // An empty name from the client means "do not print". It leaves the earlier
                  // properties and page counter untouched, and the next job will ask again.
                  actualPrinterName = printer.PrinterName;
                  if (actualPrinterName != "") {
                    actualPrintProperties = printer.PrintProperties;
                    actualPrintPages = printer.Pages;
                    actualPrintPageCount = 1;
                  }
                }

                // Without a chosen printer, the job is not printed in any mode.
                if (actualPrinterName != "") {
                  // The page counter passed in is where numbering continues. The returned count is
                  // added, so the next job sent to the same printer continues from there.
                  actualPrintPageCount += _printersService.PrintPrintingJob(actualPrinterName, actualPrintProperties, actualPrintPages, actualPrintPageCount, printJob);
                }
              }

              // Stored only when the job got this far without an exception. This time is what the
              // five-second printer reuse test compares against.
              dateTimeLastPrintingJob = printJob.DateHeure;
            } catch (AbortedPrintJobException) {

            } catch (Exception ex) {
              exception = ex;

            } finally {
              if (printJob != null) {
                printJob.Dispose();
                printJob = null;
              }
            }

            // Any exception other than AbortedPrintJobException is shown to the client. Only a
            // Retry answer repeats the file, and a null reply or any other answer moves on, after
            // which the files are deleted.
            if (exception != null) {
              PrintProcessingExceptionMessage message = askClient(new PrintProcessingExceptionMessage(messageContext, exception)) as PrintProcessingExceptionMessage;
              if (message != null && message.Result == PrintProcessingExceptionMessage.ExceptionResult.Retry) {
                // loop again until OK, KO or Cancel
                loop = true;
              }
            }

            if (!loop) {
              //dans tous les cas, on supprime les fichiers de notre dossier qui ont le même nom que le fichier que nous avons traité
              try {
                // Both names stay empty when the failure happened before they were set, so no
                // deletion pattern is built from an empty base name.
                if (path != "" && baseName != "") {
                  foreach (string f in Directory.GetFiles(path, baseName + ".*", SearchOption.TopDirectoryOnly)) {
                    File.Delete(f);
                  }
                }
              } catch {
                //pas de throw, sinon ça va repartir dans un infini. Il faut simplement continuer pour les travaux d'impression suivants
              }
            }

          } while (loop);

          // Reported once per file, after retries, and only when some procedure's Executer
          // returned true.
          if (printingProcessed) {
            notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.PrintingProcessed,
                                                          Messages.PrintProcessing_PrintingProcessed));
          }
        }
      } finally {
        // Runs however the loop ends, including an exception escaping the loop, so the thread does
        // not keep the impersonated identity.
        if (impersonator != null) {
          impersonator.Dispose();
          impersonator = null;
        }
      }
    }

    /// <summary>
    ///   Aborts the background processing.
    /// </summary>
    public void AbortBackgroundProcessing() {
      if (processTask != null) {
        if (processTask.Status != TaskStatus.RanToCompletion &&
            processTask.Status != TaskStatus.Canceled &&
            processTask.Status != TaskStatus.Faulted) {

          // The task and field are cleared only once the worker has really ended.
          // StartBackgroundProcessing keeps refusing to start a second worker until then.
          processTask.ContinueWith((task) => {
            //Note : the (task) param below makes ReSharper display a wrong warning of "closure access to task".
            //       That's why the processTask property is used directly in the statement here below.
            processTask.Dispose();
            processTask = null;
          });

          // Wakes a worker waiting for a file, or queues an end marker behind the files already
          // queued.
          PostFileToProcess("");
          // Releases a worker blocked in askClient. The question then returns null, and the
          // callers treat that as abort or exit.
          PostReply(null);

          // Procedures poll the token through procedure_CancellationQuestioned, so a running
          // procedure can stop early.
          if (cancellationTokenSource != null) {
            cancellationTokenSource.Cancel();
          }
        } else {
          //Ne doit jamais arriver ???
          processTask.Dispose();
          processTask = null;
        }
      }
    }

    /// <summary>
    ///   Gets the server configuration and store it
    /// </summary>
    private void getServerConfiguration() {
      string serverService = "";
      lock (lockParameters) {
        serverService = new Uri(uriServerService).Host;
      }
      ServerServiceClient serverServiceClient = null;
      try {
        Exception exception = null;
        // Endpoint configuration names tried in order. The first whose client can be built and
        // opened is used.
        List<string> binding = new List<string>();
        binding.Add("");
        binding.Add("ServerServiceHttpClient");
        binding.Add("ServerServiceNetTcpClient");

        // exception is reset on each attempt, so only the failure of the last attempt is kept. It
        // is thrown only when no attempt reached break.
        foreach (string b in binding) {
          exception = null;
          try {
            serverServiceClient = new ServerServiceClient(b);
          } catch (Exception ex) {
            exception = ex;
            continue;
          }

          try {
            serverServiceClient.Endpoint.Address = new EndpointAddress(serverServiceClient.Endpoint.Address
                                                                                           .Uri.AbsoluteUri
                                                                                           .Replace("localhost", serverService));
            serverServiceClient.Open();
            break;
          } catch (Exception ex) {
            exception = ex;
          }
        }
        if (exception != null) {
          throw exception;
        }

        // The time stamp acts as a version. When it equals the one stored at the last reload,
        // nothing is downloaded and the usage-rights check below is skipped as well.
        if (serverServiceClient.GetConfigurationTimestamp() != Moteur.InitializedAt) {
          ServerConfiguration configuration = serverServiceClient.GetConfiguration();

          Moteur.NomServeurSMTPAlertes = configuration.NotificationsSMTPServerName;
          Moteur.ExpediteurAlertes = configuration.NotificationsFrom;
          Moteur.DestinatairesAlertes = configuration.NotificationsTo;

          Moteur.SecurityContextAccount = configuration.SecurityContextAccount;
          Moteur.SecurityContextPassword = configuration.SecurityContextPassword;

          Moteur.ActualPrinting = configuration.ActualPrinting;

          // Each collection is emptied and rebuilt, not replaced item by item, so definitions
          // removed on the server disappear locally.
          if (Moteur.ProceduresTraitement == null) {
            Moteur.ProceduresTraitement = new SortedList<string, ProcedureTraitement>();
          } else {
            Moteur.ProceduresTraitement.Clear();
          }
          // Each definition arrives as a gzip-compressed byte array keyed by name. It is
          // decompressed as a stream and parsed by the type's ChargerDefinition.
          foreach (KeyValuePair<string, byte[]> kvp in configuration.Procedures) {
            using (MemoryStream ms = new MemoryStream(kvp.Value)) {
              using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                ProcedureTraitement procedure = new ProcedureTraitement();
                procedure.ChargerDefinition(gs, kvp.Key);
                // Procedures are keyed by the Nom read from the definition, not by the dictionary
                // key. SortedList.Add throws on a duplicate Nom, which aborts the reload.
                Moteur.ProceduresTraitement.Add(procedure.Nom, procedure);
              }
            }
          }

          if (Moteur.ServeursSMTP == null) {
            Moteur.ServeursSMTP = new SortedList<string, ServeurSMTP>();
          } else {
            Moteur.ServeursSMTP.Clear();
          }
          foreach (KeyValuePair<string, byte[]> kvp in configuration.SMTPServers) {
            using (MemoryStream ms = new MemoryStream(kvp.Value)) {
              using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                ServeurSMTP serverSMTP = new ServeurSMTP();
                serverSMTP.ChargerDefinition(gs, kvp.Key);
                Moteur.ServeursSMTP.Add(kvp.Key, serverSMTP);
              }
            }
          }

          if (Moteur.SourcesDonnees == null) {
            Moteur.SourcesDonnees = new SortedList<string, SourceDonnees>();
          } else {
            Moteur.SourcesDonnees.Clear();
          }
          foreach (KeyValuePair<string, byte[]> kvp in configuration.DataSources) {
            using (MemoryStream ms = new MemoryStream(kvp.Value)) {
              using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                SourceDonnees dataSource = new SourceDonnees();
                dataSource.ChargerDefinition(gs, kvp.Key);
                Moteur.SourcesDonnees.Add(kvp.Key, dataSource);
              }
            }
          }

          if (Moteur.ServeursFTP == null) {
            Moteur.ServeursFTP = new SortedList<string, ServeurFTP>();
          } else {
            Moteur.ServeursFTP.Clear();
          }
          foreach (KeyValuePair<string, byte[]> kvp in configuration.FTPServers) {
            using (MemoryStream ms = new MemoryStream(kvp.Value)) {
              using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                ServeurFTP serverFTP = new ServeurFTP();
                serverFTP.ChargerDefinition(gs, kvp.Key);
                Moteur.ServeursFTP.Add(kvp.Key, serverFTP);
              }
            }
          }

          // Reached only on a reload. A refused user gets an exception, which process shows to the
          // client as any other error.
          if (!serverServiceClient.VerifyUsageRights(userServiceLauncher)) {
            throw new UnauthorizedAccessException(String.Format(Messages.PrintProcessing_UserNotAuthorized, userServiceLauncher, uriServerService));
          }
          // Moteur.AuthorizedUsers records the launching user once the server has accepted it.
          Moteur.AuthorizedUsers.Add(userServiceLauncher);
          try {
            // The email of the first entry is looked up from the current directory principal. Any
            // failure of that lookup is ignored.
            Moteur.AuthorizedUsers.Values[0].Email = UserPrincipal.Current.EmailAddress;
          } catch {
            //peut ne pas fonctionner (cas des authentification par ex)
          }

          // Stored last, so a reload that fails part-way keeps the old time stamp and the next job
          // tries the whole reload again.
          Moteur.InitializedAt = configuration.Timestamp;
        }
      } catch (TimeoutException ex) {
        // A faulted channel is aborted rather than closed. The finally still calls Close on every
        // path.
        serverServiceClient.Abort();
        throw ex;
      } catch (CommunicationException ex) {
        serverServiceClient.Abort();
        throw ex;
      } catch (Exception ex) {
        if (serverServiceClient != null) {
          serverServiceClient.Abort();
        }
        throw ex;
      } finally {
        if (serverServiceClient != null) {
          serverServiceClient.Close();
        }
      }
    }

    /// <summary>
    ///   Connect procedure events.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    private void connectProcedureEvents(ProcedureTraitement procedure) {
      // Adds all thirteen handlers. Every one must have a matching removal in
      // disconnectProcedureEvents.
      procedure.ProcedureBegins += new ProcedureTraitement.ProcedureBeginsEventHandler(procedure_ProcedureBegins);
      procedure.ProcedureInProgress += new ProcedureTraitement.ProcedureInProgressEventHandler(procedure_ProcedureInProgress);
      procedure.ProcedureErrorOccurred += new ProcedureTraitement.ProcedureErrorOccurredEventHandler(procedure_ProcedureErrorOccurred);
      procedure.ProcedureEnded += new ProcedureTraitement.ProcedureEndedEventHandler(procedure_ProcedureEnded);
      procedure.NewDocument += new ProcedureTraitement.NewDocumentEventHandler(procedure_NewDocument);
      procedure.ActionBegins += new ProcedureTraitement.ActionBeginsEventHandler(procedure_ActionBegins);
      procedure.ActionInProgress += new ProcedureTraitement.ActionInProgressEventHandler(procedure_ActionInProgress);
      procedure.ActionEnded += new ProcedureTraitement.ActionEndedEventHandler(procedure_ActionEnded);
      procedure.ActionErrorOccurred += new ProcedureTraitement.ActionErrorOccurredEventHandler(procedure_ActionErrorOccurred);
      procedure.DocumentErrorOccurred += new ProcedureTraitement.DocumentErrorOccurredEventHandler(procedure_DocumentErrorOccurred);
      procedure.DocumentProcessed += new ProcedureTraitement.DocumentProcessedEventHandler(procedure_DocumentProcessed);
      procedure.InteractionRequested += new ProcedureTraitement.InteractionRequestedEventHandler(procedure_InteractionRequested);
      procedure.CancellationQuestioned += new ProcedureTraitement.CancellationQuestionedEventHandler(procedure_CancellationQuestioned);
    }

    /// <summary>
    ///   Disconnect procedure events.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    private void disconnectProcedureEvents(ProcedureTraitement procedure) {
      // Removal works with a new delegate, because delegates to the same method on the same
      // instance compare equal.
      procedure.ProcedureBegins -= new ProcedureTraitement.ProcedureBeginsEventHandler(procedure_ProcedureBegins);
      procedure.ProcedureInProgress -= new ProcedureTraitement.ProcedureInProgressEventHandler(procedure_ProcedureInProgress);
      procedure.ProcedureErrorOccurred -= new ProcedureTraitement.ProcedureErrorOccurredEventHandler(procedure_ProcedureErrorOccurred);
      procedure.ProcedureEnded -= new ProcedureTraitement.ProcedureEndedEventHandler(procedure_ProcedureEnded);
      procedure.NewDocument -= new ProcedureTraitement.NewDocumentEventHandler(procedure_NewDocument);
      procedure.ActionBegins -= new ProcedureTraitement.ActionBeginsEventHandler(procedure_ActionBegins);
      procedure.ActionInProgress -= new ProcedureTraitement.ActionInProgressEventHandler(procedure_ActionInProgress);
      procedure.ActionEnded -= new ProcedureTraitement.ActionEndedEventHandler(procedure_ActionEnded);
      procedure.ActionErrorOccurred -= new ProcedureTraitement.ActionErrorOccurredEventHandler(procedure_ActionErrorOccurred);
      procedure.DocumentErrorOccurred -= new ProcedureTraitement.DocumentErrorOccurredEventHandler(procedure_DocumentErrorOccurred);
      procedure.DocumentProcessed -= new ProcedureTraitement.DocumentProcessedEventHandler(procedure_DocumentProcessed);
      procedure.InteractionRequested -= new ProcedureTraitement.InteractionRequestedEventHandler(procedure_InteractionRequested);
      procedure.CancellationQuestioned -= new ProcedureTraitement.CancellationQuestionedEventHandler(procedure_CancellationQuestioned);
    }

    /// <summary>
    ///   Procedure begins.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    private void procedure_ProcedureBegins(ProcedureTraitement procedure, TravailImpression printJob) {
      // A new procedure starts with an empty document count, page range, variable list and action
      // list in the shared context.
      messageContext.ProcedureName = procedure.Nom;
      messageContext.PageFrom = 0;
      messageContext.PageTo = 0;
      messageContext.Documents = 0;
      messageContext.Variables.Clear();
      messageContext.Actions.Clear();

      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.ProcedureStarted,
                                                    String.Format(Messages.PrintProcessing_ProcedureStarted, procedure.Nom)));
    }

    /// <summary>
    ///   Procedure in progress.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="message">Message</param>
    private void procedure_ProcedureInProgress(ProcedureTraitement procedure, TravailImpression printJob, string message) {
      // Passes the procedure's own text straight through as a processing report.
      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.Processing, message));
    }

    /// <summary>
    ///   Procedure error occurred.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="exception">Exception</param>
    /// <param name="variables">Variables</param>
    /// <param name="documents">Documents</param>
    private ProcedureTraitement.ErrorResult procedure_ProcedureErrorOccurred(ProcedureTraitement procedure, TravailImpression printJob, Exception exception, List<KeyValuePair<string, string>> variables, int documents) {
      // Error handlers refresh the context before asking. A null reply maps to Exit, Retry to
      // Retry, Ignore to Continue, Abort to Exit, and any other answer to NoResult.
      messageContext.Documents = documents;
      // The variables replace the previous ones, and actions are cleared, so the error report
      // shows only the state at the failure.
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));
      messageContext.Actions.Clear();

      // Blocks until the client answers.
      PrintProcessingExceptionMessage message = askClient(new PrintProcessingExceptionMessage(messageContext, exception)) as PrintProcessingExceptionMessage;
      if (message == null) {
        return ProcedureTraitement.ErrorResult.Exit;
      }
      switch (message.Result) {
        case PrintProcessingExceptionMessage.ExceptionResult.Retry: {
            return ProcedureTraitement.ErrorResult.Retry;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Ignore: {
            return ProcedureTraitement.ErrorResult.Continue;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Abort: {
            return ProcedureTraitement.ErrorResult.Exit;
          }
        default: {
            return ProcedureTraitement.ErrorResult.NoResult;
          }
      }
    }

    /// <summary>
    ///   Procedure ended.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    private void procedure_ProcedureEnded(ProcedureTraitement procedure, TravailImpression printJob, int documents) {
      //Documents = nombre de documents traités
      //Si aucun document => il n'y a pas eu d'envoi d'alerte mail de fin de procédure.

      messageContext.Documents = documents;
      // The final count is reported, then the context is reset so later reports do not show this
      // procedure.
      messageContext.PageFrom = 0;
      messageContext.PageTo = 0;
      messageContext.Variables.Clear();
      messageContext.Actions.Clear();
      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.ProcedureCompleted,
                                                  String.Format(Messages.PrintProcessing_ProcedureCompleted, messageContext.Documents)));
      // Cleared after the report, because the message was built from the context while it still
      // held the count.
      messageContext.Documents = 0;
      messageContext.ProcedureName = "";

      // Recipient addresses may contain procedure variables. They are replaced first and trimmed,
      // so a list that resolves to blanks suppresses the mail.
      string destinatairesDocumentsTraites = procedure.RemplacerVariables(procedure.DestinatairesNotificationsDocumentsTraites).Trim();
      // Mail is sent only when an alert SMTP server is configured, the procedure asks for it, the
      // resolved recipients are not empty and the procedure produced more than one document.
      if (Moteur.NomServeurSMTPAlertes != "" && procedure.NotifierDocumentsTraites && 
                                                 documents > 1 && 
                                                 destinatairesDocumentsTraites != "") {
        string corps = "Procédure : " + procedure.Nom + Environment.NewLine + 
                       "Travail dimpression : " + printJob.Nom + " du " + printJob.DateHeure.ToString("dd/MM/yyyy HH:mm:ss") + 
                                                   " (utilisateur : " + printJob.Utilisateur + " " +
                                                   (printJob.Signature != "" ? ", signature : " + printJob.Signature + ")." : ").") + Environment.NewLine +
                       "Nombre de documents traités : " + documents.ToString();
        Moteur.TransmettreMessage(Moteur.NomServeurSMTPAlertes, destinatairesDocumentsTraites, "Fin de traitement", corps, null);
      }
    }

    /// <summary>
    ///   New document.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    private void procedure_NewDocument(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, List<KeyValuePair<string, string>> variables) {
      // Documents counts upward within a procedure, starting from the zero set in ProcedureBegins.
      messageContext.Documents++;
      messageContext.PageFrom = pageFrom;
      messageContext.PageTo = pageTo;
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));
      messageContext.Actions.Clear();

      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.NewDocument,
                                                    String.Format(Messages.PrintProcessing_NewDocument, pageFrom, pageTo)));
    }

    /// <summary>
    ///   Action begins.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="action">Action</param>
    private void procedure_ActionBegins(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, List<KeyValuePair<string, string>> variables) {
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));
      // Actions accumulate within a document and are cleared at each NewDocument. The last entry
      // is the one that ActionInProgress and ActionEnded update.
      messageContext.Actions.Add(new PrintProcessingAction(action.ToString(), action.Description));

      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.ActionStarted,
                                                    String.Format(Messages.PrintProcessing_ActionStarted,
                                                                  action.Description.Trim() == "" ? action.ToString() : action.ToString() + " - " + action.Description)));
    }

    /// <summary>
    ///   Action in progress.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="action">Action</param>
    /// <param name="message">Message</param>
    private void procedure_ActionInProgress(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, string message) {
      if (messageContext.Actions.Count > 0) {
        // Each progress line is prefixed with a compact time stamp of day, month, year, time and
        // seven fraction digits, with no separators.
        messageContext.Actions.Last().ProgressMessages.Add(DateTime.Now.ToString("ddMMyyyyHHmmssfffffff") + " " + message);
      }
      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.Processing, message));
    }

    /// <summary>
    ///   Action ended.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    private void procedure_ActionEnded(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action) {
      if (messageContext.Actions.Count > 0) {
        // Assumes the last action in the list is the one ending, as ActionBegins appended it.
        messageContext.Actions.Last().EndedAt = DateTime.Now;
      }
      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.ActionCompleted, Messages.PrintProcessing_ActionCompleted));

      // Feeds the NoPrintingPerformed printing mode.
      if (action.PrintingPerformed == true) {
        printingActionPerformed = true;
      }
    }

    /// <summary>
    ///   Action error occurred.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="action">Action</param>
    /// <param name="exception">Exception</param>
    /// <param name="variables">Variables</param>
    private ProcedureTraitement.ErrorResult procedure_ActionErrorOccurred(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action,
                                                 Exception exception, List<KeyValuePair<string, string>> variables) {
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));

      PrintProcessingExceptionMessage message = askClient(new PrintProcessingExceptionMessage(messageContext, exception)) as PrintProcessingExceptionMessage;
      if (message == null) {
        return ProcedureTraitement.ErrorResult.Exit;
      }
      switch (message.Result) {
        case PrintProcessingExceptionMessage.ExceptionResult.Retry: {
            return ProcedureTraitement.ErrorResult.Retry;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Ignore: {
            return ProcedureTraitement.ErrorResult.Continue;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Abort: {
            return ProcedureTraitement.ErrorResult.Exit;
          }
        default: {
            return ProcedureTraitement.ErrorResult.NoResult;
          }
      }
    }

    /// <summary>
    ///   Document error occurred.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="exception">Exception</param>
    /// <param name="variables">Variables</param>
    private ProcedureTraitement.ErrorResult procedure_DocumentErrorOccurred(ProcedureTraitement procedure, TravailImpression printJob,
                                                                            int pageFrom, int pageTo, Exception exception, List<KeyValuePair<string, string>> variables) {
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));

      PrintProcessingExceptionMessage message = askClient(new PrintProcessingExceptionMessage(messageContext, exception)) as PrintProcessingExceptionMessage;
      if (message == null) {
        return ProcedureTraitement.ErrorResult.Exit;
      }
      switch (message.Result) {
        case PrintProcessingExceptionMessage.ExceptionResult.Retry: {
            return ProcedureTraitement.ErrorResult.Retry;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Ignore: {
            return ProcedureTraitement.ErrorResult.Continue;
          }
        case PrintProcessingExceptionMessage.ExceptionResult.Abort: {
            return ProcedureTraitement.ErrorResult.Exit;
          }
        default: {
            return ProcedureTraitement.ErrorResult.NoResult;
          }
      }
    }

    /// <summary>
    ///   Document processed.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="variables">Variables</param>
    private void procedure_DocumentProcessed(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, List<KeyValuePair<string, string>> variables) {
      messageContext.Variables.Clear();
      messageContext.Variables.AddRange(variables
                                          .Select(v => new PrintProcessingVariable(v.Key, v.Value)));
      notifyClient(new PrintProcessingReportMessage(messageContext, PrintProcessingReportMessage.ReportType.DocumentProcessed, Messages.PrintProcessing_DocumentProcessed));
    }

    /// <summary>
    ///   Interaction requested.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="action">Action</param>
    /// <param name="parameters">Parameters</param>
    private ProcedureTraitement.InteractionRequestResult procedure_InteractionRequested(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo,
                                                                                        Action action, Dictionary<string, object> parameters) {
      // Only printer selection is handled. Any other request is answered Unsolicited.
      ProcedureTraitement.InteractionRequestResult res = ProcedureTraitement.InteractionRequestResult.Unsolicited;

      // Interaction: Select printer

      if (interactionRequestSelectPrinter(procedure, printJob, pageFrom, pageTo, action, parameters, out res)) {
        // A rejected printer request also counts as a printing action performed, so the
        // NoPrintingPerformed mode will not print the job itself.
        if (res == ProcedureTraitement.InteractionRequestResult.Rejected) {
          printingActionPerformed = true;
        }
        return res;
      }

      return res;
    }

    /// <summary>
    ///   Treats the interaction request to select the printer.
    /// </summary>
    /// <param name="procedure">Procedure</param>
    /// <param name="printJob">Print job</param>
    /// <param name="pageFrom">From page</param>
    /// <param name="pageTo">To page</param>
    /// <param name="action">Action</param>
    /// <param name="parameters">Parameters</param>
    /// <param name="result">Interaction request result</param>
    private bool interactionRequestSelectPrinter(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo,
                                                 Action action, Dictionary<string, object> parameters, out ProcedureTraitement.InteractionRequestResult result) {
      // Keys shared with the procedure in the parameters dictionary. The client's choice is
      // written back under the same keys.
      const string parameterPrinterName = "PrinterName";
      const string parameterPrintProperties = "PrintProperties";
      const string parameterPages = "Pages";

      result = ProcedureTraitement.InteractionRequestResult.Unsolicited;

      // Only a printing action with a parameter dictionary is answered. Anything else returns
      // false and leaves the result Unsolicited.
      if (action != null && action.PrintingAction && parameters != null) {
        PrintProcessingSelectPrinterMessage message = new PrintProcessingSelectPrinterMessage(messageContext) {
          Document = messageContext.PrintingName + Environment.NewLine + procedure.Nom +
                     (action.Description.Trim() != "" ? Environment.NewLine + action.Description : "")
        };

        // Values already stored by the procedure pre-fill the question. Blank names and pages, and
        // properties that are not a byte array, are not passed on.
        if (parameters.ContainsKey(parameterPrinterName) && Convert.ToString(parameters[parameterPrinterName]).Trim() != "") {
          message.PrinterName = Convert.ToString(parameters[parameterPrinterName]);
        }
        if (parameters.ContainsKey(parameterPrintProperties) && parameters[parameterPrintProperties] != null && parameters[parameterPrintProperties] is Byte[]) {
          message.PrintProperties = (Byte[])parameters[parameterPrintProperties];
        }
        if (parameters.ContainsKey(parameterPages) && Convert.ToString(parameters[parameterPages]).Trim() != "") {
          message.Pages = Convert.ToString(parameters[parameterPages]);
        }
        // Paper settings from the job are offered only when no saved print properties exist, since
        // saved properties already carry the printer setup.
        if (message.PrintProperties == null) {
          message.Orientation = printJob.Parametres.Orientation == TravauxImpression.OrientationImpression.Portrait ? 1 : 2;
          message.PaperSize = printJob.Parametres.TaillePapier;
          message.PaperWidth = (short)printJob.Parametres.Largeur;
          message.PaperLength = (short)printJob.Parametres.Hauteur;
          message.Copies = printJob.Parametres.Copies;
        }

        message = askClient(message) as PrintProcessingSelectPrinterMessage;

        // A null reply, as sent by an abort, ends the job as an aborted one.
        if (message == null) {
          throw new AbortedPrintJobException();
        }
        // An empty printer name is a refusal. The parameters are then left unchanged.
        if (message.PrinterName == "") {
          result = ProcedureTraitement.InteractionRequestResult.Rejected;
        } else {
          // The dictionary is the caller's own object, so the procedure reads the chosen printer,
          // properties and pages back from it after the request.
          if (parameters.ContainsKey(parameterPrinterName)) {
            parameters[parameterPrinterName] = message.PrinterName;
          } else {
            parameters.Add(parameterPrinterName, message.PrinterName);
          }
          if (parameters.ContainsKey(parameterPrintProperties)) {
            parameters[parameterPrintProperties] = message.PrintProperties;
          } else {
            parameters.Add(parameterPrintProperties, message.PrintProperties);
          }
          if (parameters.ContainsKey(parameterPages)) {
            parameters[parameterPages] = message.Pages;
          } else {
            parameters.Add(parameterPages, message.Pages);
          }
          result = ProcedureTraitement.InteractionRequestResult.Accepted;
        }
        // True tells the caller the request was a printer request and that result holds the
        // answer.
        return true;
      }

      // The out parameter keeps the Unsolicited value set above.
      return false;
    }

    /// <summary>
    ///   The cancellation is questioned.
    /// </summary>
    private bool procedure_CancellationQuestioned() {
      // Polled by running procedures. It becomes true once AbortBackgroundProcessing has run, and
      // stays true once Dispose has released the source.
      return cancellationTokenSource?.IsCancellationRequested ?? true;
    }

    #endregion
  }
}
