/*
 * Holds general settings; GetHostNumber takes no input and always returns 0.
 */
namespace ZalbeTor.DoLI.Configuration
{
    public static class AppSettings
    {
        public static class General
        {
            public static int GetHostNumber()
            {
                return 0;
            }
        }
    }
}
