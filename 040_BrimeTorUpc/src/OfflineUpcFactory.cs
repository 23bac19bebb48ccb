/*
 * Each call builds a new, separate in-memory microscope with default settings.
 */
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Upc
{
    public static class OfflineUpcFactory
    {
        public static IUpcMicroscope CreateOfflineUpc()
        {
            return new UpcMicroscope();
        }
    }
}
