/*
 * Declares the variable class that DocumentLayoutVariableDto maps to and from; it shows only a
 * parameterless constructor.
 */
namespace ZalbeTor.DoLI.DocumentLayouts
{
    public class DocumentLayoutVariable
    {
        public DocumentLayoutVariable() { }
    }
}
