/*
 * Immutable result of converting an IDL type name: the neutral type and, for lists, the neutral
 * item type. The type must not be blank, and the item type must be either null or non-blank.
 */
using System;

namespace BrimeTor.IdlProcessing.Preprocessing
{
    public class ConvertedType
    {
        public string Type { get; }
        public string ListItemType { get; }

        public ConvertedType(string type, string listItemType = null)
        {
            if (string.IsNullOrWhiteSpace(type))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(type));
            }

            if (listItemType != null && string.IsNullOrWhiteSpace(listItemType))
            {
                throw new ArgumentException("Value cannot be whitespace.", nameof(listItemType));
            }

            Type = type;
            ListItemType = listItemType;
        }
    }
}
