/*
 * Holds shared constant text, currently the signature label string.
 */
namespace BrimeTor.Runner.Model
{
    public static class Constants
    {
        public const string SignatureLabel = @"Signed by Contoso Instruments";
    }
}
