/*
 * Exposes a piezo stage's operations and properties as remotely callable methods. The constructor
 * sets the Id and registers this object with the server's object registrar. It then creates the
 * PiezoStageImplementation, gives it the server context, and registers one handler lambda per
 * method signature. Each handler reads positional parameters by index, casts them to the expected
 * structure types, forwards the call to the implementation, and wraps any return value in a
 * CallResult tagged with its declared type. Overloads with the same name, such as RelativeMove and
 * ResetPosition, are told apart by their parameter lists.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.Implementation;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
	internal class PiezoStage : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// Every registered handler forwards to this single instance; it is created in the
		/// constructor and never replaced.
		/// </summary>
		private readonly PiezoStageImplementation implementation;

		public PiezoStage(TemMicroscopeServer applicationServer)
		{
			// Id must be set before the next lines, because it is the key passed to the registrar.
			Id = "TemMicroscope.Specimen.PiezoStage";
			this.applicationServer = applicationServer;
			// The registrar receives this object before any method is registered below, so the
			// method table is filled only after registration.
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new PiezoStageImplementation();
			// The context is handed over here, before any handler can forward a call to the
			// implementation.
			implementation.ServerContext = applicationServer.Context;

			// The signature variable is reused for each registration; a parameter list of
			// StructurePrimaryId definitions names each structure type by its string, so
			// "StageVelocity" here must match what callers send.
			var signature = new MethodSignature("Enable", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Enable_0(p));
			signature = new MethodSignature("Disable", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Disable_1(p));
			signature = new MethodSignature("StartJogging", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity")});
			methodRegistrar.RegisterMethod(signature, p => StartJogging_2(p));
			signature = new MethodSignature("Stop", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Stop_3(p));
			// The two RelativeMove signatures differ only in parameter count: position plus
			// velocity goes to RelativeMove_4, position alone to RelativeMove_5.
			signature = new MethodSignature("RelativeMove", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity")});
			methodRegistrar.RegisterMethod(signature, p => RelativeMove_4(p));
			signature = new MethodSignature("RelativeMove", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition")});
			methodRegistrar.RegisterMethod(signature, p => RelativeMove_5(p));
			// ResetPosition is registered three times, with two, one and zero parameters, routed
			// to ResetPosition_6, _7 and _8 respectively.
			signature = new MethodSignature("ResetPosition", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity")});
			methodRegistrar.RegisterMethod(signature, p => ResetPosition_6(p));
			signature = new MethodSignature("ResetPosition", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition")});
			methodRegistrar.RegisterMethod(signature, p => ResetPosition_7(p));
			signature = new MethodSignature("ResetPosition", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => ResetPosition_8(p));
			signature = new MethodSignature("GetAxisLimits", new List<DataTypeDefinition> {DataType.String});
			methodRegistrar.RegisterMethod(signature, p => GetAxisLimits_9(p));
			// Property reads are exposed as parameterless methods whose names carry a _GET suffix.
			signature = new MethodSignature("IsEnabled_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => IsEnabled_GET(p));
			signature = new MethodSignature("Position_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Position_GET(p));
			signature = new MethodSignature("JoggingVelocity_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => JoggingVelocity_GET(p));
			signature = new MethodSignature("IsMoving_GET", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => IsMoving_GET(p));
		}

		/// <summary>
		/// Void handlers leave result null and tag it DataType.Void, so the caller receives no
		/// value.
		/// </summary>
		private CallResult Enable_0(CallParameters parameters)
		{
			object result = null;
			implementation.Enable();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult Disable_1(CallParameters parameters)
		{
			object result = null;
			implementation.Disable();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult StartJogging_2(CallParameters parameters)
		{
			object result = null;
			// Parameter 0 is cast directly to StageVelocity; a value of another type makes the
			// cast throw before the implementation is reached.
			implementation.StartJogging((BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult Stop_3(CallParameters parameters)
		{
			object result = null;
			implementation.Stop();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult RelativeMove_4(CallParameters parameters)
		{
			object result = null;
			// Index order follows the registered signature: 0 is the position, 1 is the velocity.
			implementation.RelativeMove((BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)parameters.GetValue(0), (BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity)parameters.GetValue(1));
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult RelativeMove_5(CallParameters parameters)
		{
			object result = null;
			implementation.RelativeMove((BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult ResetPosition_6(CallParameters parameters)
		{
			object result = null;
			implementation.ResetPosition((BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)parameters.GetValue(0), (BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity)parameters.GetValue(1));
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult ResetPosition_7(CallParameters parameters)
		{
			object result = null;
			implementation.ResetPosition((BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)parameters.GetValue(0));
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult ResetPosition_8(CallParameters parameters)
		{
			object result = null;
			implementation.ResetPosition();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult GetAxisLimits_9(CallParameters parameters)
		{
			object result = null;
			// The axis name is passed through unchanged, and the returned value is tagged as a
			// "Limits" structure.
			result = implementation.GetAxisLimits((string)parameters.GetValue(0));
			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Limits"), result);
			return callResult;
		}

		private CallResult IsEnabled_GET(CallParameters parameters)
		{
			// IsEnabled is read at call time, so each call reflects the implementation's current
			// state.
			var result = implementation.IsEnabled;
			var callResult = new CallResult(DataType.Bool, result);
			return callResult;
		}

		private CallResult Position_GET(CallParameters parameters)
		{
			var result = implementation.Position;
			// The position is returned tagged as a "StagePosition" structure, the same type name
			// used for move parameters.
			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), result);
			return callResult;
		}

		private CallResult JoggingVelocity_GET(CallParameters parameters)
		{
			var result = implementation.JoggingVelocity;
			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity"), result);
			return callResult;
		}

		private CallResult IsMoving_GET(CallParameters parameters)
		{
			var result = implementation.IsMoving;
			var callResult = new CallResult(DataType.Bool, result);
			return callResult;
		}
	}
}
