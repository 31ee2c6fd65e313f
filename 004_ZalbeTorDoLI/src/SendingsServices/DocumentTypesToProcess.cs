namespace ZalbeTor.DoLI.SendingsServices
{
    /// <summary>
    /// Which documents the digital safe service processes. No file of this library names its members.
    /// </summary>
    public enum DocumentTypesToProcess
    {
    }
}
