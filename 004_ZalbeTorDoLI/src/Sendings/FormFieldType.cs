namespace ZalbeTor.DoLI.Sendings
{
    /// <summary>
    /// Kind of a form field; FormFieldTypeExtensions.GetString gives each member's name.
    /// </summary>
    public enum FormFieldType
    {
        ftButton,
        ftCheckBox,
        ftRadioBtn,
        ftComboBox,
        ftListBox,
        ftText,
        ftSignature,
        ftGroup,
        ftDate,
        ftNumeric
    }
}
