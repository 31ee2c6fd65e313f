// Stand-in for MahApps.Metro's AppTheme. MahApps.Metro is not served by any registry here; a
// stand-in theme is a name and a resource dictionary.
using System.Windows;

namespace MahApps.Metro
{
    /// <summary>
    /// A base theme (BaseLight, BaseDark).
    /// </summary>
    public class AppTheme
    {
        public AppTheme(string name, ResourceDictionary resources)
        {
            Name = name;
            Resources = resources;
        }

        /// <summary>The theme's name.</summary>
        public string Name { get; private set; }

        /// <summary>The theme's resources.</summary>
        public ResourceDictionary Resources { get; private set; }
    }
}
