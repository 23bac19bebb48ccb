/*
 * Exposes a single remote method, X_GET, which returns a dynamic-object handle for the X lens
 * alignment. The constructor registers the object under its Id, gives the implementation the
 * server context and binds the handler. The implementation holds no state; each read builds a new
 * handle from a constant key.
 */
using System.Collections.Generic;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._Optics._Lenses {
    internal class AlignmentsImplementation : ImplementationBase, IAlignmentsImplementation {
        /// <summary>
        /// The constant is the only key passed to each handle, so every handle created from X
        /// carries the same key "X".
        /// </summary>
        private const string XLensHandle = "X"; 

        /// <summary>
        /// A new handle instance is created on each read, so two reads never return the same object
        /// even though their keys match.
        /// </summary>
        public XLensAlignmentHandle X { get { return new XLensAlignmentHandle(XLensHandle); } }

    }

    internal class Alignments : ApplicationServerObjectBase, IStreamEngine {

        #region Members

        private readonly AlignmentsImplementation implementation;

        #endregion

        #region Construction

        public Alignments(TemMicroscopeServer applicationServer) {

            Id = "TemMicroscope.Optics.Lenses.Alignments";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new AlignmentsImplementation();
            implementation.ServerContext = applicationServer.Context;

            // Methods

            MethodSignature methodSignature_5 = new MethodSignature("X_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(methodSignature_5, p => X_GET(p));

        }

        #endregion

        private CallResult X_GET(CallParameters parameters) {
            XLensAlignmentHandle returnValue_1 = implementation.X;
            // Unlike the Point results elsewhere, the result is tagged as a dynamic-object handle
            // with type name XLensAlignment, so the caller gets a handle rather than a plain
            // structure value.
            var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "XLensAlignment"), returnValue_1);
            return callResult;
        }
    }
}
