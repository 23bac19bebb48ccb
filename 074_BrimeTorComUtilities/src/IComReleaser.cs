namespace BrimeTor.ComUtilities
{
    /// <summary>
    /// The newer name of <see cref="IMarshalWrapper"/>: releases COM objects and passes plain objects through.
    /// </summary>
    public interface IComReleaser : IMarshalWrapper
    {
    }
}
