/*
 * Tracks streams: start and stop tracking, find one by wide id, and enumerate the current ones.
 */
using System.Collections.Generic;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal interface IStreamManager
    {
        void StartTrackingStream(Stream stream);
        void StopTrackingStream(Stream stream);
        Stream LookupStream(WideStreamId wideStreamId);
        IEnumerable<Stream> RetrieveCurrentStreams();
    }
}
