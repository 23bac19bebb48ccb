/*
 * Declares the parameter set for a query whose seven parameters all carry the SetVariables role.
 * Each static property hands out one shared, class-wide parameter object, created with its role by
 * a static field initializer. The constructor separately appends seven new objects of its own to
 * _paramsList, so each object's list is independent of the static instances and of other objects'
 * lists. EventPropertyTypeList also appears in the event-property summary parameter set, but
 * static fields belong to their declaring class, so the two classes never share that object.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QuerySystemStatusForActivitiesQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ActivityPropertyTypeListParameter ActivityPropertyTypeList
        {
            get
            {
                // This is true only after the setter has stored null, since the field initializer
                // runs before this getter can first be reached.
                if (_activityPropertyTypeList == null)
                {
                    // This class assigns no role to the replacement made here, so it differs from
                    // the initializer's SetVariables instance.
                    _activityPropertyTypeList = new ActivityPropertyTypeListParameter();
                }
                return _activityPropertyTypeList;
            }
            set
            {
                // The value is not validated: null is stored as given and swapped for a new object
                // on the next read.
                _activityPropertyTypeList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static AfterActivityUniqueNamesParameter AfterActivityUniqueNames
        {
            get
            {
                if (_afterActivityUniqueNames == null)
                {
                    _afterActivityUniqueNames = new AfterActivityUniqueNamesParameter();
                }
                return _afterActivityUniqueNames;
            }
            set
            {
                _afterActivityUniqueNames = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static BeforeActivityUniqueNamesParameter BeforeActivityUniqueNames
        {
            get
            {
                if (_beforeActivityUniqueNames == null)
                {
                    _beforeActivityUniqueNames = new BeforeActivityUniqueNamesParameter();
                }
                return _beforeActivityUniqueNames;
            }
            set
            {
                _beforeActivityUniqueNames = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static EventPropertyTypeListParameter EventPropertyTypeList
        {
            get
            {
                if (_eventPropertyTypeList == null)
                {
                    // For example, EventPropertyTypeList = null followed by a read yields a fresh
                    // EventPropertyTypeListParameter with no role set here. A later read returns
                    // that same object, because the field is no longer null.
                    _eventPropertyTypeList = new EventPropertyTypeListParameter();
                }
                return _eventPropertyTypeList;
            }
            set
            {
                _eventPropertyTypeList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static IncludeAllFailuresParameter IncludeAllFailures
        {
            get
            {
                if (_includeAllFailures == null)
                {
                    _includeAllFailures = new IncludeAllFailuresParameter();
                }
                return _includeAllFailures;
            }
            set
            {
                // An assignment replaces the object for every caller of this class, not just the
                // current instance.
                _includeAllFailures = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static RecipeActivityExecIDParameter RecipeActivityExecID
        {
            get
            {
                if (_recipeActivityExecID == null)
                {
                    _recipeActivityExecID = new RecipeActivityExecIDParameter();
                }
                return _recipeActivityExecID;
            }
            set
            {
                _recipeActivityExecID = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static RecipeActivityExecIDListParameter RecipeActivityExecIDList
        {
            get
            {
                if (_recipeActivityExecIDList == null)
                {
                    _recipeActivityExecIDList = new RecipeActivityExecIDListParameter();
                }
                return _recipeActivityExecIDList;
            }
            set
            {
                _recipeActivityExecIDList = value;
            }
        }

		public QuerySystemStatusForActivitiesQueryParameters()
		{
			// These objects are new and unrelated to the static fields, so setting
			// ActivityPropertyTypeList through its static property leaves this entry unchanged.
			_paramsList.Add(new ActivityPropertyTypeListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new AfterActivityUniqueNamesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new BeforeActivityUniqueNamesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new EventPropertyTypeListParameter { Role = ParameterRole.SetVariables });
			// Entries are added in alphabetical order of parameter name.
			_paramsList.Add(new IncludeAllFailuresParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			// There are seven entries. Any new parameter needs an Add here, a static field and a
			// property, all with the same Role.
			_paramsList.Add(new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables });
		} // end of ctor

        /// <summary>
        /// The static property returns this SetVariables object until someone assigns a different
        /// object or null.
        /// </summary>
        private static ActivityPropertyTypeListParameter _activityPropertyTypeList = new ActivityPropertyTypeListParameter { Role = ParameterRole.SetVariables };

        private static AfterActivityUniqueNamesParameter _afterActivityUniqueNames = new AfterActivityUniqueNamesParameter { Role = ParameterRole.SetVariables };

        private static BeforeActivityUniqueNamesParameter _beforeActivityUniqueNames = new BeforeActivityUniqueNamesParameter { Role = ParameterRole.SetVariables };

        private static EventPropertyTypeListParameter _eventPropertyTypeList = new EventPropertyTypeListParameter { Role = ParameterRole.SetVariables };

        private static IncludeAllFailuresParameter _includeAllFailures = new IncludeAllFailuresParameter { Role = ParameterRole.SetVariables };

        private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };

        /// <summary>
        /// Every field uses SetVariables, matching both the constructor entries and each property's
        /// summary comment.
        /// </summary>
        private static RecipeActivityExecIDListParameter _recipeActivityExecIDList = new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables };

    } // end of class
} // end of namespace
