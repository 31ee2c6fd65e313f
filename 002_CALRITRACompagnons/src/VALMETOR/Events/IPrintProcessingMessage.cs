/*
 * A message that carries a context and whether the sender expects a reply.
 */
namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public interface IPrintProcessingMessage
    {
        IPrintPocessingMessageContext Context { get; }
        bool ExpectedReply { get; set; }
    }
}
