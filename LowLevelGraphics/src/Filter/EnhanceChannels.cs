/*
 * Adds a fixed offset to each component of every pixel after converting the pixel into a chosen
 * colour space, then converts it back. The work is done by a PerPixelFilter whose delegate is
 * built in the constructor. That delegate reads the ColorSpace type and the Values array each time
 * it runs, so changing either property later still affects the next Execute. Offsets are applied
 * by position: Values[i] is added to the i-th value returned by GetValues.
 */
using System;
using LowLevelGraphics.ColorSpaces;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class EnhanceChannels : BaseImageFilter
    {
        private PerPixelFilter m_PerPixelFilter = null;
        protected Type m_AbstractColorSpace = typeof(sRGB);
        protected object[] m_aValue = new object[] { (float)1.0, (float)1.0, (float)1.0 };

        public EnhanceChannels()
        {
            this.m_PerPixelFilter = new PerPixelFilter(
                delegate(Color _color)
                {
                    // ColorSpace must name an AbstractColorSpace subclass with a constructor that
                    // takes a Color. A new instance is created for every pixel.
                    AbstractColorSpace csp = (AbstractColorSpace)Activator.CreateInstance(this.m_AbstractColorSpace, _color);

                    object[] aValues = csp.GetValues();

                    // The loop runs over Values, so the colour space must supply at least as many
                    // components as there are offsets.
                    for (int i = 0; i < this.m_aValue.Length; i++)
                    {
                        // An offset is added only when its boxed type exactly matches the
                        // component's type and that type is double, int or float. A float offset
                        // on a double component, for example, leaves the component unchanged.
                        // Example: a float component 0.5f with offset 0.2f becomes 0.7f.
                        bool bSameTypes = aValues[i].GetType() == m_aValue[i].GetType();
                        if (bSameTypes)
                        {
                            if (aValues[i].GetType() == typeof(double))
                            {
                                double v = (double)aValues[i] + (double)this.m_aValue[i];
                                aValues[i] = v;
                            }
                            else if (aValues[i].GetType() == typeof(int))
                            {
                                int v = (int)aValues[i] + (int)this.m_aValue[i];
                                aValues[i] = v;
                            }
                            else if (aValues[i].GetType() == typeof(float))
                            {
                                float v = (float)aValues[i] + (float)this.m_aValue[i];
                                aValues[i] = v;
                            }
                        }
                    }
                    csp.SetValues(aValues);
                    return csp.ToColor();
                }
            );
        }

        /// <summary>
        /// Chains to the default constructor so the copy gets its own delegate bound to itself; the
        /// Values array is then shared with the source.
        /// </summary>
        internal EnhanceChannels(EnhanceChannels _enhanceChannels)
            : this()
        {
            this.m_AbstractColorSpace = _enhanceChannels.m_AbstractColorSpace;
            this.m_aValue = _enhanceChannels.m_aValue;
        }

        public Type ColorSpace
        {
            set { this.m_AbstractColorSpace = value; }
            get { return this.m_AbstractColorSpace; }
        }


        public object[] Values
        {
            set
            {
                this.m_aValue = value;
            }
            get { return this.m_aValue; }
        }


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return m_PerPixelFilter.Execute(_bitmap);
        }

        public override object Clone()
        {
            return new EnhanceChannels(this);
        }
    }
}
