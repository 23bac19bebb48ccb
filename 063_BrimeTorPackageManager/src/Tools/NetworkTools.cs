using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace BrimeTor.PackageManager.Tools
{
    public static class NetworkTools
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        /// <summary>
        /// Check if local machine has Internet connection
        /// </summary>
        /// <returns>True if local machine has Internet connection</returns>
        public static bool IsInternetAvailable()
        {
            // This cheap managed check comes first, so the native call is made only when some
            // network interface is up.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return false;
            try
            {
                // Any failure in the native call, such as an exception from marshalling, counts as
                // no connection.
                return InternetGetConnectedState(out int _, 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
