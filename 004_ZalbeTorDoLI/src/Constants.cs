namespace ZalbeTor.DoLI
{
    /// <summary>
    /// Length limits the DTOs' [MaxLength] attributes name.
    /// </summary>
    public static class Constants
    {
        public const int MaxLength32 = 32;
        public const int MaxLength64 = 64;
        public const int MaxLength128 = 128;
        public const int MaxLength256 = 256;
        public const int MaxLength1024 = 1024;
    }
}
