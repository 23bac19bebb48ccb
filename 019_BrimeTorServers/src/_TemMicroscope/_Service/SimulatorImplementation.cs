/*
 * Drives microscope setup steps such as vacuum, starting Feg, high voltage, holder selection and
 * stage enabling, but only while the microscope is in simulation mode or offline mode. Each
 * waiting step follows one pattern on a single shared ManualResetEvent: subscribe a handler,
 * trigger the hardware, wait up to a timeout from the configuration service, and throw on timeout.
 * In finally it resets the event and unsubscribes. Because every wait uses the same event, waiting
 * operations must run one at a time. Hardware objects are looked up from the server context on
 * every property access and are not cached.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.Implementation.Registry;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using System;
using System.Linq;
using System.Threading;
using TemApp.OneOmp.IOM4.Pillar;
using BrimeTor.Servers.Implementation.Services;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class SimulatorImplementation : ImplementationBase, ISimulatorImplementation
    {
        /// <summary>
        /// Starts unsignalled. Handlers set it, and each wait helper resets it in finally so that
        /// the next wait also begins unsignalled.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);
        private IStage Stage { 
            get
            {
                return ServerContext.MicroscopeOmp.Column.Stage;
            }
        }
        /// <summary>
        /// Throws instead of returning null when the holder loading is not the manual kind. So
        /// IsStageInSelectHolderState throws in that case instead of returning false.
        /// </summary>
        private IManualSpecimenHolderLoading ManualSpecimenHolderLoading {
            get
            {
                return Stage.SpecimenHolderLoading as IManualSpecimenHolderLoading ?? 
                        throw new ApplicationServerException("Specimen holder is not manual.");
            }
        }
        private ISource Source {
            get
            {
                return ServerContext.MicroscopeOmp.Column.Source;
            }
        }
        private IFieldEmissionSource Feg {
            get
            {
                return Source.FieldEmissionSource;
            }
        }
        private IConfigurationService ConfigurationService
        {
            get
            {
                return ServerContext.ConfigurationService;
            }
        }
        private IApertures Apertures
        {
            get
            {
                return ServerContext.MicroscopeUpc.GetInterface<IApertures>();
            }
        }
        private IOfflineProvider OfflineProvider
        {
            get
            {
                return ServerContext.GetDependency<IOfflineProvider>();
            }
        }
        
        /// <summary>
        /// Fails only when neither simulation mode nor offline mode is active; either one is enough
        /// to pass.
        /// </summary>
        private void CheckMicroscopeIsInSimulation()
        {
            if (!SimulationModeChecker.IsInSimulationMode() && !OfflineProvider.InOfflineMode)
            {
                throw new ApplicationServerException("Microscope is not in simulation mode.");
            }
        }
        public void SetAllVacuum()
        {
            CheckMicroscopeIsInSimulation();
            ServerContext.MicroscopeOmp.Vacuum.On();
        }
        /// <summary>
        /// The steps run in order, and each acts only if the Feg is in its starting state. An Off
        /// Feg is powered up, Standby or WarmingUp is warm-started, and ReadyForOperate is put into
        /// Operate. A Feg already in Operate passes through all three steps with nothing done.
        /// </summary>
        public void StartFeg()
        {
            CheckMicroscopeIsInSimulation();
            PowerUpFegAndWait();
            StartFegAndWait();
            OperateFegAndWait();
        }

        private void PowerUpFegAndWait()
        {
            if (Feg.State == FieldEmissionSourceState.Off)
            {
                try
                {
                    Feg.StateChanged += FieldEmissionSourceStateChanged;
                    Feg.PowerUp();
                    // The handler sets the event on Standby, ReadyForOperate or Operate, so
                    // reaching any of these ends the wait.
                    var result = manualResetEvent.WaitOne(ConfigurationService.FegPowerUpTimeout);
                    // A timeout is tolerated when the Feg is nonetheless in Standby at the time of
                    // this check.
                    if (!result && Feg.State != FieldEmissionSourceState.Standby)
                    {
                        throw new ApplicationServerException("Feg power up timeout.");
                    }
                }
                finally
                {
                    // Reset and unsubscribe run even when the wait throws, so a late state change
                    // cannot signal the event for a later wait.
                    manualResetEvent.Reset();
                    Feg.StateChanged -= FieldEmissionSourceStateChanged;
                }
            }
        }

        private void StartFegAndWait()
        {
            if (Feg.State == FieldEmissionSourceState.Standby ||
                Feg.State == FieldEmissionSourceState.WarmingUp)
            {
                try
                {
                    Feg.StateChanged += FieldEmissionSourceStateChanged;
                    Feg.WarmStart();
                    var result = manualResetEvent.WaitOne(ConfigurationService.FegStartTimeout);
                    if (!result)
                    {
                        throw new ApplicationServerException("Feg start timeout.");
                    }
                }
                finally
                {
                    manualResetEvent.Reset();
                    Feg.StateChanged -= FieldEmissionSourceStateChanged;
                }
            }
        }

        private void OperateFegAndWait()
        {
            if (Feg.State == FieldEmissionSourceState.ReadyForOperate)
            {
                try
                {
                    Feg.StateChanged += FieldEmissionSourceStateChanged;
                    Feg.Operate();
                    var result = manualResetEvent.WaitOne(ConfigurationService.FegOperateTimeout);
                    if (!result)
                    {
                        throw new ApplicationServerException("Feg operate timeout.");
                    }
                }
                finally
                {
                    manualResetEvent.Reset();
                    Feg.StateChanged -= FieldEmissionSourceStateChanged;
                }
            }
        }

        /// <summary>
        /// Any other state, such as WarmingUp or Off, does not release a waiting step.
        /// </summary>
        private void FieldEmissionSourceStateChanged(FieldEmissionSourceState state)
        {
            if (state == FieldEmissionSourceState.Standby ||
                state == FieldEmissionSourceState.ReadyForOperate ||
                state == FieldEmissionSourceState.Operate)
            {
                manualResetEvent.Set();
            }
        }

        public bool IsStageInSelectHolderState
        {
            get
            {
                return ManualSpecimenHolderLoading.InSelectHolderState;
            }
        }

        /// <summary>
        /// The checks run in this order: simulation or offline mode, then select holder state, then
        /// the type name, then whether the type is among the selectable holders.
        /// </summary>
        public void SetSpecimenHolder(string holderType)
        {
            CheckMicroscopeIsInSimulation();
            if (!ManualSpecimenHolderLoading.InSelectHolderState)
            {
                throw new ApplicationServerException("Stage is not in select holder state.");
            }

            // This is an exact, case-sensitive string comparison, so "DoubleTilt" is refused even
            // when such a holder is selectable.
            if (holderType == "Unspecified" || holderType == "DoubleTilt")
            {
                throw new ApplicationServerException(holderType + " holder type can't be set.");
            }

            // Compares the Holder enum name of each selectable holder's Type with holderType and
            // takes the first holder that matches.
            var holder = ManualSpecimenHolderLoading.SelectableSpecimenHolders.FirstOrDefault(
                a => Enum.GetName(typeof(Holder), a.Type) == holderType);

            if (holder == null)
            {
                throw new ApplicationServerException("Required holder type '"+ holderType + "' is not selectable.");
            }
            SelectHolderAndWait(ManualSpecimenHolderLoading, holder);
        }

        private void SelectHolderAndWait(IManualSpecimenHolderLoading manualSpecimenHolderLoading, ISpecimenHolder holder)
        {
            try
            {
                manualSpecimenHolderLoading.SelectHolder += HolderSelected;
                manualSpecimenHolderLoading.SelectSpecimenHolder(holder);
                // HolderSelected signals on any SelectHolder event, whatever its bool value.
                var result = manualResetEvent.WaitOne(ConfigurationService.SelectHolderTimeout);
                if (!result)
                {
                    throw new ApplicationServerException("Select holder timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                manualSpecimenHolderLoading.SelectHolder -= HolderSelected;
            }
        }

        private void HolderSelected(object sender, Rendario.EventArgs<bool> e)
        {
            manualResetEvent.Set();
        }

        public void SetAcceleratorOn()
        {
            RunAcceleratorChangeAndWait(() => Source.HighVoltageOn());

            // The extra warm start runs only when the Feg is not a FieldEmissionSource and its tip
            // type is ConductronCFE. After the configured sleep, StartFegAndWait acts only if the
            // Feg is then in Standby or WarmingUp.
            if (!(Feg is FieldEmissionSource) && Feg.TipType == FegType.ConductronCFE)
            {
                global::System.Threading.Thread.Sleep(ConfigurationService.CFegStabilizationSleepTime);
                StartFegAndWait();
            }
        }

        public void SetAcceleratorOff()
        {
            RunAcceleratorChangeAndWait(() => Source.HighVoltageOff());
        }

        /// <summary>
        /// The mode check comes before subscribing, so outside simulation nothing is changed. Any
        /// HighVoltageStateChanged event ends the wait, whatever the new state. A null change
        /// triggers nothing and simply waits for an event or the timeout.
        /// </summary>
        private void RunAcceleratorChangeAndWait(Action change)
        {
            CheckMicroscopeIsInSimulation();
            try
            {
                Source.HighVoltageStateChanged += HighVoltageStateChanged;
                change?.Invoke();
                var result = manualResetEvent.WaitOne(ConfigurationService.AcceleratorTimeout);
                if (!result)
                {
                    throw new ApplicationServerException("Accelerator change timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                Source.HighVoltageStateChanged -= HighVoltageStateChanged;
            }
        }

        private void HighVoltageStateChanged(object sender, global::System.EventArgs e)
        {
            manualResetEvent.Set();
        }

        public void RetractBeamMaskAperture()
        {
            CheckMicroscopeIsInSimulation();
            Apertures.RetractBeamMask();
        }

        public void EnableStage()
        {
            CheckMicroscopeIsInSimulation();
            // Only an Initialised stage is enabled; in any other state the method returns without
            // waiting.
            if (Stage.State == StageState.Initialised)
            {
                RunEnableStageAndWait();
            }
        }

        private void RunEnableStageAndWait()
        {
            try
            {
                Stage.StateChanged += StageStateChanged;
                Stage.Enable();
                var result = manualResetEvent.WaitOne(ConfigurationService.EnableStageTimeout);
                if (!result)
                {
                    throw new ApplicationServerException("Stage enable timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                Stage.StateChanged -= StageStateChanged;
            }
        }

        /// <summary>
        /// Only the Ready state releases the wait, so a stage that stops in another state leads to
        /// the timeout exception.
        /// </summary>
        private void StageStateChanged(object sender, Rendario.EventArgs<StageState> eventArgs)
        {
            if (eventArgs.Data == StageState.Ready)
            {
                manualResetEvent.Set();
            }
        }
    }
}
