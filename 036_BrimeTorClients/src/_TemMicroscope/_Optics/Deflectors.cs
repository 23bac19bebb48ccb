/*
 * Client-side proxy for six deflector settings (gun, beam and image, each with tilt and shift),
 * all of them Points. Every getter sends an empty request named after the property plus _GET and
 * casts the result to Point. Every setter sends the property name plus _SET, with the Point tagged
 * as the Point structure, and ignores the response. The constructor has to run first: it stores
 * the client and registers the instance under Id, which matches the object id written into each
 * request. No value is cached, so setting a value and then reading it back makes two separate
 * round trips.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Each request hard-codes the same object id string that Id holds, so calls go to the id this
    /// instance registered under only while the two strings match.
    /// </summary>
    internal class Deflectors : ApplicationClientObjectBase, IStreamEngine, IDeflectors
    {
        // ====================================================================================================
        internal Deflectors(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.Deflectors";
            this.applicationClient = applicationClient;
            // RegisterObject reads Id, so the assignment above must come first.
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }

        // ====================================================================================================
        public Point GunTilt
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "GunTilt_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                // This is a direct cast, so a result of any other type throws InvalidCastException
                // instead of returning a default value.
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "GunTilt_SET";
                CallParameters parameters = new CallParameters();
                // The type definition names the Point structure as the argument's type, and all
                // six setters in this class use that same name.
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                // The response is dropped, so a failure reaches the caller only as an exception
                // from PerformCall.
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// GunShift follows the GunTilt pattern exactly; only the method names GunShift_GET and
        /// GunShift_SET differ.
        /// </summary>
        public Point GunShift
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "GunShift_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "GunShift_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// BeamShift sends BeamShift_GET and BeamShift_SET. The method name is always the property
        /// name with the suffix, so a new property built by copying must have both strings updated.
        /// </summary>
        public Point BeamShift
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "BeamShift_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "BeamShift_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// BeamTilt uses the same request shape. Getter and setter are independent calls, so
        /// nothing stops the value from changing between them.
        /// </summary>
        public Point BeamTilt
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "BeamTilt_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "BeamTilt_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// ImageTilt reads and writes through ImageTilt_GET and ImageTilt_SET with the same Point
        /// tagging as the members above.
        /// </summary>
        public Point ImageTilt
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "ImageTilt_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "ImageTilt_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// ImageShift is the last of the six and matches ImageTilt apart from the method names.
        /// </summary>
        public Point ImageShift
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "ImageShift_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.Deflectors";
                request.MethodName = "ImageShift_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }
    }
}
