/*
 * Declares a sender document layout type with no members.
 */
namespace ZalbeTor.DoLI.Senders
{
    public class SenderDocumentLayout
    {
    }
}
