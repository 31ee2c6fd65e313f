// Stand-in for Prism.Core's MVVM types (Prism.Mvvm), which no package registry here serves.
// Written from the program's calls: BindableBase, ErrorsContainer<T>, ViewModelLocationProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Prism.Mvvm
{
    /// <summary>INotifyPropertyChanged base: SetProperty stores a changed value and raises PropertyChanged.</summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }

    /// <summary>Keeps the errors of each property and reports every change through the given callback.</summary>
    public class ErrorsContainer<T>
    {
        private readonly Dictionary<string, List<T>> errors = new Dictionary<string, List<T>>();
        private readonly Action<string> raiseErrorsChanged;

        public ErrorsContainer(Action<string> raiseErrorsChanged)
        {
            this.raiseErrorsChanged = raiseErrorsChanged ?? throw new ArgumentNullException(nameof(raiseErrorsChanged));
        }

        public bool HasErrors => errors.Count != 0;

        public IEnumerable<T> GetErrors(string propertyName)
        {
            return errors.TryGetValue(propertyName ?? string.Empty, out var list) ? list.ToList() : new List<T>();
        }

        public void ClearErrors()
        {
            foreach (var propertyName in errors.Keys.ToList())
                ClearErrors(propertyName);
        }

        public void ClearErrors(string propertyName)
        {
            SetErrors(propertyName, null);
        }

        public void ClearErrors<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            ClearErrors(PropertyName(propertyExpression));
        }

        public void SetErrors(string propertyName, IEnumerable<T> newValidationResults)
        {
            propertyName = propertyName ?? string.Empty;
            var list = newValidationResults?.ToList() ?? new List<T>();
            bool had = errors.ContainsKey(propertyName);
            if (list.Count == 0)
            {
                if (!had)
                    return;
                errors.Remove(propertyName);
            }
            else
                errors[propertyName] = list;
            raiseErrorsChanged(propertyName);
        }

        public void SetErrors<TProperty>(Expression<Func<TProperty>> propertyExpression, IEnumerable<T> propertyErrors)
        {
            SetErrors(PropertyName(propertyExpression), propertyErrors);
        }

        private static string PropertyName<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            // In this stub, any body that is not a member access fails here with
            // InvalidCastException, whereas Prism's property-name extraction throws
            // ArgumentException.
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
    }

    /// <summary>Maps view types to the view-model types App registers, and creates a view's view model.</summary>
    public static class ViewModelLocationProvider
    {
        private static readonly Dictionary<Type, Type> viewModels = new Dictionary<Type, Type>();
        private static Func<Type, object> defaultViewModelFactory = Activator.CreateInstance;

        public static void SetDefaultViewModelFactory(Func<Type, object> viewModelFactory)
        {
            defaultViewModelFactory = viewModelFactory;
        }

        public static void Register<TView, TViewModel>()
        {
            lock (viewModels)
                viewModels[typeof(TView)] = typeof(TViewModel);
        }

        /// <summary>Sets the view's data context to a new instance of its registered view model, if any.</summary>
        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContextCallback)
        {
            Type viewModelType;
            lock (viewModels)
                if (!viewModels.TryGetValue(view.GetType(), out viewModelType))
                    return;
            setDataContextCallback(view, defaultViewModelFactory(viewModelType));
        }
    }
}
