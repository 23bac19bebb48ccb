/*
 * Builds IListWrapper instances from constructor functions keyed by DataTypeDefinition. Lookup
 * relies on DataTypeDefinition's equality and hash code, so a request must compare equal to the
 * registered definition. An unregistered definition never throws; it gets an UnknownListWrapper
 * built from the requested definition.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    internal class ListFactory
    {
        private readonly Dictionary<DataTypeDefinition, Func<IListWrapper>> registeredObjects;

        public ListFactory()
        {
            registeredObjects = new Dictionary<DataTypeDefinition, Func<IListWrapper>>();
        }

        public void RegisterListConstructor(DataTypeDefinition parameterDefinition, Func<IListWrapper> constructor)
        {
            // A duplicate definition throws, and the message identifies it by its Code.
            if (registeredObjects.ContainsKey(parameterDefinition))
            {
                throw new InvalidOperationException("List factory already contains list with name " + parameterDefinition.Code + ".");
            }

            registeredObjects.Add(parameterDefinition, constructor);
        }

        public void UnregisterListConstructor(DataTypeDefinition parameterDefinition)
        {
            // Removing a definition that is absent does nothing.
            registeredObjects.Remove(parameterDefinition);
        }

        public IListWrapper CreateList(DataTypeDefinition parameterDefinition)
        {
            if (!registeredObjects.ContainsKey(parameterDefinition))
            {
                var unknownStructure = new UnknownListWrapper(parameterDefinition);
                return unknownStructure;
            }

            return registeredObjects[parameterDefinition]();
        }
    }
}
