/*
 * Length limits for document names (128) and content types (64).
 */
namespace ZalbeTor.DoLI.Sendings
{
    public class Document
    {
        public const int MaxNameLength = 128;
        public const int MaxContentTypeLength = 64;
    }
}
