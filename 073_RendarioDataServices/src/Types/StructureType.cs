/*
 * A structure type record with an ID, an active flag and a role. For comparison, equality and
 * hashing it is identified by its description, compared without regard to case under the invariant
 * culture.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class StructureType : IComparable, IComparable<StructureType>
    {
        public const int StructureTypeMaxLength = 400;

        [DataMember]
        public int StructureTypeID { get; set; }
        
        private string _description;
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            // Every assignment, including one made by data-contract deserialization through this
            // property, runs validation first, so a blank or overlong description throws and the
            // old value stays.
            set
            {
                validateStructureTypeDescription(value);
                _description = value;
            }
        }

        private static void validateStructureTypeDescription(string description)
        {
            if (string.IsNullOrWhiteSpace(description))
            {
                throw new DSArgumentException("Description was blank or null.");
            }
            // The limit is inclusive: 400 characters pass and 401 throw.
            if (description.Length > StructureTypeMaxLength)
            {
                throw new DSArgumentException(
                    "Structure type description too long. Must be at most 400 characters. Structure type: " +
                    description, new ArgumentOutOfRangeException());
            }
            return;
        }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public StructureTypeRole StructureTypeRole { get; set; }

        /// <summary>
        /// Sorts by description ignoring case, so "beta" and "Beta" compare as 0, and a null
        /// description sorts before any text.
        /// </summary>
        public int CompareTo(StructureType other)
        {
            return String.Compare(this.Description, other.Description, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Anything that is not a StructureType, including null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            StructureType other = obj as StructureType;
            if (other != null)
            {
                return String.Compare(this.Description, other.Description, StringComparison.InvariantCultureIgnoreCase);
            }
            throw new ArgumentException("Expected structure type.");
        }

        public override bool Equals(object obj)
        {
            StructureType other = obj as StructureType;
            if (other != null)
            {
                // A null description is treated as empty, so two types with null descriptions are
                // equal, and "Via" equals "VIA".
                return String.Equals(Description ?? String.Empty, other.Description ?? String.Empty,
                    StringComparison.InvariantCultureIgnoreCase);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The hash uses the description ignoring case, so objects that Equals treats
        /// as equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(Description ?? String.Empty);
        }
    }
}
