/*
 * Exposes the energy filter slit as a remote object with Insert, Retract and an IsInserted query.
 * Each handler forwards to SlitImplementation and wraps the outcome in a CallResult, using Void
 * with a null value for the two actions. The constructor also creates the child Width object as
 * its last step, and Width registers itself under its own Id.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
	internal class Slit : ApplicationServerObjectBase, IStreamEngine
	{
		private readonly SlitImplementation implementation;

		/// <summary>
		/// Holds the child object so that it is kept alongside the slit; it has no remote methods
		/// on this class.
		/// </summary>
		internal _Slit.Width Width { get; private set; }

		public Slit(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Optics.EnergyFilter.Slit";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation = new SlitImplementation
			{
				ServerContext = applicationServer.Context
			};
			MethodSignature signature;
			// Insert and Retract are registered under literal names, while IsInserted_GET below
			// uses nameof, so its remote name follows the handler's name.
			signature = new MethodSignature("Insert", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Insert_0(p));
			signature = new MethodSignature("Retract", new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => Retract_1(p));
			signature = new MethodSignature(nameof(IsInserted_GET), new List<DataTypeDefinition>());
			methodRegistrar.RegisterMethod(signature, p => IsInserted_GET(p));
			// The child is built after this object and its methods are registered, and it receives
			// the same server.
			Width = new _Slit.Width(applicationServer);
		}

		private CallResult Insert_0(CallParameters parameters)
		{
			object result = null;
			implementation.Insert();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult Retract_1(CallParameters parameters)
		{
			object result = null;
			implementation.Retract();
			var callResult = new CallResult(DataType.Void, result);
			return callResult;
		}

		private CallResult IsInserted_GET(CallParameters parameters)
		{
			var result = implementation.IsInserted;
			var callResult = new CallResult(DataType.Bool, result);
			return callResult;
		}
	}
}
