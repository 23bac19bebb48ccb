/*
 * Declares no members of its own beyond its base class and interface.
 */
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class EnergyFilterImplementation : ImplementationBase, IEnergyFilterImplementation
    {
    }
}
