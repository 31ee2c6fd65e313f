/*
 * Provider delivery service holding length limits for its account, FTP, option, logo and
 * return-envelope fields.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class MailevaService : DeliveryService
    {
        public const int MaxCustomerCodeLength = 32;
        public const int MaxPasswordLength = 32;
        public const int MaxFTPUserNameLength = 32;
        public const int MaxOptionLength = 32;
        public const int MaxLogoRefLength = 45;
        public const int MaxReturnEnvelopeRefLength = 8;
        /// <summary>
        /// This equals the class name, so keep the two in step if the class is renamed.
        /// </summary>
        public const string TypeNameValue = "MailevaService";

    }
}
