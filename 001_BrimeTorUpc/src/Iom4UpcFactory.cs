/*
 * Each call returns a new UpcMicroscope, and nothing is cached or shared.
 */
using BrimeTor.Upc.Interfaces;
using Sky.Rpc;

namespace BrimeTor.Upc
{
    public static class Iom4UpcFactory
    {
        public static IUpcMicroscope CreateIom4Upc()
        {
            return new UpcMicroscope();
        }
    }
}
