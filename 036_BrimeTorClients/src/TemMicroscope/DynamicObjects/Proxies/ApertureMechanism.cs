/*
 * Client-side proxy for one aperture mechanism on the server, identified by the handle it was
 * built with. Every method and property accessor builds a new CallRequest against the shared
 * ApertureMechanism object id. It passes the handle as the first parameter so the call reaches
 * this instance, sends the request through the client and waits for the CallResponse. Getters then
 * cast the result. Nothing is cached, so each property read is a separate round trip, and two
 * reads can disagree. Property accessors name the remote method after the member, with a _GET or
 * _SET suffix.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using DynamicObjects_Handles = BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
    public class ApertureMechanism
    {
        /// <summary>
        /// The client that carries every call; assigned once in the constructor and not changed
        /// afterwards.
        /// </summary>
        private TemMicroscopeClient applicationClient;
        
        /// <summary>
        /// The handle is sent with every request, because the object id alone names only the type,
        /// not this instance.
        /// </summary>
        private Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle handle;
        
        /// <summary>
        /// Neither argument is checked here, so a null client fails only at the first call, with a
        /// NullReferenceException.
        /// </summary>
        internal ApertureMechanism(TemMicroscopeClient applicationClient, Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle handle)
        {
            this.applicationClient = applicationClient;
            
            this.handle = handle;
        }
        
        public void Retract()
        {
            // Sends Retract for this mechanism and discards the response; nothing the server
            // returns reaches the caller.
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
            callRequest.MethodName = "Retract";
            CallParameters callParameters = new CallParameters();
            // The definition tags the parameter as a handle of kind ApertureMechanism, and the
            // handle value selects the instance.
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
            callRequest.Parameters = callParameters;
            
            applicationClient.PerformCall(callRequest);
            return;
        }
        
        public void Insert()
        {
            // Same request shape as Retract, only the method name differs; just the handle is
            // sent, so no aperture choice travels with Insert.
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
            callRequest.MethodName = "Insert";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
            callRequest.Parameters = callParameters;
            
            applicationClient.PerformCall(callRequest);
            return;
        }
        
        public void Enable()
        {
            // Enable and Disable differ only in the method name; IsEnabled reads the resulting
            // state back with a separate call.
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
            callRequest.MethodName = "Enable";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
            callRequest.Parameters = callParameters;
            
            applicationClient.PerformCall(callRequest);
            return;
        }
        
        public void Disable()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
            callRequest.MethodName = "Disable";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
            callRequest.Parameters = callParameters;
            
            applicationClient.PerformCall(callRequest);
            return;
        }
        
        /// <summary>
        /// Only the handle is sent, so this request names no positions; what is reset is not chosen
        /// here.
        /// </summary>
        public void ResetPositions()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
            callRequest.MethodName = "ResetPositions";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
            callRequest.Parameters = callParameters;
            
            applicationClient.PerformCall(callRequest);
            return;
        }
        
        public Point Position
        {
            get
            {
                // The cast needs the server value to be a Point; a value of another type throws
                // InvalidCastException instead of yielding a default.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "Position_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (Point)callResponse.Result.Value;
            }
            set
            {
                // The order of the AddParameter calls sets the parameter order in the request, and
                // every accessor here puts the handle first and the new value second.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "Position_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                // A structure is tagged with StructurePrimaryId plus its type name, just as the
                // handle is tagged with its kind.
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                
                applicationClient.PerformCall(callRequest);
                return;
            }
        }
                                        
        public Aperture Aperture
        {
            get
            {
                // Reads the Aperture value; it arrives as object and is cast, so a value of
                // another type throws InvalidCastException.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "Aperture_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (Aperture)callResponse.Result.Value;
            }
            set
            {
                // Reading Aperture right after a write makes a new call, so it shows what the
                // server then reports, not the value that was sent.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "Aperture_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Aperture"), value);
                callRequest.Parameters = callParameters;
                
                applicationClient.PerformCall(callRequest);
                return;
            }
        }
                                        
        public List<Aperture> Apertures
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "Apertures_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // The list arrives wrapped in IListWrapper. The null-conditional returns null for
                // a null result instead of throwing, while a non-null value of another type throws
                // InvalidCastException. There is no setter, so changing the returned list sends
                // nothing to the server.
                return (List<Aperture>)((BrimeTor.Serialization.CSharp.IListWrapper)callResponse.Result.Value)?.GetItems();
            }
        }
                                        
        public bool IsRetractable
        {
            get
            {
                // Unboxing to bool needs a boxed bool: a null result throws
                // NullReferenceException, and any other type throws InvalidCastException.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "IsRetractable_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;
            }
        }
                                        
        public string InsertionState
        {
            get
            {
                // The string cast lets null through, so unlike the bool getters this one can
                // return null without throwing.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "InsertionState_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;
            }
        }
                                        
        public bool IsEnabled
        {
            get
            {
                // Each read is a new call, so the value can be stale as soon as it returns if
                // another client changes the mechanism.
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ApertureMechanism";
                callRequest.MethodName = "IsEnabled_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), handle);
                callRequest.Parameters = callParameters;
                
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;
            }
        }
    }
}
