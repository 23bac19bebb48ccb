namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing
{
    /// <summary>
    /// Contract for the tem calls.
    /// </summary>
    internal interface ITemImplementation
    {
        #region Public interface
        double Focus { get; set; }

        double Defocus { get; set; }

        void ResetDefocus();
        #endregion
    }
}
