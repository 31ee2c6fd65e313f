/*
 * Two enums for layout variables: what a variable represents and how its value is typed. Both
 * start at 1, leaving 0 unnamed.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public enum DocumentVariableType
    {
        RecipientIdentifier = 1,
        AdditionalRecipientIdentifier = 2,
        EmailAddress = 3,
        PostalAddress = 4,
        DocumentDate = 5,
        DocumentIdentifier = 6,
        DocumentAmount = 7,
        ChorusData = 8
    }

    public enum DocumentValueType
    {
        String = 1,

        Date = 2,

        Integer = 3,

        Float = 4
    }
}
