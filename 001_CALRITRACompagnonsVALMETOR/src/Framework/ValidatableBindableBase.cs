/*
 * Base for bindable models that validate each changed property against its data annotations and
 * expose the results through INotifyDataErrorInfo. The constructor routes every change in the
 * errors container to ErrorsChanged, then listens to its own PropertyChanged. Raising change for a
 * property therefore re-runs validation and replaces that property's errors. Errors set by hand
 * last until the property's next change notification overwrites them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Prism.Mvvm;

namespace CALRITRA.Compagnons.VALMETOR.Framework
{
    public abstract class ValidatableBindableBase : BindableBase, INotifyDataErrorInfo
    {
        #region Fields (protected)

        /// <summary>
        /// Stores ValidationResult lists keyed by property name; HasErrors and GetErrors both read
        /// from it.
        /// </summary>
        protected readonly ErrorsContainer<ValidationResult> errorsContainer;


        #endregion

        #region Constructors

        public ValidatableBindableBase()
        {
            // The container reports the affected property name, which is forwarded unchanged in
            // the event args.
            this.errorsContainer = new ErrorsContainer<ValidationResult>(pn => this.OnErrorsChanged(new DataErrorsChangedEventArgs(pn)));

            // Subscribing here means derived classes get validation just by raising
            // PropertyChanged, with no extra calls.
            this.PropertyChanged += this.ValidatePropertyChanged;
        }

        #endregion

        #region Properties (public)

        public bool HasErrors => this.errorsContainer.HasErrors;

        #endregion

        #region Methods (public)

        public IEnumerable GetErrors(string propertyName)
        {
            // Returns the message strings rather than the ValidationResult objects.
            return this.errorsContainer.GetErrors(propertyName).Select(e => e.ErrorMessage);        
        }

        public void ClearErrors()
        {
            this.errorsContainer.ClearErrors();
        }

        public void ClearError(String propertyName)
        {
            this.errorsContainer.ClearErrors(propertyName);
        }

        public void ClearError<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            this.errorsContainer.ClearErrors(propertyExpression);
        }

        public void SetError(String propertyName, String message)
        {
            // Replaces any existing errors for the property with this single message rather than
            // appending to them.
            this.errorsContainer.SetErrors(propertyName, new[] { new ValidationResult(message) });
        }

        public void SetError<TProperty>(Expression<Func<TProperty>> propertyExpression, String message)
        {
            this.errorsContainer.SetErrors(propertyExpression, new[] { new ValidationResult(message) });
        }

        #endregion


        #region Events

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        #region Methods (protected|virtual)

        /// <summary>
        /// Here we hook up to the local ErrorsChanged event handler
        /// and forward to our own ErrorsChanged event handler.      
        /// </summary>
        protected void OnErrorsChanged(DataErrorsChangedEventArgs args)
        {
            this.ErrorsChanged?.Invoke(this, args);
        }

        /// <summary>
        /// This is the method that validates against 
        /// Data Annotations when the property changes.
        /// </summary>
        protected virtual void ValidatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // HasErrors is computed from the container, so its own change notification is not
            // validated.
            if (e.PropertyName == nameof(this.HasErrors))
                return;

            // A null name becomes empty, which matches no property, so an all-properties refresh
            // triggers no validation.
            var propertyInfo = this.GetType().GetProperty(e.PropertyName ?? string.Empty);
            if (propertyInfo == null)
                return;

            // Reads the current value by reflection, so the check sees the value after the change.
            var value = propertyInfo.GetValue(this);

            ICollection<ValidationResult> resultCollection = new List<ValidationResult>();
            // MemberName tells the validator which property's attributes to apply; DisplayName is
            // the name used in default messages.
            var validationContext = new ValidationContext(this, null, null)
            {
                MemberName = e.PropertyName,
                DisplayName = e.PropertyName
            };
            // The boolean result is ignored; an empty collection already means the value is valid.
            Validator.TryValidateProperty(value, validationContext, resultCollection);

            // An empty collection clears this property's errors, including any set earlier through
            // SetError.
            this.errorsContainer.SetErrors(e.PropertyName, resultCollection);
        }

        #endregion
    }
}
