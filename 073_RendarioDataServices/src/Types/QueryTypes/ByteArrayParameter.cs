/*
 * Ties byte-array parameters to ByteArrayOperators and checks an argument in three steps: its
 * operator must be registered, several compare values are allowed only with InList or NotInList,
 * and each value must encode as UTF-16.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    [KnownType(typeof(ByteArrayOperators))]
    public class ByteArrayParameter : Parameter {
        public ByteArrayParameter() {
            _operators = new ByteArrayOperators();
        }

        public override ParameterType Type {
            get { return ParameterType.ByteArray; }
        }

        public ByteArrayOperators Operators {
            get { return _operators as ByteArrayOperators; }
        }

        internal override void Validate(Argument argument) {
            if (!_operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            // ByteArrayOperators registers neither list operator, so any argument that passes the
            // first check with two or more values fails here.
            if (argument.CompareValue.Count > 1 && argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");

            foreach (string cv in argument.CompareValue) {
                try {
                    // The bytes are discarded and only encoding is tested; any exception, such as
                    // for a null entry, becomes a FormatException that quotes the value.
                    Encoding.Unicode.GetBytes(cv);
                } catch {
                    throw new FormatException(String.Format("Input string \"{0}\" was not in a correct format. Expected byte[] type.", cv));
                }
            }
        }
    }
}
