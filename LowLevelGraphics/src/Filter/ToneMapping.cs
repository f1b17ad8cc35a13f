/*
 * Tone-maps the pixels of a bitmap in several steps. It saves the bitmap to a temporary PNG,
 * builds an HDR map from that single exposure with HDRFilter, and runs the assigned Operator on
 * the map. The 0..1 float result is then written back into the same bitmap pixel by pixel. Without
 * an Operator, the HDR map itself is written back. The bitmap is then handed to the base filter's
 * Execute.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Implements a specfic ToneMapping for a HDR-image.
    /// </summary>
    public class ToneMapping : BaseImageFilter
    {
        /// <summary>
        /// Tone mapper applied in Execute; null skips the tone mapping step and uses the HDR map as
        /// it is.
        /// </summary>
        protected Operator m_Operator = null;
        private double gamma = 0.0;
        

        public ToneMapping()
        {
        }

        public Operator Operator {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        internal ToneMapping(ToneMapping _toneMapping)
        {
        }

         /// <summary>
        /// Executes the specified _bitmap.
        /// </summary>
        /// <param name="_bitmap">The _bitmap.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            ArrayList files = new ArrayList();
            // The picture given is the one exposure the HDR image is made from.
            string sExposure = System.IO.Path.GetTempFileName();
            // HDRFilter is given file paths, so the bitmap is written to disk first. The temporary
            // file is deleted once the map has been built and processed.
            _bitmap.InternalBitmap.Save(sExposure, ImageFormat.Png);
            files.Add(sExposure);

            Operator toneMapper = m_Operator;
            bool create = true;
           
            HDRFilter filter = new HDRFilter();


            float[][,] map = null;
            if (create)
            {
                Console.WriteLine("Creating HDR image...");
                map = filter.CreateHDR((string[])files.ToArray(typeof(string)));
            }
            else
            {
                Console.WriteLine("Loading HDR image...");
                map = filter.LoadHDR((string)files[0]);
            }

            float[][,] result = null;
            if (toneMapper != null)
            {
                Console.WriteLine("Tonemapping HDR image...");
                toneMapper.Run(map, ref result);
                if (result == null)
                {
                    Console.WriteLine("No output returned by the operator.");
                }
            }
            else
            {
                result = map;
            }

            if (gamma != 1.0)
            {
                Console.WriteLine("Applying gamma correction...");
                filter.ApplyGamma(result, gamma);
            }

            Console.WriteLine("Saving HDR image...");
            System.IO.File.Delete(sExposure);
            // The result (0..1; index 2 is red, 0 blue) is written back into the picture.
            for (int y = 0; y < _bitmap.Height; y++)
                for (int x = 0; x < _bitmap.Width; x++)
                    _bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(ToByte(result[2][x, y]), ToByte(result[1][x, y]), ToByte(result[0][x, y])));

            // The pixels are already overwritten here, so the base filter works on the tone-mapped
            // bitmap.
            return base.Execute(_bitmap);
        }
        
        private static int ToByte(float _fValue)
        {
            // Scales 0..1 to 0..255 and clamps before truncating: 0.5 gives 127, 1.2 gives 255 and
            // -0.1 gives 0.
            return (int)Math.Max(0, Math.Min(255, _fValue * 255));
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ToneMapping(this);
        }
    }
}
