/*
 * Returns a raw preset handle for an X-lens alignment after checking that the alignment service
 * from the server context is available, throwing NotSupportedException if it is not; the preset
 * handle reuses the alignment handle's id.
 */
using System;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Upc.Interface;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    /// <summary>
    /// Class for <see cref="XLensAlignmentExecutor"/> implementation.
    /// </summary>
    internal class XLensAlignmentExecutorImplementation : ImplementationBase, IXLensAlignmentExecutor
    {
        public PresetRawHandle PresetRaw_GET(XLensAlignmentHandle handle)
        {
            if (!ServerContext.GetDependency<IXLensAlignments>().IsAvailable)
                throw new NotSupportedException("XLensAlignment is not available.");

            return new PresetRawHandle(handle.Id);
        }
    }
}
