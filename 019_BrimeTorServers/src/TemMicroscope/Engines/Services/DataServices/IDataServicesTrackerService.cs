/*
 * Declares a service that accepts health monitoring data, plus a three-state enum whose
 * NonInitialized member comes first and is therefore its default value.
 */
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices
{
    public enum DataServicesTrackerServiceState
    {
        NonInitialized,
        Online,
        Offline,
    }

    public interface IDataServicesTrackerService: IService
    {
        void UpdateHealthMonitoringData(HealthMonitoringData data);
    }
}
