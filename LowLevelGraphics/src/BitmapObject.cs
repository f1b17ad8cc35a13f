/*
 * Describes a region as a list of horizontal runs and derives figures from them. CalculateContours
 * walks the runs once, adding each run's two end points to the point list and summing run lengths
 * and length-weighted gray levels. It then sets pixel count, mean gray and circumference. These
 * fields keep their -1 defaults until it runs and do not follow later changes to Ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LowLevelGraphics.Extractors;

namespace LowLevelGraphics
{
  public class BitmapObject : IBitmapObject, IPixelInfo
  {
    #region protected BitmapObject m_Parent
    protected BitmapObject m_Parent = null;
    #endregion
    #region protected List<BitmapObject> m_aChild
    protected List<BitmapObject> m_aChild = null;
    #endregion
    #region protected List<Range> m_aRange
    protected List<Range> m_aRange = new List<Range>();
    #endregion
    #region protected List<Point> m_aPoint
    /// <summary>
    /// Filled only by CalculateContours, two points per run; without clearing, a repeated call
    /// appends the same points again.
    /// </summary>
    protected List<Point> m_aPoint = new List<Point>();
    #endregion
    #region protected Rectangle m_SpannedRectangle
    protected Rectangle m_SpannedRectangle = Rectangle.Empty;
    #endregion
    #region protected int m_nCircumference
    protected int m_nCircumference = -1;
    #endregion
    #region protected int m_nPixelCount
    protected int m_nPixelCount = -1;
    #endregion
    #region protected double m_dTotalOfGrayLevel
    protected double m_dTotalOfGrayLevel = -1;
    #endregion

    #region public BitmapObject()
    public BitmapObject()
    {
      
    }
    #endregion

    #region public virtual void CalculateContours()
    public virtual void CalculateContours()
    {
      CalculateContours(false);
    }
    #endregion

    #region public virtual void CalculateContours(bool _bClear)
    public virtual void CalculateContours(bool _bClear)
    {
      // Clearing empties the runs as well as the points, so the loop below sees no runs and the
      // pixel count becomes 0.
      if (_bClear)
      {
        m_aPoint.Clear();
        m_aRange.Clear();
      }

      int nArea = 0;
      double dTotalOfGrayLevel = 0;

      foreach (Range range in m_aRange)
      {
        m_aPoint.Add(new Point(range.StartX, range.Y));
        m_aPoint.Add(new Point(range.EndX, range.Y));

        // A run's length is EndX minus StartX, so a run from 3 to 7 counts 4 pixels.
        int nLength = Math.Abs(range.EndX - range.StartX);
        nArea += nLength;
        dTotalOfGrayLevel +=  ColorFunctions.Gray(range.Color) * nLength;
      }

      m_nPixelCount = nArea;
      // The stored value is a length-weighted mean: runs of length 4 at gray 100 and length 6 at
      // gray 200 give (400 + 1200) / 10 = 160. With no runs this is 0.0 / 0, which is NaN.
      m_dTotalOfGrayLevel = dTotalOfGrayLevel / nArea;

      // The circumference adds the first and last runs' Length, each less 2, to the pixel count:
      // 10 pixels with Lengths 4 and 6 give 10 + 2 + 4 = 16. Without runs the previous value
      // stays.
      if (m_aRange.Count > 0)
      {
        //      list of coordinates...
        //   Point1.X                  Point1.Y
        //            Point2.X     Point2.Y
        //   2 - the occurrences for overlapping(Point1.X, Point2.X) and overlapping(Point1.Y, Point2.Y).
        m_nCircumference = nArea + m_aRange[0].Length - 2 + m_aRange[m_aRange.Count - 1].Length - 2;
      }
    }
    #endregion

    #region public List<Range> Ranges
    public List<Range> Ranges
    {
      get { return m_aRange; }
    }
    #endregion

    #region public List<Point> Points
    public List<Point> Points
    {
      get { return m_aPoint; }
    }
    #endregion

    #region public int Circumference
    public int Circumference
    {
      get { return m_nCircumference; }
    }
    #endregion

    #region public bool Contains(Range _range)
    public bool Contains(Range _range)
    {
      return m_aRange.Contains(_range);
    }
    #endregion

    #region public bool IsCompletelyContainedIn(BitmapObject _bitmapObject)
    public bool IsCompletelyContainedIn(BitmapObject _bitmapObject)
    {
      // Starts true and ANDs over every pair of runs, so each run here must share the row of, and
      // lie within, every run of the other object; an empty list on either side leaves it true.
      bool bContained = true;
      foreach (Range rangeThis in Ranges)
        foreach (Range rangeObj in _bitmapObject.Ranges)
          bContained &= rangeThis.StartX >= rangeObj.StartX &&
                     rangeThis.EndX <= rangeObj.EndX &&
                     rangeThis.Y == rangeObj.Y;

      return bContained;
    }
    #endregion

    #region SpannedRectangle
    /// <summary>
    /// Hull in which this instance is contained.
    /// </summary>
    public Rectangle SpannedRectangle
    {
      get { return m_SpannedRectangle; }
    }
    #endregion

    #region public int PixelCount
    public int PixelCount
    {
      get { return m_nPixelCount; }
    }
    #endregion

    #region public double TotalOfGrayLevel
    /// <summary>
    /// Total of gray level should be used for equality of histograms.
    /// </summary>
    public double TotalOfGrayLevel
    {
      get { return m_dTotalOfGrayLevel; }
    }
    #endregion
  }
}
