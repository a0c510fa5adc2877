/*
 * Declares one host check, IsLocalHost, taking a host string and returning a bool.
 */
namespace BelveNex.Utilities.v11
{
    public interface INetworkHelper
    {
        bool IsLocalHost(string host);
    }
}
