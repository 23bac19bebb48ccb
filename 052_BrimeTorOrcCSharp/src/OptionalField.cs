using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class describes shared characteristics of OptionalField types.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal abstract class OptionalField
    {
        /// <summary>
        /// The parameterless form leaves Type as Unknown. Subclasses that know their type pass it
        /// to the other constructor.
        /// </summary>
        protected OptionalField()
        {
            this.Type = OptionalFieldType.Unknown;
        }

        protected OptionalField(OptionalFieldType type)
        {
            this.Type = type;
        }

        /// <summary>
        /// Gets the type of this optional field.
        /// </summary>
        public OptionalFieldType Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the flag indicating if the field is considered empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Emptiness is decided by each subclass each time this is read; it is not stored.
                // Callers can use it to skip fields that carry no value.
                return this.GetIsEmpty();
            }
        }

        protected abstract bool GetIsEmpty();
    }
}
