/*
 * Wraps the service proxy's structure-type calls. Each method runs its proxy call through
 * ServiceHelper with the shared Service and casts the returned object to the expected type.
 * Deleting also changes the caller's object locally.
 */
using System.Collections.Generic;
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    public class StructureTypeMethods
    {
        /// <summary>
        /// The service.
        /// </summary>
        private readonly Service service;

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureTypeMethods"/> class.
        /// </summary>
        /// <param name="svc">The svc.</param>
        internal StructureTypeMethods(Service svc)
        {
            service = svc;
        }
        public List<StructureType> GetStructureTypes(StructureTypeRole? structureTypeRole = null, string description = null)
        {
           // A null role or description is copied into the args unchanged.
           GetStructureTypeMethodArgs structureTypeMethodArgs = new GetStructureTypeMethodArgs() 
           { Description = description, StructureTypeRole = structureTypeRole };

            return (List<StructureType>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
            {
                return service.ServiceProxy.GetStructureTypes(structureTypeMethodArgs);
            }, service);
        }

        /// <summary>
        /// This method does not take into account the IsActive set to true.
        /// </summary>
        /// <returns></returns>
        internal List<StructureType> GetAllStructureTypes()
        {
            // Unlike GetStructureTypes, this passes null instead of an args object, so no role or
            // description filter is sent.
            return (List<StructureType>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
            {
                return service.ServiceProxy.GetAllStructureTypes(null);
            }, service);
        }

        public StructureType SaveStructureType(StructureType structureType)
        {
            // Returns whatever the proxy call yields, cast to StructureType. The passed-in
            // instance is not updated here.
            return (StructureType)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
            {
                return service.ServiceProxy.SaveStructureType(structureType, null);
            }, service);
        }

        public void DeleteStructureType(StructureType structureType)
        {
            ServiceHelper.ExecServiceMethod(delegate {
                service.ServiceProxy.DeleteStructureType(structureType, null);
            }, service);
            // This runs only if the delete call did not throw, so a failed delete leaves IsActive
            // unchanged.
            structureType.IsActive = false;
        }
    }
}
