/*
 * Fills damaged areas of an image by copying colours from neighbouring pixels. The one-argument
 * Restore derives a mask from a clone of the source with a contrast filter and then a barcode
 * filter. It passes both to the two-argument Restore, which treats every mask pixel not equal to
 * Definitions.Black as damaged. A damaged pixel looks at its first in-bounds neighbour in
 * clockwise order and, if that neighbour is black in the mask, takes its colour from an untouched
 * copy of the source. The pass runs m_nIterations times; in fully automatic mode the mask is
 * rebuilt before each pass.
 */
using System.Drawing;

using LowLevelGraphics;

using LowLevelGraphics.Filter;
using LowLevelGraphics.Types;

namespace LowLevelGraphics.Extractors
{
    public class Impainter
    {
        #region Members
      
        private int m_nIterations = 1;

        /// <summary>
        /// When true, Restore only paints non-black mask pixels red in the source and returns
        /// without filling.
        /// </summary>
        private bool m_bMarkMaskInSource = false;

        private IMPAINTER_MODE M_IMPAINTER_MODE = IMPAINTER_MODE.MANUALLY;
        #endregion

        #region ConstructionDestruction
        public Impainter()
            : this(1, IMPAINTER_MODE.MANUALLY)
        {

           
        }

        public Impainter(IMPAINTER_MODE _MODE)
            : this(1, _MODE)
        {

        }

        public Impainter(int _nIterations)
            : this(_nIterations, IMPAINTER_MODE.MANUALLY)
        {

        }

        public Impainter(int _nIterations, IMPAINTER_MODE _MODE)
        {
            m_nIterations = _nIterations;

            M_IMPAINTER_MODE = _MODE;

            

        }
        #endregion

        /// <summary>
        /// The filters run on a clone, so the source pixels are unchanged before restoration
        /// starts.
        /// </summary>
        public void Restore(UnsafeBitmap _bitmapSource)
        {
            UnsafeBitmap bMask = (UnsafeBitmap)_bitmapSource.Clone();

            Contrast contrast = new Contrast((sbyte)90);
            contrast.Execute( bMask);

            BarcodeFilter barcodeFilter = new BarcodeFilter(180, false);
            barcodeFilter.Execute(bMask);

            Restore(_bitmapSource, bMask);
        }

        public void Restore(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapMask)
        {
            switch ( M_IMPAINTER_MODE)
            {
                case IMPAINTER_MODE.ISOPHOTE_LINES_BERTALMIO:
                    break;
            }

            // bSrc is copied before any writes and never refreshed, so every pass reads original
            // colours rather than ones filled earlier; bDst writes straight into the caller's
            // bitmap.
            UnsafeBitmap bSrc = (UnsafeBitmap)_bitmapSource.Clone();
            UnsafeBitmap bDst = _bitmapSource;

            UnsafeBitmap bMask = _bitmapMask;
            // Loop bounds come from the mask, so the source must be at least as large as the mask.
            int h = bMask.Height;
            int w = bMask.Width;

            if (m_bMarkMaskInSource)
            {
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        Color color = bMask.GetPixel(x, y);

                        if (color != Definitions.Black)
                        {

                            color = bDst.GetPixel(x, y);
                            
                            bDst.SetPixel(x, y, Color.Red);
                        }
                    }
                }

                
                
                bDst.Dispose();
                bMask.Dispose();
                
                return;
            }

            

            for (int i = 0; i < m_nIterations; i++)
            {
                // rebuild fully automatic
                if (M_IMPAINTER_MODE == IMPAINTER_MODE.FULLY_AUTOMATIC_UNTIL_MASK_BLACKED_OUT)
                {
                    // Rebuilds the mask from _bitmapSource before every pass, using the same two
                    // filters as the one-argument Restore.
                    bDst.Dispose();
                    bMask.Dispose();

                    _bitmapMask = (UnsafeBitmap)_bitmapSource.Clone();
                    
                    Contrast contrast = new Contrast((sbyte)90);
                    contrast.Execute(_bitmapMask);

                    BarcodeFilter barcodeFilter = new BarcodeFilter(180, false);
                    barcodeFilter.Execute(_bitmapMask);

                    bMask = new UnsafeBitmap(_bitmapMask);
                    bDst = new UnsafeBitmap(_bitmapSource);

                }

                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        Color color = bMask.GetPixel(x, y);

                        if (color != Definitions.Black)
                        {
                            int nDirectionX = 0;
                            int nDirectionY = 0;

                            // The break after the first in-bounds neighbour means only that
                            // neighbour is examined; if it is not black in the mask, the pixel
                            // keeps its colour for this pass.
                            foreach (Point p in Definitions.EnvironmentPointListClockwise)
                            {
                                nDirectionX = x + p.X;
                                nDirectionY = y + p.Y;

                                if (nDirectionX < 0 || nDirectionY < 0 || nDirectionX > w - 1 || nDirectionY > h - 1)
                                {
                                    continue;
                                }

                                if (bMask.GetPixel(nDirectionX, nDirectionY) == Definitions.Black)
                                {
                                    color = bSrc.GetPixel(nDirectionX, nDirectionY);
                                    bDst.SetPixel(x, y, color);
                                }
                                break;
                            }

                        }
                    }
                }
            }


            bMask.Dispose();
            bDst.Dispose();
        }
    }
}
