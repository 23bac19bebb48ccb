/*
 * Exposes the aperture mechanisms of the microscope optics as remotely callable methods. The
 * constructor registers this object under a fixed id, creates an implementation object bound to
 * the server context, and maps each method signature to a private handler. Each handler forwards
 * to the implementation and wraps the value in a CallResult whose type definition tells callers
 * how to read it. Single mechanisms are returned as "ApertureMechanism" dynamic-object handles,
 * and the names of available mechanisms come back as a list of strings. A BiPrisms child object is
 * also built with the same server.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Optics._ApertureMechanisms;
using BrimeTor.Libraries.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
	internal class ApertureMechanisms : ApplicationServerObjectBase, IStreamEngine
	{
		/// <summary>
		/// Created once in the constructor and shared by every handler; the handlers hold no logic
		/// of their own and only forward to it.
		/// </summary>
		readonly ApertureMechanismsImplementation implementation;
		internal BiPrisms BiPrisms { get; private set; }

		public ApertureMechanisms(TemMicroscopeServer applicationServer)
		{
			// The Id must be set before RegisterObject, because registration passes the value of
			// Id at that moment as the key.
			this.Id = "TemMicroscope.Optics.ApertureMechanisms";

			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

			this.implementation = new ApertureMechanismsImplementation();
			// The context is handed over before any method is registered, so it is in place for
			// every forwarded call.
			implementation.ServerContext = applicationServer.Context;
			// The declared parameter list holds one string, and GetMechanism_0 reads it with
			// GetValue(0) and casts it to string, so the list and the index must change together.
			MethodSignature methodGetMechanism = new MethodSignature("GetMechanism", new List<DataTypeDefinition>{			DataType.String});
			methodRegistrar.RegisterMethod(methodGetMechanism, (CallParameters p) => GetMechanism_0(p));

			MethodSignature methodGetAvailable = new MethodSignature("GetAvailable", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodGetAvailable, (CallParameters p) => GetAvailable_1(p));

			// Property reads are exposed as separate methods with a _GET suffix and an empty
			// parameter list; C1, C2, C3, Objective and SA all follow this pattern.
			MethodSignature methodC1_GET = new MethodSignature("C1_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodC1_GET, (CallParameters p) => C1_GET(p));

			MethodSignature methodC2_GET = new MethodSignature("C2_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodC2_GET, (CallParameters p) => C2_GET(p));

			MethodSignature methodC3_GET = new MethodSignature("C3_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodC3_GET, (CallParameters p) => C3_GET(p));

			MethodSignature methodObjective_GET = new MethodSignature("Objective_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodObjective_GET, (CallParameters p) => Objective_GET(p));

			MethodSignature methodSA_GET = new MethodSignature("SA_GET", new List<DataTypeDefinition>{});
			methodRegistrar.RegisterMethod(methodSA_GET, (CallParameters p) => SA_GET(p));
			// BiPrisms is built after this object's methods are registered and is reachable only
			// through this property.
			BiPrisms = new BiPrisms(applicationServer);
		}

		private CallResult GetMechanism_0(CallParameters parameters)
		{
			object result = null;
			result = this.implementation.GetMechanism((string)parameters.GetValue(0));

			// The handle type name "ApertureMechanism" is the same one the C1 to SA getters use,
			// so a looked-up mechanism and a fixed one carry the same type.
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}

		private CallResult GetAvailable_1(CallParameters parameters)
		{
			object result = null;
			result = this.implementation.GetAvailable();
			// The raw result goes into a ListStringWrapper so that it matches the list-of-string
			// type declared on the next line.
			var resultCast = new ListStringWrapper(result);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), resultCast);
			return callResult;
		}

		private CallResult C1_GET(CallParameters parameters)
		{
			var result = this.implementation.C1;
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}

		private CallResult C2_GET(CallParameters parameters)
		{
			var result = this.implementation.C2;
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}

		private CallResult C3_GET(CallParameters parameters)
		{
			var result = this.implementation.C3;
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}

		private CallResult Objective_GET(CallParameters parameters)
		{
			var result = this.implementation.Objective;
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}

		private CallResult SA_GET(CallParameters parameters)
		{
			var result = this.implementation.SA;
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ApertureMechanism"), result);
			return callResult;
		}
	}
}
