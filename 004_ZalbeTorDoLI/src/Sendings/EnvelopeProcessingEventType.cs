namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Kind of an entry of an envelope's processing history. No file of this library names its members.
    /// </summary>
    public enum EnvelopeProcessingEventType
    {
    }
}
