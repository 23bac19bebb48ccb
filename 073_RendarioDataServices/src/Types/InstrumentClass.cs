using System;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{

    /// <summary>
    /// The instrument class.
    /// </summary>
    [Serializable]
    public enum InstrumentClass
    {
        /// <summary>
        /// The instrument class is unknown.
        /// </summary>
        [XmlEnum(Name = "Unknown")]
        Unknown = 0,
        /// <summary>
        /// The instrument was designed as an SEM.
        /// </summary>
        [XmlEnum(Name = "SEM")]
        SEM = 1,
        /// <summary>
        /// The instrument was designed as an FIB.
        /// </summary>
        [XmlEnum(Name = "FIB")]
        FIB = 2,
        /// <summary>
        /// The instrument was designed as an TEM.
        /// </summary>
        [XmlEnum(Name = "TEM")]
        TEM = 3,
        /// <summary>
        /// The instrument was designed as an Scio Dualbeam.
        /// </summary>
        [XmlEnum(Name = "SDB")]
        SDB = 4,
        /// <summary>
        /// The instrument was designed as an Helios Dualbeam.
        /// </summary>
        [XmlEnum(Name = "LDB")]
        LDB = 5,
    }
}
