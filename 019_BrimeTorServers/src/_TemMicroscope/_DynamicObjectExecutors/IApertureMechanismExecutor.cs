/*
 * Reads and drives an aperture mechanism named by a handle passed to every member, using the _GET
 * and _SET pairing for properties.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IApertureMechanismExecutor
    {
        #region Read-Write properties
        Point Position_GET(ApertureMechanismHandle handle);
        void Position_SET(ApertureMechanismHandle handle, Point value);
        #endregion Read-Write properties

        #region Read-Only properties
        /// <summary>
        /// Aperture has a setter here, so the selected aperture can be changed; Apertures_GET
        /// returns the list of apertures.
        /// </summary>
        Aperture Aperture_GET(ApertureMechanismHandle handle);
        void Aperture_SET(ApertureMechanismHandle handle, Aperture value);
        System.Collections.Generic.List<Aperture> Apertures_GET(ApertureMechanismHandle handle);
        bool IsRetractable_GET(ApertureMechanismHandle handle);
        string InsertionState_GET(ApertureMechanismHandle handle);
        bool IsEnabled_GET(ApertureMechanismHandle handle);
        #endregion Read-Only properties

        #region Methods
        /// <summary>
        /// Insertion and enabled state change only through these methods, as InsertionState_GET and
        /// IsEnabled_GET have no setters.
        /// </summary>
        void Retract(ApertureMechanismHandle handle);
        void Insert(ApertureMechanismHandle handle);
        void Enable(ApertureMechanismHandle handle);
        void Disable(ApertureMechanismHandle handle);
        void ResetPositions(ApertureMechanismHandle handle);
        #endregion
    }
}
