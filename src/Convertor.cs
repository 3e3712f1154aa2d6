using System;
using System.Net;
using System.Text;

namespace ZennoRix.Tools
{
    public class Convertor
    {
        // To convert array of bytes to UInt32
        public static uint ToUInt32(byte[] bytes, int index)
        {
            // Little-endian: the byte at index is the lowest. Bytes 78 56 34 12 give 0x12345678.
            // Needs four bytes from index.
            return (uint)(bytes[index]
                + (bytes[index + 1] << 8)
                + (bytes[index + 2] << 16)
                + (bytes[index + 3] << 24));
        }
        // To convert array of bytes to UInt16
        public static ushort ToUInt16(byte[] bytes, int index)
        {
            // Little-endian, two bytes from index: 34 12 gives 0x1234.
            return (ushort)(bytes[index]
                + (bytes[index + 1] << 8));
        }
        // To convert UInt32 to array of bytes
        public static void UInt32ToArray(uint aVal, byte[] bytes, int index)
        {
            // Writes lowest byte first, the inverse of ToUInt32; bytes must hold four bytes from
            // index.
            bytes[index] = (byte)(aVal);
            bytes[index + 1] = (byte)(aVal >> 8);
            bytes[index + 2] = (byte)(aVal >> 16);
            bytes[index + 3] = (byte)(aVal >> 24);
        }
        // To convert Int32 to array of bytes
        public static void Int32ToArray(int aVal, byte[] bytes, int index)
        {
            // Same layout as UInt32ToArray; a negative value keeps its two's-complement bits.
            bytes[index] = (byte)(aVal);
            bytes[index + 1] = (byte)(aVal >> 8);
            bytes[index + 2] = (byte)(aVal >> 16);
            bytes[index + 3] = (byte)(aVal >> 24);
        }
        // To convert UInt16 to array of bytes
        public static void UInt16ToArray(ushort aVal, byte[] bytes, int index)
        {
            bytes[index] = (byte)(aVal);
            bytes[index + 1] = (byte)(aVal >> 8);
        }
        // To convert float to array of bytes
        public static void FloatToArray(float aVal, byte[] bytes,
          int index)
        {
            // Byte order is that of BitConverter on the running machine.
            byte[] src = BitConverter.GetBytes(aVal);
            Array.Copy(src, 0, bytes, index, 4);
        }
        //converts ip-address to String
        public static string UIntIPToString(uint ip)
        {
            // The lowest byte becomes the first octet, matching the layout IPAddress.Address
            // gives, so 0x0100007F prints as 127.0.0.1.
            return (ip & 0xFF) + "." + ((ip >> 8) & 0xFF) + "." + ((ip >> 16) & 0xFF) + "." + ((ip >> 24) & 0xFF);
        }

        //retrieves InterNetwork (IPv4) ip-address from string
        public static uint StringToUIntIp(string ip)
        {
            try
            {
                // Parse errors and non-IPv4 addresses, for which Address throws, give 0, the same
                // value as 0.0.0.0.
                return (uint)(IPAddress.Parse(ip).Address);
            }
            catch
            {
                return 0;
            }
        }

        //retrieves InterNetwork (IPv4) ip-address from IPAddress
        public static uint IPAddressToUIntIp(IPAddress ip)
        {
            try
            {
                return (uint)(ip.Address);
            }
            catch
            {
                return 0;
            }
        }

        //constructs IPAddress from encoded integer ip-address
        public static IPAddress LongToIPAddr(long addr, bool needReverse)
        {
            try
            {
                IPAddress ip;
                string s_ip;
                // With needReverse bits 24 to 31 become the first octet, so 0x7F000001 gives
                // 127.0.0.1; without it the lowest byte comes first, as in UIntIPToString.
                if (needReverse)
                    s_ip = String.Format("{0}.{1}.{2}.{3}", (addr >> 24) & 0xFF, (addr >> 16) & 0xFF, (addr >> 8) & 0xFF, (addr) & 0xFF);
                else
                    s_ip = String.Format("{0}.{1}.{2}.{3}", (addr) & 0xFF, (addr >> 8) & 0xFF, (addr >> 16) & 0xFF, (addr >> 24) & 0xFF);
                if (IPAddress.TryParse(s_ip, out ip))
                    return ip;
                return new IPAddress(0);
            }
            catch
            {
                return new IPAddress(0);
            }
        }

    }
}
