namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// User of a recipient being edited.
    /// </summary>
    public class RecipientUserEditDto
    {
    }
}
