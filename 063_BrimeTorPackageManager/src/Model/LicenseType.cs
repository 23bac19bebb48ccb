namespace BrimeTor.PackageManager.Model
{
    /// <summary>
    /// The Enthought licence repositories; each is written lower case after "enthought/" in .edm.yaml, e.g.
    /// "enthought/lgpl".
    /// </summary>
    public enum LicenseType
    {
        Free,
        Gpl,
        Lgpl
    }
}
