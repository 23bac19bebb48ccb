/*
 * Holds a pair of integer index bounds as a data contract; the values are stored as given, with no
 * check that the minimum does not exceed the maximum.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract()]
    public class Range
    {
        private int _MinIndexValue;
        private int _MaxIndexValue;

        /// <summary>
        /// Leaves both bounds at 0, which is the range a new ContainerContents starts with.
        /// </summary>
        public Range()
        {
        }

        public Range(int minIndex, int maxIndex)
        {
            _MinIndexValue = minIndex;
            _MaxIndexValue = maxIndex;
        }

        [DataMember()]
        public int MaxIndexValue
        {
            get
            {
                return _MaxIndexValue;
            }
            set
            {
                _MaxIndexValue = value;
            }
        }

        [DataMember()]
        public int MinIndexValue
        {
            get
            {
                return _MinIndexValue;
            }
            set
            {
                _MinIndexValue = value;
            }
        }
    }
}
