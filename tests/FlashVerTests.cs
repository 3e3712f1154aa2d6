/*
 * Checks FlashVer's packing of three-part versions into one integer, its search for a version
 * inside free text, and its zero result for malformed input.
 */
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class FlashVerTests
    {
        [Fact]
        public void VersionsPackIntoAnIntegerAndBack()
        {
            // 11, 1 and 200 pack as 0x0B, 0x01 and 0x00C8, with the last part taking the low 16
            // bits.
            Assert.Equal(0x0B0100C8u, new FlashVer("11.1.200").VerInt);
            Assert.Equal("11.1.200", new FlashVer(0x0B0100C8u).VerStr);
        }

        [Fact]
        public void FindReadsTheFirstThreePartVersionInAText()
        {
            Assert.Equal("11.1.200", FlashVer.Find("Flash Player 11.1.200.5").VerStr);
            // Parts are read as numbers, so leading zeros drop and 043 becomes 43; the R before
            // the version is skipped.
            Assert.Equal("3.43.66", FlashVer.Find("Mach3 R3.043.066").VerStr);
            Assert.Equal(0u, FlashVer.Find("no version here").VerInt);
        }

        [Fact]
        public void TextsThatAreNotThreeNumbersGiveZeroAndZeroPrintsEmpty()
        {
            Assert.Equal(0u, FlashVer.Str2Int("11"));
            Assert.Equal(0u, FlashVer.Str2Int("11.1"));
            Assert.Equal(0u, FlashVer.Str2Int("11.x.200"));
            // Zero prints as an empty string, not as 0.0.0.
            Assert.Equal("", FlashVer.Int2Str(0));
        }
    }
}
