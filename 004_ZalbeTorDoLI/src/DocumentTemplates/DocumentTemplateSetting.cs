/*
 * Holds the template length limits (name 128, language name 10, subject 64) and a parameterless
 * constructor.
 */
namespace ZalbeTor.DoLI.DocumentTemplates
{
    public class DocumentTemplateSetting
    {
        public const int MaxNameLength = 128;
        public const int MaxLanguageNameLength = 10;
        public const int MaxSubjectLength = 64;

        public DocumentTemplateSetting() { }
    }
}
