/*
 * Message that describes a mailing request: its ids, reference, oneness flag, campaign, FTP server
 * name and error text, all fixed at construction.
 */
namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingMailevaMessage : PrintProcessingMessage
    {
        public PrintProcessingMailevaMessage(IPrintPocessingMessageContext context, string requestId, string reference, bool controlOneness, MailevaPJS.Campaign campaign, string ftpServerName, string error) 
            : base(context)
        {
            Campaign = campaign;
            ControlOneness = controlOneness;
            Error = error;
            FTPServerName = ftpServerName;
            Reference = reference;
            RequestId = requestId;
        }

        public string RequestId { get; }

        public string Reference { get; }
        public bool ControlOneness { get; }
        public MailevaPJS.Campaign Campaign { get; }
        public string FTPServerName { get; }
        public string Error { get; }
    }
}
