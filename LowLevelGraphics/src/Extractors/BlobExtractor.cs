/*
 * Labels connected foreground pixels of a bitmap and returns one Blob per component plus one for
 * the background. Detect makes one raster pass that gives each foreground pixel the smallest root
 * label among its left, upper-left, upper and upper-right neighbours. Merges go into labelTable as
 * a parent forest, and per-label extents and pixel counts grow alongside. It then folds each
 * label's totals into its root, numbers the roots 1, 2, ... as blobs, builds the Blob objects and
 * assigns every pixel to its blob's point list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Extractors
{
  public class BlobExtractor : IEnumerable
  {
    #region label tables
    /// <summary>
    /// Indexed by label: labelTable holds each label's parent, the other tables its bounding box
    /// and pixel count; labelBuffer holds each pixel's label in row-major order.
    /// </summary>
    private int[] labelBuffer;
    private int[] labelTable;
    private int[] xMinTable;
    private int[] xMaxTable;
    private int[] yMinTable;
    private int[] yMaxTable;
    private int[] massTable;
    #endregion

    #region private int[,] m_aLabel
    /// <summary>
    /// Indexed [x, y] with each pixel's first-pass label, 0 for background; after Detect, a pixel's
    /// blob number is labelTable of that label.
    /// </summary>
    private int[,] m_aLabel = null;
    #endregion

    #region private int[,] m_aLabelTable
    private int[,] m_aLabelTable = null;
    #endregion

    #region private Blob[] m_aDetectedBlob
    private Blob[] m_aDetectedBlob = null;
    #endregion

    #region protected UnsafeBitmap m_Bitmap
    protected UnsafeBitmap m_Bitmap = null;
    #endregion

    #region protected int m_nWidth
    protected int m_nWidth = -1;
    #endregion

    #region protected int m_nHeight
    protected int m_nHeight = -1;
    #endregion

    #region protected List<Blob> blobList
    protected List<Blob> blobList = new List<Blob>();
    #endregion

    #region protected Color m_ForegroundColor = Definitions.White
    /// <summary>
    /// Typically, a blob will be white or false
    /// </summary>
    protected Color m_ForegroundColor = Definitions.White;
    #endregion

    #region public BlobExtractor(UnsafeBitmap _bitmap)
    public BlobExtractor(UnsafeBitmap _bitmap)
    {
      m_Bitmap = _bitmap;

      m_nWidth = m_Bitmap.Width;
      m_nHeight = m_Bitmap.Height;
      m_Bitmap = _bitmap;

      m_aLabel = new int[m_nWidth, m_nHeight];
      m_aLabelTable = new int[m_nWidth, m_nHeight];

      // Detect replaces this table with one of width times height entries before use.
      int nArea = (m_nWidth * m_nHeight / 4);
      labelTable = new int[nArea];
    }
    #endregion

    #region public Blob[] Detect()
    public Blob[] Detect()
    {
      int nIndex = 0;
      int nIndexWithoutOffset = 0;
      int nWidth = m_nWidth;
      int nHeight = m_nHeight;

      labelBuffer = new int[nWidth * nHeight];

      int nPixel = 0;
      // These offsets start one row, and one pixel, before the first pixel and advance with
      // nPixel, so each names the same neighbour of the current pixel; the guards below skip those
      // outside the image.
      int nUpperLeft = (-nWidth) - 1;
      int nUpper = (-nWidth);
      int nUpperRight = (-nWidth) + 1;
      int nLeft = -1;

      int nNextLabel = 1;
      int nLength = nWidth * nHeight;
      // Red channels are copied in row-major order so aByte[nPixel] matches the pixel in the
      // labelling pass.
      byte[] aByte = new byte[nWidth * nHeight];
      int nByteIndex = 0;
      nIndexWithoutOffset = 0;
      for (; nIndexWithoutOffset < nHeight; nIndexWithoutOffset++)
      {
        nIndex = 0;
        for (; nIndex < nWidth; nIndex++)
        {
          Color oColor = m_Bitmap.GetPixel(nIndex, nIndexWithoutOffset);
          aByte[nByteIndex++] = oColor.R;
        }
      }

      labelTable = new int[nLength];
      xMinTable = new int[nLength];
      xMaxTable = new int[nLength];
      yMinTable = new int[nLength];
      yMaxTable = new int[nLength];
      massTable = new int[nLength];
      Color oColorPixel = Color.Transparent;
      // A pixel is foreground only when its red channel is exactly 255.
      int nForegroundColor = 255;

      nIndexWithoutOffset = 0;
      int nScanX, nScanY;
      int nLabel;
      int nScanber;
      int nLabelLast;

      for (; nIndexWithoutOffset < m_nHeight; nIndexWithoutOffset++)
      {
        nIndex = 0;
        for (; nIndex < m_nWidth; nIndex++)
        {
          oColorPixel = m_Bitmap.GetPixel(nIndex, nIndexWithoutOffset);
          labelBuffer[nPixel] = 0;
          
          //*********************************************************************//

          if (aByte[nPixel] == nForegroundColor)
          {
            //If we have a pixel here, then check surronding pixels...

            nScanX = (nIndex > 0 && nIndexWithoutOffset > 0) ? Root(labelBuffer[nUpperLeft]) : 0;
            nScanY = (nIndexWithoutOffset > 0) ? Root(labelBuffer[nUpper]) : 0;
            nScanber = (nIndex < (nWidth - 1) && nIndexWithoutOffset > 0) ? Root(labelBuffer[nUpperRight]) : 0;
            nLabelLast = (nIndex > 0) ? Root(labelBuffer[nLeft]) : 0;

            // Starting at int.MaxValue lets the smallest positive neighbour root win; if it stays
            // there, no neighbour is labelled and the pixel starts a new component.
            nLabel = int.MaxValue;

            if (nScanX > 0 && nScanX < nLabel)
              nLabel = nScanX;
            if (nScanY > 0 && nScanY < nLabel)
              nLabel = nScanY;
            if (nScanber > 0 && nScanber < nLabel)
              nLabel = nScanber;
            if (nLabelLast > 0 && nLabelLast < nLabel)
              nLabel = nLabelLast;

            if (nLabel == int.MaxValue)
            {
              labelBuffer[nPixel] = nNextLabel;
              m_aLabel[nIndex, nIndexWithoutOffset] = nNextLabel;
              labelTable[nNextLabel] = nNextLabel;
              yMinTable[nNextLabel] = nIndexWithoutOffset;
              yMaxTable[nNextLabel] = nIndexWithoutOffset;
              xMinTable[nNextLabel] = nIndex;
              xMaxTable[nNextLabel] = nIndex;
              massTable[nNextLabel] = 1;

              nNextLabel++;
            }
            else
            {
              // Extents and count go to the chosen label. Example: an upper neighbour with root 3
              // and a left one with root 5 give label 3, and labelTable[5] becomes 3.
              labelBuffer[nPixel] = nLabel;
              m_aLabel[nIndex, nIndexWithoutOffset] = nLabel;
              //update the right and left extents. top is always in order, bottom must be updated
              yMaxTable[nLabel] = nIndexWithoutOffset;
              massTable[nLabel]++;

              if (nIndex < xMinTable[nLabel]) 
                xMinTable[nLabel] = nIndex;

              if (nIndex > xMaxTable[nLabel])
                xMaxTable[nLabel] = nIndex;

              // The root of every neighbouring label is redirected to the chosen minimum, which
              // records that the components are equivalent.
              if (nScanX > 0)
                labelTable[nScanX] = nLabel;
              // Since nLabel is the minimum, a parent is never larger than its label, which the
              // passes below rely on.
              if (nScanY > 0)
                labelTable[nScanY] = nLabel;
              if (nScanber > 0)
                labelTable[nScanber] = nLabel;
              if (nLabelLast > 0)
                labelTable[nLabelLast] = nLabel;
            }
          }

          //*********************************************************************//
          nPixel++;
          nUpperLeft++;
          nUpper++;
          nUpperRight++;
          nLeft++;
        }
      }

      if (blobList == null)
        blobList = new List<Blob>();

      // From the highest label down, each non-root adds its extents and count to its parent before
      // that smaller parent is visited, so totals reach the root; the label is then pointed
      // straight at its root.
      nLabel = nNextLabel - 1;
      while (nLabel > 0)
      {
        if (labelTable[nLabel] != nLabel)
        {
          if (xMaxTable[nLabel] > xMaxTable[labelTable[nLabel]])
            xMaxTable[labelTable[nLabel]] = xMaxTable[nLabel];
          if (xMinTable[nLabel] < xMinTable[labelTable[nLabel]])
            xMinTable[labelTable[nLabel]] = xMinTable[nLabel];
          if (yMaxTable[nLabel] > yMaxTable[labelTable[nLabel]])
            yMaxTable[labelTable[nLabel]] = yMaxTable[nLabel];
          if (yMinTable[nLabel] < yMinTable[labelTable[nLabel]])
            yMinTable[labelTable[nLabel]] = yMinTable[nLabel];

          massTable[labelTable[nLabel]] += massTable[nLabel];

          nScanber = nLabel;
          while (nScanber != labelTable[nScanber])
            nScanber = labelTable[nScanber];

          labelTable[nLabel] = nScanber;
        }

        nLabel--;
      }

      // Repeats the path shortening so every label maps directly to its root before renumbering.
      nLabel = nNextLabel - 1;
      for (; nLabel > 0; nLabel--)
      {
        if (labelTable[nLabel] != nLabel)
        {
          nScanber = nLabel;
          while (nScanber != labelTable[nScanber])
          {
            nScanber = labelTable[nScanber];
          }
          labelTable[nLabel] = nScanber;
        }
      }

      // Blob number 0 is the background (label 0); the roots are numbered from 1.
      int nCountBlob = 1;
      nLabel = 1;
      for (; nLabel < nNextLabel; ++nLabel)
      {
        if (labelTable[nLabel] == nLabel)
        {
          // Roots get consecutive blob numbers from 1, and their extents and mass move to that
          // number. It is never above the label, so no entry still to be read is overwritten.
          xMinTable[nCountBlob] = xMinTable[nLabel];
          xMaxTable[nCountBlob] = xMaxTable[nLabel];
          yMinTable[nCountBlob] = yMinTable[nLabel];
          yMaxTable[nCountBlob] = yMaxTable[nLabel];
          massTable[nCountBlob] = massTable[nLabel];
          labelTable[nLabel] = nCountBlob++;
        }
        else
        {
          // The root is a smaller label already renumbered, so its entry now holds the blob
          // number. Example: roots 1 and 3 with 2 -> 1 and 4 -> 3 become 1 -> 1, 2 -> 1, 3 -> 2, 4
          // -> 2.
          labelTable[nLabel] = labelTable[labelTable[nLabel]];
        }
      }

      nLabel = 0;
      Blob blob;
      for (; nLabel < nNextLabel; nLabel++)
      {
        // One Blob per first-pass label: only numbers 1 to nCountBlob - 1 get a rectangle and
        // count, 0 is the background, and higher numbers get no points and are removed below.
        blob = new Blob(nLabel);
        if (nLabel > 0 && nLabel < nCountBlob)
        {
          // Right and bottom are exclusive, so xMin 2 and xMax 5 give width 4.
          blob.SpannedRectangle = Rectangle.FromLTRB(xMinTable[nLabel], yMinTable[nLabel], xMaxTable[nLabel] + 1, yMaxTable[nLabel] + 1);
          blob.PixelCount = massTable[nLabel];
        }
        blobList.Add(blob);
      }

      nIndexWithoutOffset = 0;
      for (; nIndexWithoutOffset < nHeight; nIndexWithoutOffset++)
      {
        nIndex = 0;
        for (; nIndex < nWidth; nIndex++)
        {
          // Every pixel is visited, so blob 0 collects all background pixels.
          int nBlobLabel = m_aLabel[nIndex, nIndexWithoutOffset];
          int nBlobNameTable = labelTable[nBlobLabel];
          // Background pixels have label 0, which maps to blob 0.
          blobList[nBlobNameTable].Points.Add(new Point(nIndex, nIndexWithoutOffset));
        }
      }

      int nBlobCount = blobList.Count;
      nLabel = 0;
      for (; nLabel < nBlobCount; nLabel++)
      {
        blob = blobList[nLabel];
        if (blob.Points.Count == 0)
        {
          // Removing shifts later blobs down, so the index and count step back to check the blob
          // that moved into this position.
          blobList.Remove(blob);
          nBlobCount--;
          nLabel--;
        }
      }

      // Kept for GetEnumerator, which needs Detect to have run first.
      m_aDetectedBlob = blobList.ToArray();
      return m_aDetectedBlob;
    }
    #endregion

    #region private int Root(int _nLabel)
    /// <summary>
    /// Follows labelTable from the label to the root of its component.
    /// </summary>
    private int Root(int _nLabel)
    {
      // Ends because every chain reaches a label that maps to itself; paths are not shortened
      // here.
      while (labelTable[_nLabel] != _nLabel)
        _nLabel = labelTable[_nLabel];
      return _nLabel;
    }
    #endregion

    #region public int GetMinimum(int[] aLabel)
    public int GetMinimum(int[] aLabel)
    {
      // Sorts the caller's array in place, then returns the first positive value, or -1 if none:
      // {0, 4, 2} gives 2.
      Array.Sort(aLabel);

      foreach (int nValue in aLabel)
        if (nValue > 0)
          return nValue;

      return -1;
    }
    #endregion

    #region public int[,] Label
    public int[,] Label
    {
      get { return m_aLabel; }
    }
    #endregion

    #region public IEnumerator GetEnumerator()
    public IEnumerator GetEnumerator()
    {
      return m_aDetectedBlob.GetEnumerator();
    }
    #endregion
  }
}
