/*
 * Ties collection parameters to DSCollectionOperators; Validate checks only that the argument's
 * operator is registered and that a non-list operator has at most one compare value.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    [KnownType(typeof(DSCollectionOperators))]
    public class DSCollectionParameter : Parameter {
        public DSCollectionParameter() {
            _operators = new DSCollectionOperators();
        }

        public override ParameterType Type {
            get { return ParameterType.DSCollection; }
        }

        public DSCollectionOperators Operators {
            get { return _operators as DSCollectionOperators; }
        }

        /// <summary>
        /// The compare values themselves are not inspected, and either failed check throws
        /// NotSupportedException.
        /// </summary>
        internal override void Validate(Argument argument) {
            if (!_operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            // Equal is the only registered operator, so any argument that reaches this check with
            // two or more values is rejected.
            if (argument.CompareValue.Count > 1 && argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
        }
    }
}
