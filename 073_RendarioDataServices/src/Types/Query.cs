/*
 * Builds a serializable query from a query type or a stored query ID plus an ordered list of
 * arguments. Each AddArgument overload pairs a parameter with an operator and turns its value into
 * compare-value text before appending it to Arguments. Numbers use DSConstants.DSCultureInfo, and
 * dates use a fixed invariant pattern. Definition, Name, Label, CommandUniqueID and QueryID can
 * only be set from inside this assembly. QueryDefinition adds no members of its own.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class Query
    {
        /// <summary>
        /// Invariant pattern shared by both date overloads. A value at 2:05:09.5 PM with offset
        /// +01:00 ends in "14:05:09.500000 +01:00", so six fractional digits and the offset both
        /// survive.
        /// </summary>
        private const string OdbcDateTimeOffsetFormat = "yyyy-MM-dd HH:mm:ss.ffffff zzz";

        /// <summary>
        /// Kept as an internal field marked DataMember so it is serialized even though Type exposes
        /// only a getter.
        /// </summary>
        [DataMember] internal QueryTypes.QueryType _type;
        [DataMember] internal DSID _queryID;
        /// <summary>
        /// Initialized at declaration so every constructor starts with an empty collection. On
        /// deserialization, DataContractSerializer skips initializers, so the collection then comes
        /// only from the data.
        /// </summary>
        [DataMember] public ArgumentsCollection Arguments = new ArgumentsCollection();

        #region Constructors
        public Query(QueryType type)
        {
            _type = type;
        }

        public Query(QueryType type, Argument argument)
        {
            _type = type;
            AddArgument(argument);
        }

        public Query(QueryType type, Parameter parameter, Operator op, string value)
        {
            _type = type;
            AddArgument(parameter, op, value);
        }

        /// <summary>
        /// Leaves _type at its default value and Arguments empty, so the query is identified only
        /// by its ID.
        /// </summary>
        public Query(DSID queryID)
        {
            _queryID = queryID;
        }
        #endregion Constructors

        /// <summary>
        ///     Gets the query type, identifies which metadata container will be queried
        /// </summary>
        public QueryType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Unique ID of the query. This is only available for results from TrackingIDQueries
        /// </summary>
        public DSID QueryID
        {
            get { return _queryID; }
            internal set { _queryID = value; }
        }

        /// <summary>
        ///     (Returns only) The XML Definition of the query used in the ViewAgent
        /// </summary>
        [DataMember]
        public string Definition { get; internal set; }

        /// <summary>
        ///     (Returns only) The query's name
        /// </summary>
        [DataMember]
        public string Name { get; internal set; }

        /// <summary>
        ///     (Returns only) The query's label
        /// </summary>
        [DataMember]
        public string Label { get; internal set; }

        [DataMember]
        public string CommandUniqueID { get; internal set; }


        #region AddArgument
        public void AddArgument(Argument arg)
        {
            Arguments.Add(arg);
        }

        /// <summary>
        /// The whole collection becomes one compare value, its XML form, and the argument is always
        /// tested with Equal.
        /// </summary>
        public void AddArgument<T>(DSCollectionParameter parameter, DSValuesCollection<T> collection) where T : DSValuesCollectionItem
        {
            Arguments.Add(new Argument
            {
                CompareValue = new CompareValuesCollection { collection.ToXml() },
                Parameter = parameter,
                QueryOperator = Operator.Equal
            });
        }

        public void AddArgument(Parameter parameter, Operator op)
        {
            // Only operators that need no compare value are accepted here. Any other operator
            // throws before anything is added to Arguments.
            if (op != Operator.IsTrue && op != Operator.IsFalse && op != Operator.Equal 
                && op != Operator.NotEqual && op != Operator.Null && op != Operator.NotNull)
            {
                throw new DSArgumentException("The Operator must be of type IsTrue, IsFalse, Equal, NotEqual, Null, or NotNull if no value is specified");
            }
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, string value)
        {
            // The string goes in as given; no formatting or culture conversion is applied.
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            argument.CompareValue.Add(value);
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, DSID value)
        {
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            argument.CompareValue.Add(value);
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, int value)
        {
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            // Formatted with DSConstants.DSCultureInfo rather than the thread's current culture.
            argument.CompareValue.Add(value.ToString(DSConstants.DSCultureInfo));
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, double value)
        {
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            argument.CompareValue.Add(value.ToString(DSConstants.DSCultureInfo));
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, DateTime value)
        {
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            // A Utc-kind DateTime gets offset +00:00. A Local or Unspecified one gets the
            // machine's local offset before it is formatted.
            argument.CompareValue.Add(new DateTimeOffset(value).ToString(OdbcDateTimeOffsetFormat, CultureInfo.InvariantCulture));
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, DateTimeOffset value)
        {
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                };
            argument.CompareValue.Add(value.ToString(OdbcDateTimeOffsetFormat, CultureInfo.InvariantCulture));
            Arguments.Add(argument);
        }

        public void AddArgument(Parameter parameter, Operator op, CompareValuesCollection value)
        {
            // Uses the caller's collection object itself, so later changes to it also change this
            // argument.
            var argument = new Argument
                {
                    Parameter = parameter,
                    QueryOperator = op,
                    CompareValue = value
                };
            Arguments.Add(argument);
        }
        #endregion
    }

    /// <summary>
    /// Adds only constructors that forward to Query, so it carries the same fields and arguments.
    /// </summary>
    [DataContract]
    public class QueryDefinition : Query
    {
        public QueryDefinition(QueryType type)
            : base(type)
        {
        }

        public QueryDefinition(DSID queryID)
            : base(queryID)
        {
        }
    }
}
