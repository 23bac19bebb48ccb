/*
 * Two ways values can be normalized: linear or logarithmic.
 */
namespace BrimeTor.Servers.Implementation.Validation
{
    public enum NormalizationType
    {
        Linear,
        Logarithmic
    }
}
