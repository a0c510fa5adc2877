/*
 * Checks every checksum helper against one known input, the text 123456789, for CRC, MD5, SHA1,
 * SHA256, SHA384 and SHA512. It also checks that a string is hashed as the same UTF-8 bytes that
 * File.WriteAllText puts in a file, and that CalcChecksum starts reading at the stream's current
 * position. Expected values are upper-case hex with no separators, because the assertions compare
 * exact strings.
 */
using System.IO;
using System.Text;
using BelveNex.Utilities.v11.Checksum;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class ChecksumTests
    {
        [Theory]
        [InlineData(ChecksumTypes.CRC, "CBF43926")]
        [InlineData(ChecksumTypes.MD5, "25F9E794323B453885F5181F1B624D0B")]
        [InlineData(ChecksumTypes.SHA1, "F7C3BC1D808E04732ADF679965CCC34CA7AE3441")]
        [InlineData(ChecksumTypes.SHA256, "15E2B0D3C33891EBB0F1EF609EC419420C20E320CE94C65FBC8C3312448EB225")]
        [InlineData(ChecksumTypes.SHA384, "EB455D56D2C1A69DE64E832011F3393D45F3FA31D6842F21AF92D2FE469C499DA5E3179847334A18479C8D1DEDEA1BE3")]
        [InlineData(ChecksumTypes.SHA512, "D9E6762DD1C8EAF6D61B3C6192FC408D4D6D5F1176D0C29169BC24E71C3F274AD27FCD5811B313D681F7E55EC02D73D499C95455B6B5BB503ACF574FBA8FFE85")]
        public void FilesAndStringsGiveTheStandardDigest(ChecksumTypes type, string expected)
        {
            string file = Path.GetTempFileName();
            try
            {
                // File.WriteAllText writes UTF-8 without a byte order mark, so the file holds just
                // the nine ASCII digits. This is why the string digest and the file digest must
                // both equal the same expected value.
                File.WriteAllText(file, "123456789");
                Assert.Equal(expected, Checksum.GetStringChecksum("123456789", type));
                Assert.Equal(expected, Checksum.GetFileChecksum(file, type));
                Assert.Equal(expected, FileChecksum.GetFileChecksum(file, type));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void StringsHashTheirUtf8TextLikeAFile()
        {
            string file = Path.GetTempFileName();
            // In UTF-8 the é is two bytes, so the file and string CRCs match only if the string is
            // also encoded as UTF-8 and not as a one-byte code page.
            File.WriteAllText(file, "caf\u00e9");
            Assert.Equal(Checksum.GetFileChecksum(file, ChecksumTypes.CRC), Checksum.GetStringChecksum("caf\u00e9", ChecksumTypes.CRC));
            Assert.NotEqual(Checksum.GetStringChecksum("caf\u00e8", ChecksumTypes.CRC), Checksum.GetStringChecksum("caf\u00e9", ChecksumTypes.CRC));
            File.Delete(file);
        }

        [Fact]
        public void CalcChecksumStartsAtTheStreamsPosition()
        {
            using (var stream = new MemoryStream(Encoding.ASCII.GetBytes("xx123456789")))
            {
                // Skipping the two x bytes leaves 123456789. The CRC equals the value expected in
                // the theory above only if reading starts at position 2 and not at 0.
                stream.Position = 2;
                Assert.Equal("CBF43926", Checksum.CalcChecksum(stream, ChecksumTypes.CRC));
            }
        }
    }
}
