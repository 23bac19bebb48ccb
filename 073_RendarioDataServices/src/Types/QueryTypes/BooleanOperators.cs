/*
 * Defines the operators a boolean parameter accepts: IsFalse, IsTrue, NotNull and Null, each
 * exposed as a serialized read-only field.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class BooleanOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator IsFalse = Operator.IsFalse;

        [DataMemberAttribute()]
        public readonly Operator IsTrue = Operator.IsTrue;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        /// <summary>
        /// Registers the same four values in the inherited _operatorsList, the list that Validate
        /// methods check with Contains; the fields alone admit nothing.
        /// </summary>
        public BooleanOperators() {
            _operatorsList.Add(Operator.IsFalse);
            _operatorsList.Add(Operator.IsTrue);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
