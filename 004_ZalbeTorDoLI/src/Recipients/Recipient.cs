/*
 * Length limits for recipient fields, read by validation attributes such as
 * ImportRecipientDataInput's MaxLength on Identifier.
 */
namespace ZalbeTor.DoLI.Recipients
{
    public class Recipient
    {
        public const int MaxIdentifierLength = 64;
        /// <summary>
        /// Access token and route code share the same 328-character limit.
        /// </summary>
        public const int MaxAccessTokenLength = 328;
        public const int MaxRouteCodeLength = 328;
        public const int MaxServiceUrlLength = 256;
        public const int MaxSecretWordLength = 128;
        public const int MaxNameLength = 128;
        public const int MaxAdditionalEmailAddressesLength = 1024;
    }
}
