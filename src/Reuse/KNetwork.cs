/*
 * Network state of the machine.
 */
namespace Reuse
{
    using System.Net.NetworkInformation;

    /// <summary>
    /// Description of KNetwork.
    /// </summary>
    public sealed class KNetwork
    {
        public KNetwork()
        {
        }

        public static class SafeNativeMethods
        {
            /// <summary>
            /// True when a network interface other than loopback is up
            /// </summary>
            public static bool HasActiveConnection()
            {
                try
                {
                    return NetworkInterface.GetIsNetworkAvailable();
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
