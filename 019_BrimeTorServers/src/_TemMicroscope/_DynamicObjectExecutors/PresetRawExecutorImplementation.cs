/*
 * Reads and writes the raw preset of the X lens alignments and returns their preset limits
 * converted to Limits through PhysicalConverter.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Upc.Interface;
using System;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	internal class PresetRawExecutorImplementation : ImplementationBase, IPresetRawExecutor
	{
		#region Implementation of IPresetRawExecutor

		public double Value_GET(PresetRawHandle handle)
		{
			return GetXAlignments(handle).PresetRaw;
		}

		public void Value_SET(PresetRawHandle handle, double value)
		{
			GetXAlignments(handle).PresetRaw = value;
		}

		public Limits Limits_GET(PresetRawHandle handle)
		{
			return PhysicalConverter.ToLimits(GetXAlignments(handle).PresetLimits);
		}

		#endregion

		private IXLensAlignments GetXAlignments(PresetRawHandle handle)
		{
			// Only the id "X" is accepted; any other id makes each getter and setter throw
			// NotSupportedException naming that id.
			if (handle.Id == "X")
				return ServerContext.GetDependency<IXLensAlignments>();
			throw new NotSupportedException($"Lens type {handle.Id} is not supported.");
		}
	}
}
