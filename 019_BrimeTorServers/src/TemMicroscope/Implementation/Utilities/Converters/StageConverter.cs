using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Upc.Interfaces.Structures;
using Point = BrimeTor.Libraries.TemMicroscope.Structures.Point;
using StagePosition = BrimeTor.Libraries.TemMicroscope.Structures.StagePosition;
using StageVelocity = BrimeTor.Libraries.TemMicroscope.Structures.StageVelocity;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters
{
    /// <summary>
    /// Static class with extension methods for converting stage positions and velocities.
    /// </summary>
    public static class StageConverter
    {
        /// <summary>
        /// Converts the given position of a double tilt holder to BrimeTor StagePosition instance.
        /// </summary>
        /// <param name="stagePosition">Position of a double tilt holder to convert.</param>
        /// <param name="doubleTiltHolder">Whether the holder is a double tilt holder.</param>
        /// <returns>Converted position of a double tilt holder.</returns>
        public static StagePosition ToBrimeTorStagePosition(this Rendario.SharedObjects.StagePosition stagePosition, bool doubleTiltHolder)
        {
            // B is reported only for double tilt holders. Otherwise it is null so that callers do
            // not see a meaningless second tilt value.
            return new StagePosition
            {
                X = stagePosition.X,
                Y = stagePosition.Y,
                Z = stagePosition.Z,
                A = stagePosition.A,
                B = doubleTiltHolder ? stagePosition.B : (double?)null
            };
        }

        /// <summary>
        /// Converts the position to the BrimeTor StagePosition instance.
        /// </summary>
        /// <param name="stagePosition">Position to convert.</param>
        /// <param name="piezoConfiguration">The current piezo configuration of the CompuStage.</param>
        /// <returns>Converted BrimeTor StagePosition instance.</returns>
        public static StagePosition ToBrimeTorStagePosition(this Rendario.SharedObjects.StagePosition stagePosition,
            CompuStagePiezoConfiguration piezoConfiguration)
        {
            // Z is reported only in the FullRange piezo configuration. A and B are never set here.
            return new StagePosition
            {
                X = stagePosition.X,
                Y = stagePosition.Y,
                Z = piezoConfiguration == CompuStagePiezoConfiguration.FullRange ? stagePosition.Z : (double?)null
            };
        }

        /// <summary>
        /// Converts the velocity to the BrimeTor StageVelocity instance.
        /// </summary>
        /// <param name="stageVelocity">Velocity to convert.</param>
        /// <param name="piezoConfiguration">The current piezo configuration of the CompuStage.</param>
        /// <returns>Converted BrimeTor StageVelocity instance.</returns>
        public static StageVelocity ToBrimeTorStageVelocity(this Rendario.Applications.Common.Omp.Interface.Types.StageVelocity stageVelocity,
            CompuStagePiezoConfiguration piezoConfiguration)
        {
            return new StageVelocity
            {
                X = stageVelocity.X,
                Y = stageVelocity.Y,
                Z = piezoConfiguration == CompuStagePiezoConfiguration.FullRange ? stageVelocity.Z : (double?)null
            };
        }

        /// <summary>
        /// Converts the given position to the OMP position instance.
        /// </summary>
        /// <param name="position">The BrimeTor position to convert.</param>
        /// <returns>The converted OMP position.</returns>
        public static Rendario.SharedObjects.StagePosition ToOmpStagePosition(this StagePosition position)
        {
            // Null axes become 0.0, so an unset axis here means zero, not "keep the current
            // value". Pair this with ToAxisMask to restrict a move to the given axes.
            return new Rendario.SharedObjects.StagePosition
            {
                X = position.X ?? 0.0,
                Y = position.Y ?? 0.0,
                Z = position.Z ?? 0.0,
                A = position.A ?? 0.0,
                B = position.B ?? 0.0
            };
        }

        /// <summary>
        /// Converts the given velocity to the OMP velocity instance.
        /// </summary>
        /// <param name="velocity">The BrimeTor velocity to convert.</param>
        /// <returns>The converted OMP velocity.</returns>
        public static Rendario.Applications.Common.Omp.Interface.Types.StageVelocity ToOmpStageVelocity(this StageVelocity velocity)
        {
            return new Rendario.Applications.Common.Omp.Interface.Types.StageVelocity
            {
                X = velocity.X ?? 0.0,
                Y = velocity.Y ?? 0.0,
                Z = velocity.Z ?? 0.0,
                A = velocity.A ?? 0.0,
                B = velocity.B ?? 0.0
            };
        }

        /// <summary>
        /// Converts the given stage axis to the corresponding axis mask.
        /// </summary>
        /// <param name="axis">The stage axis to convert.</param>
        /// <returns>The converted axis mask.</returns>
        public static StageAxisMask ToAxisMask(this string axis)
        {
            // Matching ignores case, so "x" and "X" are equal. Only a single letter is accepted;
            // "XY" throws.
            switch (axis.ToUpper())
            {
                case "X":
                    return StageAxisMask.AxisX;
                case "Y":
                    return StageAxisMask.AxisY;
                case "Z":
                    return StageAxisMask.AxisZ;
                case "A":
                    return StageAxisMask.AxisA;
                case "B":
                    return StageAxisMask.AxisB;
                default:
                    throw new InvalidOperationException($"Unknown axis '{axis}'. Note that specifying multiple" +
                                                        " axes is not supported.");
            }
        }

        /// <summary>
        /// Converts the given position to the corresponding axis mask.
        /// </summary>
        /// <param name="position">The position to convert.</param>
        /// <returns>The converted axis mask.</returns>
        public static StageAxisMask ToAxisMask(this StagePosition position)
        {
            // Every axis with a value contributes its bit. For example, X and Z set gives AxisX |
            // AxisZ.
            StageAxisMask axisMask = (StageAxisMask) 0;

            foreach (var axis in Libraries.TemMicroscope.Enumerations.StageAxis.GetAllItems())
            {
                if (position[axis].HasValue)
                {
                    axisMask |= axis.ToAxisMask();
                }
            }

            // An all-null position would produce an empty mask, which is rejected rather than
            // passed on as a no-op move.
            if (axisMask == (StageAxisMask) 0)
            {
                throw new InvalidOperationException("The given position is empty.");
            }

            return axisMask;
        }

        /// <summary>
        /// Converts the given velocity to the corresponding axis mask.
        /// </summary>
        /// <param name="velocity">The velocity to convert.</param>
        /// <returns>The converted axis mask.</returns>
        public static StageAxisMask ToAxisMask(this StageVelocity velocity)
        {
            StageAxisMask axisMask = (StageAxisMask) 0;

            foreach (var axis in Libraries.TemMicroscope.Enumerations.StageAxis.GetAllItems())
            {
                if (velocity[axis].HasValue)
                {
                    axisMask |= axis.ToAxisMask();
                }
            }

            // An all-null velocity is rejected in the same way as an empty position.
            if (axisMask == (StageAxisMask) 0)
            {
                throw new InvalidOperationException("The given velocity is empty.");
            }

            return axisMask;
        }

        /// <summary>
        /// Converts the given UPC point to a stage position.
        /// </summary>
        /// <param name="point">The point to be converted.</param>
        /// <returns>The converted stage position.</returns>
        public static StagePosition ToStagePosition(this Upc.Interfaces.Structures.Point point)
        {
            // Only X and Y are carried over. The other axes stay null so that the mask built from
            // this position covers only X and Y.
            return new StagePosition
            {
                X = point.X,
                Y = point.Y,
                Z = null,
                A = null,
                B = null
            };
        }
    }
}
