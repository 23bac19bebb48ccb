using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// A serializable pair with value equality.
    /// </summary>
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


        public DsTuple(T1 f, T2 s)
        {
            _first = f;
            _second = s;
        }

        public bool Equals(DsTuple<T1, T2> other)
        {
            // Throws NullReferenceException when First or Second is a null reference, because
            // Equals is called on it.
            return _first.Equals(other._first) && _second.Equals(other._second);
        }

        public override bool Equals(object obj)
        {
            return obj is DsTuple<T1, T2> && Equals((DsTuple<T1, T2>) obj);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 makes swapped pairs unlikely to hash the same; unchecked lets the
            // product wrap around instead of throwing.
            unchecked { return (_first.GetHashCode()*397) ^ _second.GetHashCode(); }
        }
    }
}
