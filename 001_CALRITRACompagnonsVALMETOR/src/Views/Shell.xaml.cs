using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;

namespace CALRITRA.Compagnons.VALMETOR.Views
{
    [Export]
    public partial class Shell : MetroWindow
    {
        /// <summary>
        /// Exported with no contract name and the default creation policy, so it is looked up by
        /// type.
        /// </summary>
        public Shell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shell view model is injected by MEF and used as the DataContext.
        /// </summary>
        [Import]
        public ShellViewModel ViewModel
        {
            set { DataContext = value; }
        }
    }
}
