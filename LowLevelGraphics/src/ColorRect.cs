/*
 * Pairs a System.Drawing color with a rectangle in a small mutable holder. The constructor sets
 * both values, and the read-write properties can replace them.
 */
using System.Drawing;

namespace LowLevelGraphics
{
    public class ColorRect 
    {
        Rectangle m_Rectangle;
        Color m_Color;

        public ColorRect(Color _color, Rectangle _rect)
        {
            m_Color = _color;
            m_Rectangle = _rect;
        }

        public Rectangle Rectangle
        {
            get { return m_Rectangle; }
            set { m_Rectangle = value; }
        }
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
