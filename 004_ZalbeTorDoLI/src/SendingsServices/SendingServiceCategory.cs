namespace ZalbeTor.DoLI.SendingsServices
{
    /// <summary>
    /// Category of a sendings service. No file of this library names its members.
    /// </summary>
    public enum SendingServiceCategory
    {
    }
}
