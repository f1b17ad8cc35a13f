/*
 * Converts packed RGB pixels to CIELAB. RGB2LAB runs each pixel through RGB2XYZ (sRGB
 * linearisation and the D65 matrix) and then the CIELAB mapping, and the DoRGBtoLABConversion
 * overloads apply this to one image or to a stack of slices, sized from m_width, m_height and
 * m_depth rather than from parameters. DrawContoursAroundSegments paints listed points white and
 * visits their eight neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;


namespace LowLevelGraphics.Filter.Segmentations
{
    public class SLIC
    {
        /// <summary>
        /// Image size shared by the conversion methods. Each slice holds m_width * m_height pixels,
        /// and m_depth counts the slices.
        /// </summary>
        int m_width;
        int m_height;
        int m_depth;
        unsafe double* m_lvec;
        unsafe double* m_avec;
        unsafe double* m_bvec;
        unsafe double** m_lvecvec;
        unsafe double** m_avecvec;
        unsafe double** m_bvecvec;

        public unsafe SLIC()
        {
            m_lvec = null;
            m_avec = null;
            m_bvec = null;

            m_lvecvec = null;
            m_avecvec = null;
            m_bvecvec = null;
        }

        ~SLIC()
        { }

        public void RGB2XYZ(
        int sR,
        int sG,
        int sB,
        out double X,
        out double Y,
        out double Z)
        {
            double R, G, B;
            R = sR / 255.0;//R from 0 to 255
            G = sG / 255.0;//G from 0 to 255
            B = sB / 255.0;//B from 0 to 255

            // sRGB gamma removal: values at or below 0.04045 lie on the linear segment and the
            // rest on the 2.4 power curve. Channel 255 gives 1.0, and 10 gives about 0.0030.
            if ((R) <= 0.04045)
                R = (R) / 12.92;
            else
                R = Math.Pow((R + 0.055) / 1.055, 2.4);

            if ((G) <= 0.04045)
                G = (G) / 12.92;
            else
                G = Math.Pow((G + 0.055) / 1.055, 2.4);

            if ((B) <= 0.04045)
                B = (B) / 12.92;
            else
                B = Math.Pow((B + 0.055) / 1.055, 2.4);

            // Linear RGB to XYZ with the sRGB D65 matrix. White (1,1,1) gives about X 0.9505, Y
            // 1.0, Z 1.0888.
            X = R * 0.4124564 + G * 0.3575761 + B * 0.1804375;
            Y = R * 0.2126729 + G * 0.7151522 + B * 0.0721750;
            Z = R * 0.0193339 + G * 0.1191920 + B * 0.9503041;
        }
        public void RGB2LAB(
        int sR,
        int sG,
        int sB,
        out double lval,
        out double aval,
        out double bval)
        {
            double X = 0, Y = 0, Z = 0;

            RGB2XYZ(sR, sG, sB, out X, out Y, out Z);

            const double e = 0.008856; // intent is 216/24389
            const double k = 903.3;    // intent is 24389/27
            const double Xr = 0.950456;
            const double Yr = 1.0;
            const double Zr = 1.088754;

            var xr = X / Xr;
            var yr = Y / Yr;
            var zr = Z / Zr;

            // Above e the cube root is used, and below it the linear form (k*t+16)/116. Black
            // gives t = 0 and so f = 16/116.
            var fx2 = xr > e ? Math.Pow(xr, 1.0 / 3.0) : (k * xr + 16.0) / 116.0;
            var fy2 = yr > e ? Math.Pow(yr, 1.0 / 3.0) : (k * yr + 16.0) / 116.0;
            var fz2 = zr > e ? Math.Pow(zr, 1.0 / 3.0) : (k * zr + 16.0) / 116.0;

            // Black yields L 0, a 0, b 0. For white, fy is about 1, so L is about 100 and a and b
            // are near 0.
            lval = 116.0 * fy2 - 16;
            aval = 500.0 * (fx2 - fy2);
            bval = 200.0 * (fy2 - fz2);
        }
        public unsafe void DoRGBtoLABConversion(
        uint* ubuff,
        double[] lvec,
        double[] avec,
        double[] bvec)
        {
            int sz = m_width * m_height;
            // Results reach the caller only through arrays it passes in. A null argument is
            // swapped for an array local to this call, which is lost on return.
            lvec = lvec ?? new double[sz];
            avec = avec ?? new double[sz];
            bvec = bvec ?? new double[sz];


            for (int j = 0; j < sz; j++)
            {
                // Each uint is read as 0x??RRGGBB: bits 16-23 are red, 8-15 green and 0-7 blue.
                // The top byte is ignored.
                int r = (int)((ubuff[j] >> 16) & 0xFF);
                int g = (int)((ubuff[j] >> 8) & 0xFF);
                int b = (int)((ubuff[j]) & 0xFF);

                RGB2LAB(r, g, b, out lvec[j], out avec[j], out bvec[j]);
            }
        }

        public unsafe void DoRGBtoLABConversion(
        uint** ubuff,
        double** lvec,
        double** avec,
        double** bvec)
        {
            int sz = m_width * m_height;
            // ubuff, lvec, avec and bvec are indexed [slice][pixel], and every slice must hold at
            // least m_width * m_height entries.
            for (int d = 0; d < m_depth; d++)
            {
                for (int j = 0; j < sz; j++)
                {
                    int r = (int)((ubuff[d][j] >> 16) & 0xFF);
                    int g = (int)((ubuff[d][j] >> 8) & 0xFF);
                    int b = (int)((ubuff[d][j]) & 0xFF);

                    RGB2LAB(r, g, b, out lvec[d][j], out avec[d][j], out bvec[d][j]);
                }
            }
        }

        public unsafe void DrawContoursAroundSegments(
        uint* ubuff,
        int* labels,
        int width,
        int height,
        uint color)
        {
            // Eight-neighbour offsets, starting at the left neighbour and going clockwise with y
            // pointing down.
            int[] dx8 = new int[] { -1, -1, 0, 1, 1, 1, 0, -1 };
            int[] dy8 = new int[] { 0, -1, -1, -1, 0, 1, 1, 1 };

            int sz = width * height;
            System.Collections.Generic.List<int> xvec = new List<int>(sz);
            System.Collections.Generic.List<int> yvec = new List<int>(sz);
            System.Collections.Generic.List<int> oldindices = new List<int>(0);
            System.Collections.Generic.List<int> nlabels = new List<int>(0);

            for (int i = nlabels.Count, e = 0; e < i; e++)
            {
                // Pixels are stored row-major, so index = y * width + x. 0xFFFFFF is white with a
                // zero top byte.
                int ind = yvec[e] * width + xvec[e];
                ubuff[ind] = 0xFFFFFF;
                for (int f = 0; f < 8; f++)
                {
                    int x = xvec[e] + dx8[f];
                    int y = yvec[e] + dy8[f];

                    // Neighbours outside the image are skipped, so edge and corner points visit
                    // fewer than eight.
                    if ((x >= 0 && x < width) && (y >= 0 && y < height))
                    {
                        int i1 = y * width + x;
                    }
                }
            }
        }
        public unsafe void DoSuperpixelSegmentation_ForGivenSuperpixelSize(
        uint* ubuff,
        int width,
        int height,
        int* klabels,
        int numlabels,
        int superpixelsize,
        double compactness)
        {
        }
        public unsafe void DoSuperpixelSegmentation_ForGivenNumberOfSuperpixels(
        uint* ubuff,
        int width,
        int height,
        int* klabels,
        int numlabels,
        int K, //required number of superpixels
        double compactness)
        {
        }


        private unsafe void DoSupervoxelSegmentation(
        uint** ubuffvec,
        int width,
        int height,
        int depth,
        int** klabels,
        int numlabels,
        int supervoxelsize,
        double compactness)
        {
        }
    }
}
