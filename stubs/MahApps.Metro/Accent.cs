// Stand-in for MahApps.Metro's Accent. MahApps.Metro is not served by any registry here; a
// stand-in accent is a name and the resource dictionary of its colours and brushes.
using System.Windows;

namespace MahApps.Metro
{
    /// <summary>
    /// An accent colour set, applied with ThemeManager.ChangeAppStyle.
    /// </summary>
    public class Accent
    {
        /// <summary>The accent's name.</summary>
        public string Name { get; set; }

        /// <summary>The accent's colours and brushes.</summary>
        public ResourceDictionary Resources { get; set; }
    }
}
