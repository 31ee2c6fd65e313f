namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Kind of sending. No file of this library names its members.
    /// </summary>
    public enum SendingType
    {
    }
}
