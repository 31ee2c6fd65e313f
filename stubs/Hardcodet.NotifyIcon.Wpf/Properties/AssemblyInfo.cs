// Stand-in for Hardcodet.NotifyIcon.Wpf: the XAML namespace the views use for the taskbar icon.
// Hardcodet.NotifyIcon.Wpf is not served by any registry here.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]
