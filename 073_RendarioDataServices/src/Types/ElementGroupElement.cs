using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Element to be included in an <see cref="ElementGroup"/>
    /// </summary>
    [DataContract]
    public class ElementGroupElement
    {
        /// <summary>
        /// The ID of the element to reference
        /// </summary>
        [DataMember]
        public DSID DSID
        {
            get;
            set;
        }

        /// <summary>
        /// The type of element being referenced
        /// </summary>
        [DataMember]
        public ElementType Type
        {
            get;
            // Only code inside this assembly can set the type; outside callers can set DSID only.
            internal set;

        }

        /// <summary>
        /// The type of preview being related to the element
        /// </summary>
        [DataMember]
        public FilePreviewType PreviewType
        {
            get;
            // Set only inside this assembly, as with Type.
            internal set;
        }
    }
}
