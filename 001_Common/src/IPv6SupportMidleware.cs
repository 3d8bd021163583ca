/*
 * Turns a server host into an address: an IP literal as parsed, else the first DNS result; returns
 * its text and family.
 */
using System.Net;
using System.Net.Sockets;

public static class IPv6SupportMidleware
{
    public static void getIPType(string serverIp, string serverPort, out string newServerIp, out AddressFamily ipType)
    {
        IPAddress address;
        if (!IPAddress.TryParse(serverIp, out address))
        {
            address = Dns.GetHostAddresses(serverIp)[0];
        }
        newServerIp = address.ToString();
        ipType = address.AddressFamily;
    }
}
