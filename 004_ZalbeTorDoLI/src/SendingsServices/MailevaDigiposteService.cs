/*
 * Provider subclass that adds limits of 32 characters for the sender code and 128 for the sender
 * name.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class MailevaDigiposteService : MailevaService
    {
        public const int MaxSenderCodeLength = 32;
        public const int MaxSenderNameLength = 128;
    }
}
