/*
 * Checks Convertor's byte-order helpers and its IPv4 conversions. Values go into and out of a byte
 * array little-endian from a given index, and addresses map to integers with the first octet in
 * the lowest byte.
 */
using System.Net;
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class ConvertorTests
    {
        [Fact]
        public void BytesAreWrittenAndReadLittleEndianAtTheIndex()
        {
            byte[] bytes = new byte[6];
            // Bytes 1 to 4 get 78 56 34 12, lowest byte first, while bytes 0 and 5 stay zero.
            Convertor.UInt32ToArray(0x12345678, bytes, 1);
            Assert.Equal(new byte[] { 0, 0x78, 0x56, 0x34, 0x12, 0 }, bytes);
            Assert.Equal(0x12345678u, Convertor.ToUInt32(bytes, 1));
            // Reading two bytes from index 2 takes 0x56 then 0x34, giving 0x3456.
            Assert.Equal((ushort)0x3456, Convertor.ToUInt16(bytes, 2));

            // -2 is stored as its two's-complement bits FE FF FF FF.
            Convertor.Int32ToArray(-2, bytes, 2);
            Assert.Equal(0xFFFFFFFEu, Convertor.ToUInt32(bytes, 2));
            Convertor.UInt16ToArray(0xABCD, bytes, 0);
            Assert.Equal(new byte[] { 0xCD, 0xAB }, new[] { bytes[0], bytes[1] });
            // 1.0f has the IEEE 754 bit pattern 0x3F800000.
            Convertor.FloatToArray(1.0f, bytes, 2);
            Assert.Equal(0x3F800000u, Convertor.ToUInt32(bytes, 2));
        }

        [Fact]
        public void IPv4AddressesConvertBetweenTextAndIntegers()
        {
            uint ip = Convertor.StringToUIntIp("10.1.2.3");
            // 10 lands in the lowest byte and 3 in the highest.
            Assert.Equal(0x0302010Au, ip);
            Assert.Equal("10.1.2.3", Convertor.UIntIPToString(ip));
            Assert.Equal(ip, Convertor.IPAddressToUIntIp(IPAddress.Parse("10.1.2.3")));
            Assert.Equal(IPAddress.Parse("10.1.2.3"), Convertor.LongToIPAddr(ip, false));
            // With true the byte order is reversed, so the same integer reads back as 3.2.1.10.
            Assert.Equal(IPAddress.Parse("3.2.1.10"), Convertor.LongToIPAddr(ip, true));
        }

        [Fact]
        public void BadOrNonIPv4AddressesGiveZero()
        {
            // Unparsable text and IPv6 addresses yield 0 rather than throwing.
            Assert.Equal(0u, Convertor.StringToUIntIp("not an address"));
            Assert.Equal(0u, Convertor.StringToUIntIp("::1"));
            Assert.Equal(0u, Convertor.IPAddressToUIntIp(IPAddress.IPv6Loopback));
        }
    }
}
