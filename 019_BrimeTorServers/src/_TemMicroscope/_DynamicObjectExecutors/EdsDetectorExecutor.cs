/*
 * Exposes EDS detector operations as methods that can be called by name on an application server
 * object. The constructor registers this object under a fixed Id, creates one implementation
 * object and gives it the server context, then maps each method signature to a private handler.
 * Each handler reads arguments by position from CallParameters, casts them to typed values and
 * forwards them to the implementation. It then returns a CallResult that pairs the value with a
 * DataTypeDefinition describing it, wrapping lists first. Overloads share a method name and differ
 * only in their parameter type lists.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;
namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors {
	/// <summary>
	/// Server-side dispatcher for the EdsDetector dynamic object: every registered signature takes
	/// an EdsDetector handle as its first parameter, which tells the implementation which detector
	/// instance the call targets.
	/// </summary>
	internal class EdsDetectorExecutor: ApplicationServerObjectBase {
		#region Private attributes
		/// <summary>
		/// Created once in the constructor and shared by every handler below, so all calls to this
		/// object reach the same implementation and server context.
		/// </summary>
		private readonly EdsDetectorExecutorImplementation implementation;
		#endregion
		public EdsDetectorExecutor(TemMicroscopeServer applicationServer) {
			// Id must be assigned before RegisterObject, because registration reads this.Id as the
			// key.
			Id = "TemMicroscope.DynamicObjects.EdsDetector";
			
			// The object is registered under its Id before any of its methods are added to
			// methodRegistrar, and this same instance is passed, so calls routed to this Id land
			// on the handlers registered below.
			applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
			
			implementation = new EdsDetectorExecutorImplementation();
			// The context is assigned immediately after construction, before any signature is
			// registered, so the implementation has it by the time a handler can forward a call.
			implementation.ServerContext = applicationServer.Context;
			
			// One variable is reused for every signature; each RegisterMethod call receives the
			// instance built just before it, so the order of these pairs must stay matched.
			MethodSignature methodSignature;			
			// void EdsDetector.Insert(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("Insert", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			// The lambda adapts the private handler to the registrar's delegate shape; every
			// handler takes CallParameters and returns a CallResult.
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => Insert_0(p));
			// void EdsDetector.Retract(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("Retract", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => Retract_1(p));
			// void EdsDetector.ResetSegments(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("ResetSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => ResetSegments_2(p));
			// EdsDetectorSegment EdsDetector.GetSegment(EdsDetectorHandle handle, String segmentName)
			methodSignature = new MethodSignature("GetSegment", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), DataType.String});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => GetSegment_3(p));
			// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle, String group)
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), DataType.String});
			// First of three GetSegments overloads: this one takes a single group string, the next
			// a list of strings, the third no filter at all; the registrar tells them apart only
			// by these parameter definitions.
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => GetSegments_4(p));
			// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle, List<String> groups)
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), new DataTypeDefinition( DataType.ListPrimaryId, DataType.String)});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => GetSegments_5(p));
			// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			// Same name as the two signatures above, but with only the handle as parameter, so it
			// stays a separate overload.
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => GetSegments_6(p));
			// List<EdsDetectorSegment> EdsDetector.GetEnabledSegments(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("GetEnabledSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => GetEnabledSegments_7(p));
			// void EdsDetector.SetEnabledSegments(EdsDetectorHandle handle, String groupName)
			methodSignature = new MethodSignature("SetEnabledSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), DataType.String});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => SetEnabledSegments_8(p));
			// void EdsDetector.SetEnabledSegments(EdsDetectorHandle handle, List<String> groupNames)
			methodSignature = new MethodSignature("SetEnabledSegments", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), new DataTypeDefinition( DataType.ListPrimaryId, DataType.String)});
			// A list parameter is described as ListPrimaryId with String elements; a caller
			// passing one group name instead matches the string overload above.
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => SetEnabledSegments_9(p));
			// String EdsDetector.Name.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("Name_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			// Properties are exposed as methods with a _GET suffix; only getters are registered,
			// so none of these values can be set through this object.
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => Name_GET(p));
			// String EdsDetector.DisplayName.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("DisplayName_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => DisplayName_GET(p));
			// SelectorState EdsDetector.InsertionState.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("InsertionState_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => InsertionState_GET(p));
			// Boolean EdsDetector.IsInsertable.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("IsInsertable_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => IsInsertable_GET(p));
			// List<Int32> EdsDetector.BinCounts.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("BinCounts_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => BinCounts_GET(p));
			// List<Double> EdsDetector.Dispersions.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("Dispersions_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => Dispersions_GET(p));
			// List<Double> EdsDetector.ShapingTimes.get(EdsDetectorHandle handle)
			methodSignature = new MethodSignature("ShapingTimes_GET", new List<DataTypeDefinition>() {new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetector")});
			this.methodRegistrar.RegisterMethod(methodSignature, (p) => ShapingTimes_GET(p));
			
		}
		
		#region Methods	
		// void EdsDetector.Insert(EdsDetectorHandle handle)
		private CallResult Insert_0(CallParameters parameters) {
			// Argument 0 is cast directly to EdsDetectorHandle, so a value of another type throws
			// InvalidCastException here before the implementation runs.
			implementation.Insert((EdsDetectorHandle)parameters.GetValue(0));
			// Void operations still return a CallResult, typed DataType.Void with a null value, so
			// the caller always receives a result object.
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		// void EdsDetector.Retract(EdsDetectorHandle handle)
		private CallResult Retract_1(CallParameters parameters) {
			implementation.Retract((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		// void EdsDetector.ResetSegments(EdsDetectorHandle handle)
		private CallResult ResetSegments_2(CallParameters parameters) {
			implementation.ResetSegments((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		// EdsDetectorSegment EdsDetector.GetSegment(EdsDetectorHandle handle, String segmentName)
		private CallResult GetSegment_3(CallParameters parameters) {
			// Argument 1 is cast with (string), so a null argument reaches the implementation as
			// null rather than failing the cast.
			var _returnValue = implementation.GetSegment((EdsDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1));
			var returnValue = _returnValue;
			// The segment comes back as a dynamic object handle tagged "EdsDetectorSegment", not
			// as a plain value.
			var callResult = new CallResult(new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), returnValue);
			return callResult;
		}
		// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle, String group)
		private CallResult GetSegments_4(CallParameters parameters) {
			var _returnValue = implementation.GetSegments((EdsDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1));
			// The raw list is wrapped in ListEdsDetectorSegmentWrapper so the result can be
			// described with a list type definition whose element type is the segment handle.
			var returnValue = new ListEdsDetectorSegmentWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), returnValue);
			return callResult;
		}
		// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle, List<String> groups)
		private CallResult GetSegments_5(CallParameters parameters) {
			// List arguments arrive as IListWrapper; GetItems unwraps them and the result is cast
			// to List<string>. Because of ?., a null argument passes null to the implementation
			// instead of throwing. For example, a wrapper holding "A" and "B" arrives as a
			// two-element List<string>.
			var _returnValue = implementation.GetSegments((EdsDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems());
			var returnValue = new ListEdsDetectorSegmentWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), returnValue);
			return callResult;
		}
		// List<EdsDetectorSegment> EdsDetector.GetSegments(EdsDetectorHandle handle)
		private CallResult GetSegments_6(CallParameters parameters) {
			// With no group argument, this overload passes only the handle to the implementation.
			var _returnValue = implementation.GetSegments((EdsDetectorHandle)parameters.GetValue(0));
			var returnValue = new ListEdsDetectorSegmentWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), returnValue);
			return callResult;
		}
		// List<EdsDetectorSegment> EdsDetector.GetEnabledSegments(EdsDetectorHandle handle)
		private CallResult GetEnabledSegments_7(CallParameters parameters) {
			// The result is wrapped and typed the same way as the GetSegments results, so callers
			// get the same list shape whichever method they use.
			var _returnValue = implementation.GetEnabledSegments((EdsDetectorHandle)parameters.GetValue(0));
			var returnValue = new ListEdsDetectorSegmentWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition( DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), returnValue);
			return callResult;
		}
		// void EdsDetector.SetEnabledSegments(EdsDetectorHandle handle, String groupName)
		private CallResult SetEnabledSegments_8(CallParameters parameters) {
			// Single-name form; the overload below takes several names and follows the same steps.
			implementation.SetEnabledSegments((EdsDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1));
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		// void EdsDetector.SetEnabledSegments(EdsDetectorHandle handle, List<String> groupNames)
		private CallResult SetEnabledSegments_9(CallParameters parameters) {
			// Unwraps the name list in the same way as GetSegments_5, including forwarding null
			// when the argument is null.
			implementation.SetEnabledSegments((EdsDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems());
			var callResult = new CallResult(DataType.Void, null);
			return callResult;
		}
		// String EdsDetector.Name.get(EdsDetectorHandle handle)
		private CallResult Name_GET(CallParameters parameters) {
			// Strings need no wrapper; the value goes straight into the CallResult under
			// DataType.String.
			var returnValue = implementation.Name_GET((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.String, returnValue);
			return callResult;
		}
		// String EdsDetector.DisplayName.get(EdsDetectorHandle handle)
		private CallResult DisplayName_GET(CallParameters parameters) {
			var returnValue = implementation.DisplayName_GET((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.String, returnValue);
			return callResult;
		}
		// SelectorState EdsDetector.InsertionState.get(EdsDetectorHandle handle)
		private CallResult InsertionState_GET(CallParameters parameters) {
			// The value from the implementation goes into the CallResult without any conversion or
			// wrapping.
			var returnValue = implementation.InsertionState_GET((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.String, returnValue);
			return callResult;
		}
		// Boolean EdsDetector.IsInsertable.get(EdsDetectorHandle handle)
		private CallResult IsInsertable_GET(CallParameters parameters) {
			// The boolean is passed through unwrapped and tagged as DataType.Bool.
			var returnValue = implementation.IsInsertable_GET((EdsDetectorHandle)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Bool, returnValue);
			return callResult;
		}
		// List<Int32> EdsDetector.BinCounts.get(EdsDetectorHandle handle)
		private CallResult BinCounts_GET(CallParameters parameters) {
			var _returnValue = implementation.BinCounts_GET((EdsDetectorHandle)parameters.GetValue(0));
			// Integer lists are wrapped in ListInt32Wrapper and described as a list of Int32, the
			// same wrap-then-describe pattern used for segment lists.
			var returnValue = new ListInt32Wrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.Int32), returnValue);
			return callResult;
		}
		// List<Double> EdsDetector.Dispersions.get(EdsDetectorHandle handle)
		private CallResult Dispersions_GET(CallParameters parameters) {
			var _returnValue = implementation.Dispersions_GET((EdsDetectorHandle)parameters.GetValue(0));
			// Double lists use ListDoubleWrapper with a list-of-Double definition;
			// ShapingTimes_GET below follows the same steps.
			var returnValue = new ListDoubleWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.Double), returnValue);
			return callResult;
		}
		// List<Double> EdsDetector.ShapingTimes.get(EdsDetectorHandle handle)
		private CallResult ShapingTimes_GET(CallParameters parameters) {
			var _returnValue = implementation.ShapingTimes_GET((EdsDetectorHandle)parameters.GetValue(0));
			// Matches Dispersions_GET exactly except for the implementation method it calls.
			var returnValue = new ListDoubleWrapper(_returnValue);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.Double), returnValue);
			return callResult;
		}
		#endregion
		
	}
}
