/*
 * Declares a class with only an empty parameterless constructor and no other members.
 */
namespace CommonLib.Maths
{
    public class CCalculations
    {
        public CCalculations()
        {
            
        }
    }
}
