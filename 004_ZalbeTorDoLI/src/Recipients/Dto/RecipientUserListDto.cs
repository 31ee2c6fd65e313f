namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// User of a recipient shown in lists.
    /// </summary>
    public class RecipientUserListDto
    {
    }
}
