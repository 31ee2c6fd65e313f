/*
 * ArchivingService subclass that adds no members of its own.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class MailevaArchivingService : ArchivingService
    {
    }
}
