// Stand-in for MahApps.Metro's MetroWindow. MahApps.Metro is not served by any registry here, so
// the program's windows derive from this plain WPF Window: it keeps the Window's own look and
// behaviour, without MahApps' title bar, styles or dialog host.
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A plain <see cref="Window"/> standing in for MahApps' metro window.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
