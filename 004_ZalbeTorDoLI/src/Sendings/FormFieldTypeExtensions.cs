/*
 * Turns a FormFieldType into text through an extension method, returning "ERROR" for any value
 * outside the ten listed cases.
 */
namespace ZalbeTor.DoLI.Sendings
{
    public static class FormFieldTypeExtensions
    {
        /// <summary>
        /// Renvoie le nom de la constante de l'enum
        /// </summary>
        public static string GetString(this FormFieldType formFieldType)
        {
            // Each case returns the same text that nameof gives for that member; for example,
            // ftDate gives "ftDate". An int cast to FormFieldType with no matching case falls to
            // the default.
            switch (formFieldType)
            {
                case FormFieldType.ftButton:
                    return nameof(FormFieldType.ftButton);
                case FormFieldType.ftCheckBox:
                    return nameof(FormFieldType.ftCheckBox);
                case FormFieldType.ftRadioBtn:
                    return nameof(FormFieldType.ftRadioBtn);
                case FormFieldType.ftComboBox:
                    return nameof(FormFieldType.ftComboBox);
                case FormFieldType.ftListBox:
                    return nameof(FormFieldType.ftListBox);
                case FormFieldType.ftText:
                    return nameof(FormFieldType.ftText);
                case FormFieldType.ftSignature:
                    return nameof(FormFieldType.ftSignature);
                case FormFieldType.ftGroup:
                    return nameof(FormFieldType.ftGroup);
                case FormFieldType.ftDate:
                    return nameof(FormFieldType.ftDate);
                case FormFieldType.ftNumeric:
                    return nameof(FormFieldType.ftNumeric);
                // A new enum member needs its own case here, or it will return "ERROR".
                default:
                    return "ERROR";
            }
        }
    }
}
