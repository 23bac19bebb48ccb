/*
 * Reads and writes the AptExperiment state value on the remote object and lists the values it
 * offers, making one PerformCall on the client per access.
 */
using BrimeTor.Clients._TemMicroscope._State;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using System;
using System.Collections.Generic;
namespace BrimeTor.Clients._TemMicroscope._State
{
	internal class AptExperiment : ApplicationClientObjectBase, IStreamEngine, IAptExperiment
	{
		public string Value
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.State.AptExperiment";
				request.MethodName = "Value_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (string)response.Result.Value;
			}
			// The setter sends the new string as the single parameter of Value_SET and ignores the
			// response; it makes no check against AvailableValues.
			set
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.State.AptExperiment";
				request.MethodName = "Value_SET";
				CallParameters parameters = new CallParameters();
				parameters.AddParameter(DataType.String, value);
				request.Parameters = parameters;

				applicationClient.PerformCall(request);
			}
		}

		public List<string> AvailableValues
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.State.AptExperiment";
				request.MethodName = "AvailableValues_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				// The result arrives wrapped as IListWrapper. The null-conditional returns null
				// when Result.Value is null; otherwise GetItems is called and its result is cast
				// to List<string>, which throws InvalidCastException if it is some other type.
				return (List<string>)((IListWrapper)response.Result.Value)?.GetItems();
			}
		}


		internal AptExperiment(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.State.AptExperiment";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

		}
	}
}
