using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
using System.Collections.Generic;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to map application objects to their IDs, allowing
    /// you to locate an application object given its ID.
    /// This class is designed to be used by the framework services
    /// for locating application client/call/stream targets.
    /// </summary>
    public class ObjectRegistrar<T>
    {

        /// <summary>
        /// IDs are compared case-sensitively with the default string comparer; a null ID throws
        /// from the dictionary.
        /// </summary>
        private readonly Dictionary<String, T> objectDictionary;

        /// <summary>
        /// Initializes a new instance of the 'ObjectRegistrar' class.
        /// </summary>
        public ObjectRegistrar()
        {
            this.objectDictionary = new Dictionary<String, T>();
        }

        /// <summary>
        /// Registers the specified application object in
        /// this object registrar with the specified ID.
        /// </summary>
        /// <param name="id">ID to register the object with</param>
        /// <param name="object">application object to register</param>
        /// <exception cref="System.InvalidOperationException">
        /// An application object with the same ID is already registered in this registrar.
        /// </exception>
        public void RegisterObject(String id, T @object)
        {

            // Duplicate IDs are rejected; an existing registration is never replaced.
            if (objectDictionary.ContainsKey(id))
            {
                throw new InvalidOperationException("Cannot register " + id + " because an object with the same ID is already registered.");
            }

            this.objectDictionary.Add(id, @object);

        }

        /// <summary>
        /// Returns the object which is registered with the specified ID.
        /// If such an object can be found in this registrar, it is returned.
        /// Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="id">ID of the object to look</param>
        /// <returns>object which is registered with the specified ID</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// An object which is registered with the specified ID cannot be found in this registrar.
        /// </exception>
        [Obsolete("Please use LookupCallTarget() or LookupStreamTarget() instead.")]
        public T GetObject(String id)
        {
            // Kept for older callers; a missing ID raises CallRoutingException here, the
            // call-target form.
            return LookupCallTarget(id);
        }

        /// <summary>
        /// Returns the call target which is registered with the specified ID.
        /// If such a call target can be found in this registrar, it is returned.
        /// Otherwise, a 'CallRoutingException' is thrown.
        /// </summary>
        /// <param name="id">ID of the call target to look</param>
        /// <returns>call target which is registered with the specified ID</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// A call target which is registered with the specified ID cannot be found in this registrar.
        /// </exception>
        public T LookupCallTarget(String id)
        {

            // The same dictionary serves call and stream lookups; only the exception type tells
            // the two failures apart.
            if (objectDictionary.TryGetValue(id, out T result))
            {
                return result;
            }

            throw new CallRoutingException("Cannot find a call target with the ID of " + id + ".");

        }

        /// <summary>
        /// Returns the stream target which is registered with the specified ID.
        /// If such a stream target can be found in this registrar, it is returned.
        /// Otherwise, a 'StreamRoutingException' is thrown.
        /// </summary>
        /// <param name="id">ID of the stream target to look</param>
        /// <returns>stream target which is registered with the specified ID</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.StreamRoutingException">
        /// A stream target which is registered with the specified ID cannot be found in this registrar.
        /// </exception>
        public T LookupStreamTarget(String id)
        {

            // Fails with StreamRoutingException, not CallRoutingException, so stream handling can
            // tell it from a failed call lookup.
            if (objectDictionary.TryGetValue(id, out T result))
            {
                return result;
            }

            throw new StreamRoutingException("Cannot find a stream target with the ID of " + id + ".");

        }

    }

    /// <summary>
    /// Class to map application server objects to their IDs, allowing
    /// you to locate an application server object given its ID.
    /// This class is designed to be used by the framework services
    /// for locating application call/stream targets.
    /// </summary>
    [Obsolete("Please use ApplicationServerObjectRegistrar instead.")]
    public class ObjectRegistrar : ObjectRegistrar<IApplicationServerObject>
    {
    }

    /// <summary>
    /// Class to map application client objects to their IDs, allowing
    /// you to locate an application client object given its ID.
    /// This class is designed to be used by the framework services
    /// for locating application client targets.
    /// </summary>
    public class ApplicationClientObjectRegistrar : ObjectRegistrar<IApplicationClientObject>
    {
    }

    /// <summary>
    /// Class to map application server objects to their IDs, allowing
    /// you to locate an application server object given its ID.
    /// This class is designed to be used by the framework services
    /// for locating application call/stream targets.
    /// </summary>
    public class ApplicationServerObjectRegistrar : ObjectRegistrar<IApplicationServerObject>
    {
    }

}
