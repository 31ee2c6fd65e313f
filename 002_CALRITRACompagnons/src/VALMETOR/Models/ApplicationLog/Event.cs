/*
 * Log records for the application. Event carries a user, type, time and caption plus lists of
 * variables and execution traces. PrintProcessingEvent adds the details of a print processing run
 * and any error text with its stack trace.
 */
using System;
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog
{
    public enum EventType { Undefined = 0,
                            DocumentProcessed = 1, 
                            ProcedureCompleted = 2, 
                            PrintProcessingException = 3 }

    public class Event
	{
        /// <summary>
        /// Time defaults to the local time of construction, and both collections start empty so a
        /// new event can be filled without null checks.
        /// </summary>
        public Event()
        {
            User = "";
            Id = 0;
            Type = EventType.Undefined;
            Time = DateTime.Now;
            Caption = "";

            Variables = new List<EventVariable>();
            ExecutionTraces = new List<EventExecutionTrace>();
        }

        public string User { get; set; }
        public int Id { get; set; }
        public EventType Type { get; set; }
		public DateTime Time { get; set; }
		public string Caption { get; set; }

        public virtual ICollection<EventVariable> Variables { get; set; }
        public virtual ICollection<EventExecutionTrace> ExecutionTraces { get; set; }
    }

	public class EventExecutionTrace
    {
        public EventExecutionTrace()
        {
            Id = 0;
            Description = "";
            Time = DateTime.Now;
        }

        public int Id { get; set; }
        public string Description { get; set;  }
        public DateTime Time { get; set; }
    }

    public class EventVariable
    {
        public EventVariable()
        {
            Id = 0;
            Name = "";
            // Value starts null, unlike Name, which starts empty.
            Value = null;
        }

	    public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class PrintProcessingEvent : Event
	{
		public PrintProcessingEvent()
		{
			PrintingResourceName = "";
			// PrintingDateTime starts at the same fixed default date as a new print processing
			// context, not at the current time.
			PrintingDateTime = new DateTime(1900, 1, 1);
			PrintingName = "";
			ProcedureName = "";
			PageFrom = 0;
			PageTo = 0;
			Documents = 0;
            // Error and StackTraceError start empty rather than null.
            Error = "";
            StackTraceError = "";
        }

        public string PrintingResourceName { get; set; }
		public DateTime PrintingDateTime { get; set; }
		public string PrintingName { get; set; }
		public string ProcedureName { get; set; }
		public int PageFrom { get; set; }
		public int PageTo { get; set; }
		public int Documents { get; set; }
		public string Error { get; set; }
        public string StackTraceError { get; set; }
    }
}
