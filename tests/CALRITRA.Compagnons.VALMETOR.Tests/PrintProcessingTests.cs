/*
 * Runs the real print processing service end to end. Each test writes a job's .inf and .emf into a
 * folder and posts the .inf path. The background loop then fetches settings and procedures from a
 * configuration service opened on a fixed loopback port over the test's config folder. Every
 * published message reaches Receive on UiThread, which logs it and answers questions. Tests wait
 * on the log or on the job's files disappearing, then compare the log exactly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Models;
using Prism.Events;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    /// <summary>
    /// The real PrintProcessingService, created as App registers it, against the configuration-server
    /// stand-in serving a folder the test writes; messages are answered as ShellViewModel does: the
    /// aggregator is created on the UI thread, the subscription is made from a pool thread, and each
    /// question is answered synchronously by the handler.
    /// </summary>
    [Collection("Moteur")]
    public class PrintProcessingTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:29001/valmetor/serverservice";

        private readonly string root = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        private readonly string config;
        private readonly string prints;
        private readonly ServiceHost host;
        private readonly PrintProcessingService service;
        private readonly List<string> log = new List<string>();
        private readonly UiThread ui = new UiThread();
        /// <summary>The user's answer: fills the message in, false leaves the question pending.</summary>
        private Func<IPrintProcessingMessage, bool> answer = m =>
        {
            if (m is PrintProcessingSelectPrinterMessage printer) printer.PrinterName = "";
            if (m is PrintProcessingExceptionMessage error) error.Result = PrintProcessingExceptionMessage.ExceptionResult.Abort;
            return true;
        };

        public PrintProcessingTests()
        {
            config = Path.Combine(root, "config");
            prints = Directory.CreateDirectory(Path.Combine(root, "prints")).FullName;
            Directory.CreateDirectory(Path.Combine(config, "procedures"));
            // Only the user running the tests is authorized;
            // UnlistedUserIsRefusedAndAbortDropsTheJob rewrites this list as empty.
            Settings("<user>" + Environment.UserName + "</user>");
            // Factures applies to jobs whose name contains the condition text and asks for its
            // printer. Manuelle has no conditions and is the procedure offered when the service
            // asks which procedures to run.
            File.WriteAllText(Path.Combine(config, "procedures", "factures.xml"),
                "<ProcedureTraitement Nom='Factures'><Conditions><Condition Variable='Nom' Operateur='Contient' Valeur='facture' /></Conditions>" +
                "<Actions><Impression Description='Copie' Imprimante='Compta' Pages='1' /></Actions></ProcedureTraitement>");
            File.WriteAllText(Path.Combine(config, "procedures", "manuelle.xml"),
                "<ProcedureTraitement Nom='Manuelle'><Actions><Impression /></Actions></ProcedureTraitement>");
            host = global::ServerService.ConfigurationFolderService.Open(config, Address);

            // The aggregator is built on UiThread so that UIThread subscriptions are dispatched
            // there, which Receive checks.
            var eventAggregator = ui.Run(() => new EventAggregator());
            service = new PrintProcessingService(eventAggregator, new PrintersService());
            // Subscribing from a pool thread and waiting makes the subscription complete before
            // any job is posted.
            Task.Run(() => eventAggregator.GetEvent<PubSubEvent<IPrintProcessingMessage>>().Subscribe(Receive, ThreadOption.UIThread)).Wait();
            service.SetServiceParameters(Address, "", null, ActualPrintingMode.Never);
            service.StartBackgroundProcessing();
        }

        public void Dispose()
        {
            service.Dispose();
            host.Close();
            Directory.Delete(root, true);
        }

        private void Settings(string users) =>
            File.WriteAllText(Path.Combine(config, "settings.xml"), "<settings><authorizedUsers>" + users + "</authorizedUsers></settings>");

        /// <summary>Logs reports and questions, and where a message arrived off the UI thread; answers questions.</summary>
        private void Receive(IPrintProcessingMessage message)
        {
            // Report messages log their Type, except Processing, and other messages expecting no
            // reply are skipped. Questions log the fields the tests match on; the last branch
            // takes any other question to be an exception message.
            string entry = message is PrintProcessingReportMessage report ? (report.Type == PrintProcessingReportMessage.ReportType.Processing ? null : report.Type.ToString())
                         : !message.ExpectedReply ? null
                         : message is PrintProcessingSelectPrinterMessage printer ? $"SelectPrinter {printer.PrinterName} {printer.Pages} {printer.PaperSize}"
                         : message is PrintProcessingSelectProceduresMessage procedures ? "SelectProcedures " + string.Join(",", procedures.Procedures.Select(p => p.Name))
                         : "Exception " + ((PrintProcessingExceptionMessage)message).Exception.Message;
            // The prefix also turns a skipped message into an entry, so any message handled off
            // UiThread breaks the exact log comparisons.
            if (Thread.CurrentThread != ui.Thread)
                entry = "Off the UI thread: " + entry;
            // Receive runs on UiThread while Log reads from the test thread, hence the lock on
            // both sides.
            if (entry != null)
                lock (log) log.Add(entry);
            if (message.ExpectedReply && answer(message))
                service.PostReply(message);
        }

        private string Post(string name, bool emf = true)
        {
            JobFiles.Write(prints, name, 2, "Nom=" + name, "Utilisateur=alice");
            if (!emf)
                File.Delete(Path.Combine(prints, name + ".emf"));
            // Only the .inf path is posted; the .emf of the same name is looked for beside it.
            service.PostFileToProcess(Path.Combine(prints, name + ".inf"));
            return name;
        }

        private string[] Log() { lock (log) return log.ToArray(); }

        private void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 30000));

        private bool Removed(string name) => Directory.GetFiles(prints, name + ".*").Length == 0;

        [Fact]
        public void PostedJobRunsItsProceduresAndIsRemoved()
        {
            string job = Post("Facture 42");

            Until(() => Log().Contains("PrintingProcessed"));
            // The Factures procedure runs first, and the manual procedures question still comes
            // before PrintingProcessed.
            Assert.Equal(new[] { "NewPrinting", "ProcedureStarted", "NewDocument", "ActionStarted", "SelectPrinter Compta 1 -1", "ActionCompleted",
                                 "DocumentProcessed", "ProcedureCompleted", "SelectProcedures Manuelle", "PrintingProcessed" }, Log());
            Assert.True(Removed(job));
        }

        [Fact]
        public void JobWithoutItsEmfIsDeletedUnprocessed()
        {
            string job = Post("Facture 43", emf: false);

            Until(() => Removed(job) && Log().Length == 1);
            Assert.Equal(new[] { "NewPrinting" }, Log());
        }

        [Fact]
        public void UnlistedUserIsRefusedAndAbortDropsTheJob()
        {
            Settings("");
            string job = Post("Facture 44");

            Until(() => Removed(job));
            // The refusal comes as an exception question; the default answer, Abort, drops the job
            // and its files.
            Assert.Equal(new[] { "NewPrinting", $"Exception L'utilisateur {Environment.UserName} n'est pas autorisé à utiliser le service {Address}." }, Log());
        }

        [Fact]
        public void ConfigurationChangeIsSeenByTheNextJob()
        {
            Post("Devis 45");
            Until(() => Log().Contains("SelectProcedures Manuelle"));

            // A procedure file added after the first job is offered with the next one, listed as
            // Autre,Manuelle.
            File.WriteAllText(Path.Combine(config, "procedures", "autre.xml"), "<ProcedureTraitement Nom='Autre' />");
            string job = Post("Devis 46");

            Until(() => Removed(job) && Log().Length == 4);
            Assert.Equal(new[] { "NewPrinting", "SelectProcedures Manuelle", "NewPrinting", "SelectProcedures Autre,Manuelle" }, Log());
        }

        [Fact]
        public void PasswordDroppedBySettingTheParametersAgainIsNoLongerUsed()
        {
            var password = new SecureString();
            password.AppendChar('x');
            service.SetServiceParameters(Address, "", password, ActualPrintingMode.Never);
            // The second call, with a null password, must replace the first, so the job is
            // processed as with no password at all.
            service.SetServiceParameters(Address, "", null, ActualPrintingMode.Never);
            string job = Post("Devis 49");

            Until(() => Removed(job) && Log().Length == 2);
            Assert.Equal(new[] { "NewPrinting", "SelectProcedures Manuelle" }, Log());
        }

        [Theory]
        [InlineData("Devis 47", "SelectProcedures Manuelle")]
        [InlineData("Facture 47", "SelectPrinter Compta 1 -1")]
        public void AbortEndsTheJobAndTheLoopWhileAQuestionIsPending(string name, string question)
        {
            // Every question is left pending, so the first job stops at its question, which is
            // before or inside a procedure depending on the name.
            answer = m => false;
            Post(name);
            Until(() => Log().Contains(question));
            string[] asked = Log();

            service.AbortBackgroundProcessing();
            Post("Facture 48");

            // Nothing more may be logged within a second: neither the pending job nor the one
            // posted after the abort goes on.
            Assert.False(SpinWait.SpinUntil(() => Log().Length > asked.Length, 1000));
            Assert.Equal(asked, Log());
        }
    }

    /// <summary>A thread running what is posted to its synchronization context, as the program's UI thread does.</summary>
    internal sealed class UiThread : SynchronizationContext
    {
        /// <summary>
        /// The thread's work queue is never completed, so the background thread waits for work for
        /// the life of the process.
        /// </summary>
        private readonly BlockingCollection<System.Action> work = new BlockingCollection<System.Action>();

        public UiThread()
        {
            // The thread installs this context as its own before running anything, so code posting
            // back from it reaches the same queue.
            Thread = new Thread(() => { SetSynchronizationContext(this); foreach (var action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            Thread.Start();
        }

        public Thread Thread { get; }

        public override void Post(SendOrPostCallback d, object state) => work.Add(() => d(state));

        /// <summary>
        /// Runs function on the thread and blocks the caller until its result arrives; calling it
        /// from Thread itself would wait forever on its own queue.
        /// </summary>
        public T Run<T>(Func<T> function)
        {
            var result = new TaskCompletionSource<T>();
            Post(_ => result.SetResult(function()), null);
            return result.Task.Result;
        }
    }
}
