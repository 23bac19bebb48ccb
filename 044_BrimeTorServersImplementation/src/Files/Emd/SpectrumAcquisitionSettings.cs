/*
 * Immutable holder for a spectrum bin count, set once through the constructor.
 */
namespace BrimeTor.Servers.Implementation.Files.Emd
{
    public class SpectrumAcquisitionSettings
    {
        public SpectrumAcquisitionSettings(int binCount)
        {
            BinCount = binCount;
        }

        public int BinCount { get; }
    }
}
