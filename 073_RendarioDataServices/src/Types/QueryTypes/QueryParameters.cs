/*
 * Holds an ordered list of query parameters that subclasses fill in their constructors; callers
 * enumerate it or read Count, and a plain instance stays empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
    [DataContractAttribute()]
    public class QueryParameters : IEnumerable<Parameter> {
        [DataMemberAttribute()]
        internal List<Parameter> _paramsList = new List<Parameter>();

        public QueryParameters() {
        }

        public IEnumerator<Parameter> GetEnumerator() {
            return _paramsList.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk _paramsList.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        public int Count {
            get { return _paramsList.Count; }
        }
    }
}
