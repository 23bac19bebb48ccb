/*
 * Holds one container's identity, item type, locator type, an index range and its items keyed by
 * integer, as a data contract whose serialized members are the five public properties. The
 * properties read and write their private fields directly with no checks, so any holder of the
 * object can replace the range or the whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract()]
    public class ContainerContents
    {
        private DSID _ContainerID;
        private ItemType _ContainerType;
        private LocatorType _LocatorsType;
        private Range _Range;
        private Dictionary<int, Item> _Contents;

        /// <summary>
        /// Builds empty defaults: a Range of 0 to 0, a new DSID and an empty dictionary, while
        /// ContainerType and LocatorsType keep their enum defaults.
        /// </summary>
        public ContainerContents()
        {
            _Range = new Range();
            _ContainerID = new DSID();
            _Contents = new Dictionary<int, Item>();
        }

        public ContainerContents(DSID containerID)
        {
            ContainerID = containerID;
        }

        #region Public Properties

        [DataMember()]
        public DSID ContainerID
        {
            get
            {
                return _ContainerID;
            }
            set
            {
                _ContainerID = value;
            }
        }

        [DataMember()]
        public ItemType ContainerType
        {
            get
            {
                return _ContainerType;
            }
            set
            {
                _ContainerType = value;
            }
        }

        [DataMember()]
        public LocatorType LocatorsType
        {
            get
            {
                return _LocatorsType;
            }
            set
            {
                _LocatorsType = value;
            }
        }

        [DataMember()]
        public Range Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
            }
        }

        /// <summary>
        /// Setting this replaces the dictionary reference rather than merging keys.
        /// </summary>
        [DataMember()]
        public Dictionary<int, Item> Contents
        {
            get
            {
                return _Contents;
            }
            set
            {
                _Contents = value;
            }
        }

        #endregion
    }
}
