/*
 * Controls an API server through start and stop calls and a settable port, and reports its running
 * state and any error through read-only properties, with change events for the running state and
 * the error information.
 */
using System;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Services
{
    public interface IApiService : IService
    {
        int ApiServerPort { get; set; }

        bool IsApiServerRunning { get; }

        bool IsApiServerErrorReported { get; }

        string ApiServerErrorDescription { get; }

        void StartApiServer();

        void StopApiServer();

        event EventHandler IsApiServerRunningChanged;

        event EventHandler ApiServerErrorInformationChanged;
    }
}
