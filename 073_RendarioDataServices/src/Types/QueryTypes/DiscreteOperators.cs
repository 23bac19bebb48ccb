/*
 * Defines the operators for discrete-valued parameters: equality, list membership and null tests,
 * six in all, each exposed as a serialized read-only field and registered in the inherited
 * _operatorsList.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class DiscreteOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        [DataMemberAttribute()]
        public readonly Operator InList = Operator.InList;

        [DataMemberAttribute()]
        public readonly Operator NotEqual = Operator.NotEqual;

        [DataMemberAttribute()]
        public readonly Operator NotInList = Operator.NotInList;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        /// <summary>
        /// Under the count check used by the Validate methods in these files, InList and NotInList
        /// are the two operators that allow more than one compare value.
        /// </summary>
        public DiscreteOperators() {
            _operatorsList.Add(Operator.Equal);
            _operatorsList.Add(Operator.InList);
            _operatorsList.Add(Operator.NotEqual);
            _operatorsList.Add(Operator.NotInList);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
