/*
 * Defines the operators for XML parameters: Equal, NotEqual, NotNull and Null, each a serialized
 * read-only field registered in the inherited _operatorsList; no list or pattern operator is
 * offered.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class XmlOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        [DataMemberAttribute()]
        public readonly Operator NotEqual = Operator.NotEqual;

        [DataMemberAttribute()]
        public readonly Operator NotNull = Operator.NotNull;

        [DataMemberAttribute()]
        public readonly Operator Null = Operator.Null;

        public XmlOperators() {
            _operatorsList.Add(Operator.Equal);
            _operatorsList.Add(Operator.NotEqual);
            _operatorsList.Add(Operator.NotNull);
            _operatorsList.Add(Operator.Null);
        }
    }
}
