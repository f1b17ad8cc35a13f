/*
 * Base type for colour spaces that keep a System.Drawing Color and derive their own components
 * from it. Passing a colour to the constructor or to the write-only Color property stores it in
 * m_Color and then calls the subclass's CalcValues, so CalcValues must compute everything from
 * m_Color alone. Unless a subclass overrides them, Normalize returns null and Clone throws.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces
{
    public abstract class AbstractColorSpace : ICloneable
    {
        protected Color m_Color = Color.Transparent;

        /// <summary>
        /// Leaves m_Color Transparent and does not call CalcValues, so the components keep their
        /// field defaults.
        /// </summary>
        public AbstractColorSpace()
        {

        }

        public AbstractColorSpace(Color _color)
        {
            m_Color = _color;
            CalcValues();
        }

        protected abstract void CalcValues();

        public Color Color
        {
            set
            {
                m_Color = value;
                CalcValues();
            }
        }

        public virtual AbstractColorSpace Normalize()
        {
            return null;
        }

        public virtual Color NormalizeToRGBColor()
        {
            // Relies on the subclass's ToColor, so it inherits whatever that method returns or
            // throws.
            return ColorFunctions.NormalizeToColor(ToColor());
        }
        public abstract Color ToColor();
        public string Name { get { return this.GetType().Name; } }

        public abstract object[] GetValues();
        public abstract void SetValues(object[] _aObject);

        public virtual object Clone()
        {
            throw new NotSupportedException();
        }
    }
}
