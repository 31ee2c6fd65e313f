/*
 * Leaf subclass in the delivery service hierarchy that adds no members of its own.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class MailevaChorusService : MailevaService
    {
    }
}
