/*
 * Defines the operators for string parameters: equality, list membership, pattern matching with
 * Like and NotLike, and null tests, eight in all, each exposed as a serialized read-only field.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class StringOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        [DataMemberAttribute()]
        public readonly Operator InList = Operator.InList;

        [DataMemberAttribute()]
        public readonly Operator Like = Operator.Like;

        [DataMemberAttribute()]
        public readonly Operator NotEqual = Operator.NotEqual;

        [DataMemberAttribute()]
        public readonly Operator NotInList = Operator.NotInList;

        [DataMemberAttribute()]
        public readonly Operator NotLike = Operator.NotLike;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        /// <summary>
        /// Registers the same eight values in the inherited _operatorsList; of the operator sets in
        /// these files, this is the only one that offers both list and pattern operators.
        /// </summary>
        public StringOperators() {
            _operatorsList.Add(Operator.Equal);
            _operatorsList.Add(Operator.InList);
            _operatorsList.Add(Operator.Like);
            _operatorsList.Add(Operator.NotEqual);
            _operatorsList.Add(Operator.NotInList);
            _operatorsList.Add(Operator.NotLike);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
