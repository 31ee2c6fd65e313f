namespace ZalbeTor.DoLI.SendingsServices
{
    /// <summary>
    /// How an e-mail carries its documents. No file of this library names its members.
    /// </summary>
    public enum EmailDocumentsTransmissionMethod
    {
    }
}
