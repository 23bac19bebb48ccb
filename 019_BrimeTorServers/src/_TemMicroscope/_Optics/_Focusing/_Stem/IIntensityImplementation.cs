namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing._Stem
{
    /// <summary>
    /// Contract for the intensity calls.
    /// </summary>
    internal interface IIntensityImplementation
    {
        #region Public interface
        double Focus { get; set; }

        double Defocus { get; set; }

        void ResetDefocus();
        #endregion
    }
}
