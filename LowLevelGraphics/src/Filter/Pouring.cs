/*
 * Declares a filter with only its constructors and Clone; Execute is not overridden, so running it
 * uses BaseImageFilter's implementation.
 */
namespace LowLevelGraphics.Filter
{
    public class Pouring : BaseImageFilter
    {
        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public Pouring()
        {
        }




        /// <summary>
        /// Kopier-Kontruktor
        /// </summary>
        /// <param name="_pouring">Pouring</param>
        internal Pouring(Pouring _pouring)
        {
        }



        public override object Clone()
        {
            return new Pouring(this);
        }

    }
}
