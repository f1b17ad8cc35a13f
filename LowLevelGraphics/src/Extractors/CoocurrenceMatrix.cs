/*
 * Counts how often a pixel's red value co-occurs with the red value at each relation offset, by
 * default the right-hand neighbour (1, 0). Extract tallies the pairs in a dictionary, sizes a
 * matrix from the largest value on each side, and copies the counts into it and into a gray
 * bitmap. Both are kept for the properties; ToString prints the matrix and needs Extract to have
 * run first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;

namespace LowLevelGraphics.Extractors
{
  public class CoocurrenceMatrix
  {
    #region protected int[,] m_aMatrixKernel
    protected int[,] m_aMatrixKernel = null;
    #endregion

    /// <summary>
    /// Relation abilities...
    /// </summary>
    #region protected List<Point> m_aRelation
    protected List<Point> m_aRelation = new List<Point>()
    {
      new Point(1,0)
    };
    #endregion

    #region protected UnsafeBitmap m_GrayKernelBitmap
    protected UnsafeBitmap m_GrayKernelBitmap = null;
    #endregion

    #region public CoocurrenceMatrix()
    public CoocurrenceMatrix()
    { }
    #endregion

    #region public CoocurrenceMatrix(Point _ptPoint)
    public CoocurrenceMatrix(Point _ptPoint) : this(new Point[] { _ptPoint } as IEnumerable<Point>)
    { }
    #endregion

    #region public CoocurrenceMatrix(IEnumerable<Point> _aPoint)
    /// <summary>
    /// Replaces the default offset, so only the given offsets are counted; an empty sequence leaves
    /// Extract with no pairs.
    /// </summary>
    public CoocurrenceMatrix(IEnumerable<Point> _aPoint)
    {
      m_aRelation.Clear();

      foreach (Point pt in _aPoint)
        m_aRelation.Add(pt);
    }
    #endregion

    #region internal CoocurrenceMatrix(CoocurrenceMatrix _coocurrentMatrix)
    /// <summary>
    /// Shares the source's matrix array and relation list rather than copying them; the gray bitmap
    /// is not taken over.
    /// </summary>
    internal CoocurrenceMatrix(CoocurrenceMatrix _coocurrentMatrix)
    {
      m_aMatrixKernel = _coocurrentMatrix.m_aMatrixKernel;
      m_aRelation = _coocurrentMatrix.m_aRelation;
    }
    #endregion

    #region public List<Point> Relations
    public List<Point> Relations
    {
      get { return m_aRelation; }
      set { m_aRelation = value; }
    }
    #endregion

    #region public int[,] MatrixKernel
    public int[,] MatrixKernel
    {
      get { return m_aMatrixKernel; }
    }
    #endregion

    #region public int[,] Extract(UnsafeBitmap _bitmap)
    public int[,] Extract(UnsafeBitmap _bitmap)
    {
      int nHeight = _bitmap.Height;
      int nWidth = _bitmap.Width;
      int x = 0;
      int y = 0;

      int nPixelValue = -1;
      int nPixelRelation = -1;

      // Keys are (pixel value, related value) pairs; only pairs that occur get an entry.
      Dictionary<KeyValuePair<int, int>, int> dic = new Dictionary<KeyValuePair<int, int>, int>();

      int nScanberX = 0;
      int nScannerY = 0;

      for (y = 0; y < nHeight; y++)
        for (x = 0; x < nWidth; x++)
        {
          nPixelValue = _bitmap[x, y, true].R;

          foreach (Point point in Relations)
          {
            // calculate the array index
            nScanberX = x + point.X;
            // Offsets landing outside the image are skipped, so with (1, 0) the last column adds
            // no pair.
            nScannerY = y + point.Y;

            //make sure we don't go outside the bounds of the kernel
            if ((nScanberX < 0) || (nScanberX > (nWidth - 1))
                  || (nScannerY < 0) || (nScannerY > (nHeight - 1)))
            {
              continue;
            }
            else
              nPixelRelation = _bitmap[nScanberX, nScannerY, true].R;


            //add to the appropriate index in the matrix
            if (!dic.ContainsKey(new KeyValuePair<int, int>(nPixelValue, nPixelRelation)))
              dic.Add(new KeyValuePair<int, int>(nPixelValue, nPixelRelation), 1);
            else
              dic[new KeyValuePair<int, int>(nPixelValue, nPixelRelation)] += 1;
          }
        }

      // Width comes from the largest pixel value and Height from the largest related value, each
      // plus one. Example: a 2 x 1 image with red values 10 and 20 and offset (1, 0) yields the
      // single pair (10, 20), an 11 x 21 matrix and matrix[10, 20] = 1.
      Size sizeMaxExtensions = GetMaxExtension(dic);
      int nMaxPixelRelation = sizeMaxExtensions.Width;
      int nMaxPixelValue = sizeMaxExtensions.Height;

      //create a number value for each available color depending on the values available in source buffer
      m_aMatrixKernel = new int[nMaxPixelRelation, nMaxPixelValue];

      int nKernelWidth = nMaxPixelRelation;
      int nKernelHeight = nMaxPixelValue;

      // With no pairs the size is 0 x 0, and Bitmap rejects a zero size with an ArgumentException.
      m_GrayKernelBitmap = new UnsafeBitmap(new Bitmap(nKernelWidth, nKernelHeight));

      foreach (KeyValuePair<KeyValuePair<int, int>, int> item in dic)
      {
        KeyValuePair<int, int> kvPair = item.Key;
        int nItemPixelValue = kvPair.Key;
        int nItemPixelRelation = kvPair.Value;
        int nCount = item.Value;

        // The first index is the pixel value and the second the related value, matching the
        // bitmap's x and y.
        m_aMatrixKernel[nItemPixelValue, nItemPixelRelation] = nCount;
        m_GrayKernelBitmap.SetGrayPixel(nItemPixelValue, nItemPixelRelation, nCount);
      }

      // Debug.WriteLine is compiled only with DEBUG defined, so other builds skip building this
      // string.
      Debug.WriteLine(this.ToString());
      return m_aMatrixKernel;
    }
    #endregion

    #region public UnsafeBitmap ExtractGrayImageMatrixKernel
    public UnsafeBitmap ExtractGrayImageMatrixKernel
    {
      get { return m_GrayKernelBitmap; }
    }
    #endregion
    #region public int[,] Kernel
    public int[,] Kernel
    {
      get { return m_aMatrixKernel; }
    }
    #endregion

    #region public override string ToString()
    public override string ToString()
    {
      string sOutput = string.Empty;

      // Rows follow the first index, the pixel value, and columns the second, separated by single
      // spaces.
      for (int n = 0; n < m_aMatrixKernel.GetLongLength(0); n++)
      {
        string sLine = string.Empty;

        for (int m = 0; m < m_aMatrixKernel.GetLongLength(1); m++)
        {
          sLine += m_aMatrixKernel[n, m] + " ";
        }
        sLine = sLine.TrimEnd(new char[] { ' ' });
        sOutput += sLine + Environment.NewLine;
      }

      return sOutput;
    }
    #endregion

    #region public Size GetMaxExtension(Dictionary<KeyValuePair<int, int>, int> _aValue)
    public Size GetMaxExtension(Dictionary<KeyValuePair<int, int>, int> _aValue)
    {
      // Starting at -1 makes an empty dictionary give Size(0, 0).
      int nMax1 = -1;
      int nMax2 = -1;

      foreach (KeyValuePair<KeyValuePair<int, int>, int> item in _aValue)
      {
        KeyValuePair<int, int> kvPair = item.Key;
        int nMaxPixelValue = kvPair.Key;

        if (nMaxPixelValue > nMax1)
          nMax1 = nMaxPixelValue;

        int nMaxPixelRelation = kvPair.Value;

        if (nMaxPixelRelation > nMax2)
          nMax2 = nMaxPixelRelation;
      }

      return new Size(nMax1 + 1, nMax2 + 1);
    }
    #endregion
  }
}
