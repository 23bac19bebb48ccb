using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._Optics._Lenses
{
    /// <summary>
    /// Contract for the alignments calls.
    /// </summary>
    internal interface IAlignmentsImplementation
    {
        #region Public interface
        XLensAlignmentHandle X { get; }
        #endregion
    }
}
