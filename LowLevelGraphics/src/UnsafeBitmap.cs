using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.Filter;

namespace LowLevelGraphics
{
    /// <summary>
    /// Wraps a bitmap and keeps it locked (LockBits) for fast pointer access.
    /// The bitmap is always locked as 24 bits per pixel (B, G, R), so filters stepping 3 bytes
    /// per pixel and filters honouring BytesPerPixelCount both work on 24 and 32 bit input.
    /// The alpha channel of a bitmap that has one is kept aside while locked and written back
    /// on unlock.
    /// Dispose and UnlockImage write the pixels back and leave the bitmap alive; any later pixel
    /// access locks it again.
    /// </summary>
    public unsafe class UnsafeBitmap : IBitmap, IDisposable, ICloneable
    {
        #region Members
        protected Bitmap m_WorkingBitmap = null;
        protected int m_nWidth = 0;
        protected int m_nHeight = 0;
        protected int m_nPixelCount = 0;
        protected PixelFormat m_PixelFormat = PixelFormat.Format24bppRgb;
        protected BitmapData m_BitmapData = null;
        protected byte* m_pBase = null;

        /// <summary>
        /// Row stride in bytes of the locked data.
        /// </summary>
        protected int width = 0;

        /// <summary>
        /// Alpha values (one per pixel) while locked as 24 bits; null if the bitmap has no alpha.
        /// </summary>
        protected byte[] m_aAlpha = null;

        /// <summary>
        /// The UnsafeBitmap whose lock this one shares (see UnsafeBitmap(UnsafeBitmap)); null if it
        /// locks the bitmap itself.
        /// </summary>
        protected UnsafeBitmap m_SharedLock = null;

        /// <summary>
        /// Foreground (white) pixels that touch background, for binary morphology.
        /// </summary>
        public HashSet m_ForegroundEdgePixels = new HashSet();

        /// <summary>
        /// Background (black) pixels that touch foreground, for binary morphology.
        /// </summary>
        public HashSet m_BackgroundEdgePixels = new HashSet();
        #endregion

        #region Constructors
        protected UnsafeBitmap()
        {
        }

        /// <summary>
        /// Wraps the given bitmap (the same instance) and locks it.
        /// An indexed bitmap can't be locked as 24 bits, so a 24 bit copy of it is wrapped instead.
        /// </summary>
        /// <param name="_bitmap"></param>
        public UnsafeBitmap(Bitmap _bitmap)
            : this(_bitmap, PixelFormat.Format24bppRgb)
        {
        }

        /// <summary>
        /// Wraps an image; a bitmap is wrapped itself, any other image is drawn into a new bitmap.
        /// </summary>
        /// <param name="_image"></param>
        public UnsafeBitmap(Image _image)
            : this(_image as Bitmap ?? new Bitmap(_image))
        {
        }

        /// <summary>
        /// Wraps the same bitmap as the given UnsafeBitmap and shares its lock, so pixels written
        /// through either are the same pixels.
        /// </summary>
        /// <param name="_bitmap"></param>
        public UnsafeBitmap(UnsafeBitmap _bitmap)
        {
            m_SharedLock = _bitmap.m_SharedLock ?? _bitmap;
            m_WorkingBitmap = _bitmap.m_WorkingBitmap;
            m_PixelFormat = _bitmap.m_PixelFormat;
            Init();
        }

        /// <summary>
        /// New black bitmap of the given size.
        /// </summary>
        /// <param name="_size"></param>
        public UnsafeBitmap(Size _size)
            : this(new Bitmap(_size.Width, _size.Height, PixelFormat.Format24bppRgb))
        {
        }

        /// <summary>
        /// New bitmap of the given size filled with the given colour.
        /// </summary>
        /// <param name="_color"></param>
        /// <param name="_size"></param>
        public UnsafeBitmap(Color _color, Size _size)
            : this(_size)
        {
            Clear(_color);
        }

        /// <summary>
        /// Wraps the given bitmap (the same instance) and locks it in the given pixel format.
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="_pixelFormat"></param>
        public UnsafeBitmap(Bitmap _bitmap, PixelFormat _pixelFormat)
        {
            m_WorkingBitmap = _bitmap;
            m_PixelFormat = _pixelFormat;
            if ((_bitmap.PixelFormat & PixelFormat.Indexed) != 0)
            {
                m_WorkingBitmap = new Bitmap(_bitmap.Width, _bitmap.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(m_WorkingBitmap))
                {
                    g.DrawImage(_bitmap, 0, 0, _bitmap.Width, _bitmap.Height);
                }
            }
            Init();
        }

        private void Init()
        {
            m_nWidth = m_WorkingBitmap.Width;
            m_nHeight = m_WorkingBitmap.Height;
            m_nPixelCount = m_nWidth * m_nHeight;
            LockImage();
        }

        /// <summary>
        /// Loads a picture file.
        /// </summary>
        /// <param name="_sFileName"></param>
        /// <returns></returns>
        public static UnsafeBitmap FromFile(string _sFileName)
        {
            return new UnsafeBitmap(new Bitmap(_sFileName));
        }
        #endregion

        #region Conversions
        public static implicit operator UnsafeBitmap(Bitmap _bitmap)
        {
            return new UnsafeBitmap(_bitmap);
        }

        public static explicit operator UnsafeBitmap(Image _image)
        {
            return new UnsafeBitmap(_image);
        }
        #endregion

        #region Properties
        public int Width
        {
            get { return m_nWidth; }
        }

        public int Height
        {
            get { return m_nHeight; }
        }

        public Size Size
        {
            get { return new Size(m_nWidth, m_nHeight); }
        }

        /// <summary>
        /// Pixel format of the locked data.
        /// </summary>
        public PixelFormat PixelFormat
        {
            get { return m_PixelFormat; }
        }

        /// <summary>
        /// The current lock data (Scan0, Stride...); locks the bitmap if needed.
        /// </summary>
        public BitmapData BitmapData
        {
            get
            {
                EnsureLocked();
                return m_BitmapData;
            }
        }

        public int BytesPerPixelCount
        {
            get { return Image.GetPixelFormatSize(m_PixelFormat) / 8; }
        }

        /// <summary>
        /// Padding bytes at the end of each row.
        /// </summary>
        public int OffsetPointerIncrease
        {
            get
            {
                EnsureLocked();
                return width - m_nWidth * BytesPerPixelCount;
            }
        }

        /// <summary>
        /// The wrapped bitmap with the current pixels: it is unlocked (written back) first, so it
        /// can be drawn on, saved or copied. The next pixel access locks it again.
        /// </summary>
        public Bitmap InternalBitmap
        {
            get
            {
                UnlockImage();
                return m_WorkingBitmap;
            }
        }
        #endregion

        #region Locking
        /// <summary>
        /// Locks the bitmap for reading and writing. Harmless if already locked.
        /// </summary>
        /// <returns></returns>
        public virtual bool LockImage()
        {
            if (m_WorkingBitmap == null)
                return false;
            if (m_SharedLock != null)
            {
                m_SharedLock.EnsureLocked();
                m_BitmapData = m_SharedLock.m_BitmapData;
                m_pBase = m_SharedLock.m_pBase;
                width = m_SharedLock.width;
                m_aAlpha = m_SharedLock.m_aAlpha;
                return true;
            }
            if (m_BitmapData != null)
                return true;

            Rectangle bounds = new Rectangle(Point.Empty, m_WorkingBitmap.Size);
            m_aAlpha = null;
            if (Image.IsAlphaPixelFormat(m_WorkingBitmap.PixelFormat) && !Image.IsAlphaPixelFormat(m_PixelFormat))
            {
                m_aAlpha = new byte[m_nPixelCount];
                BitmapData data = m_WorkingBitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < m_nHeight; y++)
                {
                    byte* p = (byte*)data.Scan0 + y * data.Stride + 3;
                    for (int x = 0; x < m_nWidth; x++, p += 4)
                    {
                        m_aAlpha[y * m_nWidth + x] = *p;
                    }
                }
                m_WorkingBitmap.UnlockBits(data);
            }

            m_BitmapData = m_WorkingBitmap.LockBits(bounds, ImageLockMode.ReadWrite, m_PixelFormat);
            m_pBase = (byte*)m_BitmapData.Scan0.ToPointer();
            width = m_BitmapData.Stride;
            return true;
        }

        /// <summary>
        /// Unlocks the bitmap, writing the pixels back. Harmless if already unlocked.
        /// </summary>
        public void UnlockImage()
        {
            if (m_SharedLock != null)
            {
                m_SharedLock.UnlockImage();
                m_BitmapData = null;
            }
            if (m_BitmapData == null)
                return;

            m_WorkingBitmap.UnlockBits(m_BitmapData);
            m_BitmapData = null;
            m_pBase = null;

            if (m_aAlpha != null)
            {
                BitmapData data = m_WorkingBitmap.LockBits(new Rectangle(Point.Empty, m_WorkingBitmap.Size),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                for (int y = 0; y < m_nHeight; y++)
                {
                    byte* p = (byte*)data.Scan0 + y * data.Stride + 3;
                    for (int x = 0; x < m_nWidth; x++, p += 4)
                    {
                        *p = m_aAlpha[y * m_nWidth + x];
                    }
                }
                m_WorkingBitmap.UnlockBits(data);
                m_aAlpha = null;
            }
        }

        protected void EnsureLocked()
        {
            if (m_BitmapData == null || m_SharedLock != null && m_SharedLock.m_BitmapData != m_BitmapData) LockImage();
        }

        /// <summary>
        /// Unlocks (writes the pixels back); the wrapped bitmap stays alive and usable.
        /// </summary>
        public void Dispose()
        {
            UnlockImage();
        }
        #endregion

        #region Pixel access
        /// <summary>
        /// Pointer to the pixel (B, G, R[, A]).
        /// </summary>
        protected byte* PixelPointer(int x, int y)
        {
            EnsureLocked();
            return m_pBase + y * width + x * BytesPerPixelCount;
        }

        private bool IsInside(int x, int y)
        {
            return x >= 0 && y >= 0 && x < m_nWidth && y < m_nHeight;
        }

        /// <summary>
        /// Colour of the pixel; Color.Empty outside the bitmap.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (!IsInside(x, y)) return Color.Empty;
            return GetPixelDirect(x, y);
        }

        public Color GetPixel(Point _point)
        {
            return GetPixel(_point.X, _point.Y);
        }

        /// <summary>
        /// Sets the pixel; returns false (and does nothing) outside the bitmap.
        /// </summary>
        public bool SetPixel(int x, int y, Color _color)
        {
            if (!IsInside(x, y)) return false;
            SetPixelDirect(x, y, _color);
            return true;
        }

        public bool SetPixel(Point _point, Color _color)
        {
            return SetPixel(_point.X, _point.Y, _color);
        }

        /// <summary>
        /// Unchecked read.
        /// </summary>
        public Color GetPixelDirect(int x, int y)
        {
            byte* p = PixelPointer(x, y);
            if (BytesPerPixelCount == 4)
            {
                return Color.FromArgb(p[3], p[2], p[1], p[0]);
            }
            return Color.FromArgb(m_aAlpha == null ? 255 : m_aAlpha[y * m_nWidth + x], p[2], p[1], p[0]);
        }

        /// <summary>
        /// Unchecked read of the single channels.
        /// </summary>
        public void GetPixelDirect(int x, int y, out byte a, out byte r, out byte g, out byte b)
        {
            Color color = GetPixelDirect(x, y);
            a = color.A;
            r = color.R;
            g = color.G;
            b = color.B;
        }

        /// <summary>
        /// Unchecked write.
        /// </summary>
        public void SetPixelDirect(int x, int y, Color _color)
        {
            byte* p = PixelPointer(x, y);
            p[0] = _color.B;
            p[1] = _color.G;
            p[2] = _color.R;
            if (BytesPerPixelCount == 4)
            {
                p[3] = _color.A;
            }
            else if (m_aAlpha != null)
            {
                m_aAlpha[y * m_nWidth + x] = _color.A;
            }
        }

        /// <summary>
        /// Unchecked write of an opaque colour.
        /// </summary>
        public void SetPixelDirect(int x, int y, byte r, byte g, byte b)
        {
            SetPixelDirect(x, y, Color.FromArgb(r, g, b));
        }

        /// <summary>
        /// Gray value 0..255 of the pixel (ColorFunctions.Gray).
        /// </summary>
        public int GetGrayPixelValue(int x, int y)
        {
            return ColorFunctions.Gray(GetPixel(x, y));
        }

        public Color GetGrayPixel(int x, int y)
        {
            int nGray = GetGrayPixelValue(x, y);
            return Color.FromArgb(nGray, nGray, nGray);
        }

        /// <summary>
        /// Sets R = G = B = _nValue.
        /// </summary>
        public void SetGrayPixel(int x, int y, int _nValue)
        {
            SetPixel(x, y, Color.FromArgb((byte)_nValue, (byte)_nValue, (byte)_nValue));
        }

        /// <summary>
        /// Packed pixel value (ARGB).
        /// </summary>
        public uint GetPixelAsUInt(uint x, uint y)
        {
            return (uint)GetPixel((int)x, (int)y).ToArgb();
        }

        public Color this[int x, int y]
        {
            get { return GetPixel(x, y); }
            set { SetPixel(x, y, value); }
        }

        /// <summary>
        /// Pixel as gray colour if _bGray is true, else the colour itself.
        /// </summary>
        public Color this[int x, int y, bool _bGray]
        {
            get { return _bGray ? GetGrayPixel(x, y) : GetPixel(x, y); }
        }

        /// <summary>
        /// One channel: 0 = R, 1 = G, 2 = B.
        /// </summary>
        public byte this[int x, int y, int _nChannel]
        {
            get
            {
                if (!IsInside(x, y)) return 0;
                return PixelPointer(x, y)[2 - _nChannel];
            }
            set
            {
                if (!IsInside(x, y)) return;
                PixelPointer(x, y)[2 - _nChannel] = value;
            }
        }

        /// <summary>
        /// Writes a value interpreted per PIXEL_MODE.
        /// </summary>
        public int this[int x, int y, PIXEL_MODE _mode]
        {
            set
            {
                switch (_mode)
                {
                    case PIXEL_MODE.GRAY_VALUE:
                        SetGrayPixel(x, y, value);
                        break;
                    case PIXEL_MODE.COLOR_INTRGB_VALUE:
                        SetPixel(x, y, Color.FromArgb(255, Color.FromArgb(value)));
                        break;
                    default:
                        SetPixel(x, y, Color.FromArgb(value));
                        break;
                }
            }
        }

        public byte this[int x, int y, ColorSpaces.RGBChannel _channel]
        {
            set { this[x, y, (int)_channel] = value; }
        }

        /// <summary>
        /// Point of the pixel with the given index (row by row).
        /// </summary>
        public Point GetCoordinatesFromIndex(int _nIndex)
        {
            return new Point(_nIndex % m_nWidth, _nIndex / m_nWidth);
        }

        /// <summary>
        /// Fills the whole bitmap with black.
        /// </summary>
        public void Clear()
        {
            Clear(Color.Black);
        }

        public void Clear(Color _color)
        {
            for (int y = 0; y < m_nHeight; y++)
            {
                for (int x = 0; x < m_nWidth; x++)
                {
                    SetPixelDirect(x, y, _color);
                }
            }
        }

        /// <summary>
        /// Locks the bitmap data so that the following reads go to it.
        /// </summary>
        public void GetPixels()
        {
            EnsureLocked();
        }

        /// <summary>
        /// All pixels of the rectangle, row by row, as Pixel objects.
        /// </summary>
        public IEnumerable<Pixel> GetPixels(Rectangle _rectangle)
        {
            Rectangle rectangle = Rectangle.Intersect(_rectangle, new Rectangle(0, 0, m_nWidth, m_nHeight));
            for (int y = rectangle.Top; y < rectangle.Bottom; y++)
            {
                for (int x = rectangle.Left; x < rectangle.Right; x++)
                {
                    yield return new Pixel(x, y, GetPixelDirect(x, y));
                }
            }
        }

        /// <summary>
        /// All packed RGB values (row by row), each mapped through _function.
        /// </summary>
        public object[] GetPixels(Func<object, object> _function)
        {
            object[] aValue = new object[m_nPixelCount];
            for (int i = 0; i < m_nPixelCount; i++)
            {
                Point point = GetCoordinatesFromIndex(i);
                aValue[i] = _function(GetPixelDirect(point.X, point.Y).ToArgb() & 0xFFFFFF);
            }
            return aValue;
        }

        /// <summary>
        /// Copy of all pixels, indexed [x, y].
        /// </summary>
        public Color[,] GetAsPixelArrayColor()
        {
            Color[,] aColor = new Color[m_nWidth, m_nHeight];
            for (int y = 0; y < m_nHeight; y++)
            {
                for (int x = 0; x < m_nWidth; x++)
                {
                    aColor[x, y] = GetPixelDirect(x, y);
                }
            }
            return aColor;
        }

        /// <summary>
        /// Saves the current pixels (GDI+ format chosen by the bitmap).
        /// </summary>
        public void Save(string _sFileName)
        {
            InternalBitmap.Save(_sFileName);
        }
        #endregion

        #region Binary morphology (white = foreground, black = background)
        private bool IsForeground(int x, int y)
        {
            return GetPixelDirect(x, y).ToArgb() == Color.White.ToArgb();
        }

        private bool IsBackground(int x, int y)
        {
            return GetPixelDirect(x, y).ToArgb() == Color.Black.ToArgb();
        }

        /// <summary>
        /// Sets the pixel to background.
        /// </summary>
        public void RemovePixel(Point _point)
        {
            SetPixel(_point.X, _point.Y, Color.Black);
        }

        /// <summary>
        /// Collects every foreground pixel with a background pixel among its 8 neighbours.
        /// </summary>
        public IEnumerator GenerateForegroundEdge()
        {
            m_ForegroundEdgePixels = new HashSet();
            for (int y = 0; y < m_nHeight; y++)
            {
                for (int x = 0; x < m_nWidth; x++)
                {
                    if (IsForeground(x, y) && HasNeighbour(x, y, false))
                    {
                        m_ForegroundEdgePixels.Add(new Point(x, y));
                    }
                }
            }
            return m_ForegroundEdgePixels.GetEnumerator();
        }

        /// <summary>
        /// New foreground edge: the foreground neighbours of the background edge pixels.
        /// </summary>
        public void GenerateForegroundEdgeFromBackgroundEdge()
        {
            m_ForegroundEdgePixels = NeighboursOf(m_BackgroundEdgePixels, true);
        }

        /// <summary>
        /// New background edge: the background neighbours of the foreground edge pixels.
        /// </summary>
        public void GenerateBackgroundEdgeFromForegroundEdge()
        {
            m_BackgroundEdgePixels = NeighboursOf(m_ForegroundEdgePixels, false);
        }

        /// <summary>
        /// Makes the given points the foreground and everything else background.
        /// </summary>
        public void GeneratePixels(HashSet _hashSet)
        {
            Clear(Color.Black);
            foreach (Point point in _hashSet)
            {
                SetPixel(point.X, point.Y, Color.White);
            }
        }

        private bool HasNeighbour(int x, int y, bool _bForeground)
        {
            for (int j = -1; j < 2; j++)
            {
                for (int i = -1; i < 2; i++)
                {
                    if (IsInside(x + i, y + j) && (_bForeground ? IsForeground(x + i, y + j) : IsBackground(x + i, y + j)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private HashSet NeighboursOf(HashSet _hashSet, bool _bForeground)
        {
            HashSet result = new HashSet();
            foreach (Point point in _hashSet)
            {
                for (int j = -1; j < 2; j++)
                {
                    for (int i = -1; i < 2; i++)
                    {
                        int x = point.X + i;
                        int y = point.Y + j;
                        if (IsInside(x, y) && (_bForeground ? IsForeground(x, y) : IsBackground(x, y)))
                        {
                            result.Add(new Point(x, y));
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Independent copy (an UnsafeBitmap over a new Bitmap).
        /// </summary>
        public virtual object Clone()
        {
            return new UnsafeBitmap((Bitmap)InternalBitmap.Clone(), m_PixelFormat);
        }
        #endregion
    }
}
