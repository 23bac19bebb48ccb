/*
 * Restricts collection parameters to the single Equal operator, exposed as a serialized field and
 * registered in the inherited _operatorsList.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class DSCollectionOperators : ParameterOperators {
        [DataMemberAttribute()]
        public readonly Operator Equal = Operator.Equal;

        public DSCollectionOperators() {
            _operatorsList.Add(Operator.Equal);
        }
    }
}
