/*
 * Writes typed values in the format AdvancedValueDeserializer reads: a type definition, a marker
 * byte (1 present, 2 null) and the payload. Beyond the basic scalars it handles structures, lists
 * and dynamic object handles. A structure is a length-prefixed block built by its own SerializeTo,
 * a list is a count followed by items without per-item types, and a handle is its id string.
 * Before any bytes of a value are written, CheckForCircularReferences walks its lists and
 * structures, because the recursive writers below follow every reference they meet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    public class AdvancedValueSerializer : IValueSerializer
    {
        /// <summary>
        /// Serializes every value into one buffer, then clears the collection and gives it the
        /// bytes. If any value throws, Clear is never reached and the collection keeps its values.
        /// </summary>
        public void SerializeValues(ISerializableValueCollection values)
        {
            BytesBuilder bytesBuilder = new BytesBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                SerializeValue(values.GetDataType(i), values.GetValue(i), bytesBuilder);
            }
            values.Clear();
            var bytes = bytesBuilder.CloseAndGetBytes();
            values.InjectSerializedBytes(bytes);
        }

        /// <summary>
        /// Called for each top-level value and, through StructureBase.SerializeTo, for each
        /// structure item, so every item gets its own cycle check.
        /// </summary>
        public void SerializeValue(DataTypeDefinition dataType, object value, BytesBuilder bytesBuilder)
        {
            CheckForCircularReferences(value);
            BasicValueSerializer.SerializeDataTypeDefinition(dataType, bytesBuilder);
            SerializeValueInternal(dataType, value, bytesBuilder);
        }

        private void SerializeValueInternal(DataTypeDefinition dataType, object value, BytesBuilder bytesBuilder)
        {
            if (value == null)
            {
                BasicValueSerializer.SerializeByte(2, bytesBuilder);
            }
            else if (value is IListWrapper && ((IListWrapper)value).GetItems() == null)
            {
                BasicValueSerializer.SerializeByte(2, bytesBuilder);
            }
            else
            {
                // Marker 1 precedes every payload. The casts below throw InvalidCastException when
                // the object doesn't match the declared type, for example a boxed long declared as
                // Int32.
                BasicValueSerializer.SerializeByte(1, bytesBuilder);
                if (dataType == DataType.Int32)
                {
                    BasicValueSerializer.SerializeInt32((int)value, bytesBuilder);
                }
                else if (dataType == DataType.Int64)
                {
                    BasicValueSerializer.SerializeInt64((long)value, bytesBuilder);
                }
                else if (dataType == DataType.Double)
                {
                    BasicValueSerializer.SerializeDouble((double)value, bytesBuilder);
                }
                else if (dataType == DataType.Bool)
                {
                    BasicValueSerializer.SerializeBool((bool)value, bytesBuilder);
                }
                else if (dataType == DataType.String)
                {
                    BasicValueSerializer.SerializeString((string)value, bytesBuilder);
                }
                else if (dataType == DataType.ByteArray)
                {
                    BasicValueSerializer.SerializeByteArray((byte[])value, bytesBuilder);
                }
                else if (dataType.PrimaryId == DataType.StructurePrimaryId)
                {
                    SerializeStructure((StructureBase)value, bytesBuilder);
                }
                else if (dataType.PrimaryId == DataType.ListPrimaryId)
                {
                    SerializeList(dataType, (IListWrapper)value, bytesBuilder);
                }
                else if (dataType.PrimaryId == DataType.DynamicObjectHandlePrimaryId)
                {
                    SerializeDynamicObjectHandle((DynamicObjectHandle)value, bytesBuilder);
                }
                else
                {
                    // Void has no branch here, so only a null Void value can be written.
                    throw new ValueSerializationException("Data type of " + dataType + " is not supported by AdvancedValueSerializer.");
                }
            }
        }

        /// <summary>
        /// The structure writes into a separate builder first so its total length is known and can
        /// prefix the block, which lets the reader bound the structure's items.
        /// </summary>
        private void SerializeStructure(StructureBase structure, BytesBuilder bytesBuilder)
        {
            var structureBytesBuilder = new BytesBuilder();
            structure.SerializeTo(structureBytesBuilder, this);
            var structureBytes = structureBytesBuilder.CloseAndGetBytes();
            BasicValueSerializer.SerializeByteArray(structureBytes, bytesBuilder);
        }

        /// <summary>
        /// Only the count and each item's marker and payload are written, because the element type
        /// is already in the list's type definition. Null items cost one byte each.
        /// </summary>
        private void SerializeList(DataTypeDefinition dataType, IListWrapper list, BytesBuilder bytesBuilder)
        {
            BasicValueSerializer.SerializeInt32(list.Count, bytesBuilder);
            foreach (var item in list)
            {
                SerializeValueInternal(dataType.TemplateArgument, item, bytesBuilder);
            }
        }

        private void SerializeDynamicObjectHandle(DynamicObjectHandle value, BytesBuilder bytesBuilder)
        {
            BasicValueSerializer.SerializeString(value.Id, bytesBuilder);
        }

        /// <summary>
        /// A depth-first walk that keeps the objects on the current path in the set and removes
        /// each one on the way back. An object shared by two sibling branches therefore passes, and
        /// only one that contains itself, directly or through descendants, throws. Scalars and
        /// handles end the walk.
        /// </summary>
        private void CheckForCircularReferences(object checkedObject, HashSet<object> alreadyReferencedObjects = null)
        {
            if (checkedObject is IListWrapper || checkedObject is StructureBase)
            {
                if (alreadyReferencedObjects == null)
                {
                    alreadyReferencedObjects = new HashSet<object>();
                }

                // Compares by reference, so two distinct structures that are Equal don't count as
                // a cycle.
                if (alreadyReferencedObjects.Any(o => ReferenceEquals(o, checkedObject)))
                {
                    throw new ValueSerializationException("Circular references of objects are not supported in serialization.");
                }

                alreadyReferencedObjects.Add(checkedObject);
                var list = checkedObject as IListWrapper;
                if (list != null)
                {
                    // Lists whose GetItems() is null are written as null and have no items to
                    // visit.
                    if (list.GetItems() != null)
                    {
                        foreach (var item in list)
                        {
                            CheckForCircularReferences(item, alreadyReferencedObjects);
                        }
                    }
                }
                else
                {
                    var structure = (StructureBase)checkedObject;
                    // GetItems returns only items that hold a value, the same set SerializeTo
                    // writes.
                    List<StructureItem> items = structure.GetItems();
                    foreach (var item in items)
                    {
                        CheckForCircularReferences(item.Value, alreadyReferencedObjects);
                    }
                }

                alreadyReferencedObjects.Remove(checkedObject);
            }
        }
    }
}
