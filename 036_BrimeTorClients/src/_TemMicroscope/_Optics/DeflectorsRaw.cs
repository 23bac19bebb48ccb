/*
 * Client-side proxy for eight Point settings arranged as Lower and Upper pairs for Beam, Gun,
 * Image and X. It is registered under its own object id, separate from the Deflectors proxy. Each
 * getter sends an empty request named after the property with _GET and casts the result to Point.
 * Each setter sends the property name with _SET and one argument tagged as the Point structure,
 * and discards the response. The constructor sets Id, stores the TemMicroscopeClient and registers
 * the instance; every property then calls through that stored client without keeping any local
 * state.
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
    /// Each request writes out the object id string that Id also holds, so the two must stay the
    /// same for requests to address the id this instance registered under.
    /// </summary>
    internal class DeflectorsRaw : ApplicationClientObjectBase, IStreamEngine, IDeflectorsRaw
    {
        // ====================================================================================================
        internal DeflectorsRaw(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.DeflectorsRaw";
            this.applicationClient = applicationClient;
            // Registration uses Id, which is why Id is assigned before this call and not after it.
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }

        // ====================================================================================================
        public Point BeamLower
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "BeamLower_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                // This is a direct cast: a result of a type other than Point throws instead of
                // being converted.
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "BeamLower_SET";
                CallParameters parameters = new CallParameters();
                // The argument is described as the Point structure, so the serializer receives the
                // structure name together with the value.
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                // No response is read, so the setter cannot report the value that actually took
                // effect. Reading BeamLower afterwards is a separate call.
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// BeamUpper is the Upper member of the Beam pair and differs from BeamLower only in its
        /// method names. Writing one member of a pair sends no request for the other.
        /// </summary>
        public Point BeamUpper
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "BeamUpper_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                // The value is returned as received. The client does no clamping or unit
                // conversion.
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "BeamUpper_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// GunLower and GunUpper repeat the same pattern. The Lower and Upper values are read and
        /// written in separate calls, so a change to both takes two round trips.
        /// </summary>
        public Point GunLower
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "GunLower_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "GunLower_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// GunUpper sends GunUpper_GET and GunUpper_SET. Copying a block to add a property means
        /// changing both the _GET and the _SET literal.
        /// </summary>
        public Point GunUpper
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "GunUpper_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "GunUpper_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// ImageLower follows the same naming rule of property name plus suffix.
        /// </summary>
        public Point ImageLower
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "ImageLower_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "ImageLower_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// ImageUpper completes the Image pair. As with the other pairs, reading both values needs
        /// two requests and gives no single snapshot of the pair.
        /// </summary>
        public Point ImageUpper
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "ImageUpper_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "ImageUpper_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// XLower and XUpper use the same Point tagging and request shape as every other member of
        /// this class.
        /// </summary>
        public Point XLower
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "XLower_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "XLower_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

        /// <summary>
        /// XUpper is the last of the eight properties. Like the others, its setter ignores the
        /// response, and its getter makes a new call each time it is read.
        /// </summary>
        public Point XUpper
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "XUpper_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (Point)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.DeflectorsRaw";
                request.MethodName = "XUpper_SET";
                CallParameters parameters = new CallParameters();
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

    }
}
