/*
 * Contract for building WPF windows by view type, view name, generic view type or view-model type,
 * and for showing a named view, modeless or modal, optionally with a data context; every
 * throwOnFail flag defaults to true.
 */
using System;
using System.Windows;

namespace CALRITRA.Compagnons.VALMETOR.Framework.UI
{
    public interface IViewFactory
    {
        Window GetView(Type viewType, bool throwOnFail = true);
        Window GetView(string viewName, bool throwOnFail = true);

        TView GetView<TView>(bool throwOnFail = true)
            where TView : Window;
        TView GetView<TView>(string viewName, bool throwOnFail = true)
            where TView : Window;

        Window GetViewFor(Type viewModelType, bool throwOnFail = true);

        void Show(string viewName);
        void Show(string viewName, object dataContext);

        bool? ShowDialog(string viewName);
        bool? ShowDialog(string viewName, object dataContext);
    }
}
