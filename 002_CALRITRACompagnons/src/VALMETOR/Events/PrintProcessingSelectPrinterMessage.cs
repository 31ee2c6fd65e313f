/*
 * Message that asks for a printer and print settings for a document. It always expects a reply,
 * and its properties start unset.
 */
namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingSelectPrinterMessage : PrintProcessingMessage
    {
        public PrintProcessingSelectPrinterMessage(IPrintPocessingMessageContext context)
            : base(context, true)
        {
            Document = "";
            PrinterName = "";
            PrintProperties = null;
            Pages = "";
            // Orientation and the paper and copy fields use -1 as their unset value, alongside
            // empty strings and a null PrintProperties.
            Orientation = -1;
            PaperSize = -1;
            PaperWidth = -1;
            PaperLength = -1;
            Copies = -1;
        }

        public string Document { get; set; }
        public string PrinterName { get; set; }
        public byte[] PrintProperties { get; set; }
        public string Pages { get; set; }
        public int Orientation { get; set; }
        public short PaperSize { get; set; }
        public short PaperWidth { get; set; }
        public short PaperLength { get; set; }
        public short Copies { get; set; }
    }
}
