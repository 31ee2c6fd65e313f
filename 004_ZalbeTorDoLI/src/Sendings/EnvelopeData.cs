/*
 * Length limits of 128 for an envelope data name and value.
 */
namespace ZalbeTor.DoLI.Sendings
{
    public class EnvelopeData
    {
        public const int MaxNameLength = 128;
        public const int MaxValueLength = 128;
    }
}
