/*
 * Ties XML parameters to XmlOperators and validates an argument only by operator membership and
 * compare-value count.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    [KnownType(typeof(XmlOperators))]
    public class XmlParameter : Parameter {
        public XmlParameter() {
            _operators = new XmlOperators();
        }

        public override ParameterType Type {
            get { return ParameterType.Xml; }
        }

        /// <summary>
        /// Because of the as cast, this returns null if _operators holds anything other than
        /// XmlOperators.
        /// </summary>
        public XmlOperators Operators {
            get { return _operators as XmlOperators; }
        }

        internal override void Validate(Argument argument) {
            if (!_operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            // XmlOperators has no list operator, so two or more compare values always fail here,
            // and the content of the values is not parsed.
            if (argument.CompareValue.Count > 1 && argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
        }
    }
}
