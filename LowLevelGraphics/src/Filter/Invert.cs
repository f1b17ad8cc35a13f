namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Negative of the image: the <see cref="imcomplement"/> filter under the name the macro
    /// filters and the UnsafeBitmap24 operator ! use.
    /// </summary>
    public class Invert : imcomplement
    {
        public Invert()
        {
        }

        public override object Clone()
        {
            return new Invert();
        }
    }
}
