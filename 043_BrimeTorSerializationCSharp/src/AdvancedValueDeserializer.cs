/*
 * Reads values written by the advanced serializer back out of a byte buffer, adding structures,
 * typed lists and dynamic object handles to the basic scalar types. Each value is a type
 * definition, then a one-byte marker (2 means null), then the payload. DeserializeValueInternal
 * dispatches on the type and recurses for list items and nested structures. Structure, list and
 * handle objects come from three factories owned by the instance, so the Register methods must be
 * called before reading bytes that name those types. Structures parse their own content through
 * DeserializeFrom and receive this instance, so nested values use the same factories.
 */
using System;
using System.Runtime.CompilerServices;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    public class AdvancedValueDeserializer : IValueDeserializer
    {
        /// <summary>
        /// The three factories hold the constructors registered through the public Register and
        /// Unregister methods and live as long as this deserializer.
        /// </summary>
        private readonly DynamicObjectHandleFactory dynamicObjectHandleFactory;

        private readonly ListFactory listFactory;

        private readonly StructureFactory structureFactory;

        public AdvancedValueDeserializer()
        {
            structureFactory = new StructureFactory();
            listFactory = new ListFactory();
            dynamicObjectHandleFactory = new DynamicObjectHandleFactory();
        }

        /// <summary>
        /// Consumes the collection's serialized bytes and adds one value per encoded entry, in
        /// stream order, until the buffer is empty.
        /// </summary>
        public void DeserializeValues(ISerializableValueCollection values)
        {
            var bytes = values.ExtractSerializedBytes();
            var chopper = new BytesChopper(bytes, 0);
            // Entries carry no count, so the loop relies on each DeserializeValue call consuming
            // exactly one whole entry.
            while (chopper.BytesLeft > 0)
            {
                DataTypeDefinition dataType;
                object value;
                DeserializeValue(chopper, out dataType, out value);
                values.AddValue(dataType, value);
            }
        }

        /// <summary>
        /// Public entry that StructureBase.DeserializeFrom also calls for each item. The type
        /// definition is read here; list items, whose type comes from the list's template argument,
        /// go straight to DeserializeValueInternal.
        /// </summary>
        public void DeserializeValue(BytesChopper bytesChopper, out DataTypeDefinition dataType, out object value)
        {
            dataType = BasicValueDeserializer.DeserializeDataTypeDefinition(bytesChopper);
            DeserializeValueInternal(bytesChopper, dataType, out value);
        }

        private void DeserializeValueInternal(
            BytesChopper bytesChopper, DataTypeDefinition dataType, out object value)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // deeply nested lists or structures make the recursion too deep.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            // Every value carries this marker byte, even Void; 2 means null and any other byte
            // means a payload follows.
            var nullMarker = BasicValueDeserializer.DeserializeByte(bytesChopper);
            // Checked before the general null case. The serializer writes marker 2 for a list
            // wrapper whose GetItems() returns null, so this yields a wrapper object for the
            // element type rather than a plain null.
            if (nullMarker == 2 && dataType.PrimaryId == DataType.ListPrimaryId)
            {
                value = CreateInvalidList(dataType);
            }
            else if (nullMarker == 2)
            {
                value = null;
            }
            else if (dataType == DataType.Int32)
            {
                value = BasicValueDeserializer.DeserializeInt32(bytesChopper);
            }
            else if (dataType == DataType.Int64)
            {
                value = BasicValueDeserializer.DeserializeInt64(bytesChopper);
            }
            else if (dataType == DataType.Double)
            {
                value = BasicValueDeserializer.DeserializeDouble(bytesChopper);
            }
            else if (dataType == DataType.Bool)
            {
                value = BasicValueDeserializer.DeserializeBool(bytesChopper);
            }
            else if (dataType == DataType.String)
            {
                value = BasicValueDeserializer.DeserializeString(bytesChopper);
            }
            else if (dataType == DataType.ByteArray)
            {
                value = BasicValueDeserializer.DeserializeByteArray(bytesChopper);
            }
            else if (dataType.PrimaryId == DataType.StructurePrimaryId)
            {
                value = DeserializeStructure(bytesChopper, dataType);
            }
            else if (dataType.PrimaryId == DataType.ListPrimaryId)
            {
                value = DeserializeList(bytesChopper, dataType);
            }
            else if (dataType.PrimaryId == DataType.DynamicObjectHandlePrimaryId)
            {
                value = DeserializeDynamicObjectHandle(bytesChopper, dataType);
            }
            else if (dataType == DataType.Void)
            {
                // Void carries no payload, so nothing past the marker is read.
                value = null;
            }
            else
            {
                throw new ValueSerializationException("Data type of " + dataType + " is not supported by AdvancedValueDeserializer.");
            }
        }

        /// <summary>
        /// A structure's content is a length-prefixed byte array. Parsing it through its own
        /// chopper stops DeserializeFrom, which reads until its chopper is empty, from running into
        /// the values that follow.
        /// </summary>
        private StructureBase DeserializeStructure(BytesChopper bytesChopper, DataTypeDefinition dataType)
        {
            // The factory chooses the structure class by the type's secondary id, which is the
            // structure name that StructureBase matches against.
            StructureBase structure = structureFactory.CreateStructure(dataType.SecondaryId);
            byte[] structureBytes = BasicValueDeserializer.DeserializeByteArray(bytesChopper);
            var structureBytesChopper = new BytesChopper(structureBytes, 0);
            structure.DeserializeFrom(structureBytesChopper, this);
            return structure;
        }

        /// <summary>
        /// The layout is an Int32 count followed by that many marker-plus-payload entries, with no
        /// per-item type. Example: two Int32 items, 7 and null, read as count 2, then marker 1 and
        /// four bytes, then marker 2 alone.
        /// </summary>
        private IListWrapper DeserializeList(BytesChopper bytesChopper, DataTypeDefinition dataType)
        {
            int count = BasicValueDeserializer.DeserializeInt32(bytesChopper);
            IListWrapper list = listFactory.CreateList(dataType.TemplateArgument);
            // With no list object, the items are still read and discarded so that the next read
            // starts after them.
            if (list == null)
            {
                for (int i = 0; i < count; i++)
                {
                    object skipped;
                    DeserializeValueInternal(bytesChopper, dataType.TemplateArgument, out skipped);
                }

                return null;
            }

            for (int i = 0; i < count; i++)
            {
                object value;
                DeserializeValueInternal(bytesChopper, dataType.TemplateArgument, out value);
                list.AddItem(value);
            }

            return list;
        }

        /// <summary>
        /// Builds the wrapper for a list that was sent with marker 2 and calls ResetItems on it; no
        /// count or items follow such a marker.
        /// </summary>
        private IListWrapper CreateInvalidList(DataTypeDefinition dataType)
        {
            IListWrapper list = listFactory.CreateList(dataType.TemplateArgument);
            list.ResetItems();
            return list;
        }

        /// <summary>
        /// Only the id string is on the wire; the handle's type name comes from the type
        /// definition's secondary id, and the factory combines the two.
        /// </summary>
        private DynamicObjectHandle DeserializeDynamicObjectHandle(BytesChopper bytesChopper, DataTypeDefinition dataType)
        {
            string dataId = BasicValueDeserializer.DeserializeString(bytesChopper);
            return dynamicObjectHandleFactory.CreateDynamicObjectHandle(dataType.SecondaryId, dataId);
        }

        /// <summary>
        /// Registrations affect every later read through this instance; the matching Unregister
        /// methods remove them by the same key.
        /// </summary>
        public void RegisterStructureConstructor(string structureName, Func<StructureBase> constructor)
        {
            structureFactory.RegisterStructureConstructor(structureName, constructor);
        }

        public void UnregisterStructureConstructor(string structureName)
        {
            structureFactory.UnregisterStructureConstructor(structureName);
        }

        public void RegisterListConstructor(DataTypeDefinition parameterDefinition, Func<IListWrapper> constructor)
        {
            listFactory.RegisterListConstructor(parameterDefinition, constructor);
        }

        public void UnregisterListConstructor(DataTypeDefinition parameterDefinition)
        {
            listFactory.UnregisterListConstructor(parameterDefinition);
        }

        public void RegisterDynamicObjectHandleConstructor(
            string name, Func<string, DynamicObjectHandle> constructor)
        {
            dynamicObjectHandleFactory.RegisterDynamicObjectHandleConstructor(name, constructor);
        }

        public void UnregisterDynamicObjectHandleConstructor(string name)
        {
            dynamicObjectHandleFactory.UnregisterDynamicObjectHandleConstructor(name);
        }
    }
}
