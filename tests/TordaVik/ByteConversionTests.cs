using TordaVik.Utils;
using Xunit;

namespace Tests.TordaVik
{
    public class ByteConversionTests
    {
        /// <summary>
        /// A gauge address split into a swapped segment and an offset comes back whole, and a
        /// negative three-byte value stays negative.
        /// </summary>
        [Fact]
        public void AddressesAndSignedThreeByteValuesComeBackWhole()
        {
            Assert.Equal(0x1234L * 32 + 5, clByteConversion.Ad3ToLongint(clByteConversion.LongintToAd3(0x1234L * 32 + 5, 32), 32));
            Assert.Equal(-2L, clByteConversion.Int3ToLongInt(new Int3 { data = new byte[] { 0xFE, 0xFF, 0xFF } }, true));
        }
    }
}
