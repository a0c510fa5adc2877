using System;
using System.Net;
using System.Net.NetworkInformation;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Provides localhost detection
    /// </summary>
    public class NetworkHelper : INetworkHelper
    {
        /// <summary>
        /// Determines if a host is resolved to localhost
        /// </summary>
        /// <param name="host">The hostname or IP</param>
        public bool IsLocalHost(string host)
        {
            // Only a loopback IP literal (127.x.x.x or ::1) or the name "localhost" counts. Other
            // names for this machine are not resolved, and a null host throws.
            IPAddress ip;

            // See if it's in IP format first (faster)
            if (IPAddress.TryParse(host, out ip))
                return IPAddress.IsLoopback(ip);

            // try string comparison for localhost
            return host.ToLower() == "localhost";
        }
    }
}
