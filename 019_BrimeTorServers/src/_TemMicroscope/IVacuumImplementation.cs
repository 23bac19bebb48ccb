/*
 * Exposes the vacuum state as a read-only string.
 */
namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IVacuumImplementation
    {
        #region Public interface
        string State { get; }
        #endregion
    }
}
