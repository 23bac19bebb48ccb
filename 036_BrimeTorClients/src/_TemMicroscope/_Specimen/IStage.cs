using BrimeTor.Libraries.TemMicroscope.Structures;
using System.Runtime.CompilerServices;

namespace BrimeTor.Clients._TemMicroscope._Specimen
{
    /// <summary>
    /// The state of the microscope stage
    /// The microscope coordinate system is shown in the coordinate model below. The microscope x- and y-axes are in the specimen plane, and the z-axis is perpendicular to the plane of the specimen along what is known as the optical axis.
    /// The one exception to the figure above is the transmission electron microscope. The x-axis of the microscope stage is omitted from this discussion. Because the x-axis gives a simple translation in the specimen plane, and does not result in an x-axis coordinate commensurate with the x- and y-axes when they are rotated or tilted.
    /// To change plane of projection of the microscope from the xy-plane we can use one or a combination of the different angles. The convention for the positive rotation direction is defined looking at the stage: 0° is the specimen surface, 90° is the column position and -90° is away from the column for the Tecnai(HT) and TitanX(X) microscopes. Titan(G1) microscopes usually have an opposite notation from this point (+90° is pointing away from the column and -90 is pointing at the column)
    /// 
    /// 
    /// Examples
    /// 
    /// The position is given as (x, y, z, T, R, B):
    /// (0, 0, 0, 0, 0, 0) puts the microscope into eucentric position, inserts the holder and set the Rotation and Tilt Angles to zero.
    /// 
    /// IMPORTANT
    /// Rotating the stage that has been inclined for example by more than ± 60°, could injure the operator. He or she might be hit by the holder rotating around the sample. This can happen either manually or automatically with the help of a macro using the P32/xp_stage command.
    /// </summary>
    /// <remarks>
    /// To check if the stage is in correct state call the method <see cref="Stage.IsMoving"/> and <see cref="Stage.IsEnabled"/> before calling the methods of the <see cref="Stage"/> object.
    /// </remarks>
    /// 
    public interface IStage
    {
        /// <summary>
        /// Gets whether the stage is enabled. It can be disabled for example if no holder is inserted
        /// </summary>
        bool IsEnabled { get; }
        /// <summary>
        /// Gets the microscope stage for x, y, z and the tilt around and alpha
        /// </summary>
        StagePosition Position { get; }
        /// <summary>
        /// Gets whether the stage is currently moving
        /// </summary>
        bool IsMoving { get; }

        #region Methods

        /// <summary>
        /// Moves the stage to absolute position. To move one or more axis use help of <see cref="BrimeTor.Libraries.TemMicroscope.Structures.StagePosition"/> object.
        /// The move of the X stage axis is ignored, use <see cref="AbsoluteMove(BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)"/> to move stage tilt.
        /// </summary>
        /// <param name="position">The position to move.</param>
        void AbsoluteMove(StagePosition position);
        /// <summary>
        /// Moves the stage to absolute position with the safe movements included for type G1/G2 instruments.
        /// For type G1/G2 instruments the safe movements disabled will block the stage; to enable them, run the proper script.
        /// </summary>
        /// <param name="position">The position to move.</param>
        void AbsoluteMoveSafe(StagePosition position);
        /// <summary>
        /// Moves the stage with a relative position to current position. To move one or more axis use help of <see cref="BrimeTor.Libraries.TemMicroscope.Structures.StagePosition"/> object.
        /// The move of the X stage axis is ignored, use <see cref="RelativeMove(BrimeTor.Libraries.TemMicroscope.Structures.StagePosition)"/> to move stage tilt.
        /// </summary>
        /// <param name="relativePosition">The relative position.</param>
        void RelativeMove(StagePosition relativePosition);
        /// <summary>
        /// Relatives the move safe.
        /// </summary>
        /// <param name="relativePosition">The relative position.</param>
        void RelativeMoveSafe(StagePosition relativePosition);
        /// <summary>
        /// Gets the type of the holder inserted in microscope stage.
        /// </summary>
        /// <returns>
        /// The microscope stage BrimeTor.Microscope.Stage.HolderType.SingleTilt or BrimeTor.Microscope.Stage.HolderType.DoubleTilt.
        /// </returns>
        string GetHolderType();
        /// <summary>
        /// Gets the axis limits.
        /// </summary>
        /// <param name="axis">Stage.AxisX, Stage.AxisY, Stage.AxisZ, Stage.AxisR, Stage.AxisT, Stage.AxisXY</param>
        /// <returns>
        /// The axis limits for the given axis. Note that axis limits depend on the current status of the microscope stage
        ///  Limits of the microscope stage for the given axis at the moment of call.
        /// </returns>
        Limits GetAxisLimits(string axis);

        /// <summary>
        /// Starts jogging by using the specified jogging velocity. The stage will move infinitely under this velocity vector,
        /// until it is stopped by calling StopJogging.
        /// </summary>
        /// <param name="joggingVelocity">The jogging velocity.</param> 
        void StartJogging(StageVelocity joggingVelocity);

        /// <summary>
        /// Stops jogging.
        /// </summary>
        void StopJogging();
        

        /// <summary>
        /// Moves the stage so that the imagepoint is in the center of the view.
        /// This method blocks the execution until move and detector acquisition are completed. Another requests (R/W) to the particular settings used by the detector might block for a short amount of time until the movement is over. In EDS mode the drift detection depends on the exposure time, so make sure that the acquisition time is smaller than the maximum drift check time (60s acquisition only).
        /// The stage z coordinate is set to eucentric height by default for single tilt stage holder and stays the same under high and low magnification modes. For double tilt stage holder, set the stage z coordinate to eucentric height before moving or use advanced MoveToPixel API.
        /// </summary>
        /// <param name="imagePoint">The image point.</param>
        /// <param name="settings">The move to pixel settings.</param>
        /// <param name="detector">The detector used for the image feed back.</param>
        void MoveToPixel(Point imagePoint, string detector, MoveToPixelSettings settings);
        

        /// <summary>
        /// Moves the stage so that the imagepoint is in the center of the view. Can use default setings.
        /// This method blocks the execution until move and detector acquisition are completed. Another requests (R/W) to the particular settings used by the detector might block for a short amount of time until the movement is over. In EDS mode the drift detection depends on the exposure time, so make sure that the acquisition time is smaller than the maximum drift check time (60s acquisition only).
        /// The stage z coordinate is set to eucentric height by default for single tilt stage holder and stays the same under high and low magnification modes. For double tilt stage holder, set the stage z coordinate to eucentric height before moving or use advanced MoveToPixel API.
        /// </summary>
        /// <param name="imagePoint">The image point.</param>
        /// <param name="detector">The active imaging camera or scanning mode detector.</param>
        void MoveToPixel(Point imagePoint, string detector);
        #endregion
    }
}
