/*
 * Adds a personalized message and notes to the envelope confirmation input.
 */
namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class ConfirmContractEnvelopeInput : ConfirmEnvelopeInput
    {
        public string PersonalizedMessage { get; set; }
        public string Notes { get; set; }
    }
}
