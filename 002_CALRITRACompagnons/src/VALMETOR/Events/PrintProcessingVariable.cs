/*
 * Named value held in a print processing context.
 */
using System;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingVariable : ICloneable
    {
        public PrintProcessingVariable(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; set; }

        /// <summary>
        /// The clone shares the same Value object, so a mutable value changed through one copy
        /// shows in the other.
        /// </summary>
        public object Clone()
        {
            return new PrintProcessingVariable(Name, Value);
        }
    }
}
