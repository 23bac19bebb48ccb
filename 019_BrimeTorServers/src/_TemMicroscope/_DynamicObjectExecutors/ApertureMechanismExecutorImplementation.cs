/*
 * Serves remote get, set and command calls for an aperture mechanism identified by a handle whose
 * Id must parse as an ApertureMechanismId. Every member resolves the mechanism through
 * GetApertureMechanism, which finds it in the microscope column and can reject it when it is
 * disabled, not retractable or retracted. Position is read and written as the selected aperture's
 * reference position plus its offset, and only the offset is ever changed. Retract, Insert, Enable
 * and Disable work the same way: subscribe a state handler, start the change, block on the shared
 * manualResetEvent until the handler signals or the configured timeout elapses, then reset the
 * event and unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTorModels = BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal partial class ApertureMechanismExecutorImplementation : ImplementationBase, IApertureMechanismExecutor
    {
        /// <summary>
        /// Starts unsignaled. The four state handlers set it, and each waiting command resets it in
        /// its finally block, so a later command never sees a signal left over from an earlier one.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Returns reference plus offset on each axis. For example, reference (10, 20) and offset
        /// (1, -2) give (11, 18). It rejects a disabled or retracted mechanism and returns null
        /// when no aperture is selected.
        /// </summary>
        public Point Position_GET(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle, true, false, true);

            var selectedAperture = apertureMechanism?.SelectedAperture;
            if (selectedAperture == null)
            {
                return null;
            }

            var referencePosition = selectedAperture.ReferencePosition;
            var offset = selectedAperture.Offset;

            var positionX = referencePosition.X + offset.X;
            var positionY = referencePosition.Y + offset.Y;

            return new Point(positionX, positionY);
        }

        public void Position_SET(ApertureMechanismHandle handle, Point newPosition)
        {
            var apertureMechanism = GetApertureMechanism(handle, true, false, true);

            var selectedAperture = apertureMechanism?.SelectedAperture;
            if (selectedAperture == null)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism position could not be set. No aperture selected.");
            }

            var requiredAperture = selectedAperture;
            var referencePosition = requiredAperture.ReferencePosition;
            var offset = requiredAperture.Offset;

            // An axis given as null keeps its current offset; otherwise the offset becomes target
            // minus reference. For example, reference (10, 20), offset (1, -2) and a target of X
            // 15 with Y null give offset (5, -2), which is position (15, 18).
            var offsetX = newPosition.X.HasValue ? newPosition.X.Value - referencePosition.X : offset.X;
            var offsetY = newPosition.Y.HasValue ? newPosition.Y.Value - referencePosition.Y : offset.Y;

            try
            {
                requiredAperture.Offset = new Rendario.Applications.Common.Types.Vector(offsetX, offsetY);
                apertureMechanism.SelectAperture(requiredAperture);
            }
            catch (ApertureMechanismException e)
            {
                // When the mechanism rejects the change, the old offset is written back and the
                // aperture is selected again. The aperture keeps the offset it had before the
                // call, and the failure is reported as out of range.
                requiredAperture.Offset = offset;
                apertureMechanism.SelectAperture(requiredAperture);
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism position could not be set. Value is out of range.", e);
            }
        }

        /// <summary>
        /// Applies the same checks as Position_GET and returns null, not an exception, when nothing
        /// is selected.
        /// </summary>
        public Aperture Aperture_GET(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle, true, false, true);

            var selectedAperture = apertureMechanism?.SelectedAperture;

            return selectedAperture != null ? CreateApertureStructure(selectedAperture) : null;
        }

        public void Aperture_SET(ApertureMechanismHandle handle, BrimeTorModels.Aperture value)
        {
            // Only the disabled check applies here, so a retracted mechanism can still have its
            // aperture changed.
            var apertureMechanism = GetApertureMechanism(handle, true);

            // Names are matched with string.Equals, an ordinal, case-sensitive comparison. Zero
            // matches and several matches are both rejected before anything is selected.
            var apertures = apertureMechanism
                .Apertures
                .Where(x => string.Equals(x.Name, value.Name))
                .ToList();

            if (apertures.Count == 0)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture select failed. Given aperture was not found.");
            }

            if (apertures.Count > 1)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture select failed. Given name corresponds to multiple apertures.");
            }

            try
            {
                apertureMechanism.SelectAperture(apertures.Single());
            }
            catch (ApertureMechanismException e)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture select failed. This could be caused by invalid position.", e);
            }
        }

        public List<Aperture> Apertures_GET(ApertureMechanismHandle handle)
        {
            // No state checks are made, so the list is returned even for a disabled or retracted
            // mechanism.
            var apertureMechanism = GetApertureMechanism(handle);

            return apertureMechanism.Apertures.Select(CreateApertureStructure).ToList();
        }

        private static Aperture CreateApertureStructure(IAperture aperture)
        {
            var retVal = new Aperture
            {
                Name = aperture.Name,
                Type = EnumConverter.FromOmpApertureType(aperture.Type)
            };

            // Diameter is copied only for iris apertures; for every other type it keeps the
            // Aperture default.
            if (aperture.Type == Rendario.Applications.Common.Omp.Interface.ApertureType.Iris)
            {
                retVal.Diameter = aperture.Diameter;
            }

            return retVal;
        }

        public bool IsRetractable_GET(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle);
            return apertureMechanism.IsRetractable;
        }

        /// <summary>
        /// Signals the waiting Retract only for a change into Retracted and ignores all other state
        /// changes.
        /// </summary>
        private void ApertureMechanismStateRetracted(object sender, ApertureMechanismStateChangedEventArgs e)
        {
            if (e.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Retracted)
            {
                manualResetEvent.Set();
            }
        }

        public void Retract(ApertureMechanismHandle handle)
        {
            // Requires an enabled, retractable mechanism. It returns at once if the mechanism is
            // already retracted, so a repeated call does not wait.
            var apertureMechanism = GetApertureMechanism(handle, true, true);

            if (apertureMechanism.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Retracted)
            {
                return;
            }

            try
            {
                // The handler is subscribed before Retract is issued, so a state change raised
                // during or right after the call is not missed.
                apertureMechanism.ApertureMechanismStateChanged += ApertureMechanismStateRetracted;
                apertureMechanism.Retract();

                // WaitOne returns true when the handler signals and false when
                // ApertureMechanismStateTimeout elapses, so a false result leads to the timeout
                // exception.
                var timeoutReached = manualResetEvent.WaitOne(ApertureMechanismStateTimeout);
                if (!timeoutReached)
                {
                    throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism retract timeout.");
                }
            }
            finally
            {
                // Runs on success, on timeout and on any exception from Retract, leaving the event
                // unsignaled and the handler detached.
                manualResetEvent.Reset();
                apertureMechanism.ApertureMechanismStateChanged -= ApertureMechanismStateRetracted;
            }
        }

        private void ApertureMechanismStateInserted(object sender, ApertureMechanismStateChangedEventArgs e)
        {
            if (e.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Inserted)
            {
                manualResetEvent.Set();
            }
        }

        /// <summary>
        /// Mirrors Retract for the Inserted state: the same checks, an early return when already
        /// inserted, and the same wait and cleanup.
        /// </summary>
        public void Insert(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle, true, true);

            if (apertureMechanism.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Inserted)
            {
                return;
            }

            try
            {
                apertureMechanism.ApertureMechanismStateChanged += ApertureMechanismStateInserted;
                apertureMechanism.Insert();

                var timeoutReached = manualResetEvent.WaitOne(ApertureMechanismStateTimeout);
                if (!timeoutReached)
                {
                    throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism insert timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                apertureMechanism.ApertureMechanismStateChanged -= ApertureMechanismStateInserted;
            }
        }

        public string InsertionState_GET(ApertureMechanismHandle handle)
        {
            // Fails for a disabled mechanism; otherwise EnumConverter turns the state into its
            // string form.
            var apertureMechanism = GetApertureMechanism(handle, true);

            return EnumConverter.ConvertApertureMechanismState(apertureMechanism.State);
        }

        public bool IsEnabled_GET(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle);

            // Enabled means any state other than Disabled.
            return apertureMechanism.State != Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled;
        }

        public void Enable(ApertureMechanismHandle handle)
        {
            // No state checks are used, because a disabled mechanism is the case this method acts
            // on. It returns at once when the mechanism is already enabled.
            var apertureMechanism = GetApertureMechanism(handle);

            if (apertureMechanism.State != Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled)
            {
                return;
            }

            try
            {
                apertureMechanism.ApertureMechanismStateChanged += ApertureMechanismStateEnabled;
                apertureMechanism.Enable();

                var timeoutReached = manualResetEvent.WaitOne(ApertureMechanismStateTimeout);
                if (!timeoutReached)
                {
                    throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism enable timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                apertureMechanism.ApertureMechanismStateChanged -= ApertureMechanismStateEnabled;
            }
        }

        /// <summary>
        /// Signals on the first change to any state other than Disabled, the same rule
        /// IsEnabled_GET uses.
        /// </summary>
        private void ApertureMechanismStateEnabled(object sender, ApertureMechanismStateChangedEventArgs e)
        {
            if (e.State != Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled)
            {
                manualResetEvent.Set();
            }
        }

        private void ApertureMechanismDisabled(object sender, ApertureMechanismStateChangedEventArgs e)
        {
            if (e.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled)
            {
                manualResetEvent.Set();
            }
        }

        /// <summary>
        /// Returns at once when the mechanism is already disabled; otherwise waits for a change
        /// into Disabled like the other commands.
        /// </summary>
        public void Disable(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle);

            if (apertureMechanism.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled)
            {
                return;
            }

            try
            {
                apertureMechanism.ApertureMechanismStateChanged += ApertureMechanismDisabled;
                apertureMechanism.Disable();

                var timeoutReached = manualResetEvent.WaitOne(ApertureMechanismStateTimeout);
                if (!timeoutReached)
                {
                    throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism disable timeout.");
                }
            }
            finally
            {
                manualResetEvent.Reset();
                apertureMechanism.ApertureMechanismStateChanged -= ApertureMechanismDisabled;
            }
        }

        /// <summary>
        /// Sets every aperture's offset to zero, so Position_GET then reports the selected
        /// aperture's reference position. Only the disabled check applies.
        /// </summary>
        public void ResetPositions(ApertureMechanismHandle handle)
        {
            var apertureMechanism = GetApertureMechanism(handle, true);

            apertureMechanism.Apertures.ToList().ForEach(x => x.Offset = new Rendario.Applications.Common.Types.Vector(0, 0));
        }

        /// <summary>
        /// The checks run in the order disabled, not retractable, retracted, so a mechanism that is
        /// both disabled and retracted is reported as disabled.
        /// </summary>
        private IApertureMechanism GetApertureMechanism(ApertureMechanismHandle handle, bool checkDisabled = false, bool checkRetractable = false, bool checkRetracted = false)
        {
            // Enum.TryParse also accepts numeric strings. An Id such as "7" parses even when no
            // named value matches, and then fails in the lookup with a not-found error.
            if (!Enum.TryParse(handle.Id, out ApertureMechanismId apertureMechanismId))
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"ID '{handle.Id}' is not recognized as aperture mechanism ID.");
            }

            var retVal = GetApertureMechanism(apertureMechanismId);
            if (checkDisabled && retVal.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Disabled)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism is disabled.");
            }

            if (checkRetractable && !retVal.IsRetractable)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism is not retractable.");
            }

            if (checkRetracted && retVal.State == Rendario.Applications.Common.Omp.Interface.ApertureMechanismState.Retracted)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Aperture mechanism is retracted.");
            }

            return retVal;
        }

        private IApertureMechanism GetApertureMechanism(ApertureMechanismId apertureMechanismId)
        {
            // Returns the first column mechanism with a matching Id and throws rather than
            // returning null, so callers never receive null.
            return ServerContext.MicroscopeOmp.Column.ApertureMechanisms.FirstOrDefault(x => x.Id == apertureMechanismId) ??
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"Aperture mechanism '{apertureMechanismId}' not found.");
        }

        /// <summary>
        /// Read from ServerContext.ConfigurationService each time a command waits.
        /// </summary>
        private TimeSpan ApertureMechanismStateTimeout => ServerContext.ConfigurationService.ApertureMechanismStateTimeout;
    }
}
