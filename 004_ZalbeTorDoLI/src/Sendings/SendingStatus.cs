namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// State of a sending. No file of this library names its members.
    /// </summary>
    public enum SendingStatus
    {
    }
}
