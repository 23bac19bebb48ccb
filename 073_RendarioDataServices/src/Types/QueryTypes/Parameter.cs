using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Definition of a parameter item.
    /// </summary>
    [DataContract]
    [KnownType(typeof(BooleanParameter))]
    [KnownType(typeof(ByteArrayParameter))]
    [KnownType(typeof(DatetimeParameter))]
    [KnownType(typeof(DSCollectionParameter))]
    [KnownType(typeof(DSIDParameter))]
    [KnownType(typeof(FloatParameter))]
    [KnownType(typeof(GuidParameter))]
    [KnownType(typeof(IdentifyingNumberParameter))]
    [KnownType(typeof(IntParameter))]
    [KnownType(typeof(StringParameter))]
    [KnownType(typeof(XmlParameter))]
    [KnownType(typeof(ActivityExecDtmParameter))]
    [KnownType(typeof(ActivityExecIDParameter))]
    [KnownType(typeof(ActivityExecNodeNameParameter))]
    [KnownType(typeof(ActivityExecStatusDtmParameter))]
    [KnownType(typeof(ActivityExecTypeIDParameter))]
    [KnownType(typeof(ActivityExecutionStatusParameter))]
    [KnownType(typeof(ActivityGuidParameter))]
    [KnownType(typeof(ActivityIDParameter))]
    [KnownType(typeof(ActivityNameParameter))]
    [KnownType(typeof(ActivityPropertyTypeListParameter))]
    [KnownType(typeof(ActivityTypeIDParameter))]
    [KnownType(typeof(ActivityTypeIDListParameter))]
    [KnownType(typeof(ActivityVersionGuidParameter))]
    [KnownType(typeof(ActivityVersionIDParameter))]
    [KnownType(typeof(AfterActivityUniqueNamesParameter))]
    [KnownType(typeof(AgentIDParameter))]
    [KnownType(typeof(AgentTypeIDParameter))]
    [KnownType(typeof(AlignmentSiteListIDParameter))]
    [KnownType(typeof(ApplicationScopeIDParameter))]
    [KnownType(typeof(BaseFileNameParameter))]
    [KnownType(typeof(BatchIDParameter))]
    [KnownType(typeof(BeforeActivityUniqueNamesParameter))]
    [KnownType(typeof(CachedFileIDParameter))]
    [KnownType(typeof(Container_CustomUniqueIdParameter))]
    [KnownType(typeof(CreatedDatetimeParameter))]
    [KnownType(typeof(CreatedOrStatusEndDtmParameter))]
    [KnownType(typeof(CreatedOrStatusStartDtmParameter))]
    [KnownType(typeof(CustomUniqueIdentifierParameter))]
    [KnownType(typeof(DBIDParameter))]
    [KnownType(typeof(DBIDListParameter))]
    [KnownType(typeof(DescriptionParameter))]
    [KnownType(typeof(DieIDParameter))]
    [KnownType(typeof(ElementGroupIDParameter))]
    [KnownType(typeof(EndDtmParameter))]
    [KnownType(typeof(EventPropertyTypeIDParameter))]
    [KnownType(typeof(EventPropertyTypeIDListParameter))]
    [KnownType(typeof(EventPropertyTypeListParameter))]
    [KnownType(typeof(ExcludeChildSampleIDsParameter))]
    [KnownType(typeof(ExcludeJobActivitiesParameter))]
    [KnownType(typeof(ExcludeRecipeActivitiesParameter))]
    [KnownType(typeof(ExcludeSampleImagesParameter))]
    [KnownType(typeof(ExcludeSiteActivitiesParameter))]
    [KnownType(typeof(ExecutedDtmParameter))]
    [KnownType(typeof(FileIDParameter))]
    [KnownType(typeof(FileIDListParameter))]
    [KnownType(typeof(FileInsertedDtmParameter))]
    [KnownType(typeof(FileTypeIDParameter))]
    [KnownType(typeof(FilterAgentIDParameter))]
    [KnownType(typeof(FirstNameParameter))]
    [KnownType(typeof(GridIDParameter))]
    [KnownType(typeof(IncludeAggregatesParameter))]
    [KnownType(typeof(IncludeAllParameter))]
    [KnownType(typeof(IncludeAllFailuresParameter))]
    [KnownType(typeof(IncludeMinimalDataParameter))]
    [KnownType(typeof(InputElementIDParameter))]
    [KnownType(typeof(InstrumentIDParameter))]
    [KnownType(typeof(InstrumentIDListParameter))]
    [KnownType(typeof(InstrumentListParameter))]
    [KnownType(typeof(InvertTagsFilterParameter))]
    [KnownType(typeof(IsActiveParameter))]
    [KnownType(typeof(IsSystemParameter))]
    [KnownType(typeof(IsTopPerToolParameter))]
    [KnownType(typeof(Item_CustomUniqueIDParameter))]
    [KnownType(typeof(ItemIDParameter))]
    [KnownType(typeof(ItemTypeParameter))]
    [KnownType(typeof(ItemTypeIDParameter))]
    [KnownType(typeof(JobActivityExecIDParameter))]
    [KnownType(typeof(JobNameParameter))]
    [KnownType(typeof(JobNumberIdentifierParameter))]
    [KnownType(typeof(LastNameParameter))]
    [KnownType(typeof(LatestOnlyParameter))]
    [KnownType(typeof(LatestStatusDtmParameter))]
    [KnownType(typeof(LatestStatusLowerBoundDtmParameter))]
    [KnownType(typeof(LocationNameParameter))]
    [KnownType(typeof(LoginNameParameter))]
    [KnownType(typeof(LotIDParameter))]
    [KnownType(typeof(MatchAllTagsParameter))]    
    [KnownType(typeof(NodeLabelParameter))]
    [KnownType(typeof(NodeNameParameter))]
    [KnownType(typeof(ObservedDtmParameter))]
    [KnownType(typeof(OffsetXParameter))]
    [KnownType(typeof(OffsetYParameter))]
    [KnownType(typeof(ParentIDParameter))]
    [KnownType(typeof(ProcessRoleIDParameter))]
    [KnownType(typeof(ProcessRoleIDListParameter))]
    [KnownType(typeof(ProcessSiteListIDParameter))]
    [KnownType(typeof(RecipeActivityExecIDParameter))]
    [KnownType(typeof(RecipeActivityExecIDListParameter))]
    [KnownType(typeof(RecipeNameParameter))]
    [KnownType(typeof(RecursionDepthParameter))]
    [KnownType(typeof(ReportingRoleIDParameter))]
    [KnownType(typeof(RoleIDParameter))]
    [KnownType(typeof(RoleNameParameter))]
    [KnownType(typeof(RootActivityExecIDParameter))]
    [KnownType(typeof(RootActivityExecLotIDParameter))]
    [KnownType(typeof(RootActivityExecNodeNameParameter))]
    [KnownType(typeof(RootActivityExecStatusDtmParameter))]
    [KnownType(typeof(RootActivityExecTrackingIDParameter))]
    [KnownType(typeof(RootActivityExecWaferIDParameter))]
    [KnownType(typeof(RootActivityTypeIDParameter))]
    [KnownType(typeof(RotationParameter))]
    [KnownType(typeof(SampleIDParameter))]
    [KnownType(typeof(SecondsParameter))]
    [KnownType(typeof(SecurableIDParameter))]
    [KnownType(typeof(SelectedTagsParameter))] 
    [KnownType(typeof(SiteActivityExecIDParameter))]
    [KnownType(typeof(SiteActivityExecNodeNameParameter))]
    [KnownType(typeof(SiteActivityExecStatusDtmParameter))]
    [KnownType(typeof(SiteLocationNameParameter))]
    [KnownType(typeof(SiteLocationOffsetXParameter))]
    [KnownType(typeof(SiteLocationOffsetYParameter))]
    [KnownType(typeof(SlotMapXmlParameter))]
    [KnownType(typeof(StartDtmParameter))]
    [KnownType(typeof(StartedDtmParameter))]
    [KnownType(typeof(StatusIsTerminalParameter))]
    [KnownType(typeof(StatusUpdatedDatetimeParameter))]
    [KnownType(typeof(SysConfigScopeIDParameter))]
    [KnownType(typeof(TiltAlphaParameter))]
    [KnownType(typeof(TiltBetaParameter))]
    [KnownType(typeof(TopNParameter))]
    [KnownType(typeof(TrackingIDParameter))]
    [KnownType(typeof(UpdCacheParameter))]
    [KnownType(typeof(UserNameParameter))]
    [KnownType(typeof(WaferIDParameter))]
    [KnownType(typeof(XParameter))]
    [KnownType(typeof(YParameter))]
    [KnownType(typeof(ZParameter))]
    public class Parameter
    {
        /// <summary>
        /// Definition of a parameter constructor.
        /// </summary>
        public Parameter()
        {
        }

        /// <summary>
        /// Definition of a parameter constructor.
        /// </summary>
        public Parameter(string name, ParameterType type)
        {
            // The Type setter is virtual; a subclass that overrides only the getter ignores this
            // value.
            this.Name = name;
            this.Type = type;
        }

        /// <summary>
        /// Definition of a parameter constructor.
        /// </summary>
        public Parameter(string name, ParameterType type, ParameterRole role)
        {
            this.Name = name;
            this.Role = role;
            this.Type = type;
        }

        /// <summary>
        /// Definition of a parameter constructor.
        /// </summary>
        public Parameter(string name, ParameterType type, ParameterRole role, ParameterConfigurationScope scope)
        {
            this.Name = name;
            this.Role = role;
            this.Type = type;
            // Scope is read-only from outside, so this constructor is the only public way to set
            // it.
            this._scope = scope;
        }

        // These backing fields are data members so the server gets name, id, operators and scope
        // directly; Name itself is not serialized.
        [DataMember]
        internal string _name;
        // An id above zero makes the argument XML send ParameterID in place of ParameterName and
        // ParameterType.
        [DataMember]
        internal int _id;
        // Set by each typed subclass's constructor; it stays null on a plain Parameter, so a
        // subclass that reads _operators._operatorsList during validation throws on one.
        [DataMember]
        internal ParameterOperators _operators;
        [DataMember]
        internal ParameterConfigurationScope _scope;

        /// <summary>
        /// The Parameter Custom Name.  Set this value to use a Custom Parameter by name.
        /// </summary>
        [DataMember]
        public string CustomPropertyName { get; set; }

        /// <summary>
        /// Get the Parameter name.
        /// </summary>        
        public string Name { get { return this._name; } set { this._name = value; } }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        [DataMember]
        public virtual ParameterType Type { get; set; }

        /// <summary>
        /// Method to provide the class with object type of Parameter to be of the parameter name for use in the UI.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the raw name, which may be null when the parameterless constructor was used.
            return this._name;
        }

        /// <summary>
        /// Get the ParameterOperators for this Type of Parameter.
        /// </summary>
        public ParameterOperators Operators { get { return this._operators; } }

        /// <summary>
        /// The ParameterRole is used to determine how the Parameter is used within the SDSS DatabaseServer.
        /// </summary>
        [DataMember]
        public ParameterRole Role { get; set; }

        /// <summary>
        /// The Parameter Configuration Scope
        /// </summary>
        public ParameterConfigurationScope ConfigurationScope { get { return this._scope; } }
        
        /// <summary>
        /// Default validation method for Parameter.  All derived types with custom validation requirements should override in there own class definition.
        /// </summary>
        /// <param name="argument"></param>
        internal virtual void Validate(Argument argument)
        {
        }
    }


    /// <summary>
    /// Definition of the operators available for use with a parameter.
    /// </summary>
    [DataContract]
    public class ParameterOperators : IEnumerable<Operator>, IEnumerable
    {
        /// <summary>
        /// Returns an enumerator that iterates through a collection of all ParameterOperators.
        /// </summary>
        /// <returns>IEnumerator&lt;Operator&gt;.</returns>
        public IEnumerator<Operator> GetEnumerator()
        {
            return this._operatorsList.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        } 
        /// <summary>
        /// Gets the number of Operators in a defined list.
        /// </summary>
        public int Count { get { return this._operatorsList.Count; } }

        /// <summary>
        /// Readonly only blocks replacing the list; its contents can still change. Validate
        /// overrides check an argument's operator for membership here.
        /// </summary>
        [DataMember]
        internal readonly List<Operator> _operatorsList = new List<Operator>();
    }
    /// <summary>
    /// Subclasses in this section pin Type in an override with no setter, so the constructor value
    /// is ignored; e.g. new DSIDParameter() always reports DSID. The Operators member hides the
    /// base one to return the specific operator set.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DiscreteOperators))]
    public class DSIDParameter : Parameter
    {
        /// <summary>
        /// Constructor for the DSID Parameter.
        /// </summary>
        public DSIDParameter()
        {
            this._operators = new DiscreteOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.DSID; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with Int Parameter type.
        /// </summary>
        public DiscreteOperators Operators { get { return this._operators as DiscreteOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // The operator must be one this type's operator set lists; any other operator fails
            // before the values are checked.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            // Several values are allowed only for InList and NotInList; zero or one value passes
            // with any listed operator. Values are not parsed for this type.
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
        }
    }
    [DataContract]
    [KnownType(typeof(StringOperators))]
    public class StringParameter : Parameter
    {
        /// <summary>
        /// Constructor for the String Parameter.
        /// </summary>
        public StringParameter()
        {
            this._operators = new StringOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.String; }
        }

        /// <summary>
        /// Gets the Operator for the class using the specific StringOperators object.
        /// </summary>
        public StringOperators Operators { get { return this._operators as StringOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Same operator and value-count rule as the other typed parameters; string values are
            // not checked further.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
        }
    }
    [DataContract]
    [KnownType(typeof(DiscreteOperators))]
    public class GuidParameter : Parameter
    {
        /// <summary>
        /// Constructor for the Guid Parameter.
        /// </summary>
        public GuidParameter()
        {
            this._operators = new DiscreteOperators();

        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.Guid; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with Guid Parameter type.
        /// </summary>
        public DiscreteOperators Operators { get { return this._operators as DiscreteOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Operator membership is checked first, so a wrong operator gives
            // NotSupportedException even when the values are also bad.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
            foreach (string compareValue in argument.CompareValue)
            {
                Guid parsedValue;
                try
                {
                    // Any Guid constructor error becomes a FormatException that quotes the bad
                    // text; a null entry ends up here too.
                    parsedValue = new Guid(compareValue);
                }
                catch
                {
                    throw new FormatException(string.Format("Input string \"{0}\" was not in a correct format. Expected Guid type.", compareValue));
                }
                // The all-zero Guid parses but is rejected, so a valid format alone is not enough.
                if (parsedValue == Guid.Empty)
                    throw new ArgumentException("Value must be a valid Guid.");
            }
        }
    }
    [DataContract]
    [KnownType(typeof(DiscreteOperators))]
    public class IdentifyingNumberParameter : Parameter
    {
        /// <summary>
        /// Constructor for the IdentifyingNumber Parameter.
        /// </summary>
        public IdentifyingNumberParameter()
        {
            this._operators = new DiscreteOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.IdentifyingNumber; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with IdentifyingNumber Parameter type.
        /// </summary>
        public DiscreteOperators Operators { get { return this._operators as DiscreteOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Checks the operator, then the value count, then that every value parses as Int64.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
            foreach (string compareValue in argument.CompareValue)
            {
                try
                {
                    // Only checks that the value parses; the value itself is dropped and the
                    // string is sent unchanged. Out-of-range numbers also fail, since long.Parse
                    // throws OverflowException.
                    long.Parse(compareValue);
                }
                catch
                {
                    throw new FormatException(string.Format("Input string \"{0}\" was not in a correct format. Expected Int64 type.", compareValue));
                }
            }
        }
    }
    [DataContract]
    [KnownType(typeof(NumericOperators))]
    public class IntParameter : Parameter
    {
        /// <summary>
        /// Constructor for the Int Parameter.
        /// </summary>
        public IntParameter()
        {
            this._operators = new NumericOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.Int; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with Int Parameter type.
        /// </summary>
        public NumericOperators Operators { get { return this._operators as NumericOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Int parameters check values as Int64, not Int32, so 3000000000 passes here.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
            foreach (string compareValue in argument.CompareValue)
            {
                try
                {
                    // Parsing uses the current culture, not DSConstants.DSCultureInfo, so group
                    // separators and signs follow the local machine's settings.
                    long.Parse(compareValue);
                }
                catch
                {
                    throw new FormatException(string.Format("Input string \"{0}\" was not in a correct format. Expected Int64 type.", compareValue));
                }
            }
        }
    }
    [DataContract]
    [KnownType(typeof(NumericOperators))]
    public class FloatParameter : Parameter
    {
        /// <summary>
        /// Constructor for the Float Parameter.
        /// </summary>
        public FloatParameter()
        {
            this._operators = new NumericOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.Float; }
        }

         /// <summary>
        /// Gets a list of the Operators defined for use with Float Parameter type.
        /// </summary>
       public NumericOperators Operators { get { return this._operators as NumericOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
            foreach (string compareValue in argument.CompareValue)
            {
                try
                {
                    // double.Parse uses the current culture, so "1.5" can fail where the decimal
                    // separator is a comma.
                    double.Parse(compareValue);
                }
                catch
                {
                    throw new FormatException(string.Format("Input string \"{0}\" was not in a correct format. Expected Double type.", compareValue));
                }
            }
        }
    }
    [DataContract]
    [KnownType(typeof(NumericOperators))]
    public class DatetimeParameter : Parameter
    {
        /// <summary>
        /// Constructor for the Datetime Parameter.
        /// </summary>
        public DatetimeParameter()
        {
            this._operators = new NumericOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.Datetime; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with Datetime Parameter type.
        /// </summary>
       public NumericOperators Operators { get { return this._operators as NumericOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Date parameters share NumericOperators, so range comparisons apply to them as well
            // as to numbers.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
            foreach (string compareValue in argument.CompareValue)
            {
                try
                {
                    // Offset-less text such as "2020-01-02" still parses, taking the local offset;
                    // the current culture sets the accepted formats.
                    DateTimeOffset.Parse(compareValue);
                }
                catch
                {
                    throw new FormatException(string.Format("Input string \"{0}\" was not in a correct format. Expected DateTimeOffset type.", compareValue));
                }
            }
        }
    }   
    [DataContract]
    [KnownType(typeof(BooleanOperators))]
    public class BooleanParameter : Parameter
    {
        /// <summary>
        /// Constructor for the Boolean Parameter.
        /// </summary>
        public BooleanParameter()
        {
            this._operators = new BooleanOperators();
        }

        /// <summary>
        /// The ParameterType is used to determine where the parameter is executed within the SDSS DatabaseServer.
        /// </summary>
        public override ParameterType Type
        {
            get { return ParameterType.Boolean; }
        }

        /// <summary>
        /// Gets a list of the Operators defined for use with Boolean Parameter type.
        /// </summary>
        public BooleanOperators Operators { get { return this._operators as BooleanOperators; } }

        /// <summary>
        /// Custom validate method.
        /// </summary>
        /// <param name="argument"></param>
        internal override void Validate(Argument argument)
        {
            // Boolean values are not parsed; the operator alone, IsTrue or IsFalse in the
            // SetVariables check, carries the meaning.
            if (!this._operators._operatorsList.Contains(argument.QueryOperator))
                throw new NotSupportedException("Query Operator is not supported for this Parameter type.");
            if (argument.CompareValue.Count > 1)
                if (argument.QueryOperator != Operator.InList && argument.QueryOperator != Operator.NotInList)
                    throw new NotSupportedException("More than one CompareValue was supplied which is not compatible with parameter or Operator type.");
        }
    }
}
