namespace BrimeTor.PackageManager.Common
{
    /// <summary>
    /// The package list the user works in.
    /// </summary>
    public enum ListType
    {
        None,
        Available,
        Installed
    }
}
