/*
 * Defines a serializable activity element whose base activity is held either as a loaded object or
 * as an identifier, with the object loaded lazily through the service when only the identifier is
 * known.
 */
using System.Runtime.Serialization;
namespace Rendario.DataServices.Types
{
    [DataContract]
    public class Activity : Element
    {

        internal override ElementType ElementType
        {
            get { return ElementType.Activity; }
        }

        [DataMember]
        [System.Obsolete("This Property has been replaced by ActivityReportingRole and the ability to specify Activity derivations.")]
        public ActivityType ActivityType { get; set; }

        [DataMember]
        public string UniqueName { get; set; }

        [DataMember]
        public ActivityReportingRole ReportingRole { get; set; }

        [DataMember]
        public SoftwareType ApplicationScope { get; set; }

        [DataMember]
        internal DSID BasedOnActivityDSID { get; set; }


        /// <summary>
        /// Both the cached object and its identifier are data members, so either can be serialized.
        /// </summary>
        [DataMember]
        private Activity _basedOnActivity;
        public Activity BasedOnActivity
        {
            get
            {
                // The lookup runs only when nothing is cached and the identifier isn't Empty; a
                // null result stays uncached, so later reads retry.
                if (_basedOnActivity == null && BasedOnActivityDSID != DSID.Empty)
                {
                    _basedOnActivity = DSInstance.Service.ActivityMethods.GetActivity(BasedOnActivityDSID);
                }
                return _basedOnActivity;
            }
            set
            {
                _basedOnActivity = value;
                // Keeps the identifier in step with the object; assigning null resets it to Empty,
                // which stops the getter from reloading.
                BasedOnActivityDSID = value?.DSID ?? DSID.Empty;
            }
        }
    }
}
