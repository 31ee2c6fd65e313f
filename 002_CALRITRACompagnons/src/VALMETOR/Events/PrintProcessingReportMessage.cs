/*
 * Progress report message. Type names the stage reached, from a new printing through procedures,
 * documents and actions to the processed printing, and Report carries the text.
 */
namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingReportMessage : PrintProcessingMessage
    {
        public enum ReportType { NewPrinting = 0,
                                 ProcedureStarted = 1, 
                                 NewDocument = 2,
                                 ActionStarted = 3,
                                 ActionCompleted = 4, 
                                 DocumentProcessed = 5,
                                 ProcedureCompleted = 6,
                                 PrintingProcessed = 7,
                                 Processing = 8 }

        public PrintProcessingReportMessage(IPrintPocessingMessageContext context, ReportType type, string report)
            : base(context)
        {
            Type = type;
            Report = report;
        }

        public ReportType Type { get; }

        public string Report { get; }
    }
}
