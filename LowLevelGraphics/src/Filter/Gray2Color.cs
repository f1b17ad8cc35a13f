using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;


namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// A control point for the "diagram" (besser "kurve").
    /// This defines the control points to transitionate colors from one another.
    /// </summary>
    public struct ControlPoint
    {
        #region members
        private int m_nLevel;
        private Color m_Color;

        #endregion

        #region accessor
        public int Level
        {
            get { return m_nLevel; }
            set { m_nLevel = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControlPoint(int _nLevel, Color _color)
        {
            m_Color = _color;
            m_nLevel = _nLevel;
        }

        /// <summary>
        /// Debug output string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "Level: " + m_nLevel.ToString() + "; " +
                "Color: " + m_Color.ToString();
        }
    }

    /// <summary>
    /// Point comparer.
    /// </summary>
    public class PointsComparer : IComparer<ControlPoint>
    {
        #region IComparer<ControlPoint> Members

        /// <summary>
        /// Comparison funtion.
        /// </summary>
        public int Compare(ControlPoint x, ControlPoint y)
        {
            if (x.Level > y.Level)
                return 1;
            else if (x.Level < y.Level)
                return -1;
            else            
                return 0;
            
        }

        #endregion
    }

    /// <summary>
    /// Smooth diagram (actually not a diagram with splines but a "curve"), that is smoothing colors from one pixel to the next.
    /// If there is a "threshold" from black to white than you can convert gray values to red, e.g.
    /// </summary>
    public class Gray2Color : BaseImageFilter
    {
        #region member

        /// <summary>
        /// List with control points.
        /// </summary>
        protected List<ControlPoint> m_aControlPoint = new List<ControlPoint>();

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Gray2Color()
        {
            // With this single point, levels below 127 blend from the nearest left colour at 0 up
            // to red. Levels above 127 blend from red to the nearest right colour at 255.
            m_aControlPoint.Add(new ControlPoint(127, Color.Red));
        }

        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_aControlPoint">Controlpoints (at least 2, e.g. Red right and nearest color left).</param>
        public Gray2Color(List<ControlPoint> _aControlPoint)
        {
            // The list is kept by reference, and GetColorDiagram sorts it in place, which reorders
            // the caller's list. An empty list makes points[0] throw.
            m_aControlPoint = _aControlPoint;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal Gray2Color(Gray2Color _gray2Color)
        {
            // The copy shares the same list, so changes made through either filter show in both.
            m_aControlPoint = _gray2Color.m_aControlPoint;
        }

        /// <summary>
        /// Protypical: Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;

            Color[] rgb = GetColorDiagram(m_aControlPoint);

            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;

            int nGray = -1;

            int i = 0;
            int j = 0;
            for (i = 0; i < nWidth; i++)
            {
                for (j = 0; j < nHeight; j++)
                {
                    // The blue byte serves as the grey level. Its range 0..255 indexes the
                    // 256-entry table directly, and on a grey image R = G = B.
                    nGray = bitmap.GetPixel(i, j).B;

                    bitmap.SetPixel(i, j, rgb[nGray]);
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Prototypical: Returns color nuance diagram for designated points.
        /// </summary>
        /// <param name="points">List of points.</param>
        public static Color[] GetColorDiagram(List<ControlPoint> points)
        {
            Color[] colors = new Color[256];

            // The list is sorted in place by Level. List.Sort is not stable, so points with equal
            // levels may come out in any order.
            points.Sort(new PointsComparer());

            

            ControlPoint left, right;
           

            for (int i = 0; i < 256; i++)
            {
                // Both ends are reset for every level. Level 0 gets the nearest left colour of the
                // first point, and level 255 the nearest right colour of the last.
                left = new ControlPoint(0, ColorFunctions.GetNearestLeftColor(points[0].Color));
                right = new ControlPoint(255, ColorFunctions.GetNearestRightColor(points[points.Count - 1].Color));
                
                if(i<points[0].Level)
                {
                    right = points[0];
                }
                if (i >= points[points.Count - 1].Level)
                {
                    left = points[points.Count - 1];
                }
                else
                {
                    for (int j = 0; j < points.Count - 1; j++) // search for the right points
                    {
                        // Since the list is sorted, at most one j has points[j] <= i < points[j +
                        // 1].
                        if (points[j].Level <= i & points[j + 1].Level > i)
                        {
                            left = points[j];
                            right = points[j + 1];                                                        
                        }
                    }
                }
                
                // Equal levels would divide by zero below, so the left colour is used as is.
                if (right.Level - left.Level == 0)
                {
                    colors[i] = left.Color;
                    continue;
                }

                // For left = (100, black), right = (200, (200, 100, 0)) and i = 150, the factor is
                // 0.5 and the result is (100, 50, 0). The (int) casts truncate toward zero.
                double factor = ((double)(i - left.Level)) / ((double)(right.Level - left.Level));

                int nResR = left.Color.R + (int)(factor * (right.Color.R - left.Color.R));
                int nResG = left.Color.G + (int)(factor * (right.Color.G - left.Color.G));
                int nResB = left.Color.B + (int)(factor * (right.Color.B - left.Color.B));

                colors[i] = Color.FromArgb(nResR, nResG, nResB);
  
            }

            return colors;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns> New Gray2Color object.</returns>
        public override object Clone()
        {
            return new Gray2Color(this);
        }
    }
}
