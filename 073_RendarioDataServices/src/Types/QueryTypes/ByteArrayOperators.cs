/*
 * Defines the operators a byte-array parameter accepts: Equal, NotEqual, NotNull and Null, each
 * exposed as a serialized read-only field.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class ByteArrayOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        [DataMemberAttribute()]
        public readonly Operator NotEqual = Operator.NotEqual;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        /// <summary>
        /// Only these four go into _operatorsList, and neither InList nor NotInList is among them,
        /// so byte arrays have no list comparisons.
        /// </summary>
        public ByteArrayOperators() {
            _operatorsList.Add(Operator.Equal);
            _operatorsList.Add(Operator.NotEqual);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
