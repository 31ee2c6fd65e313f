// Stand-in for MahApps.Metro's ThemeManager. MahApps.Metro is not served by any registry here. The
// stand-in knows the two base themes by name and puts the chosen theme's and accent's resources
// into the application's merged dictionaries; it brings none of MahApps' own styles.
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MahApps.Metro
{
    /// <summary>
    /// The application themes and the change of the application's theme and accent.
    /// </summary>
    public static class ThemeManager
    {
        private static readonly List<AppTheme> appThemes = new List<AppTheme>
        {
            new AppTheme("BaseLight", new ResourceDictionary()),
            new AppTheme("BaseDark", new ResourceDictionary()),
        };

        private static readonly List<ResourceDictionary> applied = new List<ResourceDictionary>();

        /// <summary>
        /// The known application themes.
        /// </summary>
        public static IEnumerable<AppTheme> AppThemes
        {
            get { return appThemes; }
        }

        /// <summary>
        /// The theme of that name, or null.
        /// </summary>
        public static AppTheme GetAppTheme(string name)
        {
            return appThemes.FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// Replaces the theme and accent resources applied before with the given ones.
        /// </summary>
        public static void ChangeAppStyle(Application application, Accent accent, AppTheme theme)
        {
            var merged = application.Resources.MergedDictionaries;
            foreach (var dictionary in applied)
                merged.Remove(dictionary);
            applied.Clear();

            if (theme != null)
                applied.Add(theme.Resources);
            if (accent != null && accent.Resources != null)
                applied.Add(accent.Resources);
            foreach (var dictionary in applied)
                merged.Add(dictionary);
        }
    }
}
