/*
 * Extension methods that convert stage positions and velocities between the OMP and SharedObjects
 * types, which hold a value on every axis, and the TemMicroscope structures, whose axes are
 * nullable so that a null axis means not given. Going toward TemMicroscope, axes excluded by the
 * holder flag or the piezo configuration are left null; going toward OMP, every null axis becomes
 * 0. ToAxisMask turns an axis name, or the set axes of a position or velocity, into a
 * StageAxisMask flag value and rejects unknown names and empty inputs.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using System;
using StagePosition = BrimeTor.Libraries.TemMicroscope.Structures.StagePosition;
using StageVelocity = BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity;

namespace BrimeTor.Servers.Implementation.Converters
{
    public static class StageConverter
    {
        /// <summary>
        /// A is always copied, but B is copied only when doubleTiltHolder is true and is left null
        /// otherwise.
        /// </summary>
        public static StagePosition ToBrimeTorStagePosition(this Rendario.SharedObjects.StagePosition stagePosition, bool doubleTiltHolder)
        {
            return new StagePosition()
            {
                X = stagePosition.X,
                Y = stagePosition.Y,
                Z = stagePosition.Z,
                A = stagePosition.A,
                B = doubleTiltHolder ? stagePosition.B : (double?)null
            };
        }

        /// <summary>
        /// X and Y always carry over and Z only with the CSP3 piezo configuration; A and B stay
        /// null, so a mask built from the result covers at most X, Y and Z.
        /// </summary>
        public static StagePosition ToBrimeTorStagePosition(this Rendario.SharedObjects.StagePosition stagePosition, CompuStagePiezoConfiguration piezoConfiguration)
        {
            var brimeTorStagePosition = new StagePosition();
            brimeTorStagePosition.X = stagePosition.X;
            brimeTorStagePosition.Y = stagePosition.Y;
            brimeTorStagePosition.Z = piezoConfiguration == CompuStagePiezoConfiguration.CSP3
                ? stagePosition.Z
                : (double?)null;
            return brimeTorStagePosition;
        }


        /// <summary>
        /// Uses the same axis rule as the piezo position overload: X and Y always, Z only for CSP3,
        /// and A and B left null.
        /// </summary>
        public static StageVelocity ToBrimeTorStageVelocity(this Rendario.Applications.Common.Omp.Interface.Types.StageVelocity stageVelocity, CompuStagePiezoConfiguration piezoConfiguration)
        {
            var brimeTorStageVelocity = new StageVelocity();
            brimeTorStageVelocity.X = stageVelocity.X;
            brimeTorStageVelocity.Y = stageVelocity.Y;
            brimeTorStageVelocity.Z = piezoConfiguration == CompuStagePiezoConfiguration.CSP3
                ? stageVelocity.Z
                : (double?)null;
            return brimeTorStageVelocity;
        }

        public static Rendario.SharedObjects.StagePosition ToOmpStagePosition(this StagePosition position)
        {
            // Each null axis becomes 0, so the OMP position cannot tell an unset axis from one
            // that is set to 0.
            return new Rendario.SharedObjects.StagePosition()
            {
                X = position.X ?? 0,
                Y = position.Y ?? 0,
                Z = position.Z ?? 0,
                A = position.A ?? 0,
                B = position.B ?? 0
            };
        }

        public static Rendario.Applications.Common.Omp.Interface.Types.StageVelocity ToOmpStageVelocity(this BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity velocity)
        {
            return new Rendario.Applications.Common.Omp.Interface.Types.StageVelocity()
            {
                X = velocity.X ?? 0,
                Y = velocity.Y ?? 0,
                Z = velocity.Z ?? 0,
                A = velocity.A ?? 0,
                B = velocity.B ?? 0
            };
        }


        /// <summary>
        /// Matching ignores case, so "x" gives X; a combined name such as "XY", or an empty string,
        /// throws InvalidOperationException.
        /// </summary>
        public static StageAxisMask ToAxisMask(this string axis)
        {
            switch (axis.ToUpper())
            {
                case "X":
                    return StageAxisMask.X;
                case "Y":
                    return StageAxisMask.Y;
                case "Z":
                    return StageAxisMask.Z;
                case "A":
                    return StageAxisMask.A;
                case "B":
                    return StageAxisMask.B;
                default:
                    throw new InvalidOperationException(
                        $"Unknown axis '{axis}'. Note that specifying multiple axes is not supported.");
            }
        }

        public static StageAxisMask ToAxisMask(this StagePosition position)
        {
            var axisMask = StageAxisMask.None;

            // Each axis with a value adds its flag; for example, a position with only X and A set
            // gives X | A.
            foreach (var axis in StageAxis.GetAllItems())
            {
                if (position[axis].HasValue)
                    axisMask |= axis.ToAxisMask();
            }

            // An all-null position is rejected with InvalidOperationException instead of returning
            // None.
            if (axisMask == StageAxisMask.None)
                throw new InvalidOperationException("The given position is empty.");

            return axisMask;
        }

        public static StageAxisMask ToAxisMask(this StageVelocity velocity)
        {
            var axisMask = StageAxisMask.None;

            foreach (var axis in StageAxis.GetAllItems())
            {
                if (velocity[axis].HasValue)
                    axisMask |= axis.ToAxisMask();
            }

            // As with positions, a velocity with no axis set throws instead of giving an empty
            // mask.
            if (axisMask == StageAxisMask.None)
                throw new InvalidOperationException("The given velocity is empty.");

            return axisMask;
        }

        /// <summary>
        /// Only X and Y are set; Z, A and B stay null, so a mask built from the result covers just
        /// those two axes.
        /// </summary>
        public static StagePosition ToStagePosition(this BrimeTor.TemCommon.Primitives.Point point)
        {
            return new StagePosition()
            {
                X = point.X,
                Y = point.Y
            };
        }
    }
}
