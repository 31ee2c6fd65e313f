/*
 * Declares the merged-document class that DocumentLayoutMergedDocumentDto maps to and from; it
 * shows only a constructor.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public class DocumentLayoutMergedDocument
    {
        public DocumentLayoutMergedDocument() { }
    }
}
