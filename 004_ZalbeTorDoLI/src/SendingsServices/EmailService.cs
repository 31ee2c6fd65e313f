/*
 * Email delivery service with length limits: 256 for addresses, 128 for display names, 512 for
 * certificate passwords and 64 for plain ones.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class EmailService : DeliveryService
    {
        public const int MaxEmailAddressLength = 256;
        public const int MaxFromDisplayNameLength = 128;
        public const int MaxCertificatePasswordLength = 512;
        public const int MaxCertificatePlainPasswordLength = 64;
    }
}
