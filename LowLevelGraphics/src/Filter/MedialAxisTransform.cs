using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /*
     * The medial axis of a shape is defined as follows: if you mark each point p 
     * in a binary image with the distance to the nearest non-zero pixel; 
     * maximal points are the number of x,y pairs where all neighbours have strictly lower values. 
     * The medial axis is formed by the set of maximal points. 
     */
    public class MedialAxisTransform : BaseForeBackgroundColorFilter
    {
        protected int m_nThreshold = 1;

        public MedialAxisTransform() { }

        public MedialAxisTransform(int _nThreshold)
        {
            m_nThreshold = _nThreshold;
        }

        internal MedialAxisTransform(MedialAxisTransform _medialAxisTransform)
        {
            m_nThreshold = _medialAxisTransform.m_nThreshold;
        }

        public int Threshold
        {
            get { return m_nThreshold; }
            set { m_nThreshold = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The distance transform result is a separate bitmap, and the final loop copies it
            // back into _bitmap.
            UnsafeBitmap distanceTransform_Temp = new DistanceTransform().Execute(_bitmap);

            int[,] original = new int[distanceTransform_Temp.Width, distanceTransform_Temp.Height];
            for (int y = 0; y < distanceTransform_Temp.Height; y++)
            {
                for (int x = 0; x < distanceTransform_Temp.Width; x++)
                {
                    // The raw distance value is kept before the pixel is overwritten, so it can be
                    // restored after skeletonizing.
                    original[x, y] = distanceTransform_Temp[x, y].ToArgb();
                    // Every pixel that is not background becomes foreground, giving a binary image
                    // for Skeletonize.
                    if (distanceTransform_Temp[x, y] != m_ColorBackground)
                        distanceTransform_Temp[x, y] = m_ColorForeground;
                }
            }

            distanceTransform_Temp = new Skeletonize().Execute(distanceTransform_Temp);

            // A threshold of 0 skips restoring the distance values and leaves the plain skeleton.
            if (m_nThreshold != 0)
            {
                for (int y = 0; y < distanceTransform_Temp.Height; y++)
                {
                    for (int x = 0; x < distanceTransform_Temp.Width; x++)
                    {
                        if (distanceTransform_Temp[x, y] == m_ColorForeground)
                        {
                            //the distance to the nearest neighbour has been calculated in a 
                            //grayscale image where the value of the distance is the same value 
                            //as the grayscale value -> the value for the distance is retrieved by taking the red value
                            int distance = Color.FromArgb(original[x, y]).R;
                            // The scaled distance is computed and clamped, but the pixel below is
                            // set to the original value and this result is not used.
                            distance = (int)Math.Round((double)(distance * m_dGradient + m_dConstant));
                            //limiting the values to stay in the range (0...255)
                            if (distance > 255)
                                distance = 255;
                            if (distance < 0)
                                distance = 0;

                            // color the pixel to its original value 
                            distanceTransform_Temp[x, y] = Color.FromArgb(original[x, y]);
                        }
                    }
                }
            }

            // Copies the result pixel by pixel into the caller's bitmap, so the same instance is
            // returned.
            for (int y = 0; y < _bitmap.Height; y++)
            {
                for (int x = 0; x < _bitmap.Width; x++)
                {
                    _bitmap[x, y] = distanceTransform_Temp[x, y];
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new MedialAxisTransform(this); ;
        }
    }
}
