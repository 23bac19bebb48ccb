/*
 * Declares a corrector's contract: read and write settings, fetch defaults, obtain an ITask, read
 * the Result and report a software version.
 */
using System;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneProbeCorrector_Unpublished
{ 
    public interface ITuneProbeCorrector
    { 
        void SetSettings(Settings settings);
        Settings GetSettings();
        Settings GetDefaultSettings();
        Result GetResult();
        ITask Task();
        Evbera.AutoStar.Common.Types.Version GetSoftwareVersion();
    }
}
