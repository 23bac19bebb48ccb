/*
 * Declares a disposable file that takes EDS stream task results, one append at a time.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using System;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd
{
    public interface IEmdFile : IDisposable
    {
        void AppendEdsStreamData(EdsStreamTaskResult streamData);
    }
}
