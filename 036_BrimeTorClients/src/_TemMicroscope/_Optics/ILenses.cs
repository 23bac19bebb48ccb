/*
 * Exposes lens names as strings and looks up a Lens proxy by name.
 */
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    public interface ILenses
    {        
        List<string> GetAvailable();
        Lens GetLens(string lensName);
    }
}
