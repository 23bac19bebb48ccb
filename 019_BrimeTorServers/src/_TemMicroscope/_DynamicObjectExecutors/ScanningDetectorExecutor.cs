/*
 * Exposes scanning detector operations as remotely callable methods. The constructor registers
 * this object under a fixed id, then registers one method signature per operation. Each signature
 * pairs a name and an ordered parameter type list with a private handler. When a call arrives, the
 * handler reads its arguments by position from CallParameters and casts them to .NET types. It
 * forwards them to the single shared implementation instance and packs any return value into a
 * CallResult tagged with its type. Several names are registered more than once with different
 * parameter lists, so the full signature, not the name alone, selects the handler.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	internal class ScanningDetectorExecutor : ApplicationServerObjectBase
	{
		/// <summary>
		/// One instance serves every registered handler and every detector; the detector a call
		/// concerns is passed as the first argument of each implementation call.
		/// </summary>
		private readonly ScanningDetectorExecutorImplementation implementation;

		/// <summary>
		/// Order matters here: Id is set before RegisterObject uses it as the key, and the
		/// implementation gets its ServerContext before any method is added to the table below.
		/// </summary>
		public ScanningDetectorExecutor(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.DynamicObjects.ScanningDetector";
			// Uses the Id assigned just above as the registration key, so these two lines cannot
			// be swapped.
			applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new ScanningDetectorExecutorImplementation();
			// The implementation is created without a context, so it is set immediately, before
			// the method registrations that route calls to it.
			implementation.ServerContext = applicationServer.Context;

			// Reassigned for each operation; every RegisterMethod call receives the signature
			// built just before it.
			MethodSignature methodSignature;

			// Every signature starts with a dynamic object handle of type ScanningDetector, which
			// every handler reads at index 0 and casts to ScanningDetectorHandle.
			methodSignature = new MethodSignature("Insert", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Insert_0(p));
			methodSignature = new MethodSignature("Retract", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Retract_1(p));
			methodSignature = new MethodSignature("ResetSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => ResetSegments_2(p));
			// The order of entries fixes the argument indexes the handler uses: the handle is at 0
			// and the segment name string is at 1.
			methodSignature = new MethodSignature("GetSegment", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.String,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GetSegment_3(p));
			// First of three GetSegments signatures that differ only in the second parameter: a
			// string, a list of strings, or nothing. They map to GetSegments_4, GetSegments_5 and
			// GetSegments_6 respectively.
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.String,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GetSegments_4(p));
			// A list-typed argument arrives as a wrapper object, which GetSegments_5 unwraps
			// through IListWrapper before forwarding.
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				new DataTypeDefinition(DataType.ListPrimaryId, DataType.String),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GetSegments_5(p));
			methodSignature = new MethodSignature("GetSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GetSegments_6(p));
			methodSignature = new MethodSignature("GetEnabledSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GetEnabledSegments_7(p));
			// Two SetEnabledSegments signatures, one with a single string and one with a list of
			// strings, routed to SetEnabledSegments_8 and SetEnabledSegments_9.
			methodSignature = new MethodSignature("SetEnabledSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.String,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetEnabledSegments_8(p));
			methodSignature = new MethodSignature("SetEnabledSegments", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				new DataTypeDefinition(DataType.ListPrimaryId, DataType.String),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetEnabledSegments_9(p));
			// Three parameters, in order: the handle at index 0, the segment name at 1, and the
			// gain as a double at 2. These match the casts in SetSegmentGain_10.
			methodSignature = new MethodSignature("SetSegmentGain", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.String,
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetSegmentGain_10(p));
			// List variant of the previous signature; SetSegmentGain_11 unwraps the list at index
			// 1 and still reads the double at index 2.
			methodSignature = new MethodSignature("SetSegmentGain", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				new DataTypeDefinition(DataType.ListPrimaryId, DataType.String),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetSegmentGain_11(p));
			// The SetSegmentOffset pair mirrors the SetSegmentGain pair exactly, with the same
			// argument positions, routed to SetSegmentOffset_12 and SetSegmentOffset_13.
			methodSignature = new MethodSignature("SetSegmentOffset", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.String,
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetSegmentOffset_12(p));
			methodSignature = new MethodSignature("SetSegmentOffset", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				new DataTypeDefinition(DataType.ListPrimaryId, DataType.String),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => SetSegmentOffset_13(p));
			// Property access is exposed as separate methods with _GET and _SET suffixes. Getters
			// take only the handle, and setters add the new value as a double at index 1.
			methodSignature = new MethodSignature("Name_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Name_GET(p));
			methodSignature = new MethodSignature("DisplayName_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => DisplayName_GET(p));
			methodSignature = new MethodSignature("InsertionState_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => InsertionState_GET(p));
			methodSignature = new MethodSignature("IsInsertable_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => IsInsertable_GET(p));
			methodSignature = new MethodSignature("Gain_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Gain_GET(p));
			methodSignature = new MethodSignature("Gain_SET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Gain_SET(p));
			// This getter and OffsetLimits_GET and CollectionAngleLimits_GET return a structure
			// typed Limits rather than a scalar.
			methodSignature = new MethodSignature("GainLimits_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => GainLimits_GET(p));
			methodSignature = new MethodSignature("RelativeGain_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => RelativeGain_GET(p));
			methodSignature = new MethodSignature("RelativeGain_SET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => RelativeGain_SET(p));
			methodSignature = new MethodSignature("Offset_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Offset_GET(p));
			methodSignature = new MethodSignature("Offset_SET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => Offset_SET(p));
			methodSignature = new MethodSignature("OffsetLimits_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => OffsetLimits_GET(p));
			methodSignature = new MethodSignature("RelativeOffset_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => RelativeOffset_GET(p));
			methodSignature = new MethodSignature("RelativeOffset_SET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
				DataType.Double,
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => RelativeOffset_SET(p));
			methodSignature = new MethodSignature("CollectionAngleLimits_GET", new List<DataTypeDefinition>()
			{
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"),
			});
			methodRegistrar.RegisterMethod(methodSignature, (CallParameters p) => CollectionAngleLimits_GET(p));
		}

		/// <summary>
		/// Each handler takes a single CallParameters argument, so C# cannot overload them by
		/// parameter type; the numeric suffixes keep the names distinct. Void operations leave
		/// result null and return it typed as Void.
		/// </summary>
		private CallResult Insert_0(CallParameters parameters)
		{
			Object result = null;
			// The cast throws InvalidCastException if the value at index 0 is of some other type.
			implementation.Insert((ScanningDetectorHandle)parameters.GetValue(0)
			);
			// result is never reassigned in this handler, so the CallResult carries null with the
			// Void type.
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		/// <summary>
		/// Same shape as Insert_0; only the implementation method called differs.
		/// </summary>
		private CallResult Retract_1(CallParameters parameters)
		{
			Object result = null;
			implementation.Retract((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		/// <summary>
		/// Same shape as Insert_0, forwarding only the handle.
		/// </summary>
		private CallResult ResetSegments_2(CallParameters parameters)
		{
			Object result = null;
			implementation.ResetSegments((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		/// <summary>
		/// Returns a single segment handle directly, without the list wrapper used by the
		/// GetSegments handlers.
		/// </summary>
		private CallResult GetSegment_3(CallParameters parameters)
		{
			Object result = null;
			result = implementation.GetSegment((ScanningDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1)
			);
			// The declared type tells the caller to treat the value as a DetectorSegment handle; a
			// null from the implementation is sent under the same type.
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), result);
			return callResult;
		}

		/// <summary>
		/// The result is a list, so it is wrapped in ListDetectorSegmentWrapper before being
		/// packed. The same wrapping appears in GetSegments_5, GetSegments_6 and
		/// GetEnabledSegments_7.
		/// </summary>
		private CallResult GetSegments_4(CallParameters parameters)
		{
			Object result = null;
			result = implementation.GetSegments((ScanningDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1)
			);
			// The wrapper is constructed unconditionally from whatever object the implementation
			// returned, including null.
			ListDetectorSegmentWrapper wrapper_node_result = new ListDetectorSegmentWrapper(result);
			// Nested definition: a list whose element type is a DetectorSegment handle.
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId,
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), wrapper_node_result);
			return callResult;
		}

		private CallResult GetSegments_5(CallParameters parameters)
		{
			Object result = null;
			// With ?. a null argument at index 1 yields null, so the implementation receives a
			// null list. If GetItems returns anything other than a List<string>, the cast throws
			// InvalidCastException.
			result = implementation.GetSegments((ScanningDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems()
			);
			ListDetectorSegmentWrapper wrapper_node_result = new ListDetectorSegmentWrapper(result);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId,
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), wrapper_node_result);
			return callResult;
		}

		/// <summary>
		/// No filter argument; only the handle is forwarded.
		/// </summary>
		private CallResult GetSegments_6(CallParameters parameters)
		{
			Object result = null;
			result = implementation.GetSegments((ScanningDetectorHandle)parameters.GetValue(0)
			);
			ListDetectorSegmentWrapper wrapper_node_result = new ListDetectorSegmentWrapper(result);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId,
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), wrapper_node_result);
			return callResult;
		}

		/// <summary>
		/// Same result wrapping as the GetSegments handlers.
		/// </summary>
		private CallResult GetEnabledSegments_7(CallParameters parameters)
		{
			Object result = null;
			result = implementation.GetEnabledSegments((ScanningDetectorHandle)parameters.GetValue(0)
			);
			ListDetectorSegmentWrapper wrapper_node_result = new ListDetectorSegmentWrapper(result);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId,
				new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), wrapper_node_result);
			return callResult;
		}

		/// <summary>
		/// Single-name variant; the string at index 1 is passed through unchanged, null included.
		/// </summary>
		private CallResult SetEnabledSegments_8(CallParameters parameters)
		{
			Object result = null;
			implementation.SetEnabledSegments((ScanningDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult SetEnabledSegments_9(CallParameters parameters)
		{
			Object result = null;
			// Same null and cast rules as GetSegments_5 apply to the list at index 1.
			implementation.SetEnabledSegments((ScanningDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems()
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		/// <summary>
		/// (double) is an unboxing cast, so the value at index 2 must be a boxed double. A boxed
		/// int or float throws InvalidCastException, and null throws NullReferenceException.
		/// </summary>
		private CallResult SetSegmentGain_10(CallParameters parameters)
		{
			Object result = null;
			implementation.SetSegmentGain((ScanningDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1), (double)parameters.GetValue(2)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult SetSegmentGain_11(CallParameters parameters)
		{
			Object result = null;
			// Combines the list unwrapping of SetEnabledSegments_9 with the double unboxing of
			// SetSegmentGain_10.
			implementation.SetSegmentGain((ScanningDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems(), (double)parameters.GetValue(2)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult SetSegmentOffset_12(CallParameters parameters)
		{
			Object result = null;
			// Argument positions match SetSegmentGain_10: handle 0, name 1, value 2.
			implementation.SetSegmentOffset((ScanningDetectorHandle)parameters.GetValue(0), (string)parameters.GetValue(1), (double)parameters.GetValue(2)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult SetSegmentOffset_13(CallParameters parameters)
		{
			Object result = null;
			// Argument positions match SetSegmentGain_11, with the offset value at index 2.
			implementation.SetSegmentOffset((ScanningDetectorHandle)parameters.GetValue(0), (List<string>)((IListWrapper)parameters.GetValue(1))?.GetItems(), (double)parameters.GetValue(2)
			);
			CallResult callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult Name_GET(CallParameters parameters)
		{
			// Scalar getters use a typed local, so the declared DataType on the next line must
			// agree with the C# type: String here, Bool and Double below.
			string result = implementation.Name_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.String, result);
			return callResult;
		}

		private CallResult DisplayName_GET(CallParameters parameters)
		{
			string result = implementation.DisplayName_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.String, result);
			return callResult;
		}

		private CallResult InsertionState_GET(CallParameters parameters)
		{
			// The insertion state is returned and declared as a plain string rather than an
			// enumeration type.
			string result = implementation.InsertionState_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.String, result);
			return callResult;
		}

		private CallResult IsInsertable_GET(CallParameters parameters)
		{
			// The local is a C# bool, so the result is declared as DataType.Bool.
			bool result = implementation.IsInsertable_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Bool, result);
			return callResult;
		}

		private CallResult Gain_GET(CallParameters parameters)
		{
			// The double local is boxed when passed to CallResult and declared as DataType.Double.
			double result = implementation.Gain_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Double, result);
			return callResult;
		}

		private CallResult Gain_SET(CallParameters parameters)
		{
			implementation.Gain_SET((ScanningDetectorHandle)parameters.GetValue(0), (double)parameters.GetValue(1)
			);
			// Setters pass null directly instead of a result local, giving the same Void result as
			// Insert_0.
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

		private CallResult GainLimits_GET(CallParameters parameters)
		{
			// Kept as Object; the handler does not inspect the value and only declares it as a
			// Limits structure.
			Object result = implementation.GainLimits_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
			return callResult;
		}

		private CallResult RelativeGain_GET(CallParameters parameters)
		{
			// Same shape as Gain_GET, forwarding to the relative gain getter.
			double result = implementation.RelativeGain_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Double, result);
			return callResult;
		}

		private CallResult RelativeGain_SET(CallParameters parameters)
		{
			// The new value is unboxed from index 1 and must be a boxed double.
			implementation.RelativeGain_SET((ScanningDetectorHandle)parameters.GetValue(0), (double)parameters.GetValue(1)
			);
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

		private CallResult Offset_GET(CallParameters parameters)
		{
			// Same shape as Gain_GET, reading the absolute offset.
			double result = implementation.Offset_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Double, result);
			return callResult;
		}

		private CallResult Offset_SET(CallParameters parameters)
		{
			// Same unboxing rule as Gain_SET for the value at index 1.
			implementation.Offset_SET((ScanningDetectorHandle)parameters.GetValue(0), (double)parameters.GetValue(1)
			);
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

		private CallResult OffsetLimits_GET(CallParameters parameters)
		{
			// Same handling as GainLimits_GET: an Object result declared as a Limits structure.
			Object result = implementation.OffsetLimits_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
			return callResult;
		}

		private CallResult RelativeOffset_GET(CallParameters parameters)
		{
			// Same shape as RelativeGain_GET, for the offset.
			double result = implementation.RelativeOffset_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(DataType.Double, result);
			return callResult;
		}

		private CallResult RelativeOffset_SET(CallParameters parameters)
		{
			// Same shape as RelativeGain_SET, for the offset.
			implementation.RelativeOffset_SET((ScanningDetectorHandle)parameters.GetValue(0), (double)parameters.GetValue(1)
			);
			CallResult callResult = new CallResult(DataType.Void, null);
			return callResult;
		}

		private CallResult CollectionAngleLimits_GET(CallParameters parameters)
		{
			// Last of the three Limits getters, declared with the same structure type as
			// GainLimits_GET and OffsetLimits_GET.
			Object result = implementation.CollectionAngleLimits_GET((ScanningDetectorHandle)parameters.GetValue(0)
			);
			CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
			return callResult;
		}
	}
}
