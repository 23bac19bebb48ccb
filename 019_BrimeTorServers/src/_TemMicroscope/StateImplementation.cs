/*
 * State operations type, adding no members beyond its ImplementationBase base.
 */
using BrimeTor.Servers.Implementation;

namespace BrimeTor.Servers._TemMicroscope
{
    class StateImplementation:BrimeTor.Servers.TemMicroscope.ImplementationBase, IStateImplementation
    {

    }
}
