/*
 * Resolves WPF windows from the Prism container by registration name. The name comes from a view
 * or view-model type with "View" or "ViewModel" removed. Every overload ends in GetView(string,
 * bool), which resolves strictly or returns whatever TryResolve leaves. Show and ShowDialog
 * resolve strictly, optionally assign a DataContext, then display the window.
 */
using Prism.Ioc;
using System;
using System.Windows;

namespace CALRITRA.Compagnons.VALMETOR.Framework.UI
{
    public class ViewFactory : IViewFactory
    {

        #region Fields (private)

        /// <summary>
        /// Container that owns the window registrations; it is looked up on every call, so each
        /// call gets whatever instance the registration yields.
        /// </summary>
        private readonly Prism.Ioc.IContainerProvider _containerProvider;

        #endregion


        #region Constructors

        public ViewFactory(Prism.Ioc.IContainerProvider containerProvider)
        {
            _containerProvider = containerProvider;
        }

        #endregion

        #region Methods (public)

        public virtual Window GetView(Type viewType, Boolean throwOnFail = true)
        {
            // Replace removes every occurrence, case-sensitively: CustomerView becomes "Customer",
            // and ViewerView becomes "er".
            var viewName = viewType.Name.Replace("View", "");
            return this.GetView(viewName, throwOnFail);
        }

        public Window GetView(string viewName, Boolean throwOnFail = true)
        {
            if (throwOnFail)
            {
                return _containerProvider.Resolve<Window>(viewName);
            }
            else
            {
                Window result;
                // TryResolve's success flag is ignored; the caller gets the out value as it was
                // left.
                _containerProvider.TryResolve<Window>(viewName, out result);
                return result;
            }
        }

        public TView GetView<TView>(Boolean throwOnFail = true) where TView : Window
        {
            var viewName = typeof(TView).Name.Replace("View", "");
            return this.GetView<TView>(viewName, throwOnFail);
        }

        public TView GetView<TView>(String viewName, Boolean throwOnFail = true) where TView : Window
        {
            // The "as" cast yields null when the resolved window is not a TView, even when
            // throwOnFail is true.
            return this.GetView(viewName, throwOnFail) as TView;
        }

        public virtual Window GetViewFor(Type viewModelType, Boolean throwOnFail = true)
        {
            // CustomerViewModel maps to "Customer", the same key GetView(typeof(CustomerView))
            // produces.
            var viewName = viewModelType.Name.Replace("ViewModel", "");
            return this.GetView(viewName, throwOnFail);
        }

        public void Show(String viewName)
        {
            var view = this.GetView(viewName);
            view.Show();
        }

        public void Show(String viewName, Object dataContext)
        {
            var view = this.GetView(viewName);
            // DataContext is assigned before Show so bindings first evaluate against it.
            view.DataContext = dataContext;
            view.Show();
        }

        public Nullable<Boolean> ShowDialog(String viewName)
        {
            var view = this.GetView(viewName);
            // ShowDialog blocks until the window closes and returns its DialogResult.
            return view.ShowDialog();
        }

        public Nullable<Boolean> ShowDialog(String viewName, Object dataContext)
        {
            var view = this.GetView(viewName);
            view.DataContext = dataContext;
            return view.ShowDialog();
        }

        #endregion
    }
}
