/*
 * Defines the operators for numeric parameters: equality, the four ordering comparisons and the
 * two null tests, eight in all, each a serialized read-only field mirrored in the inherited
 * _operatorsList.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class NumericOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        [DataMemberAttribute()]
        public readonly Operator GreaterThan = Operator.GreaterThan;

        [DataMemberAttribute()]
        public readonly Operator GreaterThanOrEqual = Operator.GreaterThanOrEqual;

        [DataMemberAttribute()]
        public readonly Operator LessThan = Operator.LessThan;

        [DataMemberAttribute()]
        public readonly Operator LessThanOrEqual = Operator.LessThanOrEqual;

        [DataMemberAttribute()]
        public readonly Operator NotEqual = Operator.NotEqual;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        /// <summary>
        /// No list operator is registered here, so under the count check used by the Validate
        /// methods in these files an argument with this set may carry only one compare value; the
        /// order of the adds has no effect on the Contains lookup.
        /// </summary>
        public NumericOperators() {
            _operatorsList.Add(Operator.Equal);
            _operatorsList.Add(Operator.GreaterThan);
            _operatorsList.Add(Operator.GreaterThanOrEqual);
            _operatorsList.Add(Operator.LessThan);
            _operatorsList.Add(Operator.LessThanOrEqual);
            _operatorsList.Add(Operator.NotEqual);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
