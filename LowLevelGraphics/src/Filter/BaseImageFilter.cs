/*
 * Base class for image filters that holds the target bitmap, a region of interest and the step,
 * offset, scale and clipping settings. Subclasses override Execute(UnsafeBitmap) and optionally
 * ExecuteROI(Rectangle). The base Execute only records the bitmap and returns it. The static
 * global ROI is copied into each filter's own ROI fields when the filter is constructed. The
 * masked variants run the filter on a clone, copy the chosen channels back into the original where
 * the mask is white, and then dispose all three bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// baseclass for a image filter.
    /// </summary>
    public abstract class BaseImageFilter : IFilter, ICloneable
    {
        /// <summary>
        /// Shared by every filter instance of every subclass, and read only when a filter is
        /// constructed.
        /// </summary>
        protected static Rectangle staticFilterGlobalROI = Rectangle.Empty;
        protected ColorCalculation m_ColorCalculation = null;
        protected PROCESSING_MODE M_PROCESSING_MODE = PROCESSING_MODE.None;
        /// <summary>
        /// Reached by subclasses through the protected AbstractColorSpace property; nothing in this
        /// class reads it.
        /// </summary>
        protected AbstractColorSpace bp = null; // workspace

        //Diese Feld gibt den beginn des Recktecks in x-Richtung an. 
        protected int m_nRectX = -1;
        //Diese Feld gibt den beginn des Recktecks in y-Richtung an. 
        protected int m_nRectY = -1;
        //Diese Feld gibt die hï¿½he des Rektezkes in y-Richtung an. 
        protected int m_nRectHeight = -1;
        //Diese Feld gibt die breite des eï¿½ktezkes in x-Richtung an. 
        protected int m_nRectWidth = -1;
        /// <summary>
        /// Set by the base Execute(UnsafeBitmap) or the Bitmap setter, and read by the
        /// parameterless Execute.
        /// </summary>
        protected UnsafeBitmap m_UnsafeBitmap = null;
        protected Rectangle m_RectangleROI = Rectangle.Empty;
        protected Size m_szStep = Size.Empty;
        protected PixelFormat[] m_SupportedPixelFormats = new PixelFormat[] { PixelFormat.Format24bppRgb, PixelFormat.Format24bppRgb, PixelFormat.Format32bppPArgb };
        /// <summary>
        /// Exposed as Offset; default 0.
        /// </summary>
        protected float bq = 0;
        /// <summary>
        /// Exposed as Scale; default 1.
        /// </summary>
        protected float br = 1.0f;
        protected bool m_bClipColor = false;

        public BaseImageFilter()
        {
            // Without a global ROI, m_RectangleROI stays Empty and the four rectangle fields stay
            // -1.
            ApplyRoiIfSet();
        }

        protected void ApplyRoiIfSet()
        {
            // Rectangle.Empty has all four values zero, so any non-zero global ROI is copied.
            if (staticFilterGlobalROI != Rectangle.Empty)
            {
                m_RectangleROI = staticFilterGlobalROI;
                m_nRectX = m_RectangleROI.X;
                m_nRectY = m_RectangleROI.Y;
                m_nRectWidth = m_RectangleROI.Width;
                m_nRectHeight = m_RectangleROI.Height;
            }
        }

        public bool ClipColor
        {
            get
            {
                return m_bClipColor;
            }
            set
            {
                m_bClipColor = value;
            }
        }

        public float Offset
        {
            get
            {
                return bq;
            }
            set
            {
                bq = value;
            }
        }

        public PROCESSING_MODE ProcessingMode
        {
            get
            {
                return this.M_PROCESSING_MODE;
            }
            set
            {
                this.M_PROCESSING_MODE = value;
            }
        }

        protected AbstractColorSpace AbstractColorSpace
        {
            get { return this.bp; }
            set { this.bp = value; }


        }

        public float Scale
        {
            get
            {
                return br;
            }
            set
            {
                br = value;
            }
        }

        /// <summary>
        /// Changing this affects only filters constructed afterwards; existing filters keep their
        /// copies.
        /// </summary>
        public static Rectangle FilterGlobalRoi
        {
            get { return staticFilterGlobalROI; }
            set { staticFilterGlobalROI = value; }
        }

        /// <summary>
        /// eigentliche stelle an der man das vererbte programmierten Filter starten kann.
        /// </summary>
        /// <returns></returns>
        public virtual UnsafeBitmap ExecuteROI()
        {
            // The Rectangle setter updates only m_RectangleROI, so the m_nRect fields can differ
            // from the rectangle passed here.
            return this.ExecuteROI(this.m_RectangleROI);
        }

        /// <summary>
        /// vom Filter zu ueberschreibende methode
        /// </summary>
        /// <param name="_rectangle"></param>
        /// <returns></returns>
        protected internal virtual UnsafeBitmap ExecuteROI(Rectangle _rectangle)
        {
            // Returns null unless a subclass overrides it.
            return null;
        }

        public virtual PixelFormat[] SupportedPixelFormats
        {
            get { return m_SupportedPixelFormats ; }
        }

        public virtual UnsafeBitmap Execute()
        {
            // If Bitmap was never set, null is passed on.
            return this.Execute(this.Bitmap);
        }

        public virtual UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            System.Diagnostics.Debug.WriteLine(string.Format("Filter: {0}", this.GetType().FullName));
            // Overrides that do not call this base method leave Bitmap unchanged.
            m_UnsafeBitmap = _bitmap;
            return _bitmap;
        }

        /// <summary>
        /// liefert ein Farbband
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="_bIncludeA"></param>
        /// <param name="_bIncludeR"></param>
        /// <param name="_bIncludeG"></param>
        /// <param name="_bIncludeB"></param>
        public virtual void ExecuteChannelled(UnsafeBitmap _bitmap, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB)
        {
            // An all-white mask lets every pixel pass the mask test, so only the channel flags
            // decide the result. The passed bitmap is changed in place and disposed before this
            // returns.
            UnsafeBitmap unsafeBitmap = new UnsafeBitmap(Definitions.White, _bitmap.Size);
            ExecutedMaskedChannelled(_bitmap, unsafeBitmap, _bIncludeA, _bIncludeR, _bIncludeG, _bIncludeB);
        }

        public virtual void ExecutedMasked(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask)
        {
            // All four channels are taken from the filtered result.
            this.ExecutedMaskedChannelled(_bitmap, _bitmapMask, true, true, true, true);
        }

        /// <summary>
        /// diese methode ist dann von nutzen, wenn man lokale veraenderungen an ausgewaehlten bereichen befangen möchte.
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="_bitmapMask"></param>
        /// <param name="_bIncludeA"></param>
        /// <param name="_bIncludeR"></param>
        /// <param name="_bIncludeG"></param>
        /// <param name="_bIncludeB"></param>
        public virtual void ExecutedMaskedChannelled(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB)
        {
            // The filter runs on a clone, so the original pixels stay available for the channels
            // that are not selected.
            UnsafeBitmap ubm = this.ExecuteCloned(_bitmap);
            UnsafeBitmap ub = _bitmap;
            UnsafeBitmap ubSobel = ubm;
            UnsafeBitmap mask = _bitmapMask;

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color cMask = mask.GetPixel(x, y);
                    // Pixels whose mask colour is not equal to Definitions.White keep their
                    // original value.
                    if (cMask != Definitions.White)
                        continue;
                    Color cModified = ubSobel.GetPixel(x, y);
                    Color cOriginal = ub.GetPixel(x, y);
                    // Example: original (255,10,20,30), filtered (255,200,150,40), only R selected
                    // → (255,200,20,30).
                    Color c = Color.FromArgb(_bIncludeA ? cModified.A : cOriginal.A,
                        _bIncludeR ? cModified.R : cOriginal.R,
                        _bIncludeG ? cModified.G : cOriginal.G,
                        _bIncludeB ? cModified.B : cOriginal.B);
                    ub.SetPixel(x, y, c);
                }
            }
            // The caller's bitmap, the filtered clone and the mask are all disposed, so none of
            // them may be used afterwards.
            ub.Dispose();
            ubSobel.Dispose();
            mask.Dispose();

        }

        public virtual UnsafeBitmap ExecuteCloned(UnsafeBitmap _bitmap)
        {
            // The return value of Execute is ignored, so an override must change the passed bitmap
            // in place for its result to appear here.
            UnsafeBitmap ub = (UnsafeBitmap)_bitmap.Clone();
            Execute(ub);
            return ub;
        }


        /// <summary>
        /// bitmap, welches durch den Filter bearbeitet werden soll.
        /// </summary>
        public UnsafeBitmap Bitmap
        {
            get { return m_UnsafeBitmap; }
            set { m_UnsafeBitmap = value; }
        }

        public Size Step
        {
            get { return m_szStep; }
            set { m_szStep = value; }
        }

        /// <summary>
        /// rechteckiger Ausschnitt, innerhalb welchem die Daten verarbeitet werden sollen.
        /// </summary>
        public Rectangle Rectangle
        {
            get { return m_RectangleROI; }
            set { m_RectangleROI = value; }
        }


        public override string ToString()
        {
            return this.GetType().Name;
        }

        public abstract object Clone();
    }
}
