/*
 * Exposes EDS acquisition to remote callers. The constructor registers this object under a fixed
 * id and binds two method signatures to private handlers. Each handler casts the first call
 * parameter to its settings structure and passes it to EdsImplementation. It then wraps the
 * outcome in a CallResult tagged with a type name. A single spectrum comes back as an
 * AdornedSpectrum structure. A spectrum image comes back as a handle built from the storage id
 * that EdsImplementation gets by finalizing its image storage after acquisition.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Analysis;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
	internal class Eds : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
	{
		private readonly EdsImplementation implementation;

		public Eds(BrimeTor.Servers.TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.Analysis.Eds";
			// Set before registration because the next line reaches the registrar through this
			// field.
			this.applicationServer = applicationServer;
			this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
			// EdsImplementation resolves its license checker, converters, factories and logger
			// from this context on every access, so the context must be set before any handler
			// runs.
			this.implementation = new EdsImplementation() { ServerContext = applicationServer.Context };

			// register AcquireSpectrum
			MethodSignature methodSignature = new MethodSignature("AcquireSpectrum", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() {new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.StructurePrimaryId, "EdsAcquisitionSettings")});
			// Binds the name "AcquireSpectrum" with one EdsAcquisitionSettings structure parameter
			// to the private handler below.
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.AcquireSpectrum(p)));
			// register AcquireSpectrumImage
			methodSignature = new MethodSignature("AcquireSpectrumImage", new List<BrimeTor.Common.CSharp.DataTypeDefinition>() {new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.StructurePrimaryId, "EdsSpectrumImageSettings")});
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.AcquireSpectrumImage(p)));
		}
		private CallResult AcquireSpectrum(CallParameters parameters)
		{
			// The cast throws InvalidCastException if argument 0 is not EdsAcquisitionSettings.
			BrimeTor.Libraries.TemMicroscope.Structures.EdsAcquisitionSettings blank_EdsAcquisitionSettings = (BrimeTor.Libraries.TemMicroscope.Structures.EdsAcquisitionSettings)parameters.GetValue(0);
            // Can throw if the Analytical license check fails, or InvalidOperationException if the
            // task ends with a null result.
            BrimeTor.Libraries.TemMicroscope.Structures.AdornedSpectrum resultAdornedSpectrum = this.implementation.AcquireSpectrum(blank_EdsAcquisitionSettings);
			CallResult returnedValue = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedSpectrum"), resultAdornedSpectrum);
			return returnedValue;
		}
		private CallResult AcquireSpectrumImage(CallParameters parameters)
		{
			// The cast throws InvalidCastException if argument 0 is not EdsSpectrumImageSettings.
			BrimeTor.Libraries.TemMicroscope.Structures.EdsSpectrumImageSettings blank_EdsSpectrumImageSettings = (BrimeTor.Libraries.TemMicroscope.Structures.EdsSpectrumImageSettings)parameters.GetValue(0);
            // The implementation creates storage from the task's data accessors before running the
            // acquisition and finalizes it afterwards. It disposes both the storage and the task
            // before this value arrives.
            BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.AdornedSpectrumImageHandle resultAdornedSpectrumImageHandle = this.implementation.AcquireSpectrumImage(blank_EdsSpectrumImageSettings);
			// Tagged as a dynamic object handle, so the caller receives a reference to
			// "AdornedSpectrumImage" rather than the image data.
			CallResult returnedValue = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage"), resultAdornedSpectrumImageHandle);
			return returnedValue;
		}
	}
}
