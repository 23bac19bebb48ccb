/*
 * Holds a call's argument list. Parameters are stored in order with their data types, and the
 * indexer and DataTypes read them back through the base collection, so both throw while it is
 * serialized.
 */
using BrimeTor.Common.CSharp;
using System.Collections.Generic;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class CallParameters : CallValueCollectionBase
    {
        #region Construction
        public CallParameters()
			: base()
		{
		}
        #endregion
        #region Properties
        public IList<DataTypeDefinition> DataTypes { get { return this.GetDataTypes(); } }
        public object                    this[int index] { get { return this.GetValue(index); } }
        #endregion
        #region Public operations
        public void AddParameter(DataTypeDefinition dataType, object value)
        {
            this.AddValue(dataType, value);
        }
        #endregion
    }
}
