using System.Windows;
using System.Windows.Media;
using MahApps.Metro;

namespace CALRITRA.Compagnons.Framework.UI
{
    /// <summary>
    /// Applies a MahApps base theme and an accent made from one colour to the application.
    /// </summary>
    public static class MahAppsHelper
    {
        /// <summary>
        /// The accent's colours are the given colour at decreasing opacities, with a darker
        /// highlight; the theme is looked up by name (BaseLight, BaseDark).
        /// </summary>
        public static void SetThemeColor(string themeName, Color accentBaseColor)
        {
            ResourceDictionary resources = new ResourceDictionary();

            resources["HighlightColor"] = Color.FromRgb((byte)(accentBaseColor.R * 0.8), (byte)(accentBaseColor.G * 0.8), (byte)(accentBaseColor.B * 0.8));
            resources["AccentBaseColor"] = accentBaseColor;
            resources["AccentColor"] = Color.FromArgb(204, accentBaseColor.R, accentBaseColor.G, accentBaseColor.B);
            resources["AccentColor2"] = Color.FromArgb(153, accentBaseColor.R, accentBaseColor.G, accentBaseColor.B);
            resources["AccentColor3"] = Color.FromArgb(102, accentBaseColor.R, accentBaseColor.G, accentBaseColor.B);
            resources["AccentColor4"] = Color.FromArgb(51, accentBaseColor.R, accentBaseColor.G, accentBaseColor.B);
            resources["IdealForegroundColor"] = Colors.White;

            // The brushes MahApps' styles use, named after their colours.
            foreach (string[] brush in new[] { new[] { "HighlightBrush", "HighlightColor" }, new[] { "AccentBaseColorBrush", "AccentBaseColor" },
                                               new[] { "AccentColorBrush", "AccentColor" }, new[] { "AccentColorBrush2", "AccentColor2" },
                                               new[] { "AccentColorBrush3", "AccentColor3" }, new[] { "AccentColorBrush4", "AccentColor4" },
                                               new[] { "WindowTitleColorBrush", "AccentColor" }, new[] { "IdealForegroundColorBrush", "IdealForegroundColor" } })
            {
                resources[brush[0]] = new SolidColorBrush((Color)resources[brush[1]]);
            }

            ThemeManager.ChangeAppStyle(Application.Current, new Accent { Name = "ThemeColor", Resources = resources }, ThemeManager.GetAppTheme(themeName));
        }
    }
}
