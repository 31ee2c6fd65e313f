// Stand-in for FejesJoco.Library.Windows' DirectoryScope. The package is not served by any registry
// here; the stand-in dialog only names the kinds of object asked for.
namespace FejesJoco.Library.Windows
{
    /// <summary>
    /// A kind of directory object to select.
    /// </summary>
    public enum DirectoryScope
    {
        Users,
        Groups
    }
}
