using System;
using System.Linq.Expressions;
using CALRITRA.Compagnons.VALMETOR.Framework;

namespace CALRITRA.Compagnons.Framework
{
    /// <summary>
    /// Base of the client models and view models: ClientModelV2's validation and change
    /// notification, plus errors set by the model itself.
    /// </summary>
    public class ClientModel : ClientModelV2
    {
        /// <summary>
        /// Sets the property's error to the message; an empty message clears it.
        /// </summary>
        public void SetPropertyError<TProperty>(Expression<Func<TProperty>> propertyExpression, string message)
        {
            if (string.IsNullOrEmpty(message))
                ClearError(propertyExpression);
            else
                SetError(propertyExpression, message);
        }
    }
}
