/*
 * Length limits for an FTP host (128) and for the user name and password (32 each).
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class FTPServer
    {
        public const int MaxHostLength = 128;
        public const int MaxUserNameLength = 32;
        public const int MaxPasswordLength = 32;
    }
}
