/*
 * Covers small helpers: regex quote escaping, in-place name deduplication, loopback host detection
 * and HSV color conversion.
 */
using System.Drawing;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class CustomRegexTests
    {
        /// <summary>
        /// A \Q...\E block becomes its regex-escaped text; an unclosed \Q escapes everything to the
        /// end, and a stray \E is simply removed.
        /// </summary>
        [Theory]
        [InlineData(@"a\Qx.y\Eb", @"ax\.yb")]
        [InlineData(@"go\Q1+1", @"go1\+1")]
        [InlineData(@"ab\Ec", "abc")]
        public void EscapeSequenceRewritesQuotedBlocks(string pattern, string expected)
        {
            Assert.Equal(expected, pattern.EscapeSequence());
        }
    }

    public class ExtensionsTests
    {
        [Fact]
        public void UniquifySuffixesLaterDuplicates()
        {
            var names = new[] { "a", "b", "a", "a" };
            // Uniquify changes the array in place: the first a is kept, and later copies get 1,
            // then 2.
            names.Uniquify();
            Assert.Equal(new[] { "a", "b", "a1", "a2" }, names);
        }
    }

    public class NetworkHelperTests
    {
        /// <summary>
        /// Loopback addresses in either IP version, and the name localhost in any letter case,
        /// count as local; other hosts do not.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.1", true)]
        [InlineData("::1", true)]
        [InlineData("LOCALHOST", true)]
        [InlineData("10.1.2.3", false)]
        [InlineData("example", false)]
        public void IsLocalHost(string host, bool expected)
        {
            INetworkHelper helper = new NetworkHelper();
            Assert.Equal(expected, helper.IsLocalHost(host));
        }
    }

    public class HSVTests
    {
        /// <summary>
        /// Hue, saturation and value all run from 0 to 255, so hue 85 is green and hue 170 is blue;
        /// saturation 0 gives a grey at the value's level.
        /// </summary>
        [Theory]
        [InlineData(0, 255, 255, 255, 0, 0)]
        [InlineData(85, 255, 255, 0, 255, 0)]
        [InlineData(170, 255, 255, 0, 0, 255)]
        [InlineData(40, 0, 128, 128, 128, 128)]
        [InlineData(230, 255, 200, 200, 0, 117)]
        public void HSVtoColor(int h, int s, int v, int r, int g, int b)
        {
            Assert.Equal(Color.FromArgb(r, g, b), HSV.HSVtoColor(h, s, v));
        }

        /// <summary>
        /// A grey has neither hue nor saturation, so both read 0 and only value carries the level.
        /// </summary>
        [Theory]
        [InlineData(255, 0, 0, 0, 255, 255)]
        [InlineData(0, 255, 0, 85, 255, 255)]
        [InlineData(0, 0, 255, 170, 255, 255)]
        [InlineData(128, 128, 128, 0, 0, 128)]
        [InlineData(255, 0, 128, 233, 255, 255)]
        public void ColortoHSV(int r, int g, int b, int h, int s, int v)
        {
            HSV hsv = HSV.ColortoHSV(Color.FromArgb(r, g, b));
            Assert.Equal((h, s, v), (hsv.Hue, hsv.Saturation, hsv.value));
        }
    }
}
