/*
 * Makes a set of optics operations and properties callable by name through the server's method
 * registrar. The constructor first sets the Id and registers this object with the server's object
 * registrar. It then creates one OpticsImplementation that receives the server context. Next it
 * registers one MethodSignature per operation, each bound to a lambda that calls a private
 * adapter. Each adapter unpacks the untyped CallParameters by position and casts, calls the
 * matching member on that one implementation instance, and wraps any result in a CallResult tagged
 * with its DataType. Last, the constructor builds fourteen _Optics sub-objects, each given the
 * same application server.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
// ReSharper disable UnusedMember.Local
namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// Acts as the dispatch layer for the optics operations: it does no optics work itself, and
    /// every adapter below hands its call to the shared implementation field.
    /// </summary>
    internal class Optics : ApplicationServerObjectBase, IStreamEngine
    {
        #region Constructors
        /// <summary>
        /// The order of steps matters here: Id must be assigned before RegisterObject, because the
        /// registrar is handed Id as the key. The implementation must exist before any registered
        /// lambda can run, since every adapter dereferences it.
        /// </summary>
        public Optics(TemMicroscopeServer applicationServer)
        {
            // Fixed key for this object in the registrar; a second Optics built on the same server
            // would call RegisterObject with the same Id, and what happens then depends on the
            // registrar.
            Id = "TemMicroscope.Optics";

            this.applicationServer = applicationServer;
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            // A single implementation instance serves every adapter in this class. It is given the
            // server's context through the object initializer, so it is set before any registered
            // method can reach it.
            implementation = new OpticsImplementation
            {
                ServerContext = applicationServer.Context
            };

            // Each signature pairs a method name with an ordered list of parameter types.
            // SetProjector declares one String, and its adapter reads that value back as
            // parameters[0]. The lambda only forwards the raw CallParameters, so all type handling
            // happens in the adapter.
            var signatureSetProjector = new MethodSignature("SetProjector", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod( signatureSetProjector, p =>
                {
                    return SetProjector_0(p);
                });

            // An empty type array declares a method that takes no arguments; the Blank, Unblank
            // and ResetDefocus adapters never read their parameters.
            var signatureBlank = new MethodSignature("Blank", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod( signatureBlank, p =>
                {
                    return Blank_1(p);
                });

            var signatureUnblank = new MethodSignature("Unblank", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod( signatureUnblank, p =>
                {
                    return Unblank_2(p);
                });

            var signatureResetDefocus = new MethodSignature("ResetDefocus", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod( signatureResetDefocus, p =>
                {
                    return ResetDefocus_3(p);
                });

            // Each property is exposed as two methods: a _GET with no parameters that returns the
            // value, and a _SET with one parameter of the property's type that returns Void. For
            // example, OpticalMode_SET takes a String and OpticalMode_GET returns one.
            var signatureOpticalMode_GET = new MethodSignature("OpticalMode_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureOpticalMode_GET, p =>
                {
                    return OpticalMode_GET(p);
                });
            var signatureOpticalMode_SET = new MethodSignature("OpticalMode_SET", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod(signatureOpticalMode_SET, p =>
                {
                    return OpticalMode_SET(p);
                });

            var signatureIsEftemOn_GET = new MethodSignature("IsEftemOn_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIsEftemOn_GET, p =>
                {
                    return IsEftemOn_GET(p);
                });
            var signatureIsEftemOn_SET = new MethodSignature("IsEftemOn_SET", new DataTypeDefinition[] { DataType.Bool });
            methodRegistrar.RegisterMethod(signatureIsEftemOn_SET, p =>
                {
                    return IsEftemOn_SET(p);
                });

            var signatureProjectorMode_GET = new MethodSignature("ProjectorMode_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureProjectorMode_GET, p =>
                {
                    return ProjectorMode_GET(p);
                });
            var signatureProjectorMode_SET = new MethodSignature("ProjectorMode_SET", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod(signatureProjectorMode_SET, p =>
                {
                    return ProjectorMode_SET(p);
                });

            var signatureObjectiveLensMode_GET = new MethodSignature("ObjectiveLensMode_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureObjectiveLensMode_GET, p =>
                {
                    return ObjectiveLensMode_GET(p);
                });
            var signatureObjectiveLensMode_SET = new MethodSignature("ObjectiveLensMode_SET", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod(signatureObjectiveLensMode_SET, p =>
                {
                    return ObjectiveLensMode_SET(p);
                });

            var signatureIsXlModeOn_GET = new MethodSignature("IsXlModeOn_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIsXlModeOn_GET, p =>
                {
                    return IsXlModeOn_GET(p);
                });
            var signatureIsXlModeOn_SET = new MethodSignature("IsXlModeOn_SET", new DataTypeDefinition[] { DataType.Bool });
            methodRegistrar.RegisterMethod(signatureIsXlModeOn_SET, p =>
                {
                    return IsXlModeOn_SET(p);
                });

            var signatureScanFieldOfView_GET = new MethodSignature("ScanFieldOfView_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureScanFieldOfView_GET, p =>
                {
                    return ScanFieldOfView_GET(p);
                });
            var signatureScanFieldOfView_SET = new MethodSignature("ScanFieldOfView_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureScanFieldOfView_SET, p =>
                {
                    return ScanFieldOfView_SET(p);
                });

            var signatureScanRotation_GET = new MethodSignature("ScanRotation_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureScanRotation_GET, p =>
                {
                    return ScanRotation_GET(p);
                });
            var signatureScanRotation_SET = new MethodSignature("ScanRotation_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureScanRotation_SET, p =>
                {
                    return ScanRotation_SET(p);
                });

            // Only a _GET is registered for IsAcceleratorOn, so callers through the registrar can
            // read this flag but have no method to change it.
            var signatureIsAcceleratorOn_GET = new MethodSignature("IsAcceleratorOn_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIsAcceleratorOn_GET, p =>
                {
                    return IsAcceleratorOn_GET(p);
                });

            // IsBeamBlanked is likewise read-only here. Its value is changed indirectly through
            // the Blank and Unblank methods registered above.
            var signatureIsBeamBlanked_GET = new MethodSignature("IsBeamBlanked_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIsBeamBlanked_GET, p =>
                {
                    return IsBeamBlanked_GET(p);
                });

            var signatureIlluminationMode_GET = new MethodSignature("IlluminationMode_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIlluminationMode_GET, p =>
                {
                    return IlluminationMode_GET(p);
                });
            var signatureIlluminationMode_SET = new MethodSignature("IlluminationMode_SET", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod(signatureIlluminationMode_SET, p =>
                {
                    return IlluminationMode_SET(p);
                });

            var signatureConvergenceAngle_GET = new MethodSignature("ConvergenceAngle_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureConvergenceAngle_GET, p =>
                {
                    return ConvergenceAngle_GET(p);
                });
            var signatureConvergenceAngle_SET = new MethodSignature("ConvergenceAngle_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureConvergenceAngle_SET, p =>
                {
                    return ConvergenceAngle_SET(p);
                });

            var signatureProbeMode_GET = new MethodSignature("ProbeMode_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureProbeMode_GET, p =>
                {
                    return ProbeMode_GET(p);
                });
            var signatureProbeMode_SET = new MethodSignature("ProbeMode_SET", new DataTypeDefinition[] { DataType.String });
            methodRegistrar.RegisterMethod(signatureProbeMode_SET, p =>
                {
                    return ProbeMode_SET(p);
                });

            var signatureBeamDiameter_GET = new MethodSignature("BeamDiameter_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureBeamDiameter_GET, p =>
                {
                    return BeamDiameter_GET(p);
                });
            var signatureBeamDiameter_SET = new MethodSignature("BeamDiameter_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureBeamDiameter_SET, p =>
                {
                    return BeamDiameter_SET(p);
                });

            var signatureFocus_GET = new MethodSignature("Focus_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureFocus_GET, p =>
                {
                    return Focus_GET(p);
                });
            var signatureFocus_SET = new MethodSignature("Focus_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureFocus_SET, p =>
                {
                    return Focus_SET(p);
                });

            var signatureDefocus_GET = new MethodSignature("Defocus_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureDefocus_GET, p =>
                {
                    return Defocus_GET(p);
                });
            var signatureDefocus_SET = new MethodSignature("Defocus_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureDefocus_SET, p =>
                {
                    return Defocus_SET(p);
                });

            var signaturePausedScanBeamPosition_GET = new MethodSignature("PausedScanBeamPosition_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signaturePausedScanBeamPosition_GET, p =>
                {
                    return PausedScanBeamPosition_GET(p);
                });
            // Unlike the primitive types above, a structure parameter is described by
            // StructurePrimaryId together with the structure name "Point".
            // PausedScanBeamPosition_GET tags its result with the same definition, so both
            // directions use one type description.
            var signaturePausedScanBeamPosition_SET = new MethodSignature("PausedScanBeamPosition_SET", new DataTypeDefinition[] { new DataTypeDefinition(DataType.StructurePrimaryId, "Point") });
            methodRegistrar.RegisterMethod(signaturePausedScanBeamPosition_SET, p =>
                {
                    return PausedScanBeamPosition_SET(p);
                });

            var signatureIntensity_GET = new MethodSignature("Intensity_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureIntensity_GET, p =>
                {
                    return Intensity_GET(p);
                });
            var signatureIntensity_SET = new MethodSignature("Intensity_SET", new DataTypeDefinition[] { DataType.Double });
            methodRegistrar.RegisterMethod(signatureIntensity_SET, p =>
                {
                    return Intensity_SET(p);
                });

            var signatureSpotSizeIndex_GET = new MethodSignature("SpotSizeIndex_GET", new DataTypeDefinition[] { });
            methodRegistrar.RegisterMethod(signatureSpotSizeIndex_GET, p =>
                {
                    return SpotSizeIndex_GET(p);
                });
            // SpotSizeIndex is the only member here typed Int32, so its setter's adapter unboxes
            // the argument as int rather than double.
            var signatureSpotSizeIndex_SET = new MethodSignature("SpotSizeIndex_SET", new DataTypeDefinition[] { DataType.Int32 });
            methodRegistrar.RegisterMethod(signatureSpotSizeIndex_SET, p =>
                {
                    return SpotSizeIndex_SET(p);
                });

            // The sub-objects are built only after all methods of this object are registered. Each
            // receives the application server rather than this object, so any wiring they need
            // goes through the server itself.
            Alignments = new _Optics.Alignments(applicationServer);
            Deflectors = new _Optics.Deflectors(applicationServer);
            DeflectorsRaw = new _Optics.DeflectorsRaw(applicationServer);
            Stigmators = new _Optics.Stigmators(applicationServer);
            StigmatorsRaw = new _Optics.StigmatorsRaw(applicationServer);
            Monochromator = new _Optics.Monochromator(applicationServer);
            AccelerationVoltage = new _Optics.AccelerationVoltage(applicationServer);
            CameraLength = new _Optics.CameraLength(applicationServer);
            Magnification = new _Optics.Magnification(applicationServer);
            BeamStopper = new _Optics.BeamStopper(applicationServer);
            ApertureMechanisms = new _Optics.ApertureMechanisms(applicationServer);
            Focusing = new _Optics.Focusing(applicationServer);
            EnergyFilter = new _Optics.EnergyFilter(applicationServer);
            Lenses = new _Optics.Lenses(applicationServer);
        }
        #endregion

        #region Properties
        /// <summary>
        /// These properties are assigned only in the constructor, and the private setters keep code
        /// outside this class from replacing a sub-object afterwards.
        /// </summary>
        internal _Optics.Alignments Alignments { get; private set; }
        internal _Optics.Deflectors Deflectors { get; private set; }
        internal _Optics.DeflectorsRaw DeflectorsRaw { get; private set; }
        internal _Optics.Stigmators Stigmators { get; private set; }
        internal _Optics.StigmatorsRaw StigmatorsRaw { get; private set; }
        internal _Optics.Monochromator Monochromator { get; private set; }
        internal _Optics.AccelerationVoltage AccelerationVoltage { get; private set; }
        internal _Optics.CameraLength CameraLength { get; private set; }
        internal _Optics.Magnification Magnification { get; private set; }
        internal _Optics.BeamStopper BeamStopper { get; private set; }
        internal _Optics.ApertureMechanisms ApertureMechanisms { get; private set; }
        internal _Optics.Focusing Focusing { get; private set; }
        internal _Optics.EnergyFilter EnergyFilter { get; private set; }
        internal _Optics.Lenses Lenses { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Casts the first parameter to string and passes it on. A parameter that is not a string
        /// makes the cast throw InvalidCastException before the implementation is reached, while a
        /// null passes through the cast unchanged. The returned CallResult is tagged Void and
        /// carries null.
        /// </summary>
        private CallResult SetProjector_0(CallParameters parameters)
        {
            object result = null;
            implementation.SetProjector((string) parameters[0]);
            var callResult = new CallResult(DataType.Void, result);
            return callResult;
        }

        /// <summary>
        /// Ignores its parameters entirely. The call goes straight to the implementation, and
        /// success is reported as a Void result with a null value.
        /// </summary>
        private CallResult Blank_1(CallParameters parameters)
        {
            object result = null;
            implementation.Blank();
            var callResult = new CallResult(DataType.Void, result);
            return callResult;
        }

        private CallResult Unblank_2(CallParameters parameters)
        {
            object result = null;
            implementation.Unblank();
            var callResult = new CallResult(DataType.Void, result);
            return callResult;
        }

        /// <summary>
        /// Same pattern as Blank_1: no arguments are read, and a Void result is returned once the
        /// implementation call comes back without throwing.
        /// </summary>
        private CallResult ResetDefocus_3(CallParameters parameters)
        {
            object result = null;
            implementation.ResetDefocus();
            var callResult = new CallResult(DataType.Void, result);
            return callResult;
        }

        /// <summary>
        /// Reads the property once and tags the value as String, matching the OpticalMode_SET
        /// parameter type, so a caller can write back what it read.
        /// </summary>
        private CallResult OpticalMode_GET(CallParameters parameters) {
            var outValue = implementation.OpticalMode;
            var result = new CallResult(DataType.String, outValue);
            return result;
        }

        /// <summary>
        /// The cast value is assigned straight to the implementation property; any range or
        /// validity checks are left to that setter.
        /// </summary>
        private CallResult OpticalMode_SET(CallParameters parameters) {
            implementation.OpticalMode = (string) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult IsEftemOn_GET(CallParameters parameters) {
            var outValue = implementation.IsEftemOn;
            var result = new CallResult(DataType.Bool, outValue);
            return result;
        }

        private CallResult IsEftemOn_SET(CallParameters parameters) {
            // The (bool) cast is an unboxing conversion. A null parameter throws
            // NullReferenceException, and a boxed value of any other type, such as an int 1,
            // throws InvalidCastException rather than being converted.
            implementation.IsEftemOn = (bool) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ProjectorMode_GET(CallParameters parameters) {
            var outValue = implementation.ProjectorMode;
            var result = new CallResult(DataType.String, outValue);
            return result;
        }

        private CallResult ProjectorMode_SET(CallParameters parameters) {
            implementation.ProjectorMode = (string) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ObjectiveLensMode_GET(CallParameters parameters) {
            var outValue = implementation.ObjectiveLensMode;
            var result = new CallResult(DataType.String, outValue);
            return result;
        }

        private CallResult ObjectiveLensMode_SET(CallParameters parameters) {
            implementation.ObjectiveLensMode = (string) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        /// <summary>
        /// Returns the flag tagged as Bool, the same type IsXlModeOn_SET declares for its single
        /// parameter.
        /// </summary>
        private CallResult IsXlModeOn_GET(CallParameters parameters) {
            var outValue = implementation.IsXlModeOn;
            var result = new CallResult(DataType.Bool, outValue);
            return result;
        }

        private CallResult IsXlModeOn_SET(CallParameters parameters) {
            implementation.IsXlModeOn = (bool) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ScanFieldOfView_GET(CallParameters parameters) {
            var outValue = implementation.ScanFieldOfView;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        private CallResult ScanFieldOfView_SET(CallParameters parameters) {
            // Unboxing needs the exact boxed type. A parameter holding a boxed int 5 throws
            // InvalidCastException here, even though int converts implicitly to double in ordinary
            // C# code. Callers must therefore send a true Double.
            implementation.ScanFieldOfView = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ScanRotation_GET(CallParameters parameters) {
            var outValue = implementation.ScanRotation;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        /// <summary>
        /// Same unboxing rule as ScanFieldOfView_SET: only a boxed double is accepted, and the
        /// value is handed to the implementation unchanged.
        /// </summary>
        private CallResult ScanRotation_SET(CallParameters parameters) {
            implementation.ScanRotation = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult IsAcceleratorOn_GET(CallParameters parameters) {
            var outValue = implementation.IsAcceleratorOn;
            var result = new CallResult(DataType.Bool, outValue);
            return result;
        }

        /// <summary>
        /// Reports the blanking state held by the implementation; Blank_1 and Unblank_2 are the
        /// registered ways to change it.
        /// </summary>
        private CallResult IsBeamBlanked_GET(CallParameters parameters) {
            var outValue = implementation.IsBeamBlanked;
            var result = new CallResult(DataType.Bool, outValue);
            return result;
        }

        private CallResult IlluminationMode_GET(CallParameters parameters) {
            var outValue = implementation.IlluminationMode;
            var result = new CallResult(DataType.String, outValue);
            return result;
        }

        private CallResult IlluminationMode_SET(CallParameters parameters) {
            implementation.IlluminationMode = (string) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ConvergenceAngle_GET(CallParameters parameters) {
            var outValue = implementation.ConvergenceAngle;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        /// <summary>
        /// Passes the double straight through, with no bounds check in this layer; validation, if
        /// any, is left to the implementation property.
        /// </summary>
        private CallResult ConvergenceAngle_SET(CallParameters parameters) {
            implementation.ConvergenceAngle = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult ProbeMode_GET(CallParameters parameters) {
            var outValue = implementation.ProbeMode;
            var result = new CallResult(DataType.String, outValue);
            return result;
        }

        private CallResult ProbeMode_SET(CallParameters parameters) {
            implementation.ProbeMode = (string) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult BeamDiameter_GET(CallParameters parameters) {
            var outValue = implementation.BeamDiameter;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        private CallResult BeamDiameter_SET(CallParameters parameters) {
            implementation.BeamDiameter = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult Focus_GET(CallParameters parameters) {
            var outValue = implementation.Focus;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        /// <summary>
        /// Focus and Defocus have separate getter and setter pairs. ResetDefocus_3 is a separate
        /// entry point that takes no value.
        /// </summary>
        private CallResult Focus_SET(CallParameters parameters) {
            implementation.Focus = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult Defocus_GET(CallParameters parameters) {
            var outValue = implementation.Defocus;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        private CallResult Defocus_SET(CallParameters parameters) {
            implementation.Defocus = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult PausedScanBeamPosition_GET(CallParameters parameters) {
            var outValue = implementation.PausedScanBeamPosition;
            // The result type is rebuilt as the same StructurePrimaryId definition named "Point"
            // that the setter's signature declares, so a read value has the type the setter
            // expects.
            var result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), outValue);
            return result;
        }

        private CallResult PausedScanBeamPosition_SET(CallParameters parameters) {
            // The parameter is cast to the fully qualified
            // Libraries.TemMicroscope.Structures.Point type. An object of any other type fails the
            // cast with InvalidCastException before the implementation is touched.
            implementation.PausedScanBeamPosition = (Libraries.TemMicroscope.Structures.Point) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult Intensity_GET(CallParameters parameters) {
            var outValue = implementation.Intensity;
            var result = new CallResult(DataType.Double, outValue);
            return result;
        }

        private CallResult Intensity_SET(CallParameters parameters) {
            implementation.Intensity = (double) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }

        private CallResult SpotSizeIndex_GET(CallParameters parameters) {
            // Returned tagged as Int32, the same type that SpotSizeIndex_SET declares and unboxes.
            var outValue = implementation.SpotSizeIndex;
            var result = new CallResult(DataType.Int32, outValue);
            return result;
        }

        private CallResult SpotSizeIndex_SET(CallParameters parameters) {
            // Unboxes to int, so a boxed long or double fails with InvalidCastException even when
            // its value would fit an int.
            implementation.SpotSizeIndex = (int) parameters[0];
            var result = new CallResult(DataType.Void, null);
            return result;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Assigned once in the constructor and never replaced; every adapter above reads this same
        /// instance, so state set through one method is seen by the others.
        /// </summary>
        readonly OpticsImplementation implementation;
        #endregion
    }
}
