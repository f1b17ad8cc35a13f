/*
 * Draws a set of bitmaps onto the incoming bitmap, each scaled into its own rectangle, and returns
 * that same bitmap. The bitmap-to-rectangle map is given at construction and shared by reference
 * with any clone.
 */
namespace LowLevelGraphics.Filter
{
    using System.Collections.Generic;
    using System.Drawing;

    public class Merge : BaseImageFilter
    {
        protected bool m_b = false;
        protected Dictionary<UnsafeBitmap, Rectangle> m_aBitmap = new Dictionary<UnsafeBitmap, Rectangle>();

        public Merge(Dictionary<UnsafeBitmap, Rectangle> _aBitmap)
        {
            m_aBitmap = _aBitmap;
        }

        internal Merge(Merge _merge)
        {
            // Only the reference is copied, so a clone and its source draw from the same
            // dictionary and see each other's changes to it.
            m_aBitmap = _merge.m_aBitmap;
            m_b = _merge.m_b;
        }

        public override object Clone()
        {
            return new Merge(this);
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Dispose is called before drawing and LockImage after it, and the same object is
            // returned.
            _bitmap.Dispose();
            Graphics graphics = Graphics.FromImage(_bitmap.InternalBitmap);
            Rectangle r = Rectangle.Empty;
            if (m_b)
            {
                foreach (KeyValuePair<UnsafeBitmap, Rectangle> item in m_aBitmap)
                {
                    r = Rectangle.Union(r, item.Value);
                }
            }
            // Entries are drawn in dictionary order, so a later entry covers an earlier one where
            // their rectangles overlap; DrawImage scales each bitmap to fit its rectangle.
            foreach (KeyValuePair<UnsafeBitmap, Rectangle> pair in m_aBitmap)
            {
                graphics.DrawImage(pair.Key.InternalBitmap, pair.Value);
            }
            _bitmap.LockImage();
            return _bitmap;
        }

        public bool AdjustRectangleSize
        {
            get
            {
                return m_b;
            }
            set
            {
                m_b = value;
            }
        }
    }
}
