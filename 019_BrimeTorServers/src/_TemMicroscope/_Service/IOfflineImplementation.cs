namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the offline calls.
    /// </summary>
    internal interface IOfflineImplementation
    {
        #region Public interface
        void SetImage(global::BrimeTor.Libraries.TemMicroscope.Structures.AdornedImage image);

        void ResetImage();
        #endregion
    }
}
