/*
 * Exposes an aperture mechanism's operations to callers of the microscope application server. The
 * constructor registers this object under a fixed Id, then registers one MethodSignature per
 * operation, each made of a name and its ordered parameter types and bound to a private wrapper.
 * When a call arrives, the wrapper reads the handle (and, for setters, the new value) from
 * CallParameters by position and forwards it to the implementation object. It then packs whatever
 * comes back into a CallResult tagged with its wire type. The one implementation instance receives
 * the server context before any method is registered.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;

using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.Spectroscopy;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    class ApertureMechanismExecutor : ApplicationServerObjectBase
    {
        /// <summary>
        /// Created once in the constructor; every wrapper below forwards to this same instance.
        /// </summary>
        private readonly ApertureMechanismExecutorImplementation implementation;

        public ApertureMechanismExecutor(TemMicroscopeServer applicationServer)
        {
            // Id is assigned first because RegisterObject is passed it as the name this executor
            // is registered under.
            Id = "TemMicroscope.DynamicObjects.ApertureMechanism";
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new ApertureMechanismExecutorImplementation();
            // The context is set before any signature is registered, so no registered method can
            // reach the implementation before it has the context.
            implementation.ServerContext = applicationServer.Context;

            // Each signature lists its parameter types in call order, and every one starts with a
            // dynamic-object handle of kind "ApertureMechanism", which the wrappers read at index
            // 0. The lambda only forwards to a private wrapper, so the registrar sees a function
            // from CallParameters to CallResult.
            MethodSignature method = new MethodSignature("Retract", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Retract_0(p); });
            method = new MethodSignature("Insert", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Insert_1(p); });
            method = new MethodSignature("Enable", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Enable_2(p); });
            method = new MethodSignature("Disable", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Disable_3(p); });
            method = new MethodSignature("ResetPositions", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return ResetPositions_4(p); });
            // Properties are exposed as separate _GET and _SET methods: the getter takes only the
            // handle, and the setter adds the new value as a second parameter.
            method = new MethodSignature("Position_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Position_GET(p); });
            // The Point structure is the second declared type, so Position_SET reads it from index
            // 1. Reordering the types here means changing the wrapper's indices as well.
            method = new MethodSignature("Position_SET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"),new DataTypeDefinition(DataType.StructurePrimaryId, "Point")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Position_SET(p); });
            method = new MethodSignature("Aperture_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Aperture_GET(p); });
            method = new MethodSignature("Aperture_SET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"),new DataTypeDefinition(DataType.StructurePrimaryId, "Aperture")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Aperture_SET(p); });
            // Only a getter is registered for Apertures, IsRetractable, InsertionState and
            // IsEnabled, so callers cannot change these through this executor.
            method = new MethodSignature("Apertures_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return Apertures_GET(p); });
            method = new MethodSignature("IsRetractable_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return IsRetractable_GET(p); });
            method = new MethodSignature("InsertionState_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return InsertionState_GET(p); });
            method = new MethodSignature("IsEnabled_GET", new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism")} );
            methodRegistrar.RegisterMethod(method, (p) => { return IsEnabled_GET(p); });
        }

        /// <summary>
        /// Void operations follow one pattern: cast argument 0 to the handle, call the
        /// implementation, then return a Void-typed CallResult with a null value. A value of an
        /// incompatible type at index 0 makes the cast throw before the implementation is called.
        /// </summary>
        private CallResult Retract_0(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Retract((ApertureMechanismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Insert_1(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Insert((ApertureMechanismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Enable_2(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Enable((ApertureMechanismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Disable_3(CallParameters parameters)
        {
            object returnValue = null;

            implementation.Disable((ApertureMechanismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult ResetPositions_4(CallParameters parameters)
        {
            object returnValue = null;

            implementation.ResetPositions((ApertureMechanismHandle)parameters.GetValue(0));

            CallResult result = new CallResult(DataType.Void, returnValue);
            return (result);
        }

        private CallResult Position_GET(CallParameters parameters)
        {

            // Tagged with the same structure name "Point" that Position_SET declares for its
            // argument, so a value read here has the type the setter accepts.
            Point returnValueData = implementation.Position_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Point"), returnValue);
            return (result);
        }

        private CallResult Position_SET(CallParameters parameters)
        {

            // The handle comes from index 0 and the new Point from index 1, matching the
            // signature's order; the result carries no value.
            implementation.Position_SET((ApertureMechanismHandle)parameters.GetValue(0), (Point)parameters.GetValue(1));

            CallResult result = new CallResult(DataType.Void, null);
            return (result);
        }

        private CallResult Aperture_GET(CallParameters parameters)
        {

            // Tagged as the "Aperture" structure, the same name Aperture_SET declares for its
            // second parameter.
            Aperture returnValueData = implementation.Aperture_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Aperture"), returnValue);
            return (result);
        }

        private CallResult Aperture_SET(CallParameters parameters)
        {

            implementation.Aperture_SET((ApertureMechanismHandle)parameters.GetValue(0), (Aperture)parameters.GetValue(1));

            CallResult result = new CallResult(DataType.Void, null);
            return (result);
        }

        private CallResult Apertures_GET(CallParameters parameters)
        {

            // The List<Aperture> is not returned as is. It is wrapped in ListApertureWrapper and
            // tagged with a nested DataTypeDefinition: a list whose element type is the Aperture
            // structure.
            List<Aperture> returnValueData = implementation.Apertures_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = new ListApertureWrapper(returnValueData);

            CallResult result = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId,"Aperture")), returnValue);
            return (result);
        }

        private CallResult IsRetractable_GET(CallParameters parameters)
        {

            // The bool is boxed into object and tagged DataType.Bool.
            bool returnValueData = implementation.IsRetractable_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(DataType.Bool, returnValue);
            return (result);
        }

        private CallResult InsertionState_GET(CallParameters parameters)
        {

            // Insertion state comes back from the implementation as a plain string and is tagged
            // DataType.String, so callers receive text rather than an enumeration value.
            string returnValueData = implementation.InsertionState_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(DataType.String, returnValue);
            return (result);
        }

        private CallResult IsEnabled_GET(CallParameters parameters)
        {

            bool returnValueData = implementation.IsEnabled_GET((ApertureMechanismHandle)parameters.GetValue(0));

            object returnValue = returnValueData;
            CallResult result = new CallResult(DataType.Bool, returnValue);
            return (result);
        }
    }
}
