/*
 * A dewar with fixed readings: refrigerant level 10, remaining time 1000 and type Undefined. The
 * values never change.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class ColdTrap : OmpBaseOffline, IDewar
    {
        public double RefrigerantLevel => 10;

        public double RemainingTime => 1000;

        public DewarId Type => DewarId.Undefined;

        public event EventHandler<EventArgs<double>> OnRefrigerantLevelChanged;

        public void Dispose()
        {
            // Forwards to the inherited Dispose(bool) and then suppresses finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void RefrigerantLevelChanged(double refrigerantLevel)
        {
            // The null check skips raising the event when no handler is attached.
            if (OnRefrigerantLevelChanged != null)
            {
                OnRefrigerantLevelChanged(this, new EventArgs<double>(refrigerantLevel));
            }
        }
    }
}
