/*
 * Base for print processing messages: it holds a context snapshot and whether the sender expects a
 * reply.
 */
namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingMessage : IPrintProcessingMessage
    {
        public PrintProcessingMessage(IPrintPocessingMessageContext context)
        {
            // Cloning here means later changes to the live context leave this message unchanged; a
            // null context throws NullReferenceException.
            Context = context.Clone() as IPrintPocessingMessageContext;
            ExpectedReply = false;
        }

        public PrintProcessingMessage(IPrintPocessingMessageContext context, bool expectedReply)
        {
            Context = context.Clone() as IPrintPocessingMessageContext;
            ExpectedReply = expectedReply;
        }

        public IPrintPocessingMessageContext Context { get; }

        public bool ExpectedReply { get; set; }
    }
}
