/*
 * Adds the core optics members. Projection and Illumination return the optics object itself, which
 * implements both interfaces, so all three views share one set of stored values. Magnification is
 * stored as given, and the probe mode is kept in the column's mode record. The source part holds
 * the high tension between 60 kV and 300 kV, starting at 300 kV, and raises HighVoltageChanged on
 * each accepted value.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Optics of the offline instrument: values set are kept and read back.
    /// </summary>
    internal partial class OfflineOptics : OmpBaseOffline, IOptics, IProjection, IIllumination, IDisposable
    {
        private readonly Biprisms _biprisms = new Biprisms();
        private double _magnification = 50e3;

        public IProjection Projection
        {
            get
            {
                CheckIfDisposed();
                // The same instance serves as IOptics, IProjection and IIllumination.
                return this;
            }
        }

        public IIllumination Illumination
        {
            get
            {
                CheckIfDisposed();
                return this;
            }
        }

        public IBiprisms Biprisms
        {
            get
            {
                CheckIfDisposed();
                return _biprisms;
            }
        }

        public double Magnification
        {
            get
            {
                CheckIfDisposed();
                return _magnification;
            }
            set
            {
                CheckIfDisposed();
                // A direct value leaves the table index alone; setting 12345, which is in no
                // table, makes MagnificationIndex throw until a table value is set again.
                _magnification = value;
            }
        }

        public ProbeMode ProbeMode
        {
            get
            {
                CheckIfDisposed();
                // Reads MicroProbe when the column mode has no probe mode.
                return _column.Mode.ProbeMode ?? ProbeMode.MicroProbe;
            }
            set
            {
                CheckIfDisposed();
                // This is the same read, edit and assign-back pattern as the projection Mode.
                var mode = _column.Mode;
                mode.ProbeMode = value;
                _column.Mode = mode;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Electron source of the offline instrument, 60 kV to 300 kV.
    /// </summary>
    internal partial class OfflineSource : OmpBaseOffline, ISource, IDisposable
    {
        private const double MinimumHighVoltage = 60e3;
        private const double MaximumHighVoltage = 300e3;
        private double _highVoltage = MaximumHighVoltage;

        public double HighVoltage
        {
            get
            {
                CheckIfDisposed();
                return _highVoltage;
            }
            set
            {
                CheckIfDisposed();
                // The range is inclusive: 60e3 and 300e3 pass, while 59e3 throws, keeps the old
                // value and raises no event.
                if (value < MinimumHighVoltage || value > MaximumHighVoltage)
                    throw new ArgumentOutOfRangeException(nameof(value), value, "High voltage is not in range.");
                _highVoltage = value;
                // The event is raised only for values that pass the check, even when the value
                // equals the previous one.
                HighVoltageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void GetHighVoltageRange(out double minimum, out double maximum)
        {
            CheckIfDisposed();
            minimum = MinimumHighVoltage;
            maximum = MaximumHighVoltage;
        }

        /// <summary>
        /// The offline source is not a field emission gun.
        /// </summary>
        public IFieldEmissionSource FieldEmissionSource => null;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
