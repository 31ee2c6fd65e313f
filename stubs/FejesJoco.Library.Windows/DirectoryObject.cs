// Stand-in for FejesJoco.Library.Windows' selected directory object. The package is not served by
// any registry here; the stand-in's objects are the accounts typed in its dialog.
namespace FejesJoco.Library.Windows
{
    /// <summary>
    /// A selected directory object.
    /// </summary>
    public class DirectoryObject
    {
        public DirectoryObject(string upn, string name)
        {
            UPN = upn;
            Name = name;
        }

        /// <summary>The user principal name (user@domain), or empty.</summary>
        public string UPN { get; private set; }

        /// <summary>The object's name.</summary>
        public string Name { get; private set; }
    }
}
