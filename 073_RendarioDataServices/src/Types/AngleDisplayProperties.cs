using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// A container class designed to help represent rotational measurements
    /// </summary>
    [Serializable]
    [DataContract]
    public class AngleDisplayProperties : DisplayProperties<AngleDisplayProperties>
    {
        private LabelProperties _labelProperties;

        /// <summary>
        /// The label properties to use for Angle measurements.
        /// </summary>
        [DataMember]
        public LabelProperties LabelProperties
        {
            get { return _labelProperties ?? (_labelProperties = new LabelProperties()); }
            set { _labelProperties = value; }
        }

        /// <summary>
        /// Serializers and designers call this by naming convention. It checks the backing field so
        /// that the lazy getter does not create an empty instance just to be tested.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelProperties()
        {
            return _labelProperties != null && _labelProperties.ShouldSerializeClass();
        }
    }
}
