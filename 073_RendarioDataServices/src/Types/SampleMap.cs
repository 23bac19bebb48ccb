/*
 * An element recording a sample map's orientation.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    public class SampleMap : Element
    {
        #region Element implementation

        internal override ElementType ElementType
        {
            get
            {
                return ElementType.SampleMap;
            }
        }

        #endregion

        /// <summary>
        /// A new map starts with OrientationType Unknown, whatever the enum's default value is.
        /// </summary>
        public SampleMap() : base()
        {
            OrientationType = OrientationType.Unknown;
        }

        [DataMember]
        public OrientationType OrientationType { get; set; }
    }
}
