/*
 * Exposes four stigmators as Points checked against limits of -1 to 1. The objective and
 * diffraction stigmators sit on the projection optics, and the condenser and gun stigmators on the
 * illumination optics. Every getter and setter first checks availability. The objective stigmator
 * needs projector mode Imaging and the diffraction stigmator needs Diffraction. The condenser and
 * gun stigmators need the illumination to report that it has them. Otherwise an
 * ApplicationServerException is thrown. Setters then pass the point to limits.CheckPoint, convert
 * it with PhysicalConverter, and assign it inside HandleSetError, which rewraps any failure.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class StigmatorsImplementation : ImplementationBase, IStigmatorsImplementation
    {
        /// <summary>
        /// One set of limits is shared by all four setters.
        /// </summary>
        private readonly Limits limits = new Limits(-1, 1);

        private IProjection Projection	=> ServerContext.MicroscopeOmp.Column.Optics.Projection;
        private IIllumination Illumination	=> ServerContext.MicroscopeOmp.Column.Optics.Illumination;
        /// <summary>
        /// The mode is read again at every call, so the availability checks follow the current
        /// projector mode.
        /// </summary>
        private ColumnMode ColumnMode => ServerContext.MicroscopeOmp.Column.Mode;

        public Point ObjectiveStigmator
        {
            get
            {
                CheckObjectiveStigmator();
                return PhysicalConverter.ToPoint(Projection.ObjectiveStigmator);
            }
            set
            {
                CheckObjectiveStigmator();
                // The limit check runs before the write, and also before HandleSetError, so its
                // own exceptions are not rewrapped.
                limits.CheckPoint(value);

                HandleSetError(() =>
                {
                    // The lambda reading the current stigmator is passed to the converter rather
                    // than evaluated here, so the projection is queried only if the converter
                    // invokes it.
                    Projection.ObjectiveStigmator = PhysicalConverter.ToSizeF(value, () => Projection.ObjectiveStigmator);
                });
            }
        }

        public Point DiffractionStigmator
        {
            get
            {
                CheckDiffractionStigmator();
                return PhysicalConverter.ToPoint(Projection.DiffractionStigmator);
            }
            
            set
            {
                CheckDiffractionStigmator();
                limits.CheckPoint(value);

                HandleSetError(() =>
                {
                    Projection.DiffractionStigmator = PhysicalConverter.ToSizeF(value, () => Projection.DiffractionStigmator);
                });
            }
        }

        public Point CondenserStigmator
        {
            get
            {
                CheckCondenserStigmator();

                return PhysicalConverter.ToPoint(Illumination.CondenserStigmator);
            }
            set
            {
                CheckCondenserStigmator();
                limits.CheckPoint(value);

                HandleSetError(() =>
                {
                    // The illumination stigmators are converted with ToPointD, while the
                    // projection ones use ToSizeF, because the two OMP properties are assigned
                    // different types.
                    Illumination.CondenserStigmator = PhysicalConverter.ToPointD(value, () => Illumination.CondenserStigmator);
                });
            }
        }

        public Point GunStigmator
        {
            get
            {
                CheckGunStigmator();
                return PhysicalConverter.ToPoint(Illumination.GunStigmator);
            }
            set
            {
                CheckGunStigmator();
                limits.CheckPoint(value);

                HandleSetError(() =>
                {
                    Illumination.GunStigmator = PhysicalConverter.ToPointD(value, () => Illumination.GunStigmator);
                });
            }
        }

        private void CheckObjectiveStigmator()
        {
            if (ColumnMode.ProjectorMode != ProjectorMode.Imaging)
            {
                throw new ApplicationServerException("Objective stigmator is unavailable. Projector mode must be imaging.");
            }
        }

        private void CheckDiffractionStigmator()
        {
            if (ColumnMode.ProjectorMode != ProjectorMode.Diffraction)
            {
                throw new ApplicationServerException("Diffraction stigmator is unavailable. Projector mode must be diffraction.");
            }
        }

        private void CheckCondenserStigmator()
        {
            if (!Illumination.HasCondenserStigmator)
            {
                throw new ApplicationServerException("System doesn't have condenser stigmator.");
            }
        }

        private void CheckGunStigmator()
        {
            if (!Illumination.HasGunStigmator)
            {
                throw new ApplicationServerException("System doesn't have gun stigmator.");
            }
        }

        /// <summary>
        /// Any exception thrown during the assignment, including from the converter or the
        /// current-value lambda, becomes one ApplicationServerException with the original as its
        /// inner exception. Because of the ?. operator, a null action does nothing.
        /// </summary>
        private void HandleSetError(Action setAction)
        {
            try
            {
                setAction?.Invoke();
            }
            catch (Exception e)
            {
                throw new ApplicationServerException("One or more stigmator coordinates couldn't be set.", e);
            }
        }        
    }
}
