namespace ZalbeTor.DoLI.Recipients
{
    /// <summary>
    /// Kind of recipient of a document class or layout. No file of this library names its members.
    /// </summary>
    public enum RecipientType
    {
    }
}
