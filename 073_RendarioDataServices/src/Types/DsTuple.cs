/*
 * A mutable two-value struct with value equality, usable as a data contract and as a dictionary
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public struct DsTuple<T1, T2> : IEquatable<DsTuple<T1, T2>>
    {
        private T1 _first;
        private T2 _second;

        [DataMember]
        public T1 First
        {
            get { return _first; }
            set { _first = value; }
        }

        [DataMember]
        public T2 Second
        {
            get { return _second; }
            set { _second = value; }
        }


        /// <summary>
        /// The parameterless default leaves both members at their type defaults.
        /// </summary>
        public DsTuple(T1 f, T2 s)
        {
            _first = f;
            _second = s;
        }

        public bool Equals(DsTuple<T1, T2> other)
        {
            // Uses the default comparers, so a null First or Second equals only another null.
            return EqualityComparer<T1>.Default.Equals(_first, other._first) && EqualityComparer<T2>.Default.Equals(_second, other._second);
        }

        public override bool Equals(object obj)
        {
            return obj is DsTuple<T1, T2> && Equals((DsTuple<T1, T2>) obj);
        }

        /// <summary>
        /// Combines both hashes, multiplying the first by 397 so swapped values usually hash
        /// differently; unchecked lets the product wrap on overflow. Example: hashes 1 and 2 give
        /// 397 ^ 2 = 399.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked { return (EqualityComparer<T1>.Default.GetHashCode(_first)*397) ^ EqualityComparer<T2>.Default.GetHashCode(_second); }
        }
    }
}
