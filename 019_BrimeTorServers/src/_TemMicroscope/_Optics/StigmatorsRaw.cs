/*
 * Exposes five stigmator settings (objective, condenser, diffraction, gun and X) as remotely
 * callable GET/SET pairs, each carrying a Point value. The constructor registers this object under
 * its Id, creates the implementation and hands it the server context, then binds ten method names
 * to handlers through the method registrar. Each GET handler reads the matching property from the
 * implementation and wraps it in a CallResult typed as the Point structure. Each SET handler casts
 * call argument 0 to Point, writes it to the same property and returns a void result.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics {
    /// <summary>
    /// Holds no stigmator state of its own; every value lives behind the implementation, and this
    /// class only translates between call parameters and property access.
    /// </summary>
    internal class StigmatorsRaw : ApplicationServerObjectBase, IStreamEngine {

        #region Members

        /// <summary>
        /// Readonly and created once in the constructor, so all ten handlers share one
        /// implementation instance for the life of this object.
        /// </summary>
        private readonly StigmatorsRawImplementation implementation;

        #endregion

        #region Construction

        public StigmatorsRaw(TemMicroscopeServer applicationServer) {

            // The Id is the key used by the object registrar on the next lines, so it has to be
            // assigned before RegisterObject is called.
            Id = "TemMicroscope.Optics.StigmatorsRaw";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new StigmatorsRawImplementation();
            implementation.ServerContext = applicationServer.Context;

            // Methods

            MethodSignature methodSignature_3 = new MethodSignature("ObjectiveStigmator_GET", new List<DataTypeDefinition>());
            // One signature variable is reused for every registration; GET signatures list no
            // parameters, and SET signatures list exactly one parameter of the Point structure
            // type.
            methodRegistrar.RegisterMethod(methodSignature_3, p => ObjectiveStigmator_GET(p));

            // The single Point parameter declared here is what the SET handler later reads with
            // GetValue(0).
            methodSignature_3 = new MethodSignature("ObjectiveStigmator_SET", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(methodSignature_3, p => ObjectiveStigmator_SET(p));

            methodSignature_3 = new MethodSignature("CondenserStigmator_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_3, p => CondenserStigmator_GET(p));

            methodSignature_3 = new MethodSignature("CondenserStigmator_SET", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(methodSignature_3, p => CondenserStigmator_SET(p));

            methodSignature_3 = new MethodSignature("DiffractionStigmator_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_3, p => DiffractionStigmator_GET(p));

            methodSignature_3 = new MethodSignature("DiffractionStigmator_SET", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(methodSignature_3, p => DiffractionStigmator_SET(p));

            methodSignature_3 = new MethodSignature("GunStigmator_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_3, p => GunStigmator_GET(p));

            methodSignature_3 = new MethodSignature("GunStigmator_SET", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(methodSignature_3, p => GunStigmator_SET(p));

            methodSignature_3 = new MethodSignature("XStigmator_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_3, p => XStigmator_GET(p));

            methodSignature_3 = new MethodSignature("XStigmator_SET", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(methodSignature_3, p => XStigmator_SET(p));

        }

        #endregion

        /// <summary>
        /// The result is tagged with the Point structure type so the caller can decode the returned
        /// value as a Point.
        /// </summary>
        private CallResult ObjectiveStigmator_GET(CallParameters parameters) {
            Point returnValue_1 = implementation.ObjectiveStigmator;
            var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), returnValue_1);
            return callResult;
        }
        private CallResult ObjectiveStigmator_SET(CallParameters parameters) {

            // The cast assumes argument 0 really is a Point; a value of any other type throws
            // InvalidCastException here before the property is written.
            implementation.ObjectiveStigmator = (Point)parameters.GetValue(0);
            // A Void result with a null value only signals that the write finished; nothing is
            // returned to the caller.
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        /// <summary>
        /// Same read-and-wrap pattern as the objective GET, applied to the condenser property.
        /// </summary>
        private CallResult CondenserStigmator_GET(CallParameters parameters) {
            Point returnValue_1 = implementation.CondenserStigmator;
            var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), returnValue_1);
            return callResult;
        }
        private CallResult CondenserStigmator_SET(CallParameters parameters) {

            implementation.CondenserStigmator = (Point)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        /// <summary>
        /// Diffraction counterpart of the GET pattern, with the result tagged as a Point structure.
        /// </summary>
        private CallResult DiffractionStigmator_GET(CallParameters parameters) {
            Point returnValue_1 = implementation.DiffractionStigmator;
            var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), returnValue_1);
            return callResult;
        }
        private CallResult DiffractionStigmator_SET(CallParameters parameters) {

            implementation.DiffractionStigmator = (Point)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        /// <summary>
        /// Gun counterpart of the GET pattern; it takes no arguments, and the parameters are
        /// ignored.
        /// </summary>
        private CallResult GunStigmator_GET(CallParameters parameters) {
            Point returnValue_1 = implementation.GunStigmator;
            var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), returnValue_1);
            return callResult;
        }
        private CallResult GunStigmator_SET(CallParameters parameters) {

            implementation.GunStigmator = (Point)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        /// <summary>
        /// X counterpart of the GET pattern, which is also the last pair registered in the
        /// constructor.
        /// </summary>
        private CallResult XStigmator_GET(CallParameters parameters) {
            Point returnValue_1 = implementation.XStigmator;
            var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), returnValue_1);
            return callResult;
        }
        private CallResult XStigmator_SET(CallParameters parameters) {

            // As with the other SET handlers, a failed cast throws before the implementation is
            // touched, so the stored X value stays unchanged.
            implementation.XStigmator = (Point)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
    }
}
