/*
 * Holds the licensing, microscope and configuration services handed in by InjectServices. It
 * exposes the microscope's OMP and UPC interfaces through the microscope service and builds a
 * dependency dictionary from these services. InjectServices must run before the OMP/UPC properties
 * or InitializeDependencyTree are used, since they read microscopeService. GetDependency works
 * only after InitializeDependencyTree has built a dictionary while the TEM server reported
 * running.
 */
using System;

using BrimeTor.Common;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities;
using BrimeTor.TemCommon.DependencyInjection;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Upc.Interface;



namespace BrimeTor.Servers.TemMicroscope 
{
    public class ApplicationServerContext : IApplicationServerContext
    {
        private ILicensingService licensingService;
        private IMicroscopeService microscopeService;
        
        private DependencyDictionary dependencyDictionary;
        
        public IInstrument MicroscopeOmp
        {
            get { return microscopeService.Omp; }
        }

        public IUpcMicroscope MicroscopeUpc 
        {
            get { return microscopeService.Upc; }
        }
        
        public IConfigurationService ConfigurationService { get; private set; }

        internal void InjectServices(ILicensingService licensingService,
            IMicroscopeService microscopeService, IConfigurationService configurationService)
        {
            this.licensingService = licensingService;
            this.microscopeService = microscopeService;
            this.ConfigurationService = configurationService;
        }
        
        public T GetDependency<T>() where T: class
        {
            if (dependencyDictionary == null)
            {
                throw new InvalidOperationException("Implementation dependency tree was not initialized.");
            }
            
            return dependencyDictionary.GetDependency<T>();
        }

        internal void InitializeDependencyTree()
        {
            // Resetting to null when the server is down makes later GetDependency calls throw
            // instead of serving entries from an earlier build.
            if (!microscopeService.IsTemServerRunning)
            {
                dependencyDictionary = null;
                return;
            }
            
            // The builder gets the injected services plus the OMP and UPC interfaces read from the
            // microscope service.
            DependencyTreeBuilder builder = new DependencyTreeBuilder(MicroscopeOmp, MicroscopeUpc, ConfigurationService, microscopeService, licensingService);
            dependencyDictionary = builder.Build();
        }
    }
}
