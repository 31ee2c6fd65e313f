/*
 * Declares the page class that DocumentLayoutPageDto maps to and from; it shows only a
 * parameterless constructor.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public class DocumentLayoutPage
    {
        public DocumentLayoutPage() { }
    }
}
