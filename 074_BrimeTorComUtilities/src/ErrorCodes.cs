namespace BrimeTor.ComUtilities
{
    /// <summary>
    /// HRESULT values of the microscope's COM interfaces, as returned by <see cref="Extensions.ComExtensions.GetHResult"/>.
    /// </summary>
    public static class ErrorCodes
    {
        public const uint NotSupported = 0x8004FFFC;
        public const uint IncorrectOpticalMode = 0x8004FFFF;
        public const uint OutOfRange = 0x80004005;
    }
}
