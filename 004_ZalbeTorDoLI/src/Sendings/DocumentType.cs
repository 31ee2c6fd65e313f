namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Kind of a document added to a sending. No file of this library names its members.
    /// </summary>
    public enum DocumentType
    {
    }
}
