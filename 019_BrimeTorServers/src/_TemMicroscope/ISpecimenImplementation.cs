namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// Contract for the specimen calls.
    /// </summary>
    internal interface ISpecimenImplementation
    {
        #region Public interface
        #endregion
    }
}
