using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// A computer of a system configuration instrument with its hardware and software items.
    /// Equality looks only at Items, as SystemConfigInstrument looks only at Computers.
    /// </summary>
    [DataContract]
    public class SystemConfigComputer : ComputerInfo, IEquatable<SystemConfigComputer>
    {
        [DataMember]
        public List<SystemConfigItem> Items { get; set; }

        public bool Equals(SystemConfigComputer other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (ReferenceEquals(other, null)) return false;

            return TypeUtils.ListEquals(Items, other.Items);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((SystemConfigComputer) obj);
        }

        public override int GetHashCode()
        {
            return Items == null ? 0 : Items.Count;
        }
    }
}
