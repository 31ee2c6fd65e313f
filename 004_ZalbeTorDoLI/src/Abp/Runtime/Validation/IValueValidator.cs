using System.Collections.Generic;

namespace ZalbeTor.DoLI.AbpRepeats.Runtime.Validation
{
    /// <summary>
    /// Represents a validator for Value in an <see cref="T:Abp.UI.Inputs.IInputType"/>.
    /// </summary>
    public interface IValueValidator
    {
        /// <summary>
        /// Gets/sets additional properties (if needed).
        /// </summary>
        object this[string key] { get; set; }

        /// <summary>
        /// Dictionary of properties for this validator.
        /// </summary>
        IDictionary<string, object> Attributes { get; }

        /// <summary>
        /// Uniquely identifies this validator.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Checks if given value is valid for this validator.
        /// </summary>
        /// <param name="value">Value to check</param>
        bool IsValid(object value);
    }
}
