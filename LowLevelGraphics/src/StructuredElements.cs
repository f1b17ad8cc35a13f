namespace LowLevelGraphics
{
    /// <summary>
    /// Static class for structured elements used in mathematical morphology. A structured 
    /// element is a kind of a mask. The size and the form are defined through the paramters.
    /// </summary>
    public static class StructuredElements
    {
        #region Linear
        public static int[] Line(int _nLength, int _nDegree)
        {
            int[] aStructuredElement = null;

            // A zero length or any non-zero degree returns null, not an empty array.
            if (_nLength != 0)
            {
                if (_nDegree == 0)
                {
                    aStructuredElement = new int[_nLength];
                    for (int i = 0; i < aStructuredElement.Length; i++)
                        aStructuredElement[i] = 1;
                }
            }

            return aStructuredElement;
        }
        #endregion
    }
}
