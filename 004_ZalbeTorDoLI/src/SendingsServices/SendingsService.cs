/*
 * Base of the sending service hierarchy, so every subclass inherits Id, TypeName and Name. The
 * constants cap text lengths, and the crypted password limits (128) are double the plain ones
 * (64).
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class SendingsService
    {
        public const int MaxTypeNameLength = 64;
        public const int MaxNameLength = 64;
        public const int MaxServiceUrlLength = 128;
        public const int MaxServiceLoginLength = 32;
        public const int MaxServicePasswordLength = 64;
        public const int MaxCryptedServicePasswordLength = 128;
        public const int MaxServiceFilePasswordLength = 64;
        public const int MaxCryptedServiceFilePasswordLength = 128;

        public int Id { get; set; }

        public string TypeName { get; set; }

        public string Name { get; set; }
    }
}
