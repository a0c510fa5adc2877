/*
 * Checks the ImageManager bitmap helpers on tiny bitmaps built pixel by pixel, then reads single
 * pixels back and compares exact ARGB values. Pixels builds the one-row inputs. WriteTaggedJpeg
 * writes a JPEG that carries an orientation tag to a temp file, so the orientation tests load the
 * image from disk the way a photo would be read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class ImageManagerTests
    {
        static Bitmap Pixels(params Color[] colors)
        {
            // 32bpp ARGB keeps each color's alpha; a format without alpha would read every pixel
            // back as opaque.
            var bitmap = new Bitmap(colors.Length, 1, PixelFormat.Format32bppArgb);
            for (int x = 0; x < colors.Length; x++)
                bitmap.SetPixel(x, 0, colors[x]);
            return bitmap;
        }

        [Fact]
        public void TransparencyLowersAlphaToZeroAndKeepsEmptyPixels()
        {
            // With 100 as the amount, alpha 255 drops to 155, alpha 60 bottoms out at 0 instead of
            // wrapping, and a fully empty pixel stays all zero.
            Bitmap result = ImageManager.MakeImageTransparent(Pixels(Color.FromArgb(255, 10, 20, 30), Color.FromArgb(60, 1, 2, 3), Color.FromArgb(0, 0, 0, 0)), 100);
            Assert.Equal(Color.FromArgb(155, 10, 20, 30).ToArgb(), result.GetPixel(0, 0).ToArgb());
            Assert.Equal(0, result.GetPixel(1, 0).A);
            Assert.Equal(0, result.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void ScalesMixTheGreyValueOfAPixel()
        {
            Bitmap source = Pixels(Color.FromArgb(200, 100, 150, 200), Color.White);
            // grey = 0.3 * 100 + 0.59 * 150 + 0.11 * 200 = 140; white stays at the 255 cap
            Assert.Equal(Color.FromArgb(200, 140, 140, 140), ImageManager.MakeImageGreyscale(source).GetPixel(0, 0));
            // Each tinted variant keeps alpha 200 and the grey 140 in its other channels, while
            // the named channel reads 204; purple raises both red and blue.
            Assert.Equal(Color.FromArgb(200, 140, 204, 140), ImageManager.MakeImageGreenscale(source).GetPixel(0, 0));
            Assert.Equal(Color.FromArgb(200, 204, 140, 140), ImageManager.MakeImageRedscale(source).GetPixel(0, 0));
            Assert.Equal(Color.FromArgb(200, 204, 140, 204), ImageManager.MakeImagePurplescale(source).GetPixel(0, 0));
            // White checks the cap: every raised channel stays at 255.
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), ImageManager.MakeImagePurplescale(source).GetPixel(1, 0));
            // A 24bpp bitmap has no alpha channel, so the result is expected to be fully opaque.
            var rgb = new Bitmap(3, 1, PixelFormat.Format24bppRgb);
            for (int x = 0; x < 3; x++)
                rgb.SetPixel(x, 0, Color.FromArgb(100, 150, 200));
            Assert.Equal(Color.FromArgb(255, 140, 140, 140), ImageManager.MakeImageGreyscale(rgb).GetPixel(2, 0));
        }

        [Fact]
        public void CompositeDrawsLaterLayersOnTop()
        {
            Bitmap bottom = Pixels(Color.Red, Color.Red);
            Bitmap top = Pixels(Color.Blue, Color.Transparent);
            // The list runs from bottom to top: the blue top pixel covers the red, and the top
            // layer's transparent pixel lets the red show through.
            Bitmap result = ImageManager.MakeCompositeImage(new List<Bitmap> { bottom, top });
            Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(1, 0).ToArgb());
        }

        /// <summary>
        /// Expected offsets for a 2x2 image on a 10x8 canvas: the right and bottom edges are 10-2=8
        /// and 8-2=6, and the center is half of each, 4 and 3.
        /// </summary>
        [Theory]
        [InlineData(Corners.TopLeft, 0, 0)]
        [InlineData(Corners.TopRight, 8, 0)]
        [InlineData(Corners.BottomRight, 8, 6)]
        [InlineData(Corners.BottomLeft, 0, 6)]
        [InlineData(Corners.Center, 4, 3)]
        public void CornerOverlayPlacesTheImage(Corners corner, int x, int y)
        {
            var image = new Bitmap(2, 2, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            Bitmap overlay = ImageManager.MakeCornerOverlayImage(image, corner, 10, 8);
            Assert.Equal(new Size(10, 8), overlay.Size);
            for (int px = 0; px < 10; px++)
                for (int py = 0; py < 8; py++)
                {
                    bool inside = px >= x && px < x + 2 && py >= y && py < y + 2;
                    // Pixels under the red square must be opaque and all others fully transparent,
                    // so the rest of the canvas has to start empty.
                    Assert.Equal(inside ? 255 : 0, (int)overlay.GetPixel(px, py).A);
                }
        }

        [Fact]
        public void RoundedRectangleStaysInsideItsBounds()
        {
            var rectangle = new Rectangle(0, 0, 100, 50);
            // The Rectangle overload yields a path one pixel short on each axis (99x49 for
            // 100x50), with or without a corner radius; the RectangleF overload fills the full
            // bounds.
            Assert.Equal(new Rectangle(0, 0, 99, 49), Rectangle.Round(ImageManager.CreateRoundedRectangle(rectangle, 10, 15).GetBounds()));
            Assert.Equal(new Rectangle(0, 0, 99, 49), Rectangle.Round(ImageManager.CreateRoundedRectangle(rectangle, 10, 0).GetBounds()));
            Assert.Equal(rectangle, Rectangle.Round(ImageManager.CreateRoundedRectangle((RectangleF)rectangle, 10, 15).GetBounds()));
        }

        /// <summary>A 4x2 JPEG whose EXIF block holds only the orientation tag, written to a file.</summary>
        static void WriteTaggedJpeg(string path, ExifOrientations tag)
        {
            var jpeg = new MemoryStream();
            // The stream holds a plain JPEG with no EXIF data yet.
            new Bitmap(4, 2).Save(jpeg, ImageFormat.Jpeg);
            byte[] body = jpeg.ToArray();
            byte[] exif =
            {
                0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0,
                1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, (byte)tag, 0, 0, 0,
                0, 0, 0, 0
            };
            using (var tagged = File.Create(path))
            {
                // The EXIF block is spliced in after the first two bytes, ahead of the rest of the
                // encoded image.
                tagged.Write(body, 0, 2);
                tagged.Write(exif, 0, exif.Length);
                tagged.Write(body, 2, body.Length - 2);
            }
        }

        [Theory]
        [InlineData(ExifOrientations.RightTop, 2, 4)]
        [InlineData(ExifOrientations.BottomRight, 4, 2)]
        public void OrientImageTurnsTheImageAndResetsTheTag(ExifOrientations tag, int width, int height)
        {
            string path = Path.GetTempFileName();
            WriteTaggedJpeg(path, tag);
            using (Image image = Image.FromFile(path))
            {
                Assert.Equal(tag, ImageManager.GetImageOrientation(image));
                ImageManager.OrientImage(image);
                Assert.Equal(new Size(width, height), image.Size);
                // The tag itself must be rewritten to TopLeft, not only the pixels turned.
                Assert.Equal(ExifOrientations.TopLeft, ImageManager.GetImageOrientation(image));
            }
            // The file is deleted only after the using block releases it, because Image.FromFile
            // keeps the file open.
            File.Delete(path);
            // A bitmap with no EXIF data reports Unknown.
            Assert.Equal(ExifOrientations.Unknown, ImageManager.GetImageOrientation(new Bitmap(1, 1)));
        }
    }
}
