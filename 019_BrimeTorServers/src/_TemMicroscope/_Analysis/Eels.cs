/*
 * Publishes EELS spectrum acquisition under "TemMicroscope.Analysis.Eels" through one method,
 * AcquireSpectra. Its handler casts argument 0 to EelsAcquisitionSettings, lets EelsImplementation
 * run a license-checked acquisition task, and returns the resulting spectra as a list.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Analysis;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
	internal class Eels : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
	{
		private readonly EelsImplementation implementation;

		public Eels(BrimeTor.Servers.TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.Analysis.Eels";
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
			// EelsImplementation fetches every dependency from this context when used, so it must
			// be assigned before AcquireSpectra can be called.
			this.implementation = new EelsImplementation() { ServerContext = applicationServer.Context };

			// register AcquireSpectra
			MethodSignature methodSignature = new MethodSignature("AcquireSpectra", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() {new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.StructurePrimaryId, "EelsAcquisitionSettings")});
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.AcquireSpectra(p)));
		}
		private CallResult AcquireSpectra(CallParameters parameters)
		{
			BrimeTor.Libraries.TemMicroscope.Structures.EelsAcquisitionSettings blank_EelsAcquisitionSettings = (BrimeTor.Libraries.TemMicroscope.Structures.EelsAcquisitionSettings)parameters.GetValue(0);
            // EelsImplementation throws InvalidOperationException when the task has no results. A
            // returned list therefore holds at least one AdornedSpectrum, one per task result, in
            // the same order.
            System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.Structures.AdornedSpectrum> resultAdornedSpectra = this.implementation.AcquireSpectra(blank_EelsAcquisitionSettings);
            BrimeTor.Libraries.TemMicroscope.ListAdornedSpectrumWrapper wrapperResultAdornedSpectra = new BrimeTor.Libraries.TemMicroscope.ListAdornedSpectrumWrapper(resultAdornedSpectra);
			// The list type definition nests the AdornedSpectrum structure type, so the element
			// type is declared along with the list.
			CallResult returnedValue = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedSpectrum")), wrapperResultAdornedSpectra);
			return returnedValue;
		}
	}
}
