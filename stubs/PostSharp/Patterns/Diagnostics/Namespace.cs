// Stand-in for PostSharp's PostSharp.Patterns.Diagnostics namespace. PostSharp is not served by any
// registry here; the program imports this namespace but calls nothing in it, so the stand-in only
// makes the namespace exist.
namespace PostSharp.Patterns.Diagnostics
{
    internal static class NamespaceDoc
    {
    }
}
