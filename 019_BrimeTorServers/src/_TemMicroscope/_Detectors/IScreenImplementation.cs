/*
 * Moves the screen in or out, reports its position as text and measures a current.
 */
namespace BrimeTor.Servers._TemMicroscope._Detectors
{
    internal interface IScreenImplementation
    {
        #region Public interface
        string Position { get; }

        void Insert();
        void Retract();

        double MeasureCurrent();
        #endregion
    }
}
