/*
 * Records print-processing messages as events in the local database and hands them back for
 * display. Log turns document-processed and procedure-completed reports and processing exceptions
 * into a PrintProcessingEvent filled from the message context, and saves it through its own
 * short-lived context. SetServiceParameters purges events older than the retention period.
 * QueryEvents keeps one database context per client object in a locked dictionary and reuses it on
 * later calls, so the events it returns stay attached; the same client must call ReleaseQuery to
 * dispose of that context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using CALRITRA.Compagnons.VALMETOR.Database;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog;

namespace CALRITRA.Compagnons.VALMETOR.Models
{
    /// <summary>
    /// Journal de l'application : enregistre les messages du traitement des impressions dans la
    /// base locale et les restitue à la consultation.
    /// </summary>
    [Export(typeof(ILoggingService)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class LoggingService : ILoggingService
    {
        #region Fields

        /// <summary>
        /// One database context per client, kept from its query until ReleaseQuery, so the events
        /// handed out stay attached.
        /// </summary>
        private readonly Dictionary<object, ApplicationDb> queries = new Dictionary<object, ApplicationDb>();

        #endregion

        #region Methods

        public void SetServiceParameters(int retentionStrategyDays)
        {
            // Events older than the retention period are purged; their variables and traces go
            // with them (cascade).
            DateTime limit = DateTime.Now.AddDays(-retentionStrategyDays);
            using (ApplicationDb db = new ApplicationDb())
            {
                // RemoveRange takes the filtered query, so the matching events are loaded into
                // this context before being marked deleted; nothing is removed until SaveChanges.
                db.Events.RemoveRange(db.Events.Where(e => e.Time < limit));
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the documents processed, the procedures completed and the processing errors;
        /// other messages are not logged.
        /// </summary>
        public void Log(string user, IPrintProcessingMessage message)
        {
            // Stays null for any other message, which makes the method return at the null check
            // below without touching the database.
            PrintProcessingEvent printProcessingEvent = null;

            PrintProcessingReportMessage reportMessage = message as PrintProcessingReportMessage;
            PrintProcessingExceptionMessage exceptionMessage = message as PrintProcessingExceptionMessage;
            // The report types are tested before the exception message; a report of any other
            // ReportType falls through and is logged only if the message is also an exception
            // message.
            if (reportMessage != null && reportMessage.Type == PrintProcessingReportMessage.ReportType.DocumentProcessed)
            {
                printProcessingEvent = new PrintProcessingEvent() { Type = EventType.DocumentProcessed, Caption = Messages.ApplicationLog_DocumentProcessed };
            }
            else if (reportMessage != null && reportMessage.Type == PrintProcessingReportMessage.ReportType.ProcedureCompleted)
            {
                printProcessingEvent = new PrintProcessingEvent() { Type = EventType.ProcedureCompleted, Caption = Messages.ApplicationLog_ProcedureCompleted };
            }
            else if (exceptionMessage != null)
            {
                // Caption and Error both take the exception message, so an exception event is
                // found by its text both in the caption column and in the error column.
                printProcessingEvent = new PrintProcessingEvent()
                {
                    Type = EventType.PrintProcessingException,
                    Caption = exceptionMessage.Exception.Message,
                    Error = exceptionMessage.Exception.Message,
                    StackTraceError = exceptionMessage.Exception.StackTrace
                };
            }

            if (printProcessingEvent == null)
                return;

            IPrintPocessingMessageContext context = message.Context;
            printProcessingEvent.User = user;
            printProcessingEvent.PrintingResourceName = context.PrintingResourceName;
            printProcessingEvent.PrintingDateTime = context.PrintingDateTime;
            printProcessingEvent.PrintingName = context.PrintingName;
            printProcessingEvent.ProcedureName = context.ProcedureName;
            printProcessingEvent.PageFrom = context.PageFrom;
            printProcessingEvent.PageTo = context.PageTo;
            printProcessingEvent.Documents = context.Documents;

            // Convert.ToString turns a null variable value into an empty string rather than null.
            foreach (PrintProcessingVariable variable in context.Variables)
                printProcessingEvent.Variables.Add(new EventVariable() { Name = variable.Name, Value = Convert.ToString(variable.Value) });

            // Each action, then its progress messages, in the order they came.
            foreach (PrintProcessingAction action in context.Actions)
            {
                // Progress messages have no time of their own, so every trace of one action
                // carries the action's StartedAt.
                printProcessingEvent.ExecutionTraces.Add(new EventExecutionTrace() { Description = action.FullDescription, Time = action.StartedAt });
                foreach (string progressMessage in action.ProgressMessages)
                    printProcessingEvent.ExecutionTraces.Add(new EventExecutionTrace() { Description = progressMessage, Time = action.StartedAt });
            }

            try
            {
                using (ApplicationDb db = new ApplicationDb())
                {
                    db.Events.Add(printProcessingEvent);

                    // The event and each of its variables and traces go through
                    // ComplyStringProperties before the single SaveChanges.
                    db.ComplyStringProperties(printProcessingEvent);
                    foreach (EventVariable variable in printProcessingEvent.Variables)
                        db.ComplyStringProperties(variable);
                    foreach (EventExecutionTrace trace in printProcessingEvent.ExecutionTraces)
                        db.ComplyStringProperties(trace);

                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The processing goes on without its log entry.
                try
                {
                    // The inner empty catch keeps a failure to write to the Windows event log from
                    // escaping as well, so no error from the save step ever leaves Log.
                    System.Diagnostics.EventLog.WriteEntry(Global.ApplicationName, ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The events from timeFrom to timeTo whose caption, user, printing name, procedure or
        /// variables contain the text (all of them when the text is blank), with their variables
        /// and traces.
        /// </summary>
        public ObservableCollection<Event> QueryEvents(object client, DateTime timeFrom, DateTime timeTo, string text)
        {
            ApplicationDb db;
            // The lock guards only the dictionary; the context itself is used outside it, so one
            // client must not query from two threads at once.
            lock (this.queries)
            {
                if (!this.queries.TryGetValue(client, out db))
                {
                    db = new ApplicationDb();
                    this.queries.Add(client, db);
                }
            }

            IQueryable<Event> events = db.Events
                                         .Include(e => e.Variables)
                                         .Include(e => e.ExecutionTraces)
                                         .Where(e => e.Time >= timeFrom && e.Time <= timeTo);
            // Null, empty or whitespace-only text adds no filter, so every event in the time range
            // comes back.
            if (!String.IsNullOrWhiteSpace(text))
            {
                // One match in any variable name or value is enough for the event to be kept.
                events = events.Where(e => e.Caption.Contains(text)
                                           || e.User.Contains(text)
                                           || (e as PrintProcessingEvent).PrintingName.Contains(text)
                                           || (e as PrintProcessingEvent).ProcedureName.Contains(text)
                                           || e.Variables.Any(v => v.Name.Contains(text) || v.Value.Contains(text)));
            }

            // ToList runs the query now; the context stays open in the dictionary after this
            // returns.
            return new ObservableCollection<Event>(events.ToList());
        }

        public void ReleaseQuery(object client)
        {
            ApplicationDb db;
            lock (this.queries)
            {
                // An unknown client, or a second release by the same client, returns without doing
                // anything.
                if (!this.queries.TryGetValue(client, out db))
                    return;
                this.queries.Remove(client);
            }
            // Disposed outside the lock, after the entry is gone, so a later QueryEvents from the
            // same client opens a fresh context.
            db.Dispose();
        }

        #endregion
    }
}
