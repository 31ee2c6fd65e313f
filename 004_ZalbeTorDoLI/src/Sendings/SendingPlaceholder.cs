namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Placeholder given with a new sending.
    /// </summary>
    public class SendingPlaceholder
    {
    }
}
