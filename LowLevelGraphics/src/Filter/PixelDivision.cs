/*
 * Divides greyscale pixel values, either between one bitmap and a single constant in place, or
 * element by element between two packed-int images into an internal buffer. Execute takes the
 * constant path when no two-dimensional array was supplied and the divide flag is set; with an
 * array it goes to DivBitmap instead. Each division path reads only the low byte (blue) of a
 * pixel, multiplies the quotient by scale, adds the offset, clamps to 0..255 and writes that value
 * to red, green and blue with full alpha.
 */
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class PixelDivision : BaseImageFilter
    {
        /// <summary>
        /// Defaults are divide mode, constant 0, offset 0, scale 1 and not reversed.
        /// </summary>
        public PixelDivision() : this (true,0f,0f,1f,false)
        {
        }

        private bool m_bDivide = true;
        private float m_fConstant = 0.0f;
        private float m_fOffset = 0.0f;
        private float m_fScale = 1.0f;
        private bool m_bReverse = false;
        /// <summary>
        /// Source widths for the array ApplyDivision; when either exceeds the destination width
        /// that method switches to its index-skipping loop.
        /// </summary>
        private int i1_w, i2_w;
        private int d_w, d_h;
        /// <summary>
        /// Holds the array ApplyDivision result, width times height entries; the method stores it
        /// here rather than returning it.
        /// </summary>
        private int[] dest_1d;
        private bool is_colored;

        /// <summary>
        /// When non-null, Execute routes to DivBitmap and the constant settings are not used.
        /// </summary>
        private double[,] m_aSum = null;
        public PixelDivision(double[,] sum)
        {
            m_aSum = sum;
        }
        public PixelDivision(bool _bDivide, float _fConstant, float _fOffset, float _fScale, bool _bReverse)
        {
            this.m_bDivide = _bDivide;
            m_bDivide = _bDivide;
            m_fConstant = _fConstant;
            m_fOffset = _fOffset;
            m_fScale = _fScale;
            m_bReverse = _bReverse;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_aSum == null)
            {
                if (m_bDivide)
                {
                    ApplyDivision(_bitmap, m_fConstant, m_fOffset, m_fScale, m_bReverse);
                }
                else
                {
                }
            }
            else
            {
                DivBitmap(_bitmap, m_aSum);
            }
            return _bitmap;
        }
        /// <summary>
        /// The result array takes its row count from divider's first dimension and its column count
        /// from the second, independent of the image size.
        /// </summary>
        private double[,] DivBitmap(UnsafeBitmap img, double[,] divider)
        {
            UnsafeBitmap src = img;
            int length_y = divider.GetLength(0);
            int length_x = divider.GetLength(1);
            double[,] dest = new double[length_y, length_x];
            this.Bitmap = img;
            for (int x = 0; x < length_x; ++x)
            {
                for (int y = 0; y < length_y; ++y)
                {
                }
            }
            return dest;
        }
        /// <summary>
        /// Caution: When working with 8-bit Bitmaps!
        /// exisitng some Problems using this Division Filter
        /// </summary>
        /// <param name="_bitmap1"></param>
        /// <param name="_bitmap2"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="oset"></param>
        /// <param name="scale"></param>
        /// <param name="reverse"></param>
        public void ApplyDivision(int[] _bitmap1, int[] _bitmap2, int width, int height, float oset, float scale, bool reverse)
        {
            int indx_1stimg = -1;
            int indx_2ndimg = -1;
            int value = 0;
            int pix_1stimg = 0; int pix_2ndimg = 0;

            int result = 0;

            // The destination size comes from the arguments; on the equal-width path both source
            // arrays must hold at least width times height entries.
            d_w = width;
            d_h = height;
            dest_1d = new int[d_w * d_h];
            bool is_sml_1st = false;
            bool is_sml_2nd = false;

            int dif_w;
            // dif_w is how far the wider source's index jumps at each new destination row.
            // Example: a 5-wide first image and a 4-wide destination give dif_w 2; row 0 ends at
            // index 3, and 3 + 2 = 5 is where row 1 starts in the 5-wide array.
            if (i1_w > d_w)
            {
                dif_w = (int)(i1_w + 1 - d_w);
                is_sml_1st = true;
            }
            else if (i2_w > d_w)
            {
                dif_w = (int)(i2_w + 1 - d_w);
                is_sml_2nd = true;
            }
            else
                dif_w = 0;

            if (dif_w == 0)
                for (int i = 0; i < dest_1d.Length; ++i)
                {
                    pix_2ndimg = _bitmap2[i] & 0xff;
                    pix_1stimg = _bitmap1[i] & 0xff;
                    if (!reverse)
                    {
                        // A zero divisor is treated as 1, so a black first pixel yields scale
                        // times the second value plus offset, e.g. 120 at scale 1 and offset 0.
                        if (pix_1stimg == 0)
                            pix_1stimg = 1;
                        // Not reversed, the second image is divided by the first; reversed, the
                        // first by the second.
                        result = (int)((float)(scale * (pix_2ndimg / (float)pix_1stimg)) + oset);
                    }
                    else
                    {
                        if (pix_2ndimg == 0)
                            pix_2ndimg = 1;
                        result = (int)((float)(scale * (pix_1stimg / (float)pix_2ndimg)) + oset);
                    }
                    if (result < 0)
                    {
                        result = 0;
                    }
                    else if (result > 255)
                    {
                        result = 255;
                    }
                    // Adding the shifted copies equals ORing them because result is already
                    // clamped to 0..255, so 0x80 becomes 0xFF808080.
                    dest_1d[i] = unchecked((int)0xff000000)
                            | (result + (result << 16) + (result << 8));

                }
            else
                for (int i = 0; i < dest_1d.Length; ++i)
                {
                    // At each destination row start the wider source's index advances by dif_w and
                    // the other's by 1; inside a row both move by 1.
                    if (i % d_w == 0)
                    {
                        if (i == 0)
                        {
                            indx_1stimg = 0;
                            indx_2ndimg = 0;
                        }
                        else
                        {
                            if (is_sml_2nd)
                            {
                                indx_2ndimg += dif_w;
                                ++indx_1stimg;
                            }
                            else
                            {
                                indx_1stimg += dif_w;
                                ++indx_2ndimg;
                            }
                        }
                    }
                    else
                    {
                        ++indx_2ndimg;
                        ++indx_1stimg;
                    }
                    pix_2ndimg = _bitmap2[indx_2ndimg] & 0xff;
                    pix_1stimg = _bitmap1[indx_1stimg] & 0xff;
                    if (!reverse)
                    {
                        if (pix_1stimg == 0)
                            pix_1stimg = 1;
                        result = (int)((float)(scale * (pix_2ndimg / (float)pix_1stimg)) + oset);
                    }
                    else
                    {
                        if (pix_2ndimg == 0)
                            pix_2ndimg = 1;
                        result = (int)((float)(scale * (pix_1stimg / (float)pix_2ndimg)) + oset);
                    }
                    if (result < 0)
                    {
                        result = 0;
                    }
                    else if (result > 255)
                    {
                        result = 255;
                    }
                    dest_1d[i] = unchecked((int)0xff000000)
                            | ((result + (result << 16) + (result << 8)));
                }
        }


        /// <summary>
        /// Divides the given Image (_bitmap) by using a divisor (fConstant) and applies this to each pixelvalue
        /// </summary>
        /// <param name="_bitmap">The Bitmap which should be divided by fConstant</param>
        /// <param name="fConstant">The Divider containing one single number which should be applied to each pixelvalue</param>
        public void ApplyDivision(UnsafeBitmap _bitmap, float fConstant, float oset, float scale, bool reverse)
        {

            int pixelvalue;
            int red = 0;
            UnsafeBitmap img = _bitmap;
            Color c = Color.Transparent;
            int iColor = 0;
            int finalcolor = 0;

            int height = img.Height;
            int width = img.Width;
            // Here reverse means pixel divided by constant, and the normal mode means constant
            // divided by pixel.
            if (reverse)
            {
                // With a zero constant in reverse mode, the constant becomes 1 but the pixel loop
                // sits in the other branch, so no pixel is rewritten.
                if (fConstant == 0f)
                {
                    /* don't allow DC component to change, but take out most of it */
                    fConstant = 1.0f;
                }
                else
                {
                    for (int i = 0; i < height; i++)
                    {
                        for (int j = 0; j < width; j++)
                        {
                            c = img.GetPixel(j, i);
                            iColor = c.ToArgb();
                            pixelvalue = iColor & 0xff;
                            // Example: blue 200, constant 4, scale 1 and offset 10 give 60.
                            red = (int)(scale * ((float)pixelvalue / fConstant) + oset);
                            if (red > 255)
                                red = 255;
                            if (red < 0)
                                red = 0;
                            // The clamped value fills red, green and blue under opaque alpha, so
                            // the image turns grey.
                            finalcolor = unchecked((int)0xff000000) | ((red << 16) | (red << 8) | red);
                            img.SetPixel(j, i, Color.FromArgb(finalcolor));
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        c = img.GetPixel(j, i);
                        iColor = c.ToArgb();
                        pixelvalue = iColor & 0xff;
                        // Example: constant 100, blue 50, scale 2 and offset 0 give 4.
                        red = (int)(scale * ((float)fConstant / pixelvalue) + oset);
                        if (red > 255)
                            red = 255;
                        if (red < 0)
                            red = 0;
                        finalcolor = unchecked((int)0xff000000) | ((red << 16) | (red << 8) | red);
                        img.SetPixel(j, i, Color.FromArgb(finalcolor));
                    }
                }
            }
        }
        public override object Clone()
        {
            return new PixelDivision(m_bDivide, m_fConstant, m_fOffset, m_fScale, m_bReverse);
        }
    }
}
