/*
 * Registers a dynamic-object executor under "TemMicroscope.DynamicObjects.XLensAlignment" with one
 * method, PresetRaw_GET. The handler casts argument 0 to XLensAlignmentHandle and asks
 * XLensAlignmentExecutorImplementation for the matching PresetRaw handle. It returns that handle
 * tagged as a PresetRaw dynamic object handle.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	/// <summary>
	/// EditorBrowsableState.Never hides the class from editor completion lists.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class XLensAlignmentExecutor : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase
	{
		private readonly BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.XLensAlignmentExecutorImplementation implementation;

		public XLensAlignmentExecutor(BrimeTor.Servers.TemMicroscopeServer applicationServer)
		{
			this.Id = "TemMicroscope.DynamicObjects.XLensAlignment";
			applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
			this.implementation = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.XLensAlignmentExecutorImplementation() { ServerContext = applicationServer.Context };

			// The target object is passed explicitly as an XLensAlignment handle argument rather
			// than being implied by this executor.
			MethodSignature methodSignature = new MethodSignature("PresetRaw_GET", new List<DataTypeDefinition> {new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"XLensAlignment")});
			this.methodRegistrar.RegisterMethod(methodSignature, new Func<CallParameters, CallResult>(p => this.PresetRaw_GET(p)));
		}
        
		private CallResult PresetRaw_GET(CallParameters parameters)
		{
            // The cast throws InvalidCastException if argument 0 is not an XLensAlignmentHandle.
            BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.PresetRawHandle resultPresetRawHandle = this.implementation.PresetRaw_GET((BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.XLensAlignmentHandle)parameters.GetValue(0));
			// The result is another handle, so the caller gets a reference to "PresetRaw" rather
			// than its data.
			CallResult returnedValue = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "PresetRaw"), resultPresetRawHandle);
			return returnedValue;
		}

	}
}
