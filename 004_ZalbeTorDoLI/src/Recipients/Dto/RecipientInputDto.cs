namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// Recipient given with a new envelope; base of CreateRecipientInput.
    /// </summary>
    public class RecipientInputDto
    {
    }
}
