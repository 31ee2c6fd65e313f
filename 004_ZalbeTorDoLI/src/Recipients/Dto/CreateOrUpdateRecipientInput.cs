/*
 * Declares a recipient create-or-update input that adds nothing to
 * CreateOrUpdateRecipientInputBase.
 */
namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class CreateOrUpdateRecipientInput: CreateOrUpdateRecipientInputBase
    {
    }
}
