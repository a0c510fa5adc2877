using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace BelveNex.Utilities.v11
{
    public class ImageManager
    {
        public static unsafe Bitmap MakeImageTransparent(Bitmap BaseImage, Int32 alpha)
        {
            const int fullyTransparent = 0;

            Color nullColor = Color.FromArgb(fullyTransparent, 0, 0, 0);
            // Work happens on a clone, so the caller's bitmap is left unchanged and the caller
            // owns the returned one.
            Bitmap b = (Bitmap)BaseImage.Clone();

            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);

            BitmapData bd = b.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            int* pixels = (int*)bd.Scan0;

            int nPixels = bd.Width * bd.Height;

            // The pointer walk treats the bitmap as one unbroken run of 32-bit pixels, so the bits
            // are locked as 32-bit ARGB, four bytes a pixel with no row padding, whatever the
            // bitmap's own format.
            Debug.Assert((bd.Stride / bd.Width) == 4);

            for (int i = 0; i < nPixels; i++)
            {
                Color c = Color.FromArgb(*pixels); //read the current pixel

                // Only pixels that are exactly zero in all four channels are skipped; a fully
                // transparent pixel with any colour left in it still passes this test.
                if (c != nullColor)
                {
                    // Alpha is lowered by the given amount and floored at zero, so with alpha 100
                    // a pixel at 255 becomes 155 and one at 60 becomes 0; a negative alpha would
                    // raise it past 255 and wrap on the byte cast.
                    byte newAlpha = (byte)Math.Max(c.A - alpha, 0);
                    c = Color.FromArgb(newAlpha, c);
                }

                // remember that we're running this in a loop
                // each time "i" goes up by one, the pointer moves forward 4 bytes!
                // that's one byte for each channel.

                *pixels = c.ToArgb();
                pixels += 1; //this is the code that actually moves the pointer!
            }

            //Unlock the bitmap (like you'd unlock a bathroom. this actually saves the results!)
            b.UnlockBits(bd);

            return b;
        }

        public static unsafe Bitmap MakeImageGreyscale(Bitmap BaseImage)
        {
            Color nullColor = Color.FromArgb(0, 0, 0, 0);

            Bitmap b = (Bitmap)BaseImage.Clone();

            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);

            BitmapData bd = b.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            int* pixels = (int*)bd.Scan0;

            int nPixels = bd.Width * bd.Height;

            Debug.Assert((bd.Stride / bd.Width) == 4);

            for (int i = 0; i < nPixels; i++)
            {
                Color c = Color.FromArgb(*pixels); //read the current pixel

                if (c != nullColor)
                {
                    //STEP 2: mix pixels!
                    byte greyPixel = (byte)((0.3 * c.R) + (0.59 * c.G) + (0.11 * c.B));
                    c = Color.FromArgb(c.A, greyPixel, greyPixel, greyPixel);
                }

                *pixels = c.ToArgb();
                pixels += 1; //this is the code that actually moves the pointer! There are 4 spaces for a pixel.
            }

            //Unlock the bitmap (like you'd unlock a bathroom. this actually saves the results!)
            b.UnlockBits(bd);

            return b;
        }

        public static unsafe Bitmap MakeImageGreenscale(Bitmap BaseImage)
        {
            Color nullColor = Color.FromArgb(0, 0, 0, 0);

            Bitmap b = (Bitmap)BaseImage.Clone();

            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);

            BitmapData bd = b.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            int* pixels = (int*)bd.Scan0;

            int nPixels = bd.Width * bd.Height;

            Debug.Assert((bd.Stride / bd.Width) == 4);

            for (int i = 0; i < nPixels; i++)
            {
                Color c = Color.FromArgb(*pixels); //read the current pixel

                if (c != nullColor)
                {
                    //STEP 2: mix pixels!
                    byte greyPixel = (byte)((0.3 * c.R) + (0.59 * c.G) + (0.11 * c.B));
                    // Green is lifted by 64 and capped at 255 so the byte cannot wrap; a grey of
                    // 200 gives green 255, not 264.
                    c = Color.FromArgb(c.A, greyPixel, Math.Min(greyPixel + 64, 255), greyPixel);
                }

                *pixels = c.ToArgb();
                pixels += 1; //this is the code that actually moves the pointer! There are 4 spaces for a pixel.
            }

            //Unlock the bitmap (like you'd unlock a bathroom. this actually saves the results!)
            b.UnlockBits(bd);

            return b;
        }

        public static unsafe Bitmap MakeImageRedscale(Bitmap BaseImage)
        {
            Color nullColor = Color.FromArgb(0, 0, 0, 0);

            Bitmap b = (Bitmap)BaseImage.Clone();

            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);

            BitmapData bd = b.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            int* pixels = (int*)bd.Scan0;

            int nPixels = bd.Width * bd.Height;

            Debug.Assert((bd.Stride / bd.Width) == 4);

            for (int i = 0; i < nPixels; i++)
            {
                Color c = Color.FromArgb(*pixels); //read the current pixel

                if (c != nullColor)
                {
                    //STEP 2: mix pixels!
                    byte greyPixel = (byte)((0.3 * c.R) + (0.59 * c.G) + (0.11 * c.B));
                    // Same tint as the green version, but the lift of 64 goes into red.
                    c = Color.FromArgb(c.A, Math.Min(greyPixel + 64, 255), greyPixel, greyPixel);
                }

                *pixels = c.ToArgb();
                pixels += 1; //this is the code that actually moves the pointer! There are 4 spaces for a pixel.
            }

            //Unlock the bitmap (like you'd unlock a bathroom. this actually saves the results!)
            b.UnlockBits(bd);

            return b;
        }

        public static unsafe Bitmap MakeImagePurplescale(Bitmap BaseImage)
        {
            Color nullColor = Color.FromArgb(0, 0, 0, 0);

            Bitmap b = (Bitmap)BaseImage.Clone();

            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);

            BitmapData bd = b.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            int* pixels = (int*)bd.Scan0;

            int nPixels = bd.Width * bd.Height;

            Debug.Assert((bd.Stride / bd.Width) == 4);

            for (int i = 0; i < nPixels; i++)
            {
                Color c = Color.FromArgb(*pixels); //read the current pixel

                if (c != nullColor)
                {
                    //STEP 2: mix pixels!
                    byte greyPixel = (byte)((0.3 * c.R) + (0.59 * c.G) + (0.11 * c.B));
                    // Red and blue are both lifted by 64 and capped, which gives the purple cast;
                    // green keeps the plain grey value.
                    c = Color.FromArgb(c.A, Math.Min(greyPixel + 64, 255), greyPixel, Math.Min(greyPixel + 64, 255));
                }

                *pixels = c.ToArgb();
                pixels += 1; //this is the code that actually moves the pointer! There are 4 spaces for a pixel.
            }

            //Unlock the bitmap (like you'd unlock a bathroom. this actually saves the results!)
            b.UnlockBits(bd);

            return b;
        }

        public static Bitmap MakeCompositeImage(List<Bitmap> Layers)
        {
            // The canvas takes its size and pixel format from the first layer, so an empty list
            // throws, and larger later layers are cut off at the first layer's edges.
            Bitmap b = new Bitmap(Layers[0].Size.Width, Layers[0].Size.Height, Layers[0].PixelFormat);
            Graphics g = Graphics.FromImage(b);

            // SourceOver blends each layer through its alpha instead of replacing what is
            // underneath.
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

            // Layers are drawn in list order with SourceOver, so later entries sit on top of
            // earlier ones.
            foreach(Bitmap LayerToAdd in Layers)
            {
                // Images are drawn at their own resolution, so a layer whose DPI differs from the
                // canvas may come out scaled.
                g.DrawImage(LayerToAdd, 0, 0);
            }

            g.Dispose();

            return b;
        }

        public static Bitmap MakeCornerOverlayImage(Bitmap CornerImage, Corners Corner, int OverlayWidth, int OverlayHeight)
        {
            // The overlay is always 32-bit ARGB, which leaves its unpainted area transparent
            // around the placed image.
            Bitmap b = new Bitmap(OverlayWidth, OverlayHeight, PixelFormat.Format32bppArgb);


            Graphics g = Graphics.FromImage(b);

            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

            Rectangle r = new Rectangle(0, 0, OverlayWidth, OverlayHeight);

            g.FillRectangle(Brushes.Transparent, r);

            int VerticalOffset = 0;
            int HorizontalOffset = 0;

            switch (Corner)
            {
                case Corners.TopLeft:
                    //x defaults to 0
                    //y defaults to 0
                    break;
                case Corners.TopRight:
                    // If the image is wider than the overlay this offset goes negative and the
                    // image is clipped on the left.
                    HorizontalOffset = OverlayWidth - CornerImage.Width;
                    VerticalOffset = 0;
                    //y defaults to 0
                    break;
                case Corners.BottomRight:
                    HorizontalOffset = OverlayWidth - CornerImage.Width;
                    VerticalOffset = OverlayHeight - CornerImage.Height;
                    break;
                case Corners.BottomLeft:
                    HorizontalOffset = 0;
                    //x defaults to 0, we want to actually slip this in.
                    VerticalOffset = OverlayHeight - CornerImage.Height;
                    break;
                case Corners.Center:
                    // Centre uses integer division, so an odd leftover rounds toward zero; an
                    // overlay 11 wide with a 4-wide image gives offset 3.
                    HorizontalOffset = (OverlayWidth - CornerImage.Width) / 2;
                    VerticalOffset = (OverlayHeight - CornerImage.Height) / 2;
                    break;
                // Any other value falls through to the top-left placement at 0,0.
                default:
                    break;
            }

            g.DrawImage(CornerImage, HorizontalOffset, VerticalOffset);

            g.Dispose();

            return b;
        }

        public static Boolean BitwiseAND(int a, int b)
        {
            // True when the two values share at least one set bit; a shared sign bit alone gives a
            // negative result and so returns false.
            if ((a & b) > 0)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        public static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectangle(Rectangle r, Int32 Radius, Int32 Corners)
        {
            //call it with something like...
            //formPanel.Region = new Region(CreateRoundedRectangle(ClientRectangle, 15, 12));
            //Corners are clockwise, starting from the top left, so top left is 1, top right is 2, bottom right is four, bottom left is 8.
            //If all four corners enabled, use 15.
            int Diameter = Radius * 2;
            System.Drawing.Drawing2D.GraphicsPath p_GraphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

            //Top left
            if (BitwiseAND(Corners, 1))
            {
                p_GraphicsPath.AddArc(r.Left, r.Top, Diameter, Diameter, -180, 90);
            }

            // A straight edge is drawn only when both ends are square; when either end has an arc,
            // the path links the arcs by itself, and square corners with no edge here are reached
            // through the final CloseFigure.
            if ((BitwiseAND(Corners, 1) == false) && (BitwiseAND(Corners, 2) == false))
            {
                // The integer version stops at Right - 1 and Bottom - 1 so the outline lies on the
                // last pixel inside the rectangle; the float version below uses the true edges.
                p_GraphicsPath.AddLine(r.Left, r.Top, r.Right - 1, r.Top);
            }

            //Top Right
            if (BitwiseAND(Corners, 2))
            {
                // The arc box is placed back from the right edge by a diameter so the arc ends
                // flush with it; with a radius over half the width the arcs overlap.
                p_GraphicsPath.AddArc(r.Right - Diameter - 1, r.Top, Diameter, Diameter, -90, 90);
            }

            if ((BitwiseAND(Corners, 2) == false) && (BitwiseAND(Corners, 4) == false))
            {
                p_GraphicsPath.AddLine(r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            }

            //Bottom Right
            if (BitwiseAND(Corners, 4))
            {
                p_GraphicsPath.AddArc(r.Right - Diameter - 1, r.Bottom - Diameter - 1, Diameter, Diameter, 0, 90);
            }

            if ((BitwiseAND(Corners, 4) == false) && (BitwiseAND(Corners, 8) == false))
            {
                p_GraphicsPath.AddLine(r.Right - 1, r.Bottom - 1, r.Left, r.Bottom - 1);
            }

            //Bottom Left
            if (BitwiseAND(Corners, 8))
            {
                p_GraphicsPath.AddArc(r.Left, r.Bottom - Diameter - 1, Diameter, Diameter, 90, 90);
            }

            if ((BitwiseAND(Corners, 8) == false) && (BitwiseAND(Corners, 1) == false))
            {
                p_GraphicsPath.AddLine(r.Left, r.Bottom - 1, r.Left, r.Top);
            }

            // CloseFigure joins the last point back to the first, closing the outline whichever
            // corners are rounded.
            p_GraphicsPath.CloseFigure();

            return p_GraphicsPath;
        }

        public static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectangle(RectangleF r, Single Radius, Int32 Corners)
        {
            //call it with something like...
            //formPanel.Region = new Region(CreateRoundedRectangle(ClientRectangle, 15, 12));
            //Corners are clockwise, starting from the top left, so top left is 1, top right is 2, bottom right is four, bottom left is 8.
            //If all four corners enabled, use 15.
            float Diameter = Radius * 2;
            System.Drawing.Drawing2D.GraphicsPath p_GraphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

            //Top left
            if (BitwiseAND(Corners, 1))
            {
                p_GraphicsPath.AddArc(r.Left, r.Top, Diameter, Diameter, -180, 90);
            }

            if ((BitwiseAND(Corners, 1) == false) && (BitwiseAND(Corners, 2) == false))
            {
                p_GraphicsPath.AddLine(r.Left, r.Top, r.Right, r.Top);
            }

            //Top Right
            if (BitwiseAND(Corners, 2))
            {
                p_GraphicsPath.AddArc(r.Right - Diameter, r.Top, Diameter, Diameter, -90, 90);
            }

            if ((BitwiseAND(Corners, 2) == false) && (BitwiseAND(Corners, 4) == false))
            {
                p_GraphicsPath.AddLine(r.Right, r.Top, r.Right, r.Bottom);
            }

            //Bottom Right
            if (BitwiseAND(Corners, 4))
            {
                p_GraphicsPath.AddArc(r.Right - Diameter, r.Bottom - Diameter, Diameter, Diameter, 0, 90);
            }

            if ((BitwiseAND(Corners, 4) == false) && (BitwiseAND(Corners, 8) == false))
            {
                p_GraphicsPath.AddLine(r.Right, r.Bottom, r.Left, r.Bottom);
            }

            //Bottom Left
            if (BitwiseAND(Corners, 8))
            {
                p_GraphicsPath.AddArc(r.Left, r.Bottom - Diameter, Diameter, Diameter, 90, 90);
            }

            if ((BitwiseAND(Corners, 8) == false) && (BitwiseAND(Corners, 1) == false))
            {
                p_GraphicsPath.AddLine(r.Left, r.Bottom, r.Left, r.Top);
            }

            p_GraphicsPath.CloseFigure();

            return p_GraphicsPath;
        }

        /// <summary>
        /// EXIF tag number for image orientation.
        /// </summary>
        const int OrientationId = 0x0112;

        public static ExifOrientations GetImageOrientation(Image img)
        {
            // The tag list is searched first because GetPropertyItem throws for a tag the image
            // lacks.
            int index = Array.IndexOf(img.PropertyIdList, OrientationId);
            // If the image doesn't have orientation info,
            // return 'unknown'.
            if (index < 0) return ExifOrientations.Unknown;
            // Return the orientation value.
            return (ExifOrientations)img.GetPropertyItem(OrientationId).Value[0];
        }
        public static bool IsSizeSwappingOnOrient(ExifOrientations originalExif)
        {
            //What I think this does... when in EXIF mode, it will flip the size,
            //because the EXIF orientation potentially specifies that a standing-up photo
            //is rotated horizontally, but retains its vertical size. Only some orientations
            //do this. So, what I think this does is to determine is the size of the image
            //will be swapped, how to swap it. Because later, additional code might want to
            //act DIFFERENTLY depending on the orientation. It might want to act DIFFERENTLY
            //to, you know, compensate for the fact that in the EXIF orientation it's swapped
            //and what we care about in a visual viewing perspective is if it will be swapped,
            //once we've fully oriented it correctly. Anyway, THIS code, I think, was so that
            //other code could determine whether or not to swap the height/width. And also,
            //whether or not the ORIGINAL (PRE-swapped) width/height will be the height or width
            //of the image AFTER being swapped. If that makes any sense.
            switch (originalExif)
            {
                // These four orientations hold a quarter turn, so after straightening the width
                // and height swap.
                case ExifOrientations.LeftTop:
                case ExifOrientations.RightTop:
                case ExifOrientations.RightBottom:
                case ExifOrientations.LeftBottom:
                    return true;

                default:
                    return false;
            }
        }

        private static void SetImageOrientation(Image img, ExifOrientations orientation)
        {
            // An image with no orientation tag is left untagged rather than gaining one.
            int index = Array.IndexOf(img.PropertyIdList, OrientationId);

            // If the image doesn't have orientation info,
            // there is nothing to set.
            if (index < 0)
                return;

            // Set the orientation value.
            PropertyItem item = img.GetPropertyItem(OrientationId);
            // Only the first byte is overwritten; the rest of the stored value is kept as it was.
            item.Value[0] = (byte)orientation;
            img.SetPropertyItem(item);
        }



        public static void OrientImage(Image img)
        {
            ExifOrientations originalExif = GetImageOrientation(img);
            // Each case applies the turn or mirror that brings the stored pixels upright for that
            // tag.
            switch (originalExif)
            {
                // Rotate or flip the image if needed
                case ExifOrientations.Unknown:
                case ExifOrientations.TopLeft:
                    break;
                case ExifOrientations.TopRight:
                    img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
                case ExifOrientations.BottomRight:
                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case ExifOrientations.BottomLeft:
                    img.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case ExifOrientations.LeftTop:
                    img.RotateFlip(RotateFlipType.Rotate90FlipX);
                    break;
                case ExifOrientations.RightTop:
                    img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case ExifOrientations.RightBottom:
                    img.RotateFlip(RotateFlipType.Rotate270FlipX);
                    break;
                case ExifOrientations.LeftBottom:
                    img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }

            // This EXIF data is now invalid and is reset to the upright orientation.
            SetImageOrientation(img, ExifOrientations.TopLeft);
        }
    }
}
