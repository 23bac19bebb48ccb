/*
 * Forwards insert, half-insert and retract commands, and the state query, to the column's beam
 * stopper, and converts the state into a string. Every member goes through the BeamStopper getter.
 * That getter re-reads the service and throws InvalidOperationException when it reports
 * unavailable, so no command or state read reaches an unavailable stopper.
 */
using System;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class BeamStopperImplementation : ImplementationBase, IBeamStopperImplementation
    {
        public string InsertionState => EnumConverter.FromOmpBeamStopperState(BeamStopper.State);

        public void Insert()
        {
            BeamStopper.Insert();
        }

        public void HalfInsert()
        {
            BeamStopper.InsertHalfway();
        }

        public void Retract()
        {
            BeamStopper.Retract();
        }

        public IBeamStopper BeamStopper
        {
            get
            {
                // Fetched on each access, so availability is checked again at every call.
                IBeamStopper service = ServerContext.MicroscopeOmp.Column.BeamStopper;

                if (!service.IsAvailable)
                {
                    throw new InvalidOperationException("Beam stopper is not available.");
                }

                return service;
            }
        }
    }
}
