/*
 * A saveable element holding named locations with a site role and a security context. It can be
 * saved once while new, and afterwards only to merge locations or rename it.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    public class SiteList : Element, ISaveable
    {
        #region Constructors 

        public SiteList()
            : base()
        {
            SiteRole = SiteRole.Unknown;
        }

        #endregion

        #region Element implementation

        internal override ElementType ElementType
        {
            get { return ElementType.SiteList; }
        }

        #endregion

        #region data contract properties

        [DataMember]
        public LocationCollection Locations
        {
            get { return _locations; }
            set { _locations = value; }
        }

        [DataMember]
        public SiteRole SiteRole { get; set; }

        [DataMember]
        public long SecurityContextID
        {
            get { return _securityContextID; }
            set { _securityContextID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        #endregion end survice contract properties

        #region Static methods
        
        public static SiteList GetSiteList(DSID siteListID)
        {
            return DSInstance.Service.ElementMethods.GetSiteList(siteListID);
        }
        #endregion

        #region ISaveable implementation

        /// <summary>
        /// Both shorter overloads end in Save(mergeLocations, renameSiteList) with the missing
        /// flags set to false.
        /// </summary>
        public void Save()
        {
            Save(false);
        }

        public void Save(bool mergeLocations)
        {
            Save(mergeLocations, false);
        }
        
        public void Save(bool mergeLocations, bool renameSiteList)
        {
            // Saving goes through when the list has no saved ID or either flag is set. Only
            // mergeLocations reaches the service; renameSiteList just opens the gate. Otherwise a
            // saved list throws DSDataWriteException, so a plain Save() on a loaded list fails.
            if (DSID.IsNotSaved(DSID) || mergeLocations || renameSiteList)
            {
                Service.ElementMethods.SaveSiteList(this, mergeLocations);
            }
            else
            {
                throw new DSDataWriteException("This SiteList is already saved. Editing and re-saving is not supported.", DSExceptionSeverity.Error);
            }
        }
 
        #endregion
    }
}
