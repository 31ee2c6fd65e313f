/*
 * Mutable state of one print processing run and its clonable parts. PrintProcessingMessageContext
 * holds printing details plus lists of variables and actions. Its Clone copies each variable and
 * action through their own Clone, so a message's snapshot can change without touching the live
 * context. PrintProcessingAction records a named step with its times, progress messages and a
 * success flag.
 */
using System;
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingAction : ICloneable
    {
        DateTime endedAt;

        public PrintProcessingAction(string name, string description)
        {
            Name = name;
            Description = description;
            StartedAt = DateTime.Now;
            // DateTime.MinValue marks an action that has not ended.
            endedAt = DateTime.MinValue;
            CompletedSuccessfully = false;
            ProgressMessages = new List<string>();
        }

        public string Name { get; }

        public string Description { get; }

        /// <summary>
        /// Example: Name "Merge" with Description "" gives "Merge"; with Description "pages 1-3" it
        /// gives "Merge - pages 1-3".
        /// </summary>
        public string FullDescription => Name + (string.IsNullOrWhiteSpace(Description) ? "" : " - " + Description);

        public DateTime StartedAt { get; private set; }
        public DateTime EndedAt
        {
            get => endedAt;
            // Setting any end time also marks the action as successful. To record a failure, set
            // CompletedSuccessfully to false after setting EndedAt.
            set
            {
                endedAt = value;
                CompletedSuccessfully = true;
            }
        }

        public List<string> ProgressMessages { get; }

        public bool CompletedSuccessfully { get; set; }


        public object Clone()
        {
            // The initializer writes the endedAt field rather than EndedAt, so the setter does not
            // force CompletedSuccessfully to true; the flag is copied explicitly below.
            var clone = new PrintProcessingAction(Name, Description)
            {
                StartedAt = StartedAt,
                endedAt = endedAt
            };
            // Progress messages go into the clone's own list, so later additions to either action
            // stay separate.
            clone.ProgressMessages.AddRange(ProgressMessages);
            clone.CompletedSuccessfully = CompletedSuccessfully;

            return clone;
        }
    }

    public class PrintProcessingMessageContext : IPrintPocessingMessageContext
    {
        readonly List<PrintProcessingVariable> variables;
        readonly List<PrintProcessingAction> actions;
        readonly string printingResourceName;

        public PrintProcessingMessageContext(string printingResourceName)
        {
            this.printingResourceName = printingResourceName;
            // PrintingDateTime starts at a fixed default date rather than the current time.
            PrintingDateTime = new DateTime(1900, 1, 1);
            PrintingName = "";
            PrintingUser = "";
            ProcedureName = "";
            PageFrom = 0;
            PageTo = 0;
            Documents = 0;
            variables = new List<PrintProcessingVariable>();
            actions = new List<PrintProcessingAction>();
        }

        public string PrintingResourceName => printingResourceName;

        public DateTime PrintingDateTime { get; set; }

        public string PrintingName { get; set; }

        public string PrintingUser { get; set; }

        public string ProcedureName { get; set; }

        public int PageFrom { get; set; }

        public int PageTo { get; set; }

        public int Documents { get; set; }

        public List<PrintProcessingVariable> Variables => variables;

        public List<PrintProcessingAction> Actions => actions;


        public object Clone()
        {
            var clone = new PrintProcessingMessageContext(printingResourceName)
            {
                PrintingDateTime = PrintingDateTime,
                PrintingName = PrintingName,
                PrintingUser = PrintingUser,
                ProcedureName = ProcedureName,
                PageFrom = PageFrom,
                PageTo = PageTo,
                Documents = Documents
            };

            // Variables and actions are cloned one by one, so the copy owns separate lists and
            // objects; a variable's Value object is still shared.
            foreach (var variable in variables)
                clone.variables.Add((PrintProcessingVariable)variable.Clone());
            foreach (var action in actions)
                clone.actions.Add((PrintProcessingAction)action.Clone());

            return clone;
        }
    }
}
