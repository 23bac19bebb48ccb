/*
 * Drives one remote EdsDetector through a client. It offers actions (Insert, Retract,
 * ResetSegments), segment lookups, segment selection and read-only properties. Every member builds
 * a CallRequest for the EdsDetector object type with the stored handle as first parameter, sends
 * it with PerformCall and converts the result. Segment lookups wrap each returned handle in a new
 * EdsDetectorSegment proxy bound to the same client, so those proxies can make their own calls.
 * List results arrive as an IListWrapper whose items are unwrapped. When no wrapper comes back,
 * the segment lookups return an empty list and the numeric list properties return null. Nothing is
 * cached, and every access is a fresh remote call.
 */
using System;
using System.Collections.Generic;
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
    public class EdsDetector
    {
        /// <summary>
        /// Client used for every call, and also handed to each segment proxy this class creates.
        /// </summary>
        private TemMicroscopeClient applicationClient;
        /// <summary>
        /// Handle of the remote detector, sent as the first parameter of every request and fixed
        /// after construction.
        /// </summary>
        private EdsDetectorHandle handle;

        /// <summary>
        /// Internal, so only this assembly creates detector proxies. The arguments are stored
        /// without null checks.
        /// </summary>
        internal EdsDetector(TemMicroscopeClient applicationClient, EdsDetectorHandle handle)
        {
            this.applicationClient = applicationClient;
            this.handle = handle;    
    	}

        /// <summary>
        /// Sends Insert with only the handle. The response is discarded, so the caller learns the
        /// resulting state only by reading InsertionState afterwards.
        /// </summary>
        public void Insert()
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "Insert";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              applicationClient.PerformCall(request);
        }

        /// <summary>
        /// Mirrors Insert: same parameters, a different remote method name, and no result used.
        /// </summary>
        public void Retract()
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "Retract";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              applicationClient.PerformCall(request);
        }

        /// <summary>
        /// Takes no segment names. Only the handle is sent, and the response is ignored.
        /// </summary>
        public void ResetSegments()
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "ResetSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              applicationClient.PerformCall(request);
        }

        /// <summary>
        /// Looks up one segment by name and wraps the returned handle in a new proxy. If the result
        /// value is not an EdsDetectorSegmentHandle, the cast throws.
        /// </summary>
        public BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment GetSegment(string segmentName)
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "GetSegment";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              parameters.AddParameter(DataType.String, segmentName);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);

              return new BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment(applicationClient, (EdsDetectorSegmentHandle)response.Result.Value);
        }

        /// <summary>
        /// Sends the names as one String parameter. It shares the remote method name with the list
        /// overload, and only the second parameter's type definition differs between them.
        /// </summary>
        public List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> GetSegments(string segmentNames)
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "GetSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              parameters.AddParameter(DataType.String, segmentNames);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);

              List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> listResponse = new List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment>();
              // The ?. turns a null result value into null instead of throwing, and the check
              // below then yields an empty list. A value that is not an IListWrapper, or whose
              // items are not a List<EdsDetectorSegmentHandle>, throws InvalidCastException.
              List<EdsDetectorSegmentHandle> listValues = (List<EdsDetectorSegmentHandle>)((IListWrapper)(response.Result.Value))?.GetItems();
              if (listValues != null)
              {
                    // Each handle becomes a separate proxy sharing this detector's client, kept in
                    // the order the response listed them. A handle that appears twice gives two
                    // proxies.
                    foreach (EdsDetectorSegmentHandle value in listValues)
                    {
                        listResponse.Add(new BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment(applicationClient, value));
                    }
              }
              return listResponse;
        }

        public List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> GetSegments(List<string> segmentNames)
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "GetSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              // The names are wrapped in a ListStringWrapper and declared as a list of String,
              // unlike the single-string overload's plain String parameter.
              ListStringWrapper segmentNamesParam = new ListStringWrapper(segmentNames);
              parameters.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), segmentNamesParam);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);

              List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> listResponse = new List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment>();
              // Same result handling as the string overload: a null value gives an empty list, and
              // a wrong type throws.
              List<EdsDetectorSegmentHandle> listValues = (List<EdsDetectorSegmentHandle>)((IListWrapper)(response.Result.Value))?.GetItems();
              if (listValues != null)
              {
                    foreach (EdsDetectorSegmentHandle value in listValues)
                    {
                        listResponse.Add(new BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment(applicationClient, value));
                    }
              }
              return listResponse;
        }

        /// <summary>
        /// Sends only the handle, with no names. The result is converted exactly as in the other
        /// two overloads.
        /// </summary>
        public List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> GetSegments()
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "GetSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);

              List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> listResponse = new List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment>();
              List<EdsDetectorSegmentHandle> listValues = (List<EdsDetectorSegmentHandle>)((IListWrapper)(response.Result.Value))?.GetItems();
              if (listValues != null)
              {
                    foreach (EdsDetectorSegmentHandle value in listValues)
                    {
                        listResponse.Add(new BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment(applicationClient, value));
                    }
              }
              return listResponse;
        }

        /// <summary>
        /// Uses the same list-of-handles conversion, so an absent result also gives an empty list
        /// here rather than null.
        /// </summary>
        public List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> GetEnabledSegments()
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "GetEnabledSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);

              List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment> listResponse = new List<BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment>();
              List<EdsDetectorSegmentHandle> listValues = (List<EdsDetectorSegmentHandle>)((IListWrapper)(response.Result.Value))?.GetItems();
              if (listValues != null)
              {
                    foreach (EdsDetectorSegmentHandle value in listValues)
                    {
                        listResponse.Add(new BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.EdsDetectorSegment(applicationClient, value));
                    }
              }
              return listResponse;
        }

        /// <summary>
        /// Sends the selection as one String. The response is ignored, so read GetEnabledSegments
        /// to see what was applied.
        /// </summary>
        public void SetEnabledSegments(string segmentName)
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "SetEnabledSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              parameters.AddParameter(DataType.String, segmentName);
              request.Parameters = parameters;

              applicationClient.PerformCall(request);
        }

        public void SetEnabledSegments(List<string> segmentName)
        {
              CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName = "SetEnabledSegments";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              // Same remote method as the string overload, but the names travel as a list of
              // String through ListStringWrapper.
              ListStringWrapper segmentNameParam = new ListStringWrapper(segmentName);
              parameters.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), segmentNameParam);
              request.Parameters = parameters;

              applicationClient.PerformCall(request);
        }

        public string Name
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="Name_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              // A null result value comes back as null, and a non-string value throws.
              return (string)response.Result.Value;
              }
        }

        public string DisplayName
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="DisplayName_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              return (string)response.Result.Value;
              }
        }

        /// <summary>
        /// Returned as the raw string from the remote side. No conversion or validation happens
        /// here.
        /// </summary>
        public string InsertionState
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="InsertionState_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              return (string)response.Result.Value;
              }
        }

        public bool IsInsertable
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="IsInsertable_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              // Unboxing throws when the result value is null or not a bool.
              return (bool)response.Result.Value;
              }
        }

        /// <summary>
        /// Unlike the segment lookups, a null result value makes this return null rather than an
        /// empty list, so callers must check before iterating.
        /// </summary>
        public List<int> BinCounts
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="BinCounts_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              

              // Throws InvalidCastException if the value is not an IListWrapper or its items are
              // not a List<int>.
              return (List<int>)((IListWrapper)(response.Result.Value))?.GetItems();}
        }

        /// <summary>
        /// Same null rule as BinCounts: no wrapper gives null, and items that are not a
        /// List&lt;double&gt; throw.
        /// </summary>
        public List<double> Dispersions
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="Dispersions_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              

              return (List<double>)((IListWrapper)(response.Result.Value))?.GetItems();}
        }

        /// <summary>
        /// Converted like Dispersions. A missing list gives null, not an empty list.
        /// </summary>
        public List<double> ShapingTimes
        {
            get
            { CallRequest request = new CallRequest();

              request.ObjectId = "TemMicroscope.DynamicObjects.EdsDetector";
              request.MethodName ="ShapingTimes_GET";
              CallParameters parameters = new CallParameters();
              parameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), handle);
              request.Parameters = parameters;

              CallResponse response = applicationClient.PerformCall(request);
              

              return (List<double>)((IListWrapper)(response.Result.Value))?.GetItems();}
        }
    }
}
