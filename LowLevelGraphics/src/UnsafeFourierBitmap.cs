/*
 * Turns an image into an array of complex values for Fourier processing and back into a grayscale
 * picture. The constructor sizes the image to powers of two and stores each pixel's brightness as
 * a real part; ToBitmap writes each value's modulus back as gray, and Save writes that picture to
 * a file. FrequencySpace is only stored here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using FourierTools.DSP;

namespace LowLevelGraphics
{
    public class UnsafeFourierBitmap
    {
        public UnsafeFourierBitmap(string _sFileName)
            : this((UnsafeBitmap)new Bitmap(_sFileName))
        {
        }


        protected ComplexF[] aData = null;
        protected bool _frequencySpace = false;
        protected Size size = Size.Empty;

        public unsafe UnsafeFourierBitmap(LowLevelGraphics.UnsafeBitmap _bitmap)
        {
            UnsafeBitmap _currentBitmap = _bitmap;
            // Each side is rounded up to the next power of two: 300 by 200 becomes 512 by 256, 256
            // stays 256 and 1 stays 1.
            Size _szNewSize = new Size((int)Math.Pow(2, Math.Ceiling(Math.Log(_currentBitmap.Width, 2))), (int)Math.Pow(2, Math.Ceiling(Math.Log(_currentBitmap.Height, 2))));
            // The pixels are read below as one int each, row after row, so the picture is brought to
            // the padded size (scaled) and locked as 32 bits.
            if (_szNewSize != _currentBitmap.Size || _currentBitmap.BytesPerPixelCount != 4)
            {
                _currentBitmap = new UnsafeBitmap(new Bitmap(_currentBitmap.InternalBitmap, _szNewSize), PixelFormat.Format32bppArgb);
            }
            size = _szNewSize;
            this.aData = new ComplexF[Width * Height];
            Rectangle bmr = new Rectangle(0, 0, Width, Height);

            int* p = (int*)_currentBitmap.BitmapData.Scan0.ToPointer();

            // Reading p[i] straight through Width*Height ints relies on 32-bit rows having no
            // padding, so the pixels lie back to back.
            for (int i = 0; i < Width * Height; i++)
            {
                Color color = Color.FromArgb(p[i]);

                // Brightness is the channel sum over 768, so white gives 765/768, about 0.996, and
                // black gives 0; the imaginary part stays 0.
                this.aData[i].Re = (float)((float)color.R + color.G + color.B) / (256f * 3f);
            }
        }

        public ComplexF[] Data
        {
            get
            {
                return this.aData;
            }
        }
        public bool FrequencySpace
        {
            get
            {
                return this._frequencySpace;
            }
            set
            {
                this._frequencySpace = value;
            }
        }

        public Size Size
        {
            get
            {
                return size;
            }
        }
        public int Width
        {
            get
            {
                return this.size.Width;
            }
        }
        public int Height
        {
            get
            {
                return this.size.Height;
            }
        }

        public unsafe Bitmap ToBitmap()
        {
            Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Rectangle bmr = new Rectangle(0, 0, Width, Height);
            BitmapData data =
                bitmap.LockBits(bmr, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            int* p = (int*)data.Scan0.ToPointer();

            for (int i = 0; i < Width * Height; i++)
            {
                // The modulus is scaled by 256 and clamped to 0..255: 0.5 gives 128 and 1.2 gives
                // 255.
                int col = Math.Min(255, Math.Max(0, (int)(256.0f *
                    (float)this.aData[i].GetModulus())));
                p[i] = Color.FromArgb(col, col, col).ToArgb();
            }

            bitmap.UnlockBits(data);
            return bitmap;
        }

        public void Save(string fileName)
        {
            this.ToBitmap().Save(fileName);
        }
        public void Dispose()
        {
        }
    }
}
