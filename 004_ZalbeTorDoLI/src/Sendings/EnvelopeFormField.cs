namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Form field of an envelope; EnvelopeFormFieldListDto is mapped from it.
    /// </summary>
    public class EnvelopeFormField
    {
    }
}
