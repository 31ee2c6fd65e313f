// Stand-in for Prism.Wpf's application start and view-model locator, which no package registry
// here serves. The start sequence is the one App's overrides expect.
using System;
using System.Windows;
using System.Windows.Markup;
using Prism.Events;
using Prism.Ioc;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        private IContainerExtension containerExtension;

        /// <summary>The container the program resolves from; set when the application starts.</summary>
        public IContainerProvider Container => containerExtension;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Initialize();
        }

        /// <summary>
        /// Creates the container, registers the required and the program's types, maps the view
        /// models, then creates, initializes and shows the shell.
        /// </summary>
        protected virtual void Initialize()
        {
            containerExtension = CreateContainerExtension();
            containerExtension.RegisterInstance<IContainerExtension>(containerExtension);
            containerExtension.RegisterInstance<IContainerProvider>(containerExtension);
            containerExtension.RegisterSingleton<IEventAggregator, EventAggregator>();
            RegisterTypes(containerExtension);
            ConfigureViewModelLocator();

            var shell = CreateShell();
            if (shell != null)
            {
                InitializeShell(shell);
                shell.Show();
            }
        }

        protected abstract IContainerExtension CreateContainerExtension();

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void InitializeShell(Window shell)
        {
            MainWindow = shell;
        }

        protected virtual void ConfigureViewModelLocator()
        {
            Mvvm.ViewModelLocationProvider.SetDefaultViewModelFactory(type => Container.Resolve(type));
        }
    }
}

namespace Prism.Mvvm
{
    /// <summary>
    /// Attached property the views set to get the view model App.ConfigureViewModelLocator maps
    /// to them as their DataContext.
    /// </summary>
    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty =
            DependencyProperty.RegisterAttached("AutoWireViewModel", typeof(bool?), typeof(ViewModelLocator),
                                                new PropertyMetadata(null, AutoWireViewModelChanged));

        public static bool? GetAutoWireViewModel(DependencyObject obj) => (bool?)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool? value) => obj.SetValue(AutoWireViewModelProperty, value);

        private static void AutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool?)e.NewValue == true)
                ViewModelLocationProvider.AutoWireViewModelChanged(d, (view, viewModel) => ((FrameworkElement)view).DataContext = viewModel);
        }
    }
}
