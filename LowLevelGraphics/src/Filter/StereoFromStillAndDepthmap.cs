/*
 * Turns a still image and a depth map of the same size into either an anaglyph, in which red and
 * the blue/green bytes move in opposite directions, or a pair of horizontally shifted stereo
 * views. The depth map's green byte sets each pixel's shift, up to i_maxDisplacement pixels. An
 * optional smoothing step fills the gap a shift leaves with a color ramp taken from neighbouring
 * pixels. GenerateAnaglyph and GenerateStereoscopic are static and store their results in static
 * fields, which Execute, Process and Channel1/Channel2 return. All settings are static as well, so
 * every instance shares them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LowLevelGraphics.Filter
{
    public class StereoFromStillAndDepthmap : BaseImageFilter, ITwoSourceFilter
    {
        private Bitmap m_BitmapStill = null;
        private Bitmap m_BitmapDepthMap = null;

        public StereoFromStillAndDepthmap() { }

        /// <summary>
        /// The still and depth map are the sources Execute uses. The flag goes into the static
        /// field behind CreateAnaglyph, so it sets the mode for every instance.
        /// </summary>
        public StereoFromStillAndDepthmap(Bitmap _bitmapStill, Bitmap _bitmapDepth, bool _bCreateAnaglyph)
        {
            m_bCreateAnaglyph = _bCreateAnaglyph;
            m_BitmapStill = _bitmapStill;
            m_BitmapDepthMap = _bitmapDepth;
        }

        internal StereoFromStillAndDepthmap(StereoFromStillAndDepthmap _stereoFromStillAndDepthmap)
        {
        }

        #region Members
        /// <summary>
        /// This property is backed by a static field, so setting it on one instance changes which
        /// path Execute takes in all instances.
        /// </summary>
        public bool CreateAnaglyph
        {
            get { return m_bCreateAnaglyph; }
            set { m_bCreateAnaglyph = value; }
        }

        /// <summary>
        /// The views of the stereo mode: Channel1 is shifted right, Channel2 left.
        /// </summary>
        public static Bitmap Channel1
        {
            get { return b_CH1; }
        }

        public static Bitmap Channel2
        {
            get { return b_CH2; }
        }

        #endregion

        #region IImageFilter Members

        /// <summary>
        /// _bitmap is not read. The sources are the still and depth map given to the constructor.
        /// A failed generation returns null.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The mode last set through any instance or constructor decides the path here.
            if (m_bCreateAnaglyph)
            {
                if (!GenerateAnaglyph(m_BitmapStill, m_BitmapDepthMap)) return null;
            }
            else
            {
                // In stereo mode the right-shifted view is returned; both are in Channel1 and
                // Channel2.
                if (!GenerateStereoscopic(m_BitmapStill, m_BitmapDepthMap)) return null;
                return b_CH1;
            }

            // This is the bitmap that GenerateAnaglyph just built and stored in b_Anaglyph.
            return b_Anaglyph;
        }

        #endregion

        /// <summary>
        /// Every setting and output below is static. Each instance and each caller of the two
        /// public generators shares them, and each generation stores a new output bitmap in these
        /// fields.
        /// </summary>
        static private bool m_bCreateAnaglyph = true;
        /// <summary>
        /// When set, each shifted pixel is followed by a ramp of interpolated colors across the gap
        /// between its source position and its new one.
        /// </summary>
        static private bool b_Smoothing = true;

        /// <summary>
        /// This is the largest shift in pixels. A depth byte of 0 to 255 is scaled by
        /// i_maxDisplacement / 255, and this many pixels at each end of a row are never used as
        /// sources.
        /// </summary>
        static private int i_maxDisplacement = 12;
        static private Bitmap b_Anaglyph = null;

        /// <summary>
        /// This flag is read only by GenerateAnaglyph. When set, red moves left and blue/green move
        /// right, the reverse of the default.
        /// </summary>
        static private bool b_SwapRL = false;

        /// <summary>
        /// When set, each depth byte d becomes 255 - d before scaling, so depth 0 gives the largest
        /// shift and 255 gives none.
        /// </summary>
        static private bool b_InverseDepthMap = false;

        static private Bitmap b_CH2 = null;
        static private Bitmap b_CH1 = null;

        /// <summary>
        /// Builds b_Anaglyph from a still and a depth map of equal size. For each pixel, the depth
        /// sets a shift of 0 to i_maxDisplacement pixels. By default the still's red byte is copied
        /// that far to the right, and its blue and green bytes that far to the left. The method
        /// returns false if anything inside the try throws.
        /// </summary>
        public static bool GenerateAnaglyph(Bitmap Image, Bitmap DepthMap)
        {
            // These checks run before the try, so they throw ArgumentException instead of
            // returning false.
            if ((Image.Width != DepthMap.Width) || (Image.Height != DepthMap.Height)) { throw new ArgumentException("Size of Image and DepthMap are not same."); }
            if (!(Image.PixelFormat == PixelFormat.Format24bppRgb && Image.PixelFormat == PixelFormat.Format24bppRgb)) { throw new ArgumentException("Image and/or DepthMap are/is not 24bitRGB"); }
            try
            {
                lock (Image)
                {
                    lock (DepthMap)
                    {
                        /* ---Generate Output-Bitmap--- */
                        b_Anaglyph = new Bitmap(DepthMap.Width, Image.Height);

                        /* ---Output initiation--- */
                        Rectangle rectan = new Rectangle(0, 0, DepthMap.Width, Image.Height);
                        // This is the row stride, with 3 bytes per pixel rounded up to a multiple
                        // of 4. Width 101 gives 303, which becomes (75 + 1) × 4 = 304, while width
                        // 100 gives 300 and keeps it.
                        int bconv = DepthMap.Width * 3;
                        if (!(bconv % 4 == 0)) { bconv = (bconv / 4 + 1) * 4; }

                        /* ---Lock---- */
                        double conversion = (double)i_maxDisplacement / (double)255;

                        Rectangle rectan_DepthMap = new Rectangle(0, 0, DepthMap.Width, DepthMap.Height);
                        // All three buffers are locked as 24bpp with the same width, and bconv is
                        // used as the stride for every one of them.
                        BitmapData m_DepthMap = DepthMap.LockBits(rectan_DepthMap, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                        Rectangle rectan_Image = new Rectangle(0, 0, Image.Width, Image.Height);
                        BitmapData m_Image = Image.LockBits(rectan_Image, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                        BitmapData m_Anaglyph = b_Anaglyph.LockBits(rectan, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                        int disparity = 0;
                        for (int i = 0; i <= DepthMap.Height - 1; i++)
                        {
                            // x_DepthMap is a byte offset from the row start, not a pointer. It
                            // starts at pixel Width - 1 - i_maxDisplacement, so width 100 gives
                            // pixel 87 at offset 261. It moves left and drives the right-shifted
                            // channel.
                            IntPtr x_DepthMap = (IntPtr)(i * bconv + DepthMap.Width * 3 - i_maxDisplacement * 3 - 3);
                            // x_Image starts at pixel i_maxDisplacement and moves right, and it
                            // drives the left-shifted channel.
                            IntPtr x_Image = (IntPtr)(i * bconv + i_maxDisplacement * 3);
                            // Both walks cover pixels i_maxDisplacement to Width - 1 -
                            // i_maxDisplacement, so a shift of up to 12 stays inside the row. With
                            // width 100, pixel 87 moved right lands on 99, and pixel 12 moved left
                            // lands on 0. A width of 24 or less runs no iterations.
                            for (int j = i_maxDisplacement; j <= DepthMap.Width - 1 - i_maxDisplacement; j++)
                            {
                                /* ---Rechtes Kanal generieren--- */

                                byte Intens_R = Marshal.ReadByte((IntPtr)((long)m_DepthMap.Scan0 + (int)x_DepthMap + 1));

                                if (InverseDepthMap) { Intens_R = (byte)(255 - Intens_R); }

                                // The cast truncates. A depth byte of 128 gives (int)(128 × 12 /
                                // 255) = (int)6.02 = 6 pixels.
                                disparity = (int)(Intens_R * conversion);


                                // The still's bytes at the current pixel are written disparity
                                // pixels further right in the output.
                                if (b_SwapRL)
                                {
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + disparity * 3), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap))); // B
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + disparity * 3 + 1), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap + 1))); // G
                                }
                                else
                                {
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + disparity * 3 + 2), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap + 2))); // R
                                }


                                // The disparity pixels from the current pixel p up to, but not
                                // including, the shifted copy are filled. f takes the four still
                                // pixels left of p, from p-4 to p-1. f[9..11] becomes the mean of
                                // p-2 and p-1, and f[0..2] the mean of p-4 and p-3.
                                if (b_Smoothing && disparity != 0)
                                {
                                    double steppB = 0, steppG = 0, steppR = 0;
                                    byte[] f = new Byte[12];
                                    Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap - 12), f, 0, 12);

                                    f[11] = Convert.ToByte((Convert.ToInt32(f[11]) + Convert.ToInt32(f[8])) / 2); /* This is R */
                                    f[10] = Convert.ToByte((Convert.ToInt32(f[10]) + Convert.ToInt32(f[7])) / 2); /* This is G */
                                    f[9] = Convert.ToByte((Convert.ToInt32(f[9]) + Convert.ToInt32(f[6])) / 2);  /* This is B */
                                    f[2] = Convert.ToByte((Convert.ToInt32(f[2]) + Convert.ToInt32(f[5])) / 2); /* This is R */
                                    f[1] = Convert.ToByte((Convert.ToInt32(f[1]) + Convert.ToInt32(f[4])) / 2); /* This is G */
                                    f[0] = Convert.ToByte((Convert.ToInt32(f[0]) + Convert.ToInt32(f[3])) / 2);  /* This is B */

                                    // Both operands are int, so the step is truncated before it
                                    // becomes a double: red means 100 and 40 with disparity 6 give
                                    // 60 / 7 = 8. steppB is computed from red, steppR from green
                                    // and steppG from blue, and the writes below pair them that
                                    // way.
                                    steppB = (Convert.ToInt32(f[2]) - Convert.ToInt32(f[11])) / (disparity + 1);
                                    steppR = (Convert.ToInt32(f[1]) - Convert.ToInt32(f[10])) / (disparity + 1);
                                    steppG = (Convert.ToInt32(f[0]) - Convert.ToInt32(f[9])) / (disparity + 1);

                                    // h = 0 writes pixel p+d-1 with the near mean, and h = d-1
                                    // writes pixel p. With near red 40, far red 100 and d = 3, the
                                    // step is 15 and pixels p+2, p+1 and p get 40, 55 and 70.
                                    // Every value lies between the two means, so the byte cast
                                    // cannot wrap.
                                    for (int h = 0; h <= disparity - 1; h++)
                                    {
                                        if (b_SwapRL)
                                        {
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + ((disparity - 1 - h) * 3)), (byte)(f[9] + (h) * steppG)); // Blue copied
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + ((disparity - 1 - h) * 3 + 1)), (byte)(f[10] + (h) * steppR)); // Green copied
                                        }
                                        else
                                        {
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_DepthMap + ((disparity - 1 - h) * 3 + 2)), (byte)(f[11] + (h) * steppB)); // Red copied
                                        }
                                    }
                                }


                                // The read and writes above used the position before this step;
                                // the next right-shift step is one pixel to the left.
                                x_DepthMap -= 3;

                                /* ---Linker Kanal generieren--- */
                                Intens_R = Marshal.ReadByte((IntPtr)((long)m_DepthMap.Scan0 + (int)x_Image + 1));

                                if (InverseDepthMap) { Intens_R = (byte)(255 - Intens_R); }

                                disparity = (int)(Intens_R * conversion);

                                // This mirrors the right pass. Blue and green move left by
                                // disparity pixels, or red does when swapped, so each pixel's
                                // channels end up displaced in opposite directions.
                                if (!b_SwapRL)
                                {
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - disparity * 3), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_Image))); // Blue
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - disparity * 3 + 1), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_Image + 1))); // Green
                                }
                                else
                                {
                                    Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - disparity * 3 + 2), Marshal.ReadByte((IntPtr)((long)m_Image.Scan0 + (int)x_Image + 2))); // Red
                                }

                                if (b_Smoothing && disparity != 0)
                                {
                                    double steppB = 0, steppG = 0, steppR = 0;
                                    byte[] f = new Byte[12];
                                    // Here f takes the four still pixels right of the current
                                    // pixel p, from p+1 to p+4. f[0..2] becomes the near mean and
                                    // f[9..11] the far mean.
                                    Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_Image + 3), f, 0, 12);

                                    f[11] = Convert.ToByte((Convert.ToInt32(f[11]) + Convert.ToInt32(f[8])) / 2); /* This is R */
                                    f[10] = Convert.ToByte((Convert.ToInt32(f[10]) + Convert.ToInt32(f[7])) / 2); /* This is G */
                                    f[9] = Convert.ToByte((Convert.ToInt32(f[9]) + Convert.ToInt32(f[6])) / 2);  /* This is B */
                                    f[2] = Convert.ToByte((Convert.ToInt32(f[2]) + Convert.ToInt32(f[5])) / 2); /* This is R */
                                    f[1] = Convert.ToByte((Convert.ToInt32(f[1]) + Convert.ToInt32(f[4])) / 2); /* This is G */
                                    f[0] = Convert.ToByte((Convert.ToInt32(f[0]) + Convert.ToInt32(f[3])) / 2);  /* This is B */

                                    // In this pass each step's name matches its channel, and the
                                    // steps are again truncated by integer division.
                                    steppR = (Convert.ToInt32(f[2]) - Convert.ToInt32(f[11])) / (disparity + 1);
                                    steppG = (Convert.ToInt32(f[1]) - Convert.ToInt32(f[10])) / (disparity + 1);
                                    steppB = (Convert.ToInt32(f[0]) - Convert.ToInt32(f[9])) / (disparity + 1);

                                    // h = 0 writes pixel p with the value d steps along, and h =
                                    // d-1 writes pixel p-d+1 with one step. With far blue 40, near
                                    // blue 100 and d = 3, the step is 15 and pixels p, p-1 and p-2
                                    // get 85, 70 and 55. The shifted copy sits at p-3.
                                    for (int h = 0; h <= disparity - 1; h++)
                                    {
                                        if (!b_SwapRL)
                                        {
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - h * 3), (byte)(f[9] + (disparity - h) * steppB)); // Blue copied
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - h * 3 + 1), (byte)(f[10] + (disparity - h) * steppG)); // Green copied
                                        }
                                        else
                                        {
                                            Marshal.WriteByte((IntPtr)((long)m_Anaglyph.Scan0 + (int)x_Image - h * 3 + 2), (byte)(f[11] + (disparity - h) * steppR)); // Red copied
                                        }
                                    }
                                }

                                /* ---Ende der Kanalgenerierung--- */
                                x_Image += 3;
                            }
                        }

                        DepthMap.UnlockBits(m_DepthMap);
                        Image.UnlockBits(m_Image);
                        b_Anaglyph.UnlockBits(m_Anaglyph);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception inside the generation, for example from LockBits or a memory
                // access, becomes false. Execute and Process turn that into null.
                return false;
            }
        }

        /// <summary>
        /// Uses the same walks, depth reading and shifts as GenerateAnaglyph, but copies whole BGR
        /// pixels into two full views. b_CH1 gets every pixel moved right by its shift and b_CH2
        /// every pixel moved left. b_SwapRL is not read here.
        /// </summary>
        public static bool GenerateStereoscopic(Bitmap Image, Bitmap DepthMap)
        {
            // As in GenerateAnaglyph, these checks throw before the try instead of returning
            // false.
            if ((Image.Width != DepthMap.Width) || (Image.Height != DepthMap.Height)) { throw new ArgumentException("Size of Image and DepthMap are not same."); }
            if (!(Image.PixelFormat == PixelFormat.Format24bppRgb && Image.PixelFormat == PixelFormat.Format24bppRgb)) { throw new ArgumentException("Image and/or DepthMap are/is not 24bitRGB"); }
            try
            {
                lock (Image)
                {
                    lock (DepthMap)
                    {
                        /* ---Generate Output-Bitmap--- */
                        b_CH2 = new Bitmap(DepthMap.Width, DepthMap.Height);
                        Rectangle rectan = new Rectangle(0, 0, DepthMap.Width, DepthMap.Height);

                        b_CH1 = new Bitmap(DepthMap.Width, DepthMap.Height);
                        Rectangle rectan1 = new Rectangle(0, 0, DepthMap.Width, DepthMap.Height);

                        /* ---Output initiation--- */

                        int bconv = DepthMap.Width * 3;
                        // The stride rounding is the same as in GenerateAnaglyph, and the four
                        // locked buffers all use bconv.
                        if (!(bconv % 4 == 0)) { bconv = (bconv / 4 + 1) * 4; }

                        /* ---Lock---- */
                        double conversion = (double)i_maxDisplacement / (double)255;

                        Rectangle rectan_DepthMap = new Rectangle(0, 0, DepthMap.Width, DepthMap.Height);
                        BitmapData m_DepthMap = DepthMap.LockBits(rectan_DepthMap, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                        Rectangle rectan_Image = new Rectangle(0, 0, Image.Width, Image.Height);
                        BitmapData m_Image = Image.LockBits(rectan_Image, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                        BitmapData ch2 = b_CH2.LockBits(rectan, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        BitmapData ch1 = b_CH1.LockBits(rectan1, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                        // colorDifference plays the part of disparity in GenerateAnaglyph: it is a
                        // shift in pixels, from 0 to i_maxDisplacement.
                        int colorDifference = 0;

                        for (int i = 0; i <= DepthMap.Height - 1; i++)
                        {
                            IntPtr x_DepthMap = (IntPtr)(i * bconv + DepthMap.Width * 3 - i_maxDisplacement * 3 - 3);
                            IntPtr x_Image = (IntPtr)(i * bconv + i_maxDisplacement * 3);

                            for (int j = i_maxDisplacement; j <= DepthMap.Width - 1 - i_maxDisplacement; j++)
                            {
                                /* ---Red channel generation--- */

                                byte Intens_R = Marshal.ReadByte((IntPtr)((long)m_DepthMap.Scan0 + (int)x_DepthMap + 1));

                                if (InverseDepthMap) { Intens_R = (byte)(255 - Intens_R); }

                                colorDifference = (int)(Intens_R * conversion);

                                // One three-byte buffer carries each BGR pixel from the still to
                                // an output, and the left pass below reuses it.
                                byte[] buffer = new Byte[3];

                                Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap), buffer, 0, 3);
                                // The pixel is written colorDifference pixels to the right in
                                // b_CH1, which stays inside the row for the same reason as in
                                // GenerateAnaglyph.
                                Marshal.Copy(buffer, 0, (IntPtr)((long)ch1.Scan0 + (int)x_DepthMap + colorDifference * 3), 3);

                                if (b_Smoothing && colorDifference != 0)
                                {
                                    double steppB = 0, steppG = 0, steppR = 0;
                                    byte[] f = new Byte[12];

                                    // f is the four still pixels left of p. Its ends are averaged
                                    // into a near mean in f[9..11] and a far mean in f[0..2].
                                    Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_DepthMap - 12), f, 0, 12);

                                    f[11] = Convert.ToByte((Convert.ToInt32(f[11]) + Convert.ToInt32(f[8])) / 2); /* This is R */
                                    f[10] = Convert.ToByte((Convert.ToInt32(f[10]) + Convert.ToInt32(f[7])) / 2); /* This is G */
                                    f[9] = Convert.ToByte((Convert.ToInt32(f[9]) + Convert.ToInt32(f[6])) / 2);  /* This is B */
                                    f[2] = Convert.ToByte((Convert.ToInt32(f[2]) + Convert.ToInt32(f[5])) / 2); /* This is R */
                                    f[1] = Convert.ToByte((Convert.ToInt32(f[1]) + Convert.ToInt32(f[4])) / 2); /* This is G */
                                    f[0] = Convert.ToByte((Convert.ToInt32(f[0]) + Convert.ToInt32(f[3])) / 2);  /* This is B */

                                    // As in the anaglyph's right pass, steppB holds the red step,
                                    // steppR green and steppG blue, each truncated by integer
                                    // division.
                                    steppB = (Convert.ToInt32(f[2]) - Convert.ToInt32(f[11])) / (colorDifference + 1);
                                    steppR = (Convert.ToInt32(f[1]) - Convert.ToInt32(f[10])) / (colorDifference + 1);
                                    steppG = (Convert.ToInt32(f[0]) - Convert.ToInt32(f[9])) / (colorDifference + 1);

                                    // f[0..2] is reused as the output pixel, which is safe because
                                    // the steps and f[9..11] are already fixed. With d = 2, near
                                    // mean 40 and far mean 100 in a channel, the step is 20 and
                                    // pixels p+1 and p get 40 and 60.
                                    for (int h = 0; h <= colorDifference - 1; h++)
                                    {
                                        f[0] = (byte)(f[9] + (h * steppG)); // Blue
                                        f[1] = (byte)(f[10] + (h * steppR)); // Green
                                        f[2] = (byte)(f[11] + (h * steppB)); // Red

                                        Marshal.Copy(f, 0, (IntPtr)((long)ch1.Scan0 + (int)x_DepthMap + ((colorDifference - 1 - h) * 3)), 3);
                                    }
                                }

                                x_DepthMap -= 3;

                                /* ---Red channel generation--- */
                                Intens_R = Marshal.ReadByte((IntPtr)((long)m_DepthMap.Scan0 + (int)x_Image + 1));

                                if (InverseDepthMap) { Intens_R = (byte)(255 - Intens_R); }

                                colorDifference = (int)(Intens_R * conversion);

                                // The left pass reuses buffer. It takes the pixel at x_Image and
                                // writes it colorDifference pixels to the left in b_CH2.
                                Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_Image), buffer, 0, 3);
                                Marshal.Copy(buffer, 0, (IntPtr)((long)ch2.Scan0 + (int)x_Image - colorDifference * 3), 3);

                                if (b_Smoothing && colorDifference != 0)
                                {
                                    double steppB = 0, steppG = 0, steppR = 0;
                                    byte[] f = new Byte[12];
                                    // f is the four still pixels right of p, from p+1 to p+4, with
                                    // the near mean in f[0..2] and the far mean in f[9..11].
                                    Marshal.Copy((IntPtr)((long)m_Image.Scan0 + (int)x_Image + 3), f, 0, 12);

                                    f[11] = Convert.ToByte((Convert.ToInt32(f[11]) + Convert.ToInt32(f[8])) / 2); /* This is R */
                                    f[10] = Convert.ToByte((Convert.ToInt32(f[10]) + Convert.ToInt32(f[7])) / 2); /* This is G */
                                    f[9] = Convert.ToByte((Convert.ToInt32(f[9]) + Convert.ToInt32(f[6])) / 2);  /* This is B */
                                    f[2] = Convert.ToByte((Convert.ToInt32(f[2]) + Convert.ToInt32(f[5])) / 2); /* This is R */
                                    f[1] = Convert.ToByte((Convert.ToInt32(f[1]) + Convert.ToInt32(f[4])) / 2); /* This is G */
                                    f[0] = Convert.ToByte((Convert.ToInt32(f[0]) + Convert.ToInt32(f[3])) / 2);  /* This is B */

                                    steppR = (Convert.ToInt32(f[2]) - Convert.ToInt32(f[11])) / (colorDifference + 1);
                                    steppG = (Convert.ToInt32(f[1]) - Convert.ToInt32(f[10])) / (colorDifference + 1);
                                    steppB = (Convert.ToInt32(f[0]) - Convert.ToInt32(f[9])) / (colorDifference + 1);

                                    // h = 0 writes pixel p with the value d steps along. With d =
                                    // 2, far mean 40 and near mean 100, the step is 20 and pixels
                                    // p and p-1 get 80 and 60, while the shifted copy sits at p-2.
                                    for (int h = 0; h <= colorDifference - 1; h++)
                                    {

                                        f[0] = (byte)(f[9] + (colorDifference - h) * steppB); // Blue
                                        f[1] = (byte)(f[10] + (colorDifference - h) * steppG); // Green
                                        f[2] = (byte)(f[11] + (colorDifference - h) * steppR); // Red

                                        Marshal.Copy(f, 0, (IntPtr)((long)ch2.Scan0 + (int)x_Image - h * 3), 3);
                                    }
                                }

                                /* ---Ende der Kanalgenerierung--- */
                                x_Image += 3;
                            }
                        }

                        DepthMap.UnlockBits(m_DepthMap);
                        Image.UnlockBits(m_Image);
                        b_CH2.UnlockBits(ch2);
                        b_CH1.UnlockBits(ch1);
                    }
                }
                // Both b_CH1 and b_CH2 now hold this call's views, which Channel1 and Channel2
                // return.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This setting is static like the others, so it applies to every instance and to both
        /// generators.
        /// </summary>
        public static bool InverseDepthMap
        {
            get { return b_InverseDepthMap; }
            set { b_InverseDepthMap = value; }
        }

        #region ICloneable Members

        public override object Clone()
        {
            // The copy constructor sets no still or depth map on the clone. The settings and
            // outputs are static, so the clone shares them with every other instance.
            return new StereoFromStillAndDepthmap(this);
        }

        #endregion

        #region ITwoSourceFilter Members

        /// <summary>
        /// Unlike Execute, this always builds an anaglyph, whatever CreateAnaglyph holds, and it
        /// uses the two bitmaps passed in rather than those given to the constructor.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            // Both inputs are unlocked before BitmapFunctions.Copy reads them.
            _bitmap1.UnlockImage();
            _bitmap2.UnlockImage();
            // _bitmap1 is taken as the still and _bitmap2 as the depth map, each as a 24 bit copy.
            UnsafeBitmap still = new UnsafeBitmap(_bitmap1.Size), depthMap = new UnsafeBitmap(_bitmap2.Size);
            BitmapFunctions.Copy(_bitmap1, still);
            BitmapFunctions.Copy(_bitmap2, depthMap);
            // A failed generation returns null instead of an earlier anaglyph.
            if (!GenerateAnaglyph(still.InternalBitmap, depthMap.InternalBitmap)) return null;
            return b_Anaglyph;
        }
        #endregion
    }
}
