/*
 * Creates StructureBase objects from constructor functions registered under structure names. Each
 * name holds one constructor: a duplicate throws, and removing an absent name does nothing.
 * CreateStructure invokes the registered function on every request, and for an unknown name it
 * returns an UnknownStructure made from that name instead of failing.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.Serialization.CSharp
{
    internal class StructureFactory
    {
        private readonly Dictionary<string, Func<StructureBase>> registeredObjects;

        public StructureFactory()
        {
            registeredObjects = new Dictionary<string, Func<StructureBase>>();
        }

        public void RegisterStructureConstructor(string structureName, Func<StructureBase> constructor)
        {
            if (registeredObjects.ContainsKey(structureName))
            {
                throw new InvalidOperationException("Structure factory already contains structure with name " + structureName + ".");
            }

            registeredObjects.Add(structureName, constructor);
        }

        public void UnregisterStructureConstructor(string structureName)
        {
            registeredObjects.Remove(structureName);

        }

        public StructureBase CreateStructure(string structureName)
        {
            // Because of this fallback, a misspelled name yields an UnknownStructure rather than
            // an error.
            if (!registeredObjects.ContainsKey(structureName))
            {
                var unknownStructure = new UnknownStructure(structureName);
                return unknownStructure;
            }

            return registeredObjects[structureName]();
        }
    }
}
