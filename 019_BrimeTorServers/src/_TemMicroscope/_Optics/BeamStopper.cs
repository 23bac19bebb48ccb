/*
 * Exposes the beam stopper of the microscope optics as remote methods. The constructor registers
 * the object under a fixed id, binds a new implementation to the server context, and maps four
 * signatures to handlers. Insert, HalfInsert and Retract take no arguments and return void
 * results, while InsertionState_GET returns the current state typed as a string.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
	internal class BeamStopper : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// Set once in the constructor; every handler forwards to it.
		/// </summary>
		readonly BeamStopperImplementation implementation;

		public BeamStopper(TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.Optics.BeamStopper";

			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

			this.implementation = new BeamStopperImplementation();
			implementation.ServerContext = applicationServer.Context;
			MethodSignature methodInsert = new MethodSignature("Insert", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodInsert, (CallParameters p) => Insert_0(p));

			MethodSignature methodHalfInsert = new MethodSignature("HalfInsert", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodHalfInsert, (CallParameters p) => HalfInsert_1(p));

			MethodSignature methodRetract = new MethodSignature("Retract", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodRetract, (CallParameters p) => Retract_2(p));

			MethodSignature methodInsertionState_GET = new MethodSignature("InsertionState_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodInsertionState_GET, (CallParameters p) => InsertionState_GET(p));
		}

		private CallResult Insert_0(CallParameters parameters)
		{
			// result is never assigned, so the void CallResult always carries null.
			object result = null;
			// Ignore missing result of void method.
			this.implementation.Insert();

			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult HalfInsert_1(CallParameters parameters)
		{
			object result = null;
			// Ignore missing result of void method.
			this.implementation.HalfInsert();

			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult Retract_2(CallParameters parameters)
		{
			object result = null;
			// Ignore missing result of void method.
			this.implementation.Retract();

			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		/// <summary>
		/// Exposed as a read-only property: only a _GET method is registered, so callers cannot set
		/// the insertion state directly and must use Insert, HalfInsert or Retract.
		/// </summary>
		private CallResult InsertionState_GET(CallParameters parameters)
		{
			var result = this.implementation.InsertionState;
			// The state is declared as a string, so callers must compare it as text.
			var callResult = new CallResult(DataType.String, result);
			return callResult;
		}
	}
}
