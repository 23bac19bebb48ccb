/*
 * Declares the two Eds analysis calls: a spectrum from acquisition settings, and a stream returned
 * as an EdsStream proxy.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IAnalysis
    {
        AdornedSpectrum AcquireEdsSpectrum(EdsAcquisitionSettings settings);
        EdsStream AcquireEdsStream(EdsStreamSettings settings);
    }
}
