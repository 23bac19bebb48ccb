/*
 * A call's return value, held as a collection limited to at most one typed value and exposed
 * through DataType and Value.
 */
using BrimeTor.Common.CSharp;
using System;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class CallResult : CallValueCollectionBase
    {
        #region Construction
        public CallResult()
			: base()
		{
		}

        /// <summary>
        /// Writes to the lists directly rather than through the AddValue override, so this
        /// constructor yields a result already holding its one value.
        /// </summary>
        public CallResult(DataTypeDefinition dataType, Object value)
            : base()
        {
            this.dataTypes.Add(dataType);
            this.values.Add(value);
        }
        #endregion
        #region Properties
        public DataTypeDefinition DataType
        {
            get
            {
                // Count itself throws on a serialized result before this empty check, so DataType
                // and Value throw InvalidOperationException in both cases.
                if (this.Count == 0)
                    throw new InvalidOperationException("Cannot provide data type because no value was set for this CallResult.");

                return this.dataTypes[0];
            }
        }

        public Object Value
        {
            get
            {
                if (this.Count == 0)
                    throw new InvalidOperationException("Cannot provide data type because no value was set for this CallResult.");

                return this.values[0];
            }
        }
        #endregion
        #region Overrides
        /// <summary>
        /// The Count check runs first, so a serialized result fails here with the base error about
        /// counting values rather than the single-value one. A second value on an unserialized
        /// result is refused.
        /// </summary>
        public override void AddValue(DataTypeDefinition dataType, Object value)
        {
            if (this.Count > 0)
                throw new InvalidOperationException("Cannot add value because call result consists of a single value only.");

            base.AddValue(dataType, value);
        }
        #endregion
    }
}
