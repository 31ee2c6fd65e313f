using Abp.Runtime.Validation;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.AbpRepeats.UI.Inputs
{
    /// <summary>
    /// Defines a native HTML input box.
    /// </summary>
    public interface IInputType
    {
        /// <summary>
        /// Gets/sets additional properties (if needed).
        /// </summary>
        object this[string key] { get; set; }

        /// <summary>
        /// Additional properties that can be used for this input type.
        /// </summary>
        IDictionary<string, object> Attributes { get; }

        /// <summary>
        /// Unique name of the input type.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Validates input.
        /// </summary>
        IValueValidator Validator { get; set; }
    }
}
