/*
 * Maps dynamic object type names to functions that build a DynamicObjectHandle from an id string.
 * A name must be registered before CreateDynamicObjectHandle is called with it. Names are matched
 * with the dictionary's default comparer, which is exact and case-sensitive.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp.Exceptions;

namespace BrimeTor.Serialization.CSharp
{
    internal class DynamicObjectHandleFactory
    {
        private readonly Dictionary<string, Func<string, DynamicObjectHandle>> registeredHandleConstructors;

        public DynamicObjectHandleFactory()
        {
            registeredHandleConstructors = new Dictionary<string, Func<string, DynamicObjectHandle>>();
        }

        public void RegisterDynamicObjectHandleConstructor(string dynamicObjectName, Func<string, DynamicObjectHandle> handleConstructor)
        {
            // Each name holds one constructor, so replacing one means unregistering it first.
            // Unregistering a name that is absent does nothing.
            if (registeredHandleConstructors.ContainsKey(dynamicObjectName))
            {
                throw new InvalidOperationException("Dynamic object type '" + dynamicObjectName + "' is already registered.");
            }

            registeredHandleConstructors.Add(dynamicObjectName, handleConstructor);
        }

        public void UnregisterDynamicObjectHandleConstructor(string dynamicObjectName)
        {
            registeredHandleConstructors.Remove(dynamicObjectName);
        }

        public DynamicObjectHandle CreateDynamicObjectHandle(string dynamicObjectName, string id)
        {
            // Unknown names throw ValueSerializationException, unlike the list and structure
            // factories, which fall back to placeholder objects.
            if (!registeredHandleConstructors.ContainsKey(dynamicObjectName))
            {
                throw new ValueSerializationException("Cannot create handle for unknown dynamic object type '" + dynamicObjectName + "'.");
            }

            return registeredHandleConstructors[dynamicObjectName](id);
        }
    }
}
