using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ZenvoLix
{
    /// <summary>
    /// Enumerates the host addresses of the subnets on each active local IPv4 interface
    /// </summary>
    public static class IPEnumerator
    {
        private static int IP2Int(IPAddress ip)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ip.GetAddressBytes(), 0));
        }

        private static IPAddress Int2IP(int intHostOrder)
        {
            // Reverses IP2Int: converts back to network order, so the bytes come out in octet
            // order.
            return new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(intHostOrder)));
        }

        public static IEnumerable<IPAddress> GetLocalIPs()
        {
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus != OperationalStatus.Up ||
                    nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                foreach (var addressInfo in nic.GetIPProperties().UnicastAddresses)
                {
                    if (addressInfo.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;

                    var ipInt = IP2Int(addressInfo.Address);
                    var maskInt = IP2Int(addressInfo.IPv4Mask);
                    var networkInt = ipInt & maskInt;

                    // Skip link-local networks
                    if (addressInfo.IPv4Mask.Equals(new IPAddress(new byte[] {255, 255, 0, 0})) &&
                        Int2IP(networkInt).Equals(new IPAddress(new byte[] {169, 254, 0, 0})))
                        continue;

                    var bit = 0;
                    for (; bit <= 31; bit++)
                    {
                        if (((1 << bit) & maskInt) != 0)
                            break;
                    }

                    // For /24, (1 << 8) - 1 = 255, so hosts .1 to .254 are yielded and the
                    // broadcast .255 is not. For /16 the cap of 255 keeps only the first 254
                    // addresses. A zero mask leaves bit at 32, and C# masks the shift count, so 1
                    // << 32 is 1 and no hosts result.
                    var hostLimit = Math.Min(255, (1 << bit) - 1);
                    for (var host = 1; host < hostLimit; host++)
                    {
                        yield return Int2IP(networkInt | host);
                    }
                }
            }
        }
    }
}
