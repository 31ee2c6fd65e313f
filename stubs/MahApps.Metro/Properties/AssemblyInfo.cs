// Stand-in for MahApps.Metro: the XAML namespace the views use for MahApps' controls. MahApps.Metro
// is not served by any registry here.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
