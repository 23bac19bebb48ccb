/*
 * Exposes the TEM server's running state, offline mode, error message and the two microscope
 * interfaces, with a SynchronizeTemServerState call and two events for change notices.
 */
using BrimeTor.Common.CSharp.ServiceGraph;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Upc.Interface;

using System;

namespace BrimeTor.Servers.TemMicroscope
{
    public interface IMicroscopeService: IService
    {
        bool IsTemServerRunning { get; }
        event EventHandler IsTemServerRunningChanged;
        event EventHandler ServerStatusChanged;
        void SynchronizeTemServerState();

        bool InOfflineMode { get; }

        IInstrument Omp { get; }

        IUpcMicroscope Upc { get; }

        string ServerErrorMessage { get; }
    }
}
