/*
 * Exposes one remote detector segment as ordinary C# properties, where each get or set becomes a
 * single remote call through the client. Each accessor builds a CallRequest that names the remote
 * DetectorSegment object type and a method formed from the property name plus _GET or _SET. It
 * passes the stored handle as the first parameter, and setters add the new value second. Getters
 * cast or unbox the response's result value, while setters discard the response. Nothing is
 * cached, so every read asks the remote side again and costs one round trip.
 */
using System;
using System.Net.Sockets;
using BrimeTor.Orc;
using BrimeTor.Orc.Interfaces;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
    public class DetectorSegment
    {
        /// <summary>
        /// Client that sends every request this proxy makes. It is passed in by whichever code
        /// created the proxy.
        /// </summary>
        private TemMicroscopeClient applicationClient;
        /// <summary>
        /// Handle of the remote segment. It is set only in the constructor, so a proxy always
        /// addresses the same segment.
        /// </summary>
        private DetectorSegmentHandle handle;

        /// <summary>
        /// Internal, so only code in this assembly can create proxies. Neither argument is checked
        /// for null here.
        /// </summary>
        internal DetectorSegment(TemMicroscopeClient applicationClient, DetectorSegmentHandle handle)
        {
            this.applicationClient = applicationClient;
            this.handle = handle;    
    	}

        public string Name
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
              request.MethodName ="Name_GET";
              CallParameters parameters = new CallParameters();
              // The handle goes first, with a type definition carrying the DetectorSegment name.
              // Every accessor in this class sends it in the same form and position.
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              // Casting object to string gives null when the result value is null, but throws if
              // the value is some other type.
              return (string)response.Result.Value;
              }
        }

        public string DetectorName
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
              request.MethodName ="DetectorName_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              return (string)response.Result.Value;
              }
        }

        /// <summary>
        /// Unlike the read-only name properties, this one can also be written, and each write is
        /// its own remote call.
        /// </summary>
        public bool IsEnabled
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
              request.MethodName ="IsEnabled_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              // Unboxing to bool throws if the result value is null or not a boxed bool, so this
              // getter never returns a default on an empty result.
              return (bool)response.Result.Value;
              }
              set 
              {CallRequest request = new CallRequest();
               CallParameters parameters = new CallParameters();
               request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
               request.MethodName = "IsEnabled_SET";
               parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
               // The new value follows the handle as the second parameter, typed Bool. The
               // response is ignored, so the setter gives back no confirmation of the stored
               // value.
               parameters.AddParameter(DataType.Bool, value);
               request.Parameters = parameters;
               applicationClient.PerformCall(request);}
        }

        public double Gain
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
              request.MethodName ="Gain_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              // Same unboxing rule as IsEnabled: a null or non-double result value throws.
              return (double)response.Result.Value;
              }
              set 
              {CallRequest request = new CallRequest();
               CallParameters parameters = new CallParameters();
               request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
               request.MethodName = "Gain_SET";
               parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
               // Sent as Double, the same type the Gain getter unboxes, so a value written and
               // read back travels in one type.
               parameters.AddParameter(DataType.Double, value);
               request.Parameters = parameters;
               applicationClient.PerformCall(request);}
        }

        public double Offset
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
              request.MethodName ="Offset_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              return (double)response.Result.Value;
              }
              set 
              {CallRequest request = new CallRequest();
               CallParameters parameters = new CallParameters();
               request.ObjectId = "TemMicroscope.DynamicObjects.DetectorSegment";
               request.MethodName = "Offset_SET";
               parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), handle);
               // Offset is written the same way as Gain: handle first, then the value as Double.
               parameters.AddParameter(DataType.Double, value);
               request.Parameters = parameters;
               applicationClient.PerformCall(request);}
        }
    }
}
