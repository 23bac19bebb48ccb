/*
 * Simulates an aperture mechanism as a state machine. Enable moves from Disabled through Retracted
 * and Centering to Removed. Insert selects the first aperture and moves through Centering to
 * Inserted. Retract clears the selection and moves through Centering back to Removed. Each step
 * raises ApertureMechanismStateChanged synchronously on the calling thread, and each assignment of
 * SelectedAperture raises SelectedApertureChanged, even when the value is unchanged. No delay is
 * simulated.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class ApertureMechanism : OmpBaseOffline, IApertureMechanism
    {
        private IAperture _selectedAperture;

        public ApertureMechanism(ApertureMechanismId id,
            IEnumerable<IAperture> apertures,
            ApertureMechanismType apertureMechanismType)
        {
            Id = id;
            Name = id.ToDescriptionString();
            Apertures = apertures.ToList();
            Type = apertureMechanismType;
            // This raises SelectedApertureChanged, but no handler can be attached yet during
            // construction.
            SelectedAperture = null;
            State = ApertureMechanismState.Disabled;
            StripPosition = new Vector(0, 0);
        }
        public ApertureMechanismId Id { get; }
        public string Name { get; }
        public ApertureMechanismType Type { get; }
        public ApertureMechanismState State { get; private set; }
        public event EventHandler<ApertureMechanismStateChangedEventArgs> ApertureMechanismStateChanged;
        public event EventHandler SelectedApertureChanged;
        public void Enable()
        {
            if (State != ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot enable because aperture mechanism is not disabled.");
            // Passes through each intermediate state so that listeners receive the same sequence a
            // real device would report.
            SetState(ApertureMechanismState.Retracted);
            SetState(ApertureMechanismState.Centering);
            SetState(ApertureMechanismState.Removed);
            // State is now Removed, so SelectAperture's check passes. A null aperture only clears
            // the selection and does not insert.
            SelectAperture(null);
        }

        public void Disable()
        {
            // A second Disable does nothing. Disabling does not clear the selected aperture.
            if (State == ApertureMechanismState.Disabled) return;
            SetState(ApertureMechanismState.Disabled);
        }

        public bool IsBlocked => false;

        public bool IsRetractable => true;

        public void Insert()
        {
            if (State == ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is disabled.");
            if (Type != ApertureMechanismType.Smart)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is not motorized.");
            if (State != ApertureMechanismState.Removed)
                throw new InvalidOperationException("Cannot insert because aperture mechanism is not retracted.");
            // Apertures.First() throws InvalidOperationException when the mechanism was built with
            // no apertures.
            InsertAndSelectAperture(Apertures.First());
        }

        public void Retract()
        {
            if (State == ApertureMechanismState.Disabled)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is disabled.");
            if (Type != ApertureMechanismType.Smart)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not motorized.");
            if (IsRetractable == false)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not retractable.");
            if (State != ApertureMechanismState.Inserted)
                throw new InvalidOperationException("Cannot retract because aperture mechanism is not inserted.");
            RetractAndDeselectAperture();
        }

        public Vector StripPosition { get; }
        public IList<IAperture> Apertures { get; }
        public void SelectAperture(IAperture aperture)
        {
            if (State != ApertureMechanismState.Removed && State != ApertureMechanismState.Inserted)
                throw new InvalidOperationException("Cannot select aperture because aperture mechanism is not enabled.");
            // In Removed, a non-null aperture is also inserted. In Inserted, only the selection
            // changes, so passing null there leaves the state Inserted with nothing selected.
            InsertAndSelectAperture(aperture);
        }

        private void InsertAndSelectAperture(IAperture aperture)
        {
            // The selection is assigned before any state change, so state-change handlers already
            // see the new aperture.
            SelectedAperture = aperture;
            if (State == ApertureMechanismState.Removed && aperture != null)
            {
                SetState(ApertureMechanismState.Centering);
                SetState(ApertureMechanismState.Inserted);
            }
        }

        private void SetState(ApertureMechanismState state)
        {
            State = state;
            OnApertureMechanismStateChanged();
        }

        private void RetractAndDeselectAperture()
        {
            // The selection is cleared first, so handlers of the following state events already
            // see no aperture.
            SelectedAperture = null;
            SetState(ApertureMechanismState.Centering);
            SetState(ApertureMechanismState.Removed);
        }

        public IAperture SelectedAperture
        {
            get => _selectedAperture;
            private set
            {
                _selectedAperture = value;
                OnSelectedApertureChanged();
            }
        }

        private void OnSelectedApertureChanged()
        {
            SelectedApertureChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnApertureMechanismStateChanged()
        {
            ApertureMechanismStateChanged?.Invoke(this,
                new ApertureMechanismStateChangedEventArgs { MechanismId = Id, State = State });
        }
    }
}
