/*
 * Base class for named records whose items are declared by integer id, each with a data type, an
 * optional flag and a current value. Subclasses declare items once with InitItem, then read and
 * write them through GetItem, SetItem and HasItem, which check that a value fits the item's type
 * and optional flag. SerializeTo writes each item that holds a value as its id followed by a full
 * typed value. DeserializeFrom clears the items, reads id and value pairs and keeps only those
 * whose id is declared, so declarations must exist before deserializing. DefaultEquals,
 * DefaultGetHashCode and DefaultToString give item-based implementations that subclasses can use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    public abstract class StructureBase
    {
        [Obsolete("Please use overload which includes parameter telling whether the item should be treated as optional.")]
        protected void InitItem(int id, DataTypeDefinition dataType, object value)
        {
            // Treats the item as optional, so null is accepted for every type.
            InitItem(id, dataType, value, isOptional: true);
        }

        /// <summary>
        /// Declares an item. Declaring the same id a second time throws, and the initial value must
        /// already pass the eligibility check.
        /// </summary>
        protected void InitItem(int id, DataTypeDefinition dataType, object value, bool isOptional)
        {
            StructureItem structureItem;
            if (itemDictionary.ContainsKey(id))
            {
                var message = String.Format(
                    "{0} structure item {1} has already been initialized.", name, id);
                throw new InvalidOperationException(message);
            }

            if (!IsValueEligible(value, dataType, isOptional))
            {
                var message = ConstructIneligibleValueErrorMessage(
                    "initialization", id, dataType, isOptional, value);
                throw new InvalidOperationException(message);
            }

            // A declared item starts with HasValue true, even when its value is null.
            structureItem = new StructureItem(id, dataType, value, isOptional);
            itemDictionary.Add(id, structureItem);
        }

        /// <summary>
        /// Only declared ids can be set; the type and optional flag fixed at InitItem decide what
        /// is accepted.
        /// </summary>
        protected void SetItem(int id, object value)
        {
            StructureItem structureItem;
            if (!itemDictionary.TryGetValue(id, out structureItem))
            {
                var message = String.Format(StructureDoesNotContainItemMessageFormat, name, id);
                throw new InvalidOperationException(message);
            }

            if (!IsValueEligible(value, structureItem.DataType, structureItem.IsOptional))
            {
                var message = ConstructIneligibleValueErrorMessage(
                    "assignment", id, structureItem.DataType, structureItem.IsOptional, value);
                throw new InvalidOperationException(message);
            }

            structureItem.SetValue(value);
        }

        /// <summary>
        /// Throws both for an undeclared id and for an item left without a value by ClearItems or
        /// by DeserializeFrom not finding it in the stream.
        /// </summary>
        protected object GetItem(int id)
        {
            StructureItem structureItem;
            if (!itemDictionary.TryGetValue(id, out structureItem))
            {
                var message = String.Format(StructureDoesNotContainItemMessageFormat, name, id);
                throw new InvalidOperationException(message);
            }

            if (!structureItem.HasValue)
            {
                var message = String.Format(
                    "{0} structure item {1} does not have any value.", name, id);
                throw new InvalidOperationException(message);
            }

            return structureItem.Value;
        }

        /// <summary>
        /// Returns false instead of throwing for an undeclared id.
        /// </summary>
        protected bool HasItem(int id)
        {
            StructureItem structureItem;
            if (!itemDictionary.TryGetValue(id, out structureItem))
            {
                return false;
            }

            return structureItem.HasValue;
        }

        /// <summary>
        /// A non-null value must match the declared type, and a structure must also carry the name
        /// given in the type's secondary id. Null is refused only for a non-optional Bool, Int32,
        /// Int64 or Double item, so a non-optional String item accepts null.
        /// </summary>
        private bool IsValueEligible(object value, DataTypeDefinition dataType, bool isOptional)
        {
            if (value != null)
            {
                // && binds tighter than ||, so each line is one type-and-value pair, and the last
                // pair spans two lines.
                if (dataType == DataType.Bool && value is bool ||
                    dataType == DataType.ByteArray && value is byte[] ||
                    dataType == DataType.Double && value is double ||
                    dataType == DataType.Int32 && value is int ||
                    dataType == DataType.Int64 && value is long ||
                    dataType == DataType.String && value is string ||
                    dataType.PrimaryId == DataType.DynamicObjectHandlePrimaryId && value is DynamicObjectHandle ||
                    dataType.PrimaryId == DataType.ListPrimaryId && value is IListWrapper ||
                    dataType.PrimaryId == DataType.StructurePrimaryId && value is StructureBase &&
                    dataType.SecondaryId == ((StructureBase)value).name)
                {
                    return true;
                }
            }
            else if (isOptional || dataType != DataType.Bool && dataType != DataType.Int32 && dataType != DataType.Int64 && dataType != DataType.Double)
            {
                return true;
            }

            return false;
        }

        private string ConstructIneligibleValueErrorMessage(string operationDescription, int itemId,
            DataTypeDefinition itemDataType, bool isItemOptional, object value)
        {
            var valueDescription = value == null ? "null value" : "value of " + value.GetType().Name + " type";
            var message = String.Format(
                "{0} structure item {1} {2} cannot proceed because the given {3} is not eligible " +
                "for this {4} item of {5} type.",
                this.name,
                itemId,
                operationDescription,
                valueDescription,
                isItemOptional ? "optional" : "non-optional",
                itemDataType);
            return message;
        }

        /// <summary>
        /// Items without a value are skipped. Each written item is an Int32 id followed by the type
        /// definition, marker and payload from the given serializer.
        /// </summary>
        public virtual void SerializeTo(BytesBuilder builder, IValueSerializer serializer)
        {
            List<StructureItem> items = GetItems();
            foreach (StructureItem item in items)
            {
                BasicValueSerializer.SerializeInt32(item.Id, builder);
                serializer.SerializeValue(item.DataType, item.Value, builder);
            }
        }

        /// <summary>
        /// Expects a chopper limited to this structure's bytes, since it reads until the chopper is
        /// empty.
        /// </summary>
        public virtual void DeserializeFrom(BytesChopper chopper, IValueDeserializer deserializer)
        {
            // Clearing first means items absent from the stream end up without a value instead of
            // keeping old ones.
            ClearItems();
            while (chopper.BytesLeft > 0)
            {
                var itemId = BasicValueDeserializer.DeserializeInt32(chopper);
                DataTypeDefinition dataType;
                object value;
                deserializer.DeserializeValue(chopper, out dataType, out value);
                StructureItem structureItem;
                // Items with undeclared ids are still read in full and then dropped, so data
                // carrying extra items can still be read.
                if (itemDictionary.TryGetValue(itemId, out structureItem))
                {
                    // A type mismatch throws ValueSerializationException. A matching type still
                    // goes through SetItem's eligibility check, which throws
                    // InvalidOperationException for null in a non-optional numeric or Bool item.
                    if (structureItem.DataType != dataType)
                    {
                        string message = ConstructIneligibleValueErrorMessage(
                            "deserialization",
                            structureItem.Id,
                            structureItem.DataType,
                            structureItem.IsOptional,
                            value);
                        throw new ValueSerializationException(message);
                    }

                    SetItem(itemId, value);
                }
            }
        }

        /// <summary>
        /// Equal means the same runtime type and the same declared ids, and for each id the same
        /// HasValue, DataType, IsOptional and value. Equal key counts, plus finding every key in
        /// the other, make the two key sets identical.
        /// </summary>
        protected bool DefaultEquals(object other)
        {
            StructureBase structureTypeOther = other as StructureBase;
            if (structureTypeOther == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            if (itemDictionary.Keys.Count != structureTypeOther.itemDictionary.Keys.Count)
            {
                return false;
            }

            foreach (int key in itemDictionary.Keys)
            {
                StructureItem structureItemOther;
                if (!structureTypeOther.itemDictionary.TryGetValue(key, out structureItemOther))
                {
                    return false;
                }

                var structureItemThis = itemDictionary[key];
                if (structureItemThis.HasValue != structureItemOther.HasValue)
                {
                    return false;
                }

                if (structureItemThis.DataType != structureItemOther.DataType)
                {
                    return false;
                }

                if (structureItemThis.IsOptional != structureItemOther.IsOptional)
                {
                    return false;
                }

                if (structureItemThis.HasValue && structureItemOther.HasValue)
                {
                    // T is inferred as object here, so this uses each value's own Equals, and byte
                    // arrays compare by reference.
                    if (!TypedEquals(structureItemThis.Value, structureItemOther.Value))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool TypedEquals<T>(T a, T b)
        {
            return EqualityComparer<T>.Default.Equals(a, b);
        }

        /// <summary>
        /// Sums the hashes of items holding a non-null value, so item order doesn't matter; null
        /// values and items without a value add nothing.
        /// </summary>
        protected int DefaultGetHashCode()
        {
            int hashCode = 0;
            List<StructureItem> items = GetItems();
            foreach (var item in items)
            {
                if (item.Value != null)
                {
                    hashCode += item.Value.GetHashCode();
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Joins the non-empty attributes: name "P" with attributes "a=1", "", "b=2" gives "P(a=1,
        /// b=2)".
        /// </summary>
        protected string DefaultToString(IEnumerable<string> attributes)
        {
            string subTypesString = string.Join(", ", attributes.Where(a => !string.IsNullOrEmpty(a)));
            var result = name + "(" + subTypesString + ")";
            return result;
        }

        /// <summary>
        /// Returns a new list of the items that hold a value, so callers can clear items while
        /// iterating it.
        /// </summary>
        internal List<StructureItem> GetItems()
        {
            return itemDictionary.Values.Where(i => i.HasValue).ToList();
        }

        protected void ClearItems()
        {
            List<StructureItem> items = GetItems();
            foreach (StructureItem item in items)
            {
                item.Clear();
            }
        }

        public string StructureName
        {
            get { return name; }
        }

        /// <summary>
        /// The name is what IsValueEligible matches against a structure type's secondary id and
        /// what the error messages show.
        /// </summary>
        protected StructureBase(string name)
        {
            this.name = name;
            itemDictionary = new Dictionary<int, StructureItem>();
        }

        private readonly string name;
        private readonly Dictionary<int, StructureItem> itemDictionary;
        private const string StructureDoesNotContainItemMessageFormat = "{0} structure does not contain item {1}.";
    }
}
