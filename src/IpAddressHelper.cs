/*
 * Checks IPv4 host addresses against a subnet mask, and derives a classful default mask from the
 * first octet. TryValidateHost throws for input that is not IPv4. Otherwise it reports the first
 * rule the address breaks through its out reason, and an empty reason means the address is valid.
 * GetDefaultSubnetMask throws for the multicast and reserved ranges instead of returning a mask.
 */
using System;
using System.Net;

#pragma warning disable 1591

public sealed class IpAddressHelper
{
    public IpAddressHelper()
    {
    }

    // returns true if the address is a valid host address for the subnet mask, outputs description at 'reason'
    public static bool TryValidateHost(IPAddress address, IPAddress subnetMask, out string reason)
    {
        byte[] address_buf = address.GetAddressBytes();
        byte[] subnetmask_buf = subnetMask.GetAddressBytes();

        // Four bytes means IPv4; any other length, such as a 16-byte IPv6 address, throws instead
        // of returning false.
        if (address_buf.Length != 4)
        {
            throw new ArgumentException(
                    ResourceStrings.DecodeString(-1422692427),
                    ResourceStrings.DecodeString(-1422692394));
        }
        if (subnetmask_buf.Length != 4)
        {
            throw new ArgumentException(
                    ResourceStrings.DecodeString(-1422692378),
                    ResourceStrings.DecodeString(-1422692833));
        }

        // Both arrays are converted with the same BitConverter byte order, so OR and AND still
        // line up octet by octet. The results are only compared with all ones or zero, so the
        // machine's endianness does not matter.
        uint address_uint = BitConverter.ToUInt32(address_buf, 0);
        uint subnetmask_uint = BitConverter.ToUInt32(subnetmask_buf, 0);

        // The checks run in order and the first match wins: first octet 0, then 127, 224–239,
        // 240–255, and only then the host part against the mask.
        if (address_buf[0] == 0)
        {
            reason = ResourceStrings.DecodeString(-1422692818);
        }
        else if (address_buf[0] == 127)
        {
            reason = ResourceStrings.DecodeString(-1422692781);
        }
        else if (224 <= address_buf[0] && address_buf[0] <= 239)
        {
            reason = ResourceStrings.DecodeString(-1422692720);
        }
        else if (240 <= address_buf[0] && address_buf[0] <= 255)
        {
            reason = ResourceStrings.DecodeString(-1422692648);
        }
        else if ((address_uint | subnetmask_uint) == uint.MaxValue)
        {
            reason = ResourceStrings.DecodeString(-1422693091);
        }
        else if ((address_uint & ~subnetmask_uint) == 0)
        {
            reason = ResourceStrings.DecodeString(-1422692818);
        }
        else
        {
            reason = string.Empty;
        }

        return (reason == string.Empty);
    }

    public static IPAddress GetDefaultSubnetMask(IPAddress address)
    {
        byte[] address_buf = address.GetAddressBytes();

        if (0 <= address_buf[0] && address_buf[0] <= 127)
        {
            byte[] netmask_buf = new byte[4];
            netmask_buf[0] = 0xFF;
            return new IPAddress(netmask_buf);
        }
        else if (128 <= address_buf[0] && address_buf[0] <= 191)
        {
            byte[] netmask_buf = new byte[4];
            netmask_buf[0] = 0xFF;
            netmask_buf[1] = 0xFF;
            return new IPAddress(netmask_buf);
        }
        else if (192 <= address_buf[0] && address_buf[0] <= 223)
        {
            return new IPAddress(new byte[] { 0xFF, 0xFF, 0xFF, 0x00 });
        }
        else if (224 <= address_buf[0] && address_buf[0] <= 239)
        {
            // multicast IP => reserved
            throw new ArgumentException(
                    ResourceStrings.DecodeString(-1422693069),
                    ResourceStrings.DecodeString(-1422692394));
        }
        else // 240 <= address_buf[0] && address_buf[0] <= 255
        {
            // experimental IP => reserved
            throw new ArgumentException(
                    ResourceStrings.DecodeString(-1422693021),
                    ResourceStrings.DecodeString(-1422692394));
        }
    }
}
