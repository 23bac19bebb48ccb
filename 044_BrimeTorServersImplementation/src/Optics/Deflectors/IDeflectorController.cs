using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Optics.Deflectors
{
    public interface IDeflectorController
    {
        /// <summary>
        /// Deflectors are addressed by a string, and GetAvailableDeflectors lists the deflectors
        /// available.
        /// </summary>
        Point GetValue(string type);

        void SetValue(string type, Point value);

        List<string> GetAvailableDeflectors();
    }
}
