/*
 * Adds no members; the class only combines ImplementationBase with
 * ITemperatureControlImplementation.
 */
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
	internal class TemperatureControlImplementation : ImplementationBase, ITemperatureControlImplementation
	{
	}
}
