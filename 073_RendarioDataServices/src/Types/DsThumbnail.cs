/*
 * Makes the thumbnail a saveable, deletable element reported as ElementType.File. Save hands it to
 * the service's SaveThumbnail, and FetchBinaryData asks the service only when BinaryData is null.
 */
#region Imports
using System.IO;
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public partial class DsThumbnail : Element, ISaveable, IDeletable
    {
        private byte[] binaryData;
        [DataMember]
        private byte[] md5Checksum;
        [DataMember]
        private byte[] sha1Checksum;

        public void Save()
        {
            Service.FileMethods.SaveThumbnail(this);
        }

        public byte[] FetchBinaryData()
        {
            return BinaryData ?? Service.FileMethods.GetFileBinaryData(this);
        }

        internal override ElementType ElementType
        {
            get { return ElementType.File; }
        }
    }
}
