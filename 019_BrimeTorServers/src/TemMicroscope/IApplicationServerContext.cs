/*
 * Gives server code the two microscope interfaces, the configuration service and a generic lookup
 * of further dependencies restricted to reference types.
 */
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Upc.Interface;

namespace BrimeTor.Servers.TemMicroscope
{
    public interface IApplicationServerContext
    {
        IInstrument MicroscopeOmp { get; }
        
        IUpcMicroscope MicroscopeUpc { get; }
        
        Servers.Implementation.Services.IConfigurationService ConfigurationService { get; }

        T GetDependency<T>() where T : class;
    }
}
