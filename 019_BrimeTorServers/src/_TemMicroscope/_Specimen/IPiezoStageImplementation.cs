/*
 * Declares piezo stage control. It covers enable and disable with an IsEnabled flag, position and
 * jogging velocity readouts, and jogging ended by Stop. It also offers relative moves and position
 * resets, each with or without a maximum velocity, and per-axis limits.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    /// <summary>
    /// Contract for the piezo stage calls.
    /// </summary>
    internal interface IPiezoStageImplementation
    {
        #region Public interface
        void Enable();

        void Disable();

        bool IsEnabled { get; }

        StagePosition Position { get; }

        StageVelocity JoggingVelocity { get; }

        bool IsMoving { get; }

        void StartJogging(StageVelocity joggingVelocity);

        void Stop();

        void RelativeMove(StagePosition relativePosition, StageVelocity maxVelocity);

        void RelativeMove(StagePosition relativePosition);

        void ResetPosition(StagePosition resetPosition, StageVelocity maxVelocity);

        void ResetPosition(StagePosition resetPosition);

        /// <summary>
        /// Overload that takes neither a reset position nor a velocity.
        /// </summary>
        void ResetPosition();

        Limits GetAxisLimits(string axis);
        #endregion
    }
}
