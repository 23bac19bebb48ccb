/*
 * Exposes the bi-prism mechanism as a remote object. The constructor registers the object under
 * its Id, creates the implementation sharing the server's context, and then registers one
 * signature and handler per remote method. Each handler reads its arguments by position from
 * CallParameters, calls the implementation, and wraps the result in a CallResult whose type
 * definition tells the caller how to read it.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._ApertureMechanisms
{
	internal class BiPrisms : ApplicationServerObjectBase, IStreamEngine
	{
		private readonly BiPrismsImplementation implementation;

		public BiPrisms(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.ApertureMechanisms.BiPrisms";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new BiPrismsImplementation
			{
				ServerContext = applicationServer.Context
			};
			MethodSignature signature;
			signature = new MethodSignature("GetAvailableBiPrisms", new List<DataTypeDefinition>());
			// The caller-visible name is the string in the signature; the numeric suffix on the
			// handler is not part of it.
			methodRegistrar.RegisterMethod(signature, p => GetAvailableBiPrisms_0(p));
			signature = new MethodSignature("GetBiPrism", new List<DataTypeDefinition> { DataType.String });
			methodRegistrar.RegisterMethod(signature, p => GetBiPrism_1(p));
		}

		private CallResult GetAvailableBiPrisms_0(CallParameters parameters)
		{
			List<string> result = null;
			result = implementation.GetAvailableBiPrisms();
			// The plain list is wrapped so that it matches the list-of-string type definition.
			var wrapped = new ListStringWrapper(result);
			var callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), wrapped);
			return callResult;
		}

		private CallResult GetBiPrism_1(CallParameters parameters)
		{
			// Parameter 0 is cast to string because the signature registered for GetBiPrism
			// declares one String argument.
			var result = implementation.GetBiPrism((string)parameters.GetValue(0));
			var callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "BiPrism"), result);
			return callResult;
		}
	}
}
