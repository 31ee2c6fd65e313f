/*
 * Holds the length limits of 256 for a layout name and a sending name pattern, plus a
 * parameterless constructor.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public class DocumentLayout
    {
        public const int MaxNameLength = 256;
        public const int MaxSendingNamePatternLength = 256;

        public DocumentLayout() { }
    }
}
