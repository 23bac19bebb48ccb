using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
using System.Collections.Generic;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to map outlet names to their corresponding stream engine instances,
    /// allowing you to locate a certain outlet given its name.
    /// This class is designed to be used by application client/server objects.
    /// </summary>
    /// <remarks>
    /// <para>
    /// You can register implemented outlets and then access them at run-time.
    /// This class is used in framework routines to find the actual outlet implementation
    /// corresponding to an outlet name, and forward stream actions to it.
    /// </para>
    /// <para>
    /// This class works with outlet names. Outlet names will be specified
    /// when you register the object outlet and you will access it later in run-time
    /// using its name.
    /// </para>
    /// </remarks>
    public class OutletRegistrar
    {

        /// <summary>
        /// Used only to prefix outlet names with the owner's ID in error messages.
        /// </summary>
        private readonly IApplicationObject applicationObject;
        private readonly Dictionary<String, IStreamEngine> outletDictionary;

        /// <summary>
        /// Initializes a new instance of the 'OutletRegistrar' class with
        /// the specified application object which uses the outlets.
        /// </summary>
        /// <param name="applicationObject">application object which owns the outlets</param>
        public OutletRegistrar(IApplicationObject applicationObject)
        {
            this.applicationObject = applicationObject;
            this.outletDictionary = new Dictionary<String, IStreamEngine>();
        }

        /// <summary>
        /// Registers the specified outlet in this outlet registrar.
        /// The outlet can be then looked up given its name.
        /// </summary>
        /// <param name="name">name of the outlet</param>
        /// <param name="outlet">outlet instance to associate with the name</param>
        /// <exception cref="System.InvalidOperationException">
        /// An outlet with the same name is already registered in this registrar.
        /// </exception>
        public void RegisterOutlet(String name, IStreamEngine outlet)
        {

            // An outlet name may be registered only once per owner.
            if (outletDictionary.ContainsKey(name))
            {
                throw new InvalidOperationException("Cannot register " + applicationObject.Id + "." + name + " because an outlet with the same name is already registered.");
            }

            this.outletDictionary.Add(name, outlet);
        }

        /// <summary>
        /// Returns the outlet with the specified name.
        /// If such an outlet can be found in this registrar, it is returned.
        /// Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="name">name of the outlet to look</param>
        /// <returns>outlet instance associated with the specified name</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.StreamRoutingException">
        /// An outlet with the specified name cannot be found in this registrar.
        /// </exception>
        public IStreamEngine LookupOutlet(String name)
        {

            // Failure is reported as a stream routing error, e.g. "Cannot find an outlet with the
            // name of Obj1.Changed.".
            if (outletDictionary.TryGetValue(name, out IStreamEngine result))
            {
                return result;
            }

            throw new StreamRoutingException("Cannot find an outlet with the name of " + applicationObject.Id + "." + name + ".");

        }

    }
}
