/*
 * A saveable result that may point to a DsFile. The Service property is taken from
 * DSInstance.Service on first read unless one was assigned, and Save passes the result to that
 * service's SaveResult.
 */
#region Imports
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class ImageResult : ResultBase, ISaveable, IHasFile
    {
        private Service service;
        public Service Service
        {
            get { return this.service ?? (this.service = DSInstance.Service); }
            set { this.service = value; }
        }

        public void Save()
        {
            Service.ResultMethods.SaveResult(this);
        }

        /// <summary>
        /// File This result points to if any.
        /// </summary>
        [DataMember]
        public DsFile File
        {
            get;
            set;
        }
    }
}
