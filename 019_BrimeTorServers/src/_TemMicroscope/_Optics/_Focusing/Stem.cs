/*
 * Registers the STEM focusing object under its Id and builds two child objects, Objective and
 * Intensity, from the same server. It registers no callable methods itself, and its implementation
 * type adds nothing to its base class.
 */
using BrimeTor.Presentation.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing {
    internal class StemImplementation : ImplementationBase, IStemImplementation {

    }

    internal class Stem : ApplicationServerObjectBase, IStreamEngine {

        #region Members

        private readonly StemImplementation implementation;

        #endregion
        #region Associated objects

        /// <summary>
        /// The private setters mean only the constructor assigns these children; they stay fixed
        /// for the life of this object.
        /// </summary>
        internal _Stem.Objective Objective { get; private set; }
        internal _Stem.Intensity Intensity { get; private set; }

        #endregion

        #region Construction

        public Stem(TemMicroscopeServer applicationServer) {

            Id = "TemMicroscope.Optics.Focusing.Stem";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new StemImplementation();
            implementation.ServerContext = applicationServer.Context;

            // The children are built after this object is registered, and each receives the same
            // application server.
            Objective = new _Stem.Objective(applicationServer);
            Intensity = new _Stem.Intensity(applicationServer);

        }

        #endregion
    }
}
