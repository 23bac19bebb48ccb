/*
 * Drives the piezo stage through the stage interface, which is fetched from ServerContext on each
 * access, and converts between library StagePosition/StageVelocity values and that interface's
 * types. Every public member first rejects a NotAvailable configuration, and every member except
 * Enable, Disable and IsEnabled also requires the stage to be enabled. Moves and jogs then pass a
 * chain of checks: each named axis must exist in the XY or ThreeAxis configuration, and move
 * targets must fit limits built from the stage's reported position range. Moves also require
 * position and velocity to name the same axes. Omitted reset targets and velocities are filled
 * with the range midpoint and a fixed per-axis default.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Specimen.Stage;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using StagePosition = BrimeTor.Libraries.TemMicroscope.Structures.StagePosition;
using StageVelocity = BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    internal class PiezoStageImplementation : ImplementationBase, IPiezoStageImplementation
    {
        /// <summary>
        /// Used for each axis a position sets when the caller supplies no velocity; see
        /// CreateDefaultVelocity.
        /// </summary>
        private const double DefaultVelocity = 2e-6;
        public void Enable()
        {
            CheckPiezoStageSupported();

            // Enable is only issued while the stage is off, so a second call does nothing; Disable
            // below mirrors this.
            if (!OmpPiezoStage.IsEnabled)
            {
                OmpPiezoStage.Enable();
            }
        }

        public void Disable()
        {
            CheckPiezoStageSupported();

            if (OmpPiezoStage.IsEnabled)
            {
                OmpPiezoStage.Disable();
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Only the configuration is checked here, so the enabled state can be read while
                // the stage is disabled.
                CheckPiezoStageSupported();

                return OmpPiezoStage.IsEnabled;
            }
        }

        public StagePosition Position
        {
            get
            {
                CheckPiezoStageSupported();
                CheckPiezoStageEnabled();

                return OmpPiezoStage.Position.ToBrimeTorStagePosition(PiezoConfiguration);
            }
        }

        public StageVelocity JoggingVelocity
        {
            get
            {
                CheckPiezoStageSupported();
                CheckPiezoStageEnabled();

                return OmpPiezoStage.JogVelocity.ToBrimeTorStageVelocity(PiezoConfiguration);
            }
        }

        public bool IsMoving
        {
            get
            {
                CheckPiezoStageSupported();
                CheckPiezoStageEnabled();

                // Based solely on the jog velocity: the stage counts as moving whenever that
                // velocity differs from its type's default value.
                return OmpPiezoStage.JogVelocity != default(Rendario.Applications.Common.Omp.Interface.Types.StageVelocity);
            }
        }

        public void StartJogging(BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity joggingVelocity)
        {
            CheckPiezoStageSupported();
            CheckPiezoStageEnabled();

            // The axes to jog come from the velocity's own mask, which ValidateAxisMask checks
            // against the configuration before the jog starts.
            StageAxisMask axisMask = joggingVelocity.ToAxisMask();
            ValidateAxisMask(axisMask);

            OmpPiezoStage.StartJog(axisMask, joggingVelocity.ToOmpStageVelocity());
        }

        public void Stop()
        {
            CheckPiezoStageSupported();
            CheckPiezoStageEnabled();

            // Always stops X, Y and Z together, whatever the configuration.
            OmpPiezoStage.Stop(StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z);
        }

        public void RelativeMove(BrimeTor.Libraries.TemMicroscope.Structures.StagePosition relativePosition, BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity maxVelocity)
        {
            CheckPiezoStageSupported();
            CheckPiezoStageEnabled();

            Rendario.Applications.Common.Omp.Interface.StageAxisMask positionAxisMask = relativePosition.ToAxisMask();
            Rendario.Applications.Common.Omp.Interface.StageAxisMask velocityAxisMask = maxVelocity.ToAxisMask();
            // Any failed check throws before StartGotoRel is reached; ValidateMove receives
            // relative = true, so the offset is checked together with the current position.
            ValidatePositionVelocityDimensions(positionAxisMask, velocityAxisMask);
            ValidateAxisMask(positionAxisMask);
            ValidateMove(relativePosition, true);

            OmpPiezoStage.StartGotoRel(positionAxisMask, relativePosition.ToOmpStagePosition(), maxVelocity.ToOmpStageVelocity());
        }

        public void RelativeMove(BrimeTor.Libraries.TemMicroscope.Structures.StagePosition relativePosition)
        {
            // The default velocity sets DefaultVelocity on exactly the axes the offset sets; for
            // example, an offset with only X = 1e-6 gets a velocity with X = 2e-6 and all other
            // axes null.
            RelativeMove(relativePosition, CreateDefaultVelocity(relativePosition));
        }

        public void ResetPosition(StagePosition resetPosition, StageVelocity maxVelocity)
        {
            ResetPositionImplementation(resetPosition, maxVelocity);
        }

        public void ResetPosition(StagePosition resetPosition)
        {
            ResetPositionImplementation(resetPosition);
        }

        public void ResetPosition()
        {
            ResetPositionImplementation();
        }

        /// <summary>
        /// All three public ResetPosition overloads land here, and a null argument means the caller
        /// did not supply it.
        /// </summary>
        private void ResetPositionImplementation(StagePosition resetPosition = null, StageVelocity maxVelocity = null)
        {
            CheckPiezoStageSupported();
            CheckPiezoStageEnabled();

            // A missing target is filled first, because a missing velocity is then built from the
            // axes of that target.
            resetPosition = resetPosition ?? CreateDefaultResetPosition();
            maxVelocity = maxVelocity ?? CreateDefaultVelocity(resetPosition);
            Rendario.Applications.Common.Omp.Interface.StageAxisMask positionAxisMask = resetPosition.ToAxisMask();
            Rendario.Applications.Common.Omp.Interface.StageAxisMask velocityAxisMask = maxVelocity.ToAxisMask();
            ValidatePositionVelocityDimensions(positionAxisMask, velocityAxisMask);
            ValidateAxisMask(positionAxisMask);
            // Called with relative = false, unlike RelativeMove.
            ValidateMove(resetPosition, false);

            OmpPiezoStage.ResetPosition(positionAxisMask, resetPosition.ToOmpStagePosition(), maxVelocity.ToOmpStageVelocity());
        }

        public Limits GetAxisLimits(string axis)
        {
            CheckPiezoStageSupported();
            CheckPiezoStageEnabled();

            // An axis the configuration lacks is rejected before the dictionary lookup, and the
            // limits are rebuilt from the stage's range on every call.
            StageAxisMask axisMask = axis.ToAxisMask();
            ValidateAxisMask(axisMask);

            return PiezoStageLimits[axisMask];
        }

        /// <summary>
        /// Fetched again from ServerContext on every access and never cached.
        /// </summary>
        private IPiezoStage OmpPiezoStage
        {
            get { return ServerContext.MicroscopeOmp.Column.Stage.PiezoStage; }
        }

        private CompuStagePiezoConfiguration PiezoConfiguration
        {
            get { return ServerContext.MicroscopeOmp.Configuration.CompuStagePiezoConfiguration; }
        }

        /// <summary>
        /// A NotAvailable configuration means no piezo stage; every public member checks this first.
        /// </summary>
        private void CheckPiezoStageSupported()
        {
            if (PiezoConfiguration == CompuStagePiezoConfiguration.NotAvailable)
            {
                throw new ApplicationServerException("Piezo stage is not supported.");
            }
        }

        private void CheckPiezoStageEnabled()
        {
            if (!OmpPiezoStage.IsEnabled)
            {
                throw new ApplicationServerException("Piezo stage is disabled.");
            }
        }

        /// <summary>
        /// Throws on the first excluded axis found in the mask; for example, an XY stage given a
        /// mask containing Z throws "Piezo stage doesn't have Z axis."
        /// </summary>
        private void ValidateAxisMask(StageAxisMask axisMask)
        {
            foreach (string axis in GetInvalidAxes())
            {
                if (axisMask.HasFlag(axis.ToAxisMask()))
                {
                    throw new ApplicationServerException($"Piezo stage doesn't have {axis} axis.");
                }
            }
        }

        private void ValidateMove(StagePosition position, bool relative)
        {
            StagePosition currentPosition = OmpPiezoStage.Position.ToBrimeTorStagePosition(PiezoConfiguration);
            PositionChecker.CheckPositionLimits(position, currentPosition, PiezoStageLimits, relative);
        }

        /// <summary>
        /// Lists the axes the configuration lacks: XY excludes Z, A and B, and ThreeAxis excludes A
        /// and B. Any other configuration throws NotSupportedException once enumerated, which
        /// public members avoid by calling CheckPiezoStageSupported first.
        /// </summary>
        private IEnumerable<string> GetInvalidAxes()
        {
            switch(PiezoConfiguration)
            {
                case CompuStagePiezoConfiguration.XY:
                    yield return "Z";
                    yield return "A";
                    yield return "B";
                    break;
                case CompuStagePiezoConfiguration.ThreeAxis:
                    yield return "A";
                    yield return "B";
                    break;
                default:
                    throw new NotSupportedException(string.Format("Piezo configuration {0} not supported.", PiezoConfiguration));
            }
        }

        /// <summary>
        /// Reads the stage's minimum and maximum positions and converts both using the current
        /// configuration.
        /// </summary>
        private Tuple<StagePosition, StagePosition> GetRangePositions()
        {
            Rendario.SharedObjects.StagePosition minPosition, maxPosition;

            OmpPiezoStage.GetPositionRange(out minPosition, out maxPosition);

            return new Tuple<StagePosition, StagePosition>(minPosition.ToBrimeTorStagePosition(PiezoConfiguration), maxPosition.ToBrimeTorStagePosition(PiezoConfiguration));
        }

        private Dictionary<StageAxisMask, Limits> PiezoStageLimits
        {
            get
            {
                Tuple<StagePosition, StagePosition> rangePositions = GetRangePositions();

                // Keys are single-axis masks for the axes the configuration keeps, and each Limits
                // pairs that axis's range minimum and maximum; on ThreeAxis, A and B get no entry.
                return StageAxis.GetAllItems()
                    .Where(axis => !GetInvalidAxes().Contains(axis))
                    .ToDictionary(axis => axis.ToAxisMask(),
                        axis => new Limits(rangePositions.Item1[axis], rangePositions.Item2[axis]));
            }
        }

        private void ValidatePositionVelocityDimensions(StageAxisMask positionMask, StageAxisMask velocityMask)
        {
            // Compares the whole masks, so a velocity naming an extra axis fails just as one
            // missing an axis does.
            if (positionMask != velocityMask)
            {
                throw new ApplicationServerException("Position and velocity vectors must have the same dimensions. "
                    + $"Position dimensions: '{positionMask}', "
                    + $"velocity dimensions: '{velocityMask}'.");
            }
        }

        private StageVelocity CreateDefaultVelocity(StagePosition position)
        {
            // Starts with all five components null, so any axis the position leaves unset also
            // stays unset here.
            var velocity = new StageVelocity(null, null, null, null, null);

            foreach (string axis in StageAxis.GetAllItems())
            {
                if (position[axis] != null)
                {
                    velocity[axis] = DefaultVelocity;
                }
            }

            return velocity;
        }

        private StagePosition CreateDefaultResetPosition()
        {
            Tuple<StagePosition, StagePosition> rangePositions = GetRangePositions();
            // The target is (minimum + maximum) / 2, computed with StagePosition's own arithmetic
            // operators.
            StagePosition resetPosition = (rangePositions.Item1 + rangePositions.Item2) / 2.0;

            return resetPosition;
        }
    }
}
