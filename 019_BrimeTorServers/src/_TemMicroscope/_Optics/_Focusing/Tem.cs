/*
 * Exposes TEM focus and defocus as double-valued GET/SET methods plus a ResetDefocus call. The
 * handlers in Tem forward to TemImplementation, which looks up the IFocus interface on the
 * microscope UPC for each access and passes values straight through. The constructor registers the
 * object under its Id, gives the implementation the server context and then binds five method
 * names.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing {
    internal class TemImplementation : ImplementationBase, ITemImplementation {
        /// <summary>
        /// The interface is fetched on every access rather than cached, so ServerContext must be
        /// assigned before any property or ResetDefocus is used.
        /// </summary>
        private IFocus UpcFocus { get { return ServerContext.MicroscopeUpc.GetInterface<IFocus>(); } }

        /// <summary>
        /// Passes the value through to TemFocusInMeters with no conversion or range check in this
        /// class.
        /// </summary>
        public double Focus {
            get {
                return UpcFocus.TemFocusInMeters;
            }
            set {
                UpcFocus.TemFocusInMeters = value;
            }
        }

        /// <summary>
        /// Kept separate from Focus; this class enforces no relation between the two values.
        /// </summary>
        public double Defocus {
            get {
                return UpcFocus.TemDefocus;
            }
            set {
                UpcFocus.TemDefocus = value;
            }
        }

        /// <summary>
        /// Delegates the reset entirely to the UPC interface; nothing is cached here that would
        /// need clearing.
        /// </summary>
        public void ResetDefocus() {
           UpcFocus.ResetTemDefocus();
        }
    }

    internal class Tem : ApplicationServerObjectBase, IStreamEngine {

        #region Members

        private readonly TemImplementation implementation;

        #endregion

        #region Construction

        public Tem(TemMicroscopeServer applicationServer) {

            Id = "TemMicroscope.Optics.Focusing.Tem";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new TemImplementation();
            implementation.ServerContext = applicationServer.Context;

            // Methods

            MethodSignature methodSignature_17 = new MethodSignature("ResetDefocus", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_17, p => ResetDefocus_0(p));

            // Properties
            MethodSignature propertyGetSignature_1 = new MethodSignature("Focus_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(propertyGetSignature_1, p => Focus_GET(p));

            // DataType.Double sits directly in a DataTypeDefinition list, so it relies on a
            // conversion from DataType to DataTypeDefinition.
            MethodSignature propertySetSignature_1 = new MethodSignature("Focus_SET", new List<DataTypeDefinition>() { DataType.Double });
            methodRegistrar.RegisterMethod(propertySetSignature_1, p => Focus_SET(p));

            MethodSignature propertyGetSignature_2 = new MethodSignature("Defocus_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(propertyGetSignature_2, p => Defocus_GET(p));

            MethodSignature propertySetSignature_2 = new MethodSignature("Defocus_SET", new List<DataTypeDefinition>() { DataType.Double });
            methodRegistrar.RegisterMethod(propertySetSignature_2, p => Defocus_SET(p));

        }

        #endregion

        /// <summary>
        /// returnValue_3 is always null, so the caller receives only a Void completion.
        /// </summary>
        private CallResult ResetDefocus_0(CallParameters parameters) {
            object returnValue_3 = null;
            implementation.ResetDefocus();
            var callResult = new CallResult(DataType.Void, returnValue_3);
            return callResult;
        }

        private CallResult Focus_GET(CallParameters parameters) {
            double returnValue_3 = implementation.Focus;
            var callResult = new CallResult(DataType.Double, returnValue_3);
            return callResult;
        }

        private CallResult Focus_SET(CallParameters parameters) {
            // This is an unboxing cast, so argument 0 must be a boxed double; a boxed int such as
            // 1 throws InvalidCastException rather than becoming 1.0.
            implementation.Focus = (double)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
        private CallResult Defocus_GET(CallParameters parameters) {
            double returnValue_1 = implementation.Defocus;
            var callResult = new CallResult(DataType.Double, returnValue_1);
            return callResult;
        }

        private CallResult Defocus_SET(CallParameters parameters) {
            // The same exact-double rule applies here; a failed cast leaves the defocus unchanged.
            implementation.Defocus = (double)parameters.GetValue(0);
            var callResult = new CallResult(DataType.Void, null);
            return callResult;
        }
    }
}
