namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// State of an envelope. No file of this library names its members.
    /// </summary>
    public enum EnvelopeStatus
    {
    }
}
