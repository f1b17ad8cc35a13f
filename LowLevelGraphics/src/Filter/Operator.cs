/*
 * Abstract base for tone-mapping operators. Factory methods map an Operators value, or a
 * case-insensitive name, to a concrete operator and apply "key=value" parameters to it. The public
 * Run allocates three output planes and then hands off to the subclass's Run. Subclasses supply
 * Run and SetParam.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Base class of tone mapping operators.
    /// </summary>
    public abstract class Operator
    {
        #region Properties
        public string Name
        {
            // Runtime type name, such as "Drago" for a Drago instance.
            get { return this.GetType().Name; }
        }
        #endregion
        
        #region Constructors
        #endregion
        
        #region Methods
        public static Operator FromString(string name, string[] tmoParams)
        {
            Operator result = null;
            Operators op = Operators.Undefined;
            
            try
            {
                // Matching is case-insensitive. An unknown name makes Enum.Parse throw, and the
                // method then returns null.
                op = (Operators)Enum.Parse(typeof(Operators), name, true);
            }
            catch
            {
                return null;
            }
            
            return FromType(op, tmoParams);
        }

        public static Operator FromType(Operators tmoType, string[] tmoParams)
        {
            Operator result = FromType(tmoType);
            
            if (result == null)
                return null;
            
            // Parameters are applied only after construction succeeds; a null tmoParams throws
            // inside SetParams.
            result.SetParams(tmoParams);
            return result;
        }

        public static Operator FromType(Operators tmoType)
        {
            Operator result = null;

            // Any enum value without a case here leaves result null.
            switch (tmoType)
            {
                case Operators.Biswas:
                    result = new Biswas();
                    break;
                case Operators.Drago:
                    result = new Drago();
                    break;
                case Operators.Fattal:
                    result = new Fattal();
                    break;
                case Operators.Linear:
                    result = new Linear();
                    break;
                case Operators.Reinhard05:
                    result = new Reinhard05();
                    break;
                case Operators.Schlick:
                    result = new Schlick();
                    break;
                case Operators.Stockham:
                    result = new Stockham();
                    break;
            }
            
            return result;
        }
        
        public void Run(float[][,] mapInput, ref float[][,] mapOutput)
        {
            int width = mapInput[0].GetLength(0);
            int height = mapInput[0].GetLength(1);

            // Any array passed in is replaced. The planes are sized from input plane 0, using
            // GetLength(0) as width, and start at zero.
            mapOutput = new float[3][,];
            
            for (int channel = 0; channel < 3; channel++)
                mapOutput[channel] = new float[width, height];
            
            Run(mapInput, width, height, ref mapOutput);
        }
        protected abstract void Run(float[][,] mapInput, int width, int height, ref float[][,] mapOutput);
        
        private void SetParams(string[] tmoParams)
        {
            string[] pair;
            
            foreach (string param in tmoParams)
            {
                pair = param.Split('=');
                // Each entry must contain '='. Without one, pair has a single element and pair[1]
                // throws IndexOutOfRangeException; any text after a second '=' is dropped. Unknown
                // keys are still passed on, and the subclasses shown ignore them.
                SetParam(pair[0], pair[1]);
            }
        }
        
        protected abstract void SetParam(string param, string value);
        #endregion
    }
}
