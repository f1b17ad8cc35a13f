using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Histograms
{
  /// <summary>
  /// Value Sorter for color dictionary
  /// </summary>
  public class ValueSorterColorDictionary : IComparer<KeyValuePair<Color, int>>
  {
    /// <summary>
    /// Internal value.
    /// </summary>
    private PROCESSING_MODE m_HistogramSortMode = PROCESSING_MODE.None;

    /// <summary>
    /// Initializes a new instance of the ValueSorterColorDictionary class.
    /// Fill internal attributes.
    /// </summary>
    /// <param name="_histogramSortMode">Ordering mode.</param>
    public ValueSorterColorDictionary(PROCESSING_MODE _histogramSortMode)
    {
      m_HistogramSortMode = _histogramSortMode;
    }

    /// <summary>
    /// Function for comparison of the keys of a dictionary.
    /// </summary>
    /// <param name="x">Value x.</param>
    /// <param name="y">Value y.</param>
    /// <returns>
    /// Value = 0: Values are equals. Value &lt; 0: value x &lt; value y. Value &gt; 0: value x &gt; value y.
    /// </returns>
    public int Compare(KeyValuePair<Color, int> x, KeyValuePair<Color, int> y)
    {
      // Only the colour keys are compared; the counts in the pair values never affect the order,
      // so equal-coloured entries with different counts compare by colour alone.
      return new ValueSorter(m_HistogramSortMode).Compare(new StatisticValue(x.Key), new StatisticValue(y.Key));
    }
  }

  /// <summary>
  /// Value sorter.
  /// </summary>
  public class ValueSorter : IComparer<StatisticValue>
  {
    /// <summary>
    /// Sort mode.
    /// </summary>
    protected PROCESSING_MODE m_HistogramSortMode = PROCESSING_MODE.None;

    /// <summary>
    /// Initializes a new instance of the ValueSorter class.
    /// </summary>
    /// <param name="_sortMode">Sort mode.</param>
    public ValueSorter(PROCESSING_MODE _sortMode)
    {
      m_HistogramSortMode = _sortMode;
    }

    /// <summary>
    /// Function for comparison of two statistic values.
    /// </summary>
    /// <param name="x">Value x.</param>
    /// <param name="y">Value y.</param>
    /// <returns>
    /// Value = 0: Values are equals. Value &lt; 0: value x &lt; value y. Value &gt; 0: value x &gt; value y.
    /// </returns>
    public int Compare(StatisticValue x, StatisticValue y)
    {
      // This value is returned unchanged for any mode without a case below, such as None, so all
      // pairs then compare as less-than and a sort gets no consistent ordering.
      int nComparer = -10;

      switch (m_HistogramSortMode)
      {
        // Each mode compares one property of both values through its matching Statistics method; x
        // and y must be non-null for the property reads.
        case PROCESSING_MODE.A:
          nComparer = Statistics.CompareA(x.A, y.A);
          break;
        case PROCESSING_MODE.B:
          nComparer = Statistics.CompareB(x.B, y.B);
          break;
        case PROCESSING_MODE.Brightness:
          nComparer = Statistics.CompareBrightness(x.Brightness, y.Brightness);
          break;
        case PROCESSING_MODE.Color:
          nComparer = Statistics.CompareColor(x.ColorValue, y.ColorValue);
          break;
        case PROCESSING_MODE.G:
          nComparer = Statistics.CompareG(x.G, y.G);
          break;
        case PROCESSING_MODE.Hue:
          nComparer = Statistics.CompareHue(x.Hue, y.Hue);
          break;
        case PROCESSING_MODE.Luminance:
          nComparer = Statistics.CompareLuminance(x.Luminance, y.Luminance);
          break;
        case PROCESSING_MODE.MulARGB:
          nComparer = Statistics.CompareMulARGB(x.MulARGB, y.MulARGB);
          break;
        case PROCESSING_MODE.MulRGB:
          nComparer = Statistics.CompareMulRGB(x.MulRGB, y.MulRGB);
          break;
        case PROCESSING_MODE.R:
          nComparer = Statistics.CompareR(x.R, y.R);
          break;
        case PROCESSING_MODE.Saturation:
          nComparer = Statistics.CompareSaturation(x.Saturation, y.Saturation);
          break;
        case PROCESSING_MODE.SumARGB:
          nComparer = Statistics.CompareSumARGB(x.SumARGB, y.SumARGB);
          break;
        case PROCESSING_MODE.SumRGB:
          nComparer = Statistics.CompareSumRGB(x.SumRGB, y.SumRGB);
          break;
      }

      // Negative when x orders before y, positive after, zero when the chosen property is equal.
      return nComparer;
    }
  }
}
