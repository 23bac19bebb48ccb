/*
 * Acts as a client-side proxy for one remote scanning detector. Each method and property builds a
 * CallRequest with the same fixed object id and a remote method name, puts the stored handle first
 * in its CallParameters, adds any arguments, and sends the request through the shared
 * TemMicroscopeClient with PerformCall. Beyond the client and the handle, no detector state is
 * kept locally, so every property read or write is its own round trip and reflects only what the
 * remote side reports at that moment. Calls that return segment handles turn them into
 * DetectorSegment proxies that use the same client. Getters cast the untyped Result.Value straight
 * to the declared type, so each reply must carry exactly that type.
 */
using System;
using System.Collections.Generic;

using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
   /// <summary>
   /// Each instance is a thin wrapper around a client and a handle. Two instances built over the
   /// same handle address the same remote detector, and nothing in this class compares, caches or
   /// releases them.
   /// </summary>
   public class ScanningDetector
   {
        /*******************************************************************
         * 
         * Constructors
         * 
         */

        #region Constructor
        internal ScanningDetector(TemMicroscopeClient applicationClient, ScanningDetectorHandle handle)
        {
            // The same client is passed on to every DetectorSegment this proxy creates, so all
            // segment calls go through it as well.
            this.applicationClient = applicationClient;
            // Neither argument is checked here. A null client fails only when a member first calls
            // PerformCall, not at construction.
            this.handle = handle;
        }
        #endregion /* Constructor */


        /* Constructors
         * 
         *******************************************************************/

        /*******************************************************************
         * 
         * Methods
         * 
         */
        #region Methods

        #region Insert
        
        public void Insert()
        {
            // The CallResponse is discarded, so the caller learns nothing from the reply. Any
            // error reporting depends entirely on how PerformCall handles a failed call.
            CallRequest methodCallRequest = new CallRequest();
            // Every request in this class uses this object id. Only MethodName and the parameters
            // after the handle differ between the requests built here.
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "Insert";
            CallParameters cp = new CallParameters();
            // The handle is typed as a dynamic object handle of kind ScanningDetector and always
            // goes first. This is the same leading parameter used by every request in the class.
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion Insert 
        #region Retract
        
        /// <summary>
        /// Builds the same request as Insert under a different method name. Nothing here reads
        /// IsInsertable or InsertionState first, so a caller who needs a guard must read those
        /// properties before calling.
        /// </summary>
        public void Retract()
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "Retract";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion Retract 
        #region ResetSegments
        
        /// <summary>
        /// Sends only the handle, with no segment name. The request therefore addresses the
        /// detector as a whole rather than one named segment.
        /// </summary>
        public void ResetSegments() 
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "ResetSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion ResetSegments 
        #region GetSegment
        
        /// <summary>
        /// Returns exactly one proxy. Result.Value is cast directly to DetectorSegmentHandle, so a
        /// reply carrying any other type throws InvalidCastException before a proxy is created.
        /// </summary>
        public DetectorSegment GetSegment(String segmentName)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "GetSegment";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            // The name is sent as a plain string after the handle. This side does not validate
            // empty, null or unknown names.
            cp.AddParameter(DataType.String, segmentName);
            methodCallRequest.Parameters = cp;

            CallResponse methodCallResponse = applicationClient.PerformCall(methodCallRequest);

            // The new segment gets this proxy's client, so calls made on the segment follow the
            // same path as calls made here.
            return new DetectorSegment (applicationClient, (DetectorSegmentHandle)methodCallResponse.Result.Value);
        }
        #endregion GetSegment
        #region GetSegments
        /// <summary>
        /// This overload sends all names as one DataType.String value, not as a list. This client
        /// does not split or parse the string.
        /// </summary>
        public List<DetectorSegment> GetSegments(String segmentNames)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "GetSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            cp.AddParameter(DataType.String, segmentNames);
            methodCallRequest.Parameters = cp;

            CallResponse methodCallResponse = applicationClient.PerformCall(methodCallRequest);
            List<DetectorSegment> handlesList = new List<DetectorSegment>();
            // Result.Value must be an IListWrapper whose GetItems yields a
            // List<DetectorSegmentHandle>. Because of the null-conditional, a null Value gives a
            // null list instead of an exception. A Value of any other type still fails the cast.
            List<DetectorSegmentHandle> dynamicObjectHandles = (List<DetectorSegmentHandle>)((IListWrapper)methodCallResponse.Result.Value)?.GetItems();
            // A null handle list becomes an empty result, so this method never returns null. For
            // example, a reply whose Value is null gives a list with Count 0. A reply with three
            // handles gives three DetectorSegment proxies in the same order.
            if (dynamicObjectHandles != null)
                foreach (DetectorSegmentHandle dynamicObjectHandle in dynamicObjectHandles)
               {
                    handlesList.Add(new DetectorSegment(applicationClient, dynamicObjectHandle));
               }
            return handlesList;

         }
        /// <summary>
        /// In this overload the names go out as a ListStringWrapper, declared as a list of strings.
        /// The remote call therefore receives them as separate entries rather than as one string.
        /// </summary>
        public List<DetectorSegment> GetSegments(List<String> segmentNames)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "GetSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            // Wrapping the list is what lets it be sent with the list DataTypeDefinition below. No
            // member of this class passes a bare List<String> to AddParameter.
            ListStringWrapper p_segmentName = new ListStringWrapper(segmentNames);
            // The definition pairs ListPrimaryId with DataType.String as the element type. Every
            // list parameter in this class uses this same pairing.
            cp.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), p_segmentName);
            methodCallRequest.Parameters = cp;

            CallResponse methodCallResponse = applicationClient.PerformCall(methodCallRequest);
            List<DetectorSegment> handlesList = new List<DetectorSegment>();
            List<DetectorSegmentHandle> dynamicObjectHandles = (List<DetectorSegmentHandle>)((IListWrapper)methodCallResponse.Result.Value)?.GetItems();
            if (dynamicObjectHandles != null)
                foreach (DetectorSegmentHandle dynamicObjectHandle in dynamicObjectHandles)
               {
                    handlesList.Add(new DetectorSegment(applicationClient, dynamicObjectHandle));
               }
            return handlesList;

         }
        /// <summary>
        /// This no-argument overload sends only the handle, under the same GetSegments method name.
        /// The three overloads differ only in what follows the handle.
        /// </summary>
        public List<DetectorSegment> GetSegments()
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "GetSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            methodCallRequest.Parameters = cp;

            // The reply is unwrapped exactly as in the other two overloads. A null Value again
            // yields an empty list rather than null.
            CallResponse methodCallResponse = applicationClient.PerformCall(methodCallRequest);
            List<DetectorSegment> handlesList = new List<DetectorSegment>();
            List<DetectorSegmentHandle> dynamicObjectHandles = (List<DetectorSegmentHandle>)((IListWrapper)methodCallResponse.Result.Value)?.GetItems();
            if (dynamicObjectHandles != null)
                foreach (DetectorSegmentHandle dynamicObjectHandle in dynamicObjectHandles)
               {
                    handlesList.Add(new DetectorSegment(applicationClient, dynamicObjectHandle));
               }
            return handlesList;

         }
        #endregion GetSegments 
        #region GetEnabledSegments
        
        /// <summary>
        /// Uses the same unwrapping steps as GetSegments under its own method name. A null reply
        /// value still yields an empty list, and handles keep their reply order.
        /// </summary>
        public List<DetectorSegment> GetEnabledSegments()
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "GetEnabledSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            methodCallRequest.Parameters = cp;

            CallResponse methodCallResponse = applicationClient.PerformCall(methodCallRequest);
            List<DetectorSegment> handlesList = new List<DetectorSegment>();
            List<DetectorSegmentHandle> dynamicObjectHandles = (List<DetectorSegmentHandle>)((IListWrapper)methodCallResponse.Result.Value)?.GetItems();
            if (dynamicObjectHandles != null)
                foreach (DetectorSegmentHandle dynamicObjectHandle in dynamicObjectHandles)
               {
                    handlesList.Add(new DetectorSegment(applicationClient, dynamicObjectHandle));
               }
            return handlesList;

         }
        #endregion GetEnabledSegments 
        #region SetEnabledSegments
        /// <summary>
        /// This single-name overload sends one string after the handle, in the same way as the
        /// single-string GetSegments.
        /// </summary>
        public void SetEnabledSegments(String segmentName)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetEnabledSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            cp.AddParameter(DataType.String, segmentName);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        /// <summary>
        /// Despite its singular parameter name, this overload takes a list. It sends the list
        /// wrapped with the list-of-string definition, exactly as GetSegments(List&lt;String&gt;)
        /// does. An empty list is still sent.
        /// </summary>
        public void SetEnabledSegments(List<String> segmentName)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetEnabledSegments";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            // The wrapper and the definition on the next line must stay together. The definition
            // declares the element type that the wrapper carries.
            ListStringWrapper p_segmentName = new ListStringWrapper(segmentName);
            cp.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), p_segmentName);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion SetEnabledSegments 
        #region SetSegmentGain
        /// <summary>
        /// The parameter order is handle, name, value. The value goes out as a double with no range
        /// check against GainLimits on this side.
        /// </summary>
        public void SetSegmentGain(String segmentName, double value)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetSegmentGain";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            cp.AddParameter(DataType.String, segmentName);
            // The gain is added last, after the name, and matches the position used by the list
            // overload below.
            cp.AddParameter(DataType.Double, value);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        /// <summary>
        /// Sends one value together with all the listed names in a single request, rather than one
        /// request per name. An empty list is sent as is.
        /// </summary>
        public void SetSegmentGain(List<String> segmentName, double value)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetSegmentGain";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            ListStringWrapper p_segmentName = new ListStringWrapper(segmentName);
            cp.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), p_segmentName);
            // The value follows the wrapped list, keeping the same handle, names, value order as
            // the single-name overload.
            cp.AddParameter(DataType.Double, value);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion SetSegmentGain 
        #region SetSegmentOffset
        /// <summary>
        /// Mirrors SetSegmentGain under the offset method name. Nothing is checked against
        /// OffsetLimits before sending.
        /// </summary>
        public void SetSegmentOffset(String segmentName, double value)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetSegmentOffset";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            cp.AddParameter(DataType.String, segmentName);
            cp.AddParameter(DataType.Double, value);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        /// <summary>
        /// This list overload sends the wrapped names and one double in a single request, in the
        /// same order as the gain version.
        /// </summary>
        public void SetSegmentOffset(List<String> segmentName, double value)
        {
            CallRequest methodCallRequest = new CallRequest();
            methodCallRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
            methodCallRequest.MethodName = "SetSegmentOffset";
            CallParameters cp = new CallParameters();
            cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
            ListStringWrapper p_segmentName = new ListStringWrapper(segmentName);
            cp.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), p_segmentName);
            cp.AddParameter(DataType.Double, value);
            methodCallRequest.Parameters = cp;

            applicationClient.PerformCall(methodCallRequest);
        }
        #endregion SetSegmentOffset 
        #endregion Methods

        /*******************************************************************
         * 
         * Fields
         * 
         */

        #region Fields
        private TemMicroscopeClient applicationClient;
        /// <summary>
        /// Identifies the remote detector. It is assigned only in the constructor, so a proxy stays
        /// bound to one detector for its whole life.
        /// </summary>
        private ScanningDetectorHandle handle;
        #endregion Fields
   
        /*******************************************************************
         * 
         * Properties
         * 
         */
        #region Properties

        #region Name
        public String Name
        {
            // Each read makes a fresh remote call. A caller reading the name in a loop pays one
            // round trip per read.
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "Name_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               // A cast to String accepts a null Value and returns null, so this getter can return
               // null without throwing.
               return (String)callResponse.Result.Value;
            }
        }
        #endregion Name 
        #region DisplayName
        /// <summary>
        /// Built the same way as the Name getter under its own method name. It is a separate remote
        /// value, not derived from Name on this side.
        /// </summary>
        public String DisplayName
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "DisplayName_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (String)callResponse.Result.Value;
            }
        }
        #endregion DisplayName 
        #region InsertionState
        /// <summary>
        /// The state comes back as a raw string, not an enum. Callers must compare it against
        /// whatever text the remote side returns.
        /// </summary>
        public String InsertionState
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "InsertionState_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (String)callResponse.Result.Value;
            }
        }
        #endregion InsertionState 
        #region IsInsertable
        /// <summary>
        /// Unboxing to bool means a null Value throws NullReferenceException, and a boxed value of
        /// another type throws InvalidCastException.
        /// </summary>
        public bool IsInsertable
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "IsInsertable_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (bool)callResponse.Result.Value;
            }
        }
        #endregion IsInsertable 
        #region Gain
        /// <summary>
        /// The getter returns what the remote side reports, not the last value set through this
        /// proxy. Nothing is remembered between calls.
        /// </summary>
        public double Gain
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "Gain_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (double)callResponse.Result.Value;
            }
            // The incoming value is sent unchecked. Read GainLimits first if the range matters.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "Gain_SET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                cp.AddParameter(DataType.Double, value);
                callRequest.Parameters = cp;
                applicationClient.PerformCall(callRequest);
            }
        }
        #endregion Gain 
        #region GainLimits
        /// <summary>
        /// Limits is cast directly from Result.Value, so a reply of another type fails the cast, as
        /// with the other getters.
        /// </summary>
        public Limits GainLimits
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "GainLimits_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (Limits)callResponse.Result.Value;
            }
        }
        #endregion GainLimits 
        #region RelativeGain
        /// <summary>
        /// RelativeGain is a separate remote quantity with its own GET and SET methods. This proxy
        /// does no conversion between it and Gain.
        /// </summary>
        public double RelativeGain
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "RelativeGain_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (double)callResponse.Result.Value;
            }
            // Sent as a double after the handle, with no local range check.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "RelativeGain_SET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                cp.AddParameter(DataType.Double, value);
                callRequest.Parameters = cp;
                applicationClient.PerformCall(callRequest);
            }
        }
        #endregion RelativeGain 
        #region Offset
        /// <summary>
        /// Built like Gain. Each read is a fresh call, and a null Value fails the double unboxing.
        /// </summary>
        public double Offset
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "Offset_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (double)callResponse.Result.Value;
            }
            // The value is sent as given. OffsetLimits is not consulted here.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "Offset_SET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                cp.AddParameter(DataType.Double, value);
                callRequest.Parameters = cp;
                applicationClient.PerformCall(callRequest);
            }
        }
        #endregion Offset 
        #region OffsetLimits
        /// <summary>
        /// This property is read-only: only a GET request is built for it.
        /// </summary>
        public Limits OffsetLimits
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "OffsetLimits_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (Limits)callResponse.Result.Value;
            }
        }
        #endregion OffsetLimits 
        #region RelativeOffset
        /// <summary>
        /// RelativeOffset is kept apart from Offset. The getter and setter use their own method
        /// names, and nothing converts between the two.
        /// </summary>
        public double RelativeOffset
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "RelativeOffset_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (double)callResponse.Result.Value;
            }
            // Sent as a double after the handle, with no check here.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "RelativeOffset_SET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                cp.AddParameter(DataType.Double, value);
                callRequest.Parameters = cp;
                applicationClient.PerformCall(callRequest);
            }
        }
        #endregion RelativeOffset 
        #region CollectionAngleLimits
        /// <summary>
        /// This property is read-only, like the other limit properties. Its reply must be a Limits
        /// value, or the cast fails.
        /// </summary>
        public Limits CollectionAngleLimits
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.ScanningDetector";
                callRequest.MethodName = "CollectionAngleLimits_GET";
                CallParameters cp = new CallParameters();
                cp.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), handle);
                callRequest.Parameters = cp;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
               return (Limits)callResponse.Result.Value;
            }
        }
        #endregion CollectionAngleLimits 
        #endregion Properties

    }
}
