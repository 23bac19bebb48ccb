/*
 * Gives client code access to the microscope's optics: operating modes, beam and scan settings,
 * focus, and a set of child subsystem objects. Each property accessor and method builds a
 * CallRequest for the object id, with a method name that carries a _GET or _SET suffix for
 * property accessors, sends it through the shared application client with PerformCall, and casts
 * the returned value where one is expected. Getters send no parameters and setters send one typed
 * parameter. No value is stored locally, so every read or write is a separate round trip. The
 * constructor registers the object and builds all eleven child objects on the same client.
 */
using BrimeTor.Clients._TemMicroscope._Optics;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope
{
    /// <summary>
    /// Serves as the optics root; its child properties and remote-backed settings are reached
    /// through IOptics.
    /// </summary>
    internal class Optics : ApplicationClientObjectBase, IStreamEngine, IOptics
    {
        /// <summary>
        /// Wires the object to the client it was given and registers it under its id. It then
        /// builds each optics child, all of them sharing that one client, so every call from this
        /// tree goes through the same PerformCall channel.
        /// </summary>
        internal Optics(TemMicroscopeClient applicationClient)
        {
            // Set before registration, because RegisterObject is passed Id. Every request below
            // repeats this literal, so the two must stay in step.
            Id = "TemMicroscope.Optics";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
            // The children are built once here and never replaced, because their setters are
            // private and nothing else in the class assigns them. A child such as Deflectors keeps
            // the client reference but holds no reference back to this object.
            Deflectors = new Deflectors(applicationClient);
            DeflectorsRaw = new DeflectorsRaw(applicationClient);
            Stigmators = new Stigmators(applicationClient);
            StigmatorsRaw = new StigmatorsRaw(applicationClient);
            Monochromator = new Monochromator(applicationClient);
            AccelerationVoltage = new AccelerationVoltage(applicationClient);
            CameraLength = new CameraLength(applicationClient);
            Magnification = new Magnification(applicationClient);
            ApertureMechanisms = new ApertureMechanisms(applicationClient);
            EnergyFilter = new EnergyFilter(applicationClient);
            Lenses = new Lenses(applicationClient);
        }

        /// <summary>
        /// Holds a reference fixed at construction; reading it makes no remote call, unlike the
        /// value properties further down.
        /// </summary>
        public IDeflectors Deflectors { get; private set; }

        public IDeflectorsRaw DeflectorsRaw { get; private set; }

        public IStigmators Stigmators { get; private set; }

        public IStigmatorsRaw StigmatorsRaw { get; private set; }

        public IMonochromator Monochromator { get; private set; }

        public IAccelerationVoltage AccelerationVoltage { get; private set; }

        public ICameraLength CameraLength { get; private set; }

        public IMagnification Magnification { get; private set; }

        public IApertureMechanisms ApertureMechanisms { get; private set; }

        public IEnergyFilter EnergyFilter { get; private set; }

        public ILenses Lenses { get; private set; }

        /// <summary>
        /// Sends the label as a single string parameter. The response is not read, so any result
        /// value from the call is dropped.
        /// </summary>
        public void SetProjector(string label)
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Optics";
                request.MethodName = "SetProjector";
                CallParameters parameters = new CallParameters();
                {
                    parameters.AddParameter(DataType.String, label);
                }
                request.Parameters = parameters;
            }
            // PerformCall's return value is ignored. Only an exception thrown by PerformCall
            // itself would signal a problem to the caller.
            applicationClient.PerformCall(request);
        }

        /// <summary>
        /// A call with no parameters that returns nothing. The remote method name is the plain
        /// method name, with no _GET or _SET suffix.
        /// </summary>
        public void Blank()
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Optics";
                request.MethodName = "Blank";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
            }
            applicationClient.PerformCall(request);
        }

        /// <summary>
        /// Mirrors Blank, with only the method name changed.
        /// </summary>
        public void Unblank()
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Optics";
                request.MethodName = "Unblank";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
            }
            applicationClient.PerformCall(request);
        }

        /// <summary>
        /// A fire-and-forget call with no parameters. It is separate from the Defocus setter, which
        /// sends an explicit value instead.
        /// </summary>
        public void ResetDefocus()
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Optics";
                request.MethodName = "ResetDefocus";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
            }
            applicationClient.PerformCall(request);
        }

        /// <summary>
        /// The accessors map to OpticalMode_GET and OpticalMode_SET. The mode travels as a plain
        /// string, so this class does no checking of allowed values.
        /// </summary>
        public string OpticalMode
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "OpticalMode_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                // A string cast passes null through unchanged, so a null result value reaches the
                // caller as null; a non-string value throws InvalidCastException.
                return (string)response.Result.Value;
            }
            // Sends value as a DataType.String parameter. A null value is handed to AddParameter
            // as it is.
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "OpticalMode_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.String, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A bool flag backed by IsEftemOn_GET and IsEftemOn_SET.
        /// </summary>
        public bool IsEftemOn
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IsEftemOn_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                // Unboxing to bool needs the boxed value to be exactly a bool. A null result
                // throws NullReferenceException, and a boxed int such as 1 throws
                // InvalidCastException rather than being read as true.
                return (bool)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IsEftemOn_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        // The parameter is tagged DataType.Bool so that the request carries the
                        // value's type along with the value.
                        parameters.AddParameter(DataType.Bool, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A string mode with the same get and set shape as OpticalMode; only the method names
        /// differ.
        /// </summary>
        public string ProjectorMode
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ProjectorMode_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (string)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ProjectorMode_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.String, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A string mode with the same get and set shape; the wire names are ObjectiveLensMode_GET
        /// and ObjectiveLensMode_SET.
        /// </summary>
        public string ObjectiveLensMode
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ObjectiveLensMode_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (string)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ObjectiveLensMode_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.String, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double setting. The getter unboxes the result value as a double and the setter sends a
        /// DataType.Double parameter.
        /// </summary>
        public double ScanFieldOfView
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ScanFieldOfView_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                // Unboxing needs an exact double. A boxed float or int, for example 2 as an Int32,
                // throws InvalidCastException instead of widening.
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ScanFieldOfView_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double with the same shape as ScanFieldOfView, sent as ScanRotation_GET and
        /// ScanRotation_SET.
        /// </summary>
        public double ScanRotation
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ScanRotation_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ScanRotation_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// Read-only: only IsAcceleratorOn_GET is sent, and the property has no setter.
        /// </summary>
        public bool IsAcceleratorOn
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IsAcceleratorOn_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (bool)response.Result.Value;
            }
        }

        /// <summary>
        /// Read-only, with no setter. Blank and Unblank are separate calls, and reading this
        /// property always sends a new IsBeamBlanked_GET request rather than using any local
        /// record.
        /// </summary>
        public bool IsBeamBlanked
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IsBeamBlanked_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (bool)response.Result.Value;
            }
        }

        /// <summary>
        /// A string mode with the same get and set shape as the other mode properties.
        /// </summary>
        public string IlluminationMode
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IlluminationMode_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (string)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "IlluminationMode_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.String, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double setting sent as ConvergenceAngle_GET and ConvergenceAngle_SET; it carries the
        /// same exact-double unboxing rule as ScanFieldOfView.
        /// </summary>
        public double ConvergenceAngle
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ConvergenceAngle_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ConvergenceAngle_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A string mode with the same get and set shape as the other mode properties; the wire
        /// names are ProbeMode_GET and ProbeMode_SET.
        /// </summary>
        public string ProbeMode
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ProbeMode_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (string)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "ProbeMode_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.String, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double setting with the same shape as the other double properties.
        /// </summary>
        public double BeamDiameter
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "BeamDiameter_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "BeamDiameter_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// Focus and Defocus use separate remote method names, so each property reads and writes
        /// its own value. This class does not relate one to the other.
        /// </summary>
        public double Focus
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Focus_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Focus_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double setting sent as Defocus_GET and Defocus_SET. ResetDefocus is a separate call
        /// with no parameters.
        /// </summary>
        public double Defocus
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Defocus_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Defocus_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A structured value rather than a primitive: the getter casts the result value to Point,
        /// and the setter describes the parameter's type by name.
        /// </summary>
        public Point PausedScanBeamPosition
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "PausedScanBeamPosition_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "PausedScanBeamPosition_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        // Point has no primitive DataType, so the parameter is described with a
                        // DataTypeDefinition: the StructurePrimaryId kind plus the structure name
                        // "Point".
                        parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// A double setting with the same request and response shape as the other double
        /// properties.
        /// </summary>
        public double Intensity
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Intensity_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (double)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "Intensity_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        parameters.AddParameter(DataType.Double, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// The only int setting in this class. The getter unboxes an Int32 and the setter sends
        /// DataType.Int32.
        /// </summary>
        public int SpotSizeIndex
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "SpotSizeIndex_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                // Unboxing to int needs an exact Int32. A boxed Int64 such as 3L, or a boxed
                // double, throws InvalidCastException, and a null result throws
                // NullReferenceException.
                return (int)response.Result.Value;
            }
            set
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Optics";
                    request.MethodName = "SpotSizeIndex_SET";
                    CallParameters parameters = new CallParameters();
                    {
                        // Tagged Int32 to match the int that the getter expects back.
                        parameters.AddParameter(DataType.Int32, value);
                    }
                    request.Parameters = parameters;
                }
                applicationClient.PerformCall(request);
            }
        }

    }
}
