/*
 * Exposes the camera length setting of the microscope optics as remote methods. The constructor
 * registers the object under a fixed id, binds a new implementation to the server context, and
 * maps each signature to a handler that forwards the call. Increase takes an Int32 step and
 * returns the resulting value. Value can be read or written, and AvailableValues returns every
 * selectable value. All values travel as "CameraLengthData" structures, and the available list is
 * wrapped as a list of them.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
	internal class CameraLength : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// Set once in the constructor and shared by all handlers, so reads and writes of Value go
		/// through the same object.
		/// </summary>
		readonly CameraLengthImplementation implementation;

		public CameraLength(TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.Optics.CameraLength";

			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

			this.implementation = new CameraLengthImplementation();
			implementation.ServerContext = applicationServer.Context;
			MethodSignature methodIncrease = new MethodSignature("Increase", new List<DataTypeDefinition>{			DataType.Int32});
			methodRegistrar.RegisterMethod(methodIncrease, (CallParameters p) => Increase_0(p));

			MethodSignature methodAvailableValues_GET = new MethodSignature("AvailableValues_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodAvailableValues_GET, (CallParameters p) => AvailableValues_GET(p));

			MethodSignature methodValue_GET = new MethodSignature("Value_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodValue_GET, (CallParameters p) => Value_GET(p));

			// The setter declares one "CameraLengthData" structure parameter; Value_SET reads it
			// at index 0 and casts it to the same type, so both must change together.
			MethodSignature methodValue_SET = new MethodSignature("Value_SET", new List<DataTypeDefinition>{			new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData")});
			methodRegistrar.RegisterMethod(methodValue_SET, (CallParameters p) => Value_SET(p));
		}

		private CallResult Increase_0(CallParameters parameters)
		{
			object result = null;
			// The cast to int matches the Int32 parameter declared for Increase; the returned
			// structure is passed back unchanged under the "CameraLengthData" type.
			result = this.implementation.Increase((int)parameters.GetValue(0));

			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData"), result);
			return callResult;
		}

		private CallResult AvailableValues_GET(CallParameters parameters)
		{
			var result = this.implementation.AvailableValues;
			// The raw list is wrapped so that it matches the list-of-structure type declared in
			// the CallResult.
			var resultCast = new ListCameraLengthDataWrapper(result);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData")), resultCast);
			return callResult;
		}

		private CallResult Value_GET(CallParameters parameters)
		{
			var result = this.implementation.Value;
			var callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData"), result);
			return callResult;
		}

		private CallResult Value_SET(CallParameters parameters)
		{
			this.implementation.Value = (CameraLengthData)parameters.GetValue(0);
			// Writing the value returns a void result with null, so callers must call Value_GET to
			// see the value that took effect.
			return new CallResult(DataType.Void, null);
		}
	}
}
