/*
 * Exposes the electron source's high voltage as a value bounded by the range the source reports.
 * The setter rejects values outside that range and skips values already equal within tolerance.
 * Otherwise it assigns the new voltage and blocks until the source raises its change event or the
 * configured timeout elapses. One reset event, shared by the change handler and the setter,
 * connects the notification to the waiting call.
 */
using System;
using System.Threading;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.TemCommon.Tools;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class AccelerationVoltageImplementation : TemMicroscope.ImplementationBase, IAccelerationVoltageImplementation
    {
        /// <summary>
        /// Starts unsignalled; the change handler sets it and the setter's finally block resets it,
        /// so one notification cannot release a later setter.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        public double Value
        {
            get { return Source.HighVoltage; }
            set
            {
                if (!Limits.IsValueInsideLimits(value))
                {
                    throw new ArgumentOutOfRangeException(null, "Acceleration voltage value is out of range.");
                }

                if (Comparer.EqualsWithTolerance(Source.HighVoltage, value))
                {
                    return;
                }

                try
                {
                    // The handler is subscribed before the assignment, so a change event raised
                    // during the assignment itself is not missed.
                    Source.HighVoltageChanged += HighVoltageChanged;
                    Source.HighVoltage = value;
                    if (!manualResetEvent.WaitOne(AccelerationVoltageTimeout))
                    {
                        throw new ApplicationServerException("Acceleration voltage change timeout.");
                    }
                }
                finally
                {
                    // Unsubscribing and resetting run on success, timeout or exception alike, so
                    // the next setter starts from an unsignalled event.
                    Source.HighVoltageChanged -= HighVoltageChanged;
                    manualResetEvent.Reset();
                }
            }
        }

        public Limits Limits
        {
            get
            {
                double min, max;
                Source.GetHighVoltageRange(out min, out max);
                // Built afresh on each read from the source's current range, so the setter always
                // validates against live limits.
                return new Limits { Min = min, Max = max };
            }
        }

        private TimeSpan AccelerationVoltageTimeout { get { return ServerContext.ConfigurationService.AccelerationVoltageTimeout; } }

        private ISource Source { get { return ServerContext.MicroscopeOmp.Column.Source; } }

        private void HighVoltageChanged(object sender, EventArgs e)
        {
            manualResetEvent.Set();
        }
    }
}
