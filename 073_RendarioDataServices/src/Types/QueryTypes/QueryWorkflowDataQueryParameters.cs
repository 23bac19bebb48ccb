/*
 * Declares the parameter set for a query with eight parameters, every one in the SetVariables
 * role. Each static property returns one class-wide object that its static field initializer
 * creates with that role. A getter builds a new object only when the field has been set to null,
 * and this class gives that object no role. The constructor appends a separate set of eight new
 * objects to _paramsList, so per-object lists and the shared static objects never refer to the
 * same instances.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QueryWorkflowDataQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ExcludeChildSampleIDsParameter ExcludeChildSampleIDs
        {
            get
            {
                // The initializer fills _excludeChildSampleIDs before first use, so this test is
                // true only after an explicit null assignment.
                if (_excludeChildSampleIDs == null)
                {
                    // For example, ExcludeChildSampleIDs = null followed by a read returns a new
                    // ExcludeChildSampleIDsParameter whose Role this class never sets, unlike the
                    // initializer's SetVariables original.
                    _excludeChildSampleIDs = new ExcludeChildSampleIDsParameter();
                }
                return _excludeChildSampleIDs;
            }
            set
            {
                // Because the backing field is static, this stores the value for all callers of
                // this class at once.
                _excludeChildSampleIDs = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ExcludeJobActivitiesParameter ExcludeJobActivities
        {
            get
            {
                if (_excludeJobActivities == null)
                {
                    _excludeJobActivities = new ExcludeJobActivitiesParameter();
                }
                return _excludeJobActivities;
            }
            set
            {
                _excludeJobActivities = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ExcludeRecipeActivitiesParameter ExcludeRecipeActivities
        {
            get
            {
                if (_excludeRecipeActivities == null)
                {
                    _excludeRecipeActivities = new ExcludeRecipeActivitiesParameter();
                }
                return _excludeRecipeActivities;
            }
            set
            {
                _excludeRecipeActivities = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ExcludeSampleImagesParameter ExcludeSampleImages
        {
            get
            {
                if (_excludeSampleImages == null)
                {
                    // Every later read returns this same replacement, because the field is no
                    // longer null after the first fallback.
                    _excludeSampleImages = new ExcludeSampleImagesParameter();
                }
                return _excludeSampleImages;
            }
            set
            {
                _excludeSampleImages = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ExcludeSiteActivitiesParameter ExcludeSiteActivities
        {
            get
            {
                if (_excludeSiteActivities == null)
                {
                    _excludeSiteActivities = new ExcludeSiteActivitiesParameter();
                }
                return _excludeSiteActivities;
            }
            set
            {
                _excludeSiteActivities = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static IncludeMinimalDataParameter IncludeMinimalData
        {
            get
            {
                if (_includeMinimalData == null)
                {
                    _includeMinimalData = new IncludeMinimalDataParameter();
                }
                return _includeMinimalData;
            }
            set
            {
                _includeMinimalData = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static TopNParameter TopN
        {
            get
            {
                if (_topN == null)
                {
                    // The TopN replacement follows the same rule: no role is set on it here.
                    _topN = new TopNParameter();
                }
                return _topN;
            }
            set
            {
                _topN = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static TrackingIDParameter TrackingID
        {
            get
            {
                if (_trackingID == null)
                {
                    _trackingID = new TrackingIDParameter();
                }
                return _trackingID;
            }
            set
            {
                // The value is not checked; null is accepted and handled lazily by the getter.
                _trackingID = value;
            }
        }

		public QueryWorkflowDataQueryParameters()
		{
			// Each constructor call adds eight new parameter objects. Values assigned through the
			// static properties are held in different objects and do not reach these entries.
			_paramsList.Add(new ExcludeChildSampleIDsParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ExcludeJobActivitiesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ExcludeRecipeActivitiesParameter { Role = ParameterRole.SetVariables });
			// Entries are added in alphabetical order of parameter name.
			_paramsList.Add(new ExcludeSampleImagesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ExcludeSiteActivitiesParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new IncludeMinimalDataParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new TopNParameter { Role = ParameterRole.SetVariables });
			// Adding a parameter means adding a line here plus a static field and a property, all
			// in the SetVariables role to match the summary comments.
			_paramsList.Add(new TrackingIDParameter { Role = ParameterRole.SetVariables });
		} // end of ctor

        /// <summary>
        /// This initializer is the only place the shared instance is given SetVariables. Without
        /// the object initializer, the static property would hand out an object with no role set by
        /// this class.
        /// </summary>
        private static ExcludeChildSampleIDsParameter _excludeChildSampleIDs = new ExcludeChildSampleIDsParameter { Role = ParameterRole.SetVariables };

        private static ExcludeJobActivitiesParameter _excludeJobActivities = new ExcludeJobActivitiesParameter { Role = ParameterRole.SetVariables };

        private static ExcludeRecipeActivitiesParameter _excludeRecipeActivities = new ExcludeRecipeActivitiesParameter { Role = ParameterRole.SetVariables };

        private static ExcludeSampleImagesParameter _excludeSampleImages = new ExcludeSampleImagesParameter { Role = ParameterRole.SetVariables };

        private static ExcludeSiteActivitiesParameter _excludeSiteActivities = new ExcludeSiteActivitiesParameter { Role = ParameterRole.SetVariables };

        private static IncludeMinimalDataParameter _includeMinimalData = new IncludeMinimalDataParameter { Role = ParameterRole.SetVariables };

        private static TopNParameter _topN = new TopNParameter { Role = ParameterRole.SetVariables };

        /// <summary>
        /// Static fields are owned by this class, so its TrackingID object is shared only among
        /// users of this parameter set.
        /// </summary>
        private static TrackingIDParameter _trackingID = new TrackingIDParameter { Role = ParameterRole.SetVariables };

    } // end of class
} // end of namespace
