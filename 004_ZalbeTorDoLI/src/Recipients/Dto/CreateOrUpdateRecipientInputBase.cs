namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// Base of CreateOrUpdateRecipientInput.
    /// </summary>
    public class CreateOrUpdateRecipientInputBase
    {
    }
}
