using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Specimen
{
    /// <summary>
    /// The state of the piezo stage
    /// </summary>
    public interface IPiezoStage
    {
        /// <summary>
        /// Gets whether the piezo stage is enabled.
        /// </summary>
        bool IsEnabled { get; }
        /// <summary>
        /// Gets the piezo stage position
        /// </summary>
        StagePosition Position { get; }
        /// <summary>
        /// Gets the Piezo Stage jogging velocity.
        /// </summary>
        StageVelocity JoggingVelocity { get; }
        /// <summary>
        /// Gets whether the Piezo Stage is currently moving
        /// </summary>
        bool IsMoving { get; }
        /// <summary>
        /// Enables the Piezo Stage
        /// </summary>
        void Enable();
        /// <summary>
        /// Disables the Piezo Stage
        /// </summary>
        void Disable();
        /// <summary>
        /// Starts jogging the piezo stage with the given velocity.
        /// </summary>
        /// <param name="joggingVelocity">The jogging velocity.</param>
        void StartJogging(StageVelocity joggingVelocity);
        /// <summary>
        /// Stops the Piezo Stage.
        /// This operation will wait the Piezo Stage movement to stop. Any subsequent move will then be done on a static Piezo Stage. 
        /// </summary>
        /// <remarks>
        /// If the Piezo Stage with the SpecimenHolder is manually set to the inclined position(in Select Holder state), we allow all other Piezo Stage operations initially because the vacuum state color is set to "grey"(BrimeTor vacuum state "Unknown"), as we do not know the real vacuum during set specimen operation. At the end of the RelativeMove or JogStop operation we wait for Piezo Stage to stop and retrieve the current Piezo Stage vacuum state for color state. If for some reason this operaion failed (like Exception invalid vacuum state when lift off did not finished), wait vacuum state to sync with green color and do not do any Piezo Stage operations. If the specimen holder with Piezo Stage is manually set to the inclined position (in Select Holder state) and the valves does not open, the retraction will timeout.
        /// </remarks>
        void Stop();
        /// <summary>
        /// Moves the Piezo Stage along some axes by relative offset values without changing orientations, with a velocity no higher than maxVelocity. Not the complete operation is supported for every axis, one or more axis change is supported
        /// </summary>
        /// <param name="relativePosition">Optional: Set only the position of the axis which you want to change, or prepare completly new position. If no field is available for axis move, the piezo will not be moved</param>
        /// <param name="maxVelocity">The maximal velocity of a movement</param>
        void RelativeMove(StagePosition relativePosition, StageVelocity maxVelocity);
        /// <summary>
        /// Moves the Piezo Stage along some axes by relative offset values without changing orientations, with maximal movement velocity
        /// </summary>
        /// <param name="relativePosition">Optional: Set only the position of the axis which you want to change, or prepare completly new position. If no field is available for axis move, the piezo will not be moved</param>
        void RelativeMove(StagePosition relativePosition);
        /// <summary>
        /// Resets the Piezo Stage, thus sets the absolute position values of the Piezo Stage to the values provided in resetPosition parameter with a velocity not higher than maxVelocity
        /// </summary>
        /// <param name="resetPosition">Optional: Set only the position of the axis which you want to change, or prepare completly new position. If no field is available for axis reset, the piezo will not be reset</param>
        /// <param name="maxVelocity">The maximal velocity of a movement</param>
        void ResetPosition(StagePosition resetPosition, StageVelocity maxVelocity);
        /// <summary>
        /// Resets the Piezo Stage, thus sets the absolute position values of the Piezo Stage to the values provided in resetPosition parameter with maximal movement velocity
        /// </summary>
        /// <param name="resetPosition">Optional: Set only the position of the axis which you want to change, or prepare completly new position. If no field is available for axis reset, the piezo will not be reset</param>
        void ResetPosition(StagePosition resetPosition);
        /// <summary>
        /// Resets the Piezo Stage axes to the default values defined at the first start up of the instrument. Move the Piezo Stage back to the known position after the reset.
        /// </summary>
        void ResetPosition();
        /// <summary>
        /// Gets the axis limits.
        /// </summary>
        /// <param name="axis">The axis(Stage.AxisX, Stage.AxisY or Stage.AxisZ)</param>
        /// <returns>
        /// The axis limits for the given axis. Note that axis limits depend on the current status of the Piezo Stage
        /// Limits of the microscope stage for the given axis at the moment of call.
        /// </returns>
        Limits GetAxisLimits(string axis);
    }
}
