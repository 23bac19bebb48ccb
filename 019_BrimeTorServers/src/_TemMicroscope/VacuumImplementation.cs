/*
 * Reports the vacuum state as a string, converting the object model's Vacuum.State through
 * EnumConverter each time State is read.
 */
using BrimeTor.Servers.Implementation.Converters;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.Implementation;

namespace BrimeTor.Servers._TemMicroscope
{
    class VacuumImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IVacuumImplementation
    {
        private IVacuum Vacuum { get { return ServerContext.MicroscopeOmp.Vacuum; } }

        public string State => EnumConverter.ConvertVacuumState(Vacuum.State);
}
}
