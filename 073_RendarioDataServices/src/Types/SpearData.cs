/*
 * Data-contract record tying an activity execution, lot, wafer and location to a row timestamp,
 * coordinates with offsets, and element properties.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// KnownType entries register the property types carried in ElementProperties with the
    /// serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ElementProperty))]
    [KnownType(typeof(ElementPropertyCollection))]
    public class SpearData
    {
        #region data contract properties

        [DataMember]
        public DSID ActivityExecID { get; set; }

        [DataMember]
        public string ActivityExecNodeName { get; set; }

        [DataMember]
        public string DbFriendlyName { get; set; }

        [DataMember]
        public DateTimeOffset RowInsDtm { get; set; }

        [DataMember]
        public string RecipeActivityExecNodeName { get; set; }

        [DataMember]
        public string LotID { get; set; }

        [DataMember]
        public string WaferID { get; set; }

        [DataMember]
        public string LocationName { get; set; }

        /// <summary>
        /// Each coordinate pairs a private backing field with an IsSet flag that its setter raises.
        /// Both are data members, so receivers can tell an explicit 0 from a value never assigned.
        /// Deserialization writes the field directly, and the flag comes from its own member.
        /// </summary>
        [DataMember]
        internal bool XIsSet { get; set; }
        [DataMember]
        private double _x;
        internal double X
        {
            get { return _x; }
            set { _x = value; XIsSet = true; }
        }

        [DataMember]
        internal bool OffsetXIsSet { get; set; }
        [DataMember]
        private double _offsetX;
        internal double OffsetX
        {
            get { return _offsetX; }
            set { _offsetX = value; OffsetXIsSet = true; }
        }

        [DataMember]
        internal bool YIsSet { get; set; }
        [DataMember]
        private double _y;
        internal double Y
        {
            get { return _y; }
            set { _y = value; YIsSet = true; }
        }

        [DataMember]
        internal bool OffsetYIsSet { get; set; }
        [DataMember]
        private double _offsetY;
        internal double OffsetY
        {
            get { return _offsetY; }
            set { _offsetY = value; OffsetYIsSet = true; }
        }

        [DataMember]
        public ElementPropertyCollection ElementProperties
        {
            get { return elementProperties; }
            set { elementProperties = value; }
        }
        /// <summary>
        /// The initializer runs only on construction. Data-contract deserialization skips it, so
        /// after a round trip this holds whatever was sent.
        /// </summary>
        ElementPropertyCollection elementProperties = new ElementPropertyCollection();

        #endregion end data contract properties
    }
}
