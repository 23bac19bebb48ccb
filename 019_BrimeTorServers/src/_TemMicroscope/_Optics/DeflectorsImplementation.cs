/*
 * Reads and writes deflector settings as Points through the IDeflectorController dependency, which
 * is fetched from ServerContext on each access. The fixed properties pass fixed names, while
 * GetDeflectorValue and SetDeflectorValue accept any name and GetAvailableDeflectors lists the
 * valid ones. Only the gun setters add checks of their own before writing.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.Implementation.Optics.Deflectors;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class DeflectorsImplementation : ImplementationBase, IDeflectorsImplementation
    {
        private IDeflectorController DeflectorController => ServerContext.GetDependency<IDeflectorController>();

        public Point BeamTilt
        {
            get => DeflectorController.GetValue("BeamTilt");
            set => DeflectorController.SetValue("BeamTilt", value);
        }

        public Point BeamShift
        {
            get => DeflectorController.GetValue("BeamShift");
            set => DeflectorController.SetValue("BeamShift", value);
        }

        public Point GunTilt
        {
            get => DeflectorController.GetValue("GunTilt");
            set
            {
                // Runs before the range check, so while the beam is blanked gun tilt is rejected
                // whatever the value.
                if(OmpOptics.IsBeamBlanked())
                {
                    throw new ApplicationServerException("Gun tilt cannot be set if the beam is blanked.");
                }

                // The range check runs before the write, so the controller is only called once the
                // point has passed gunLimits.
                gunLimits.CheckPoint(value);
                DeflectorController.SetValue("GunTilt", value);
            }
        }

        public Point GunShift
        {
            get => DeflectorController.GetValue("GunShift");
            set
            {
                // Same range check as gun tilt, but without the blanked-beam condition.
                gunLimits.CheckPoint(value);
                DeflectorController.SetValue("GunShift", value);
            }
        }

        public Point ImageTilt
        {
            get => DeflectorController.GetValue("ImageTilt");
            set => DeflectorController.SetValue("ImageTilt", value);
        }

        public Point ImageShift
        {
            get => DeflectorController.GetValue("ImageShift");
            set => DeflectorController.SetValue("ImageShift", value);
        }

        public Point GetDeflectorValue(string type)
        {
            return DeflectorController.GetValue(type);
        }

        public void SetDeflectorValue(string type, Point value)
        {
            // No gun limits or blank check apply on this path, so any name, including the gun
            // ones, goes straight to the controller.
            DeflectorController.SetValue(type, value);
        }

        public List<string> GetAvailableDeflectors()
        {
            return DeflectorController.GetAvailableDeflectors();
        }

        /// <summary>
        /// Shared by the GunTilt and GunShift setters and built from the bounds -1 and 1.
        /// </summary>
        private readonly Limits gunLimits = new Limits(-1, 1);

        private IOptics OmpOptics => ServerContext.MicroscopeOmp.Column.Optics;
    }
}
