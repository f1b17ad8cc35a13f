namespace FourierTools.DSP
{
   /// <summary>
   /// The numbers are signs, +1 and -1.
   /// </summary>
   public enum FourierDirection
    {
        /// <summary>
        /// Forward estimation
        /// </summary>
       Forward = 1, 
       /// <summary>
       /// backward estimation
       /// </summary>
       Backward = -1
    }
}
