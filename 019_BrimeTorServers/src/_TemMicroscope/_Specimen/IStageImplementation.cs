/*
 * Declares stage control. It covers enabled and moving flags, the current position, absolute and
 * relative moves that each have a Safe variant, the holder type, per-axis limits, and start and
 * stop jogging. MoveToPixel takes an image point and a detector name, with optional settings.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    /// <summary>
    /// Contract for the stage calls.
    /// </summary>
    internal interface IStageImplementation
    {
        #region Public interface
        bool IsEnabled { get; }

        bool IsMoving { get; }

        StagePosition Position { get; }

        void AbsoluteMove(StagePosition position);

        void AbsoluteMoveSafe(StagePosition position);

        void RelativeMove(StagePosition relativePosition);

        void RelativeMoveSafe(StagePosition relativePosition);

        string GetHolderType();

        Limits GetAxisLimits(string axis);

        void StartJogging(StageVelocity joggingVelocity);

        void StopJogging();

        void MoveToPixel(Point imagePoint, string detector, MoveToPixelSettings settings);

        void MoveToPixel(Point imagePoint, string detector);
        #endregion
    }
}
