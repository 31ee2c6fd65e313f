/*
 * Log window exported as ApplicationLog, created anew for each import, with the imported view
 * model as its DataContext.
 */
using CALRITRA.Compagnons.VALMETOR.ViewModels;
using MahApps.Metro.Controls;
using System.ComponentModel.Composition;
using System.Windows;

namespace CALRITRA.Compagnons.VALMETOR.Views
{

    [Export("ApplicationLog", typeof(Window)), PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ApplicationLogView : MetroWindow
    {
        public ApplicationLogView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF sets this after construction; with no getter, the view model is reachable only
        /// through DataContext, which the Closed handler casts.
        /// </summary>
        [Import]
        public ApplicationLogViewModel ViewModel
        {
            set { DataContext = value; }
        }

        /// <summary>
        /// The view model releases its query when the window closes.
        /// </summary>
        private void ApplicationLogView_Closed(object sender, System.EventArgs e)
        {
            ((ApplicationLogViewModel)DataContext).DisposeCommand.Execute(null);
        }
    }
}
