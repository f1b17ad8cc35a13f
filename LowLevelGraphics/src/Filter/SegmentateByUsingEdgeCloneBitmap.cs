/*
 * Paints horizontal runs of the input bitmap with the average colour of each run, ending a run at
 * a strong colour step or at a pixel inside either of two tested channel ranges. A cloned copy is
 * used for the comparisons and is marked red where a run ends, while the input collects the run
 * colours and receives the drawn lines through a Graphics object.
 */
using System;
using System.Collections.Generic;
using LowLevelGraphics.Filter;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class SegmentateByUsingEdgeCloneBitmap : BaseImageFilter
    {
        protected IFilter m_EdgeFilter = new EmbossLaplacian();
        public SegmentateByUsingEdgeCloneBitmap() { }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap filtered = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap image = new UnsafeBitmap(filtered);

            Graphics g = Graphics.FromImage(_bitmap.InternalBitmap);
            List<Color> pixels = new List<Color>();
            int height = _bitmap.Height;
            int width = _bitmap.Width;
            Color pixel1 = Color.Transparent;
            Color pixel2 = Color.Transparent;
            Color color = Color.Transparent;
            Color uc = Color.Transparent;
            double br = -1;
            int j = 0;
            int i = 0;
            for (i = 0; i < height; i++)
            {
                j = 0;
                for (j = 0; j < width - 1; j++)
                {
                    pixel1 = image.GetPixel(j, i);
                    pixel2 = image.GetPixel(j + 1, i);
                    color = _bitmap.GetPixel(j, i);
                    pixels.Add(color);
                    br = ColorFunctions.Distance2(pixel1, pixel2);
                    // A run ends when Distance2 between the pixel and its right neighbour exceeds
                    // 150, or when IsInRangeInclusive places the pixel between (0,0,0) and
                    // (40,40,40) or between (200,200,200) and (255,255,255).
                    if (br > 150d || ColorFunctions.IsInRangeInclusive(pixel1, 0, 0, 0, 40, 40, 40) || ColorFunctions.IsInRangeInclusive(pixel1, 200, 200, 200, 255, 255, 255))
                    {
                        image.SetPixel(j, i, Color.Red);
                        uc = Color.Transparent;
                        // A one-pixel run keeps a transparent pen, so its line leaves the image
                        // unchanged under the default compositing.
                        if (pixels.Count > 1)
                        {
                            uc = ColorFunctions.AverageColor(pixels);
                        }
                        _bitmap.UnlockImage();
                        g.DrawLine(new Pen(new SolidBrush(uc)), j - pixels.Count, i, j, i);
                        _bitmap.LockImage();
                        // The list is not cleared at a row start, so a run can carry colours from
                        // the end of the row above.
                        pixels = new List<Color>();
                    }
                }
            }
            // Disposes the edge-marked copy and returns the painted input.
            image.Dispose();
            return _bitmap;
        }
        public override object Clone()
        {
            return new SegmentateByUsingEdgeCloneBitmap(this);
        }
        #region Copy Constructor
        internal SegmentateByUsingEdgeCloneBitmap(SegmentateByUsingEdgeCloneBitmap _segmentateByUsingEdgeCloneBitmap)
        {
        }
        #endregion
    }
}
