namespace CALRITRA.Compagnons.VALMETOR
{
    /// <summary>
    /// When a print job is also printed on a real printer. Stored with the configuration and
    /// received from the configuration server; a null mode in the local configuration leaves the
    /// choice to the server.
    /// </summary>
    public enum ActualPrintingMode
    {
        Never,
        Always,
        NoProcedurePerformed,
        NoPrintingPerformed
    }
}
