/*
 * Holds linear gradient data: a spread method kept as an untyped object, null by default, and a
 * stop offset that starts at -1.
 */
namespace LowLevelGraphics.ImageFormats.SVG
{
  public class LinearGradient : Gradient
  {
    protected object m_SpreadMethod = null;
    protected int m_nStopOffset = -1;

    public LinearGradient()
    {
    }

    public object SpreadMethod
    {
      set { m_SpreadMethod = value; }
      get { return m_SpreadMethod; }
    }

    public int StopOffset
    {
      get { return m_nStopOffset; }
      set { m_nStopOffset = value; }
    }
  }
}
