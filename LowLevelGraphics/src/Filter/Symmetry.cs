/*
 * Computes a symmetry magnitude for each interior pixel and writes it into the input bitmap as a
 * grey scaled to 0–255. Every pixel is paired with every other, and a weighted contribution is
 * added at the midpoint of each pair. Execute first builds per-pixel ARGB values and gradient
 * angles. Init then stores them with sigma 20, allocates the working arrays and calls
 * CreateTables, which fills the log-intensity and distance-weight tables read by the pair loop.
 * Init must therefore run before the pair loop. The loop visits all ordered pairs of interior
 * pixels, so its cost grows with the square of the pixel count.
 */
#region using
using System;
using System.Drawing;
#endregion

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter finds points of symmetry and the magnitude of the symmetry effect.
    /// </summary>
    public class Symmetry : BaseImageFilter
    {
        #region fields
        protected int[] input;
        
        protected double[] direction;

        protected int[] output;
        
        protected double[] magnitude;
        
        protected double[] logOfInput;

        /// <summary>
        /// Indexed by absolute column offset and row offset. It is sized width × height so that any
        /// offset between two pixels fits.
        /// </summary>
        protected double[,] distanceLookup;

        protected double[,] phaseLookup;

        /// <summary>
        /// Spread of the distance weighting. Execute passes 20 through Init.
        /// </summary>
        protected double sigma;
        
        protected double mu;
        
        /// <summary>
        /// Incremented once for each outer column of the pair loop.
        /// </summary>
        protected double progress;
        
        protected int nWidth;
        
        protected int nHeight;
        
        /// <summary>
        /// Set in Init to 1 / sqrt(2·pi·sigma), which is the distance weight at offset 0. For sigma
        /// 20 it is about 0.0892.
        /// </summary>
        protected double distanceWeightingMultiplier;
        #endregion

        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Symmetry ()
        {
        }

        internal Symmetry ( Symmetry _symmetry )
        {
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            nWidth = _bitmap.Width;
            nHeight = _bitmap.Height;
            int nDefaultSigma=20;
            int nSigma=nDefaultSigma;
            
            double maxDirection=0;
            
            double minDirection=1000;
            // Flat arrays in row-major order, with index y * nWidth + x. Border entries are never
            // set and stay 0.
            double[] directions = new double[nWidth * nHeight];
            int[] greyValues = new int[nWidth * nHeight];
            int[] inputValues = new int[_bitmap.Width * _bitmap.Height];

            int x = 0;
            int y = 0;
            int y2=0;
            int x2=0;
            double greyScale=40.58451048843331;
            double directionScale=28.64788975654116;

            for (x = 1;x < nWidth - 1;x++)
            {
                for (y = 1;y < nHeight - 1;y++)
                {
                    // Each pixel's intensity and the angle of its brightness gradient, shifted into
                    // 0 to 2·pi, are taken from the image.
                    inputValues[y * nWidth + x] = _bitmap.GetPixel(x, y).ToArgb();
                    // For example, a pixel that is brighter below than above and equal left and
                    // right gives Atan2(positive, 0) = pi/2, which is stored as 3·pi/2 before the
                    // scaling step.
                    directions[y * nWidth + x] = Math.Atan2(ColorFunctions.Gray(_bitmap.GetPixel(x, y + 1)) - ColorFunctions.Gray(_bitmap.GetPixel(x, y - 1)),
                        ColorFunctions.Gray(_bitmap.GetPixel(x + 1, y)) - ColorFunctions.Gray(_bitmap.GetPixel(x - 1, y))) + Math.PI;
                    // grey is taken from the angle before directionScale is applied on the next
                    // line.
                    int grey=(int)(directions[y * nWidth + x] * greyScale);
                    
                    directions[y * nWidth + x] = directions[y * nWidth + x] * directionScale;
                    if (maxDirection < directions[y * nWidth + x]) maxDirection = directions[y * nWidth + x];
                    if (minDirection > directions[y * nWidth + x]) minDirection = directions[y * nWidth + x];
                    greyValues[y * nWidth + x] = grey << 16 | grey << 8 | grey;
                }
            }

            // Init receives the arrays themselves, so directions keeps the scaled angles that the
            // pair loop reads.
            Init(inputValues,directions,nSigma,0,nWidth,nHeight);
            progress=0.00;
            double maxMagnitude=0;

            for (x = 1;x < nWidth - 1;x++)
            {
                progress++;
                for (y = 1;y < nHeight - 1;y++)
                {
                    // A log value of 0 means intensity 0 (log(1+0) = 0). Such pixels, and the
                    // border entries that were never filled, add nothing.
                    if (logOfInput[y * nWidth + x] == 0) continue;
                    for (x2 = 1;x2 < nWidth - 1;x2++)
                    {
                        for (y2 = 1;y2 < nHeight - 1;y2++)
                        {
                            if (logOfInput[y2 * nWidth + x2] == 0 || x == x2 && y == y2) continue;
                            
                            // Values below 1 are skipped as well. log 2 ≈ 0.69 and log 3 ≈ 1.10,
                            // so only intensities of 2 and above take part.
                            if (logOfInput[y * nWidth + x] < 1) continue;
                            if (logOfInput[y2 * nWidth + x2] < 1) continue;
                            
                            double distanceWeight=distanceLookup[Math.Abs(x - x2),Math.Abs(y - y2)];
                            // With sigma 20, 0.0892·exp(-d/40) falls below 0.01 once the distance
                            // d passes about 87.5 pixels, so pairs farther apart are skipped.
                            if (distanceWeight < 0.01) continue;
                            
                            // The weight is (1 − cos(d1 + d2 − 2α))·(1 − cos(d1 − d2)), where α is
                            // the angle of the line joining the two pixels. It is 0 when both
                            // directions are equal. When x2 equals x, the double division gives
                            // ±infinity and Math.Atan returns ±pi/2.
                            double phaseWeight=(float)(1-Math.Cos(directions[y * nWidth + x]+directions[y2 * nWidth + x2]-2 * Math.Atan((double)(y2 - y) / (x2 - x))))*(1 - (float)Math.Cos(directions[y * nWidth + x]-directions[y2 * nWidth + x2]));
                            if (phaseWeight < 0.1) continue;
                            
                            double contribution=distanceWeight*phaseWeight*logOfInput[y * nWidth + x]*logOfInput[y2*nWidth+x2];
                            
                            // Each contribution lands on the integer midpoint of the pair. Pairs
                            // that differ by an odd count share a midpoint with their neighbours.
                            magnitude[Midpoint(y,y2)*nWidth+Midpoint(x,x2)]+=contribution;
                        }
                    }
                }
            }

            for (x = 1;x < nWidth - 1;x++)
            {
                for (y = 1;y < nHeight - 1;y++)
                {
                    if (maxMagnitude < magnitude[y*nWidth+x]) maxMagnitude = magnitude[y*nWidth+x];
                }
            }
            
            // The magnitudes are scaled so the largest becomes 255. If every magnitude is 0, the
            // ratio is 0.
            double ratio=maxMagnitude == 0 ? 0 : 255/(double)maxMagnitude;
            Console.WriteLine(ratio + "=ratio");
            short column=1;
            
            while (column < nWidth - 1)
            {
                short row=1;
                
                for (;row < nHeight - 1; row++)
                {
                    // The scaled value from 0 to 255 is written as an opaque grey with equal red,
                    // green and blue.
                    magnitude[row * nWidth + column] = (int)(magnitude[row * nWidth + column] * ratio);
                    int value=(int)magnitude[row*nWidth+column];
                    // Only interior pixels are written. The border rows and columns keep their
                    // input colours.
                    _bitmap.SetPixel(column,row,Color.FromArgb(value,value,value));
                }
                column++;
            }
            return _bitmap;
        }

        /// <summary>
        /// Integer midpoint of two non-negative coordinates, rounded down. For example, 3 and 6
        /// give 4.
        /// </summary>
        public int Midpoint(int x1, int x2)
        {
            return (x1 + x2) / 2;
        }

        /// <summary>
        /// Stores the size and sigma, allocates the working arrays (magnitude starts at zero) and
        /// builds the lookup tables. input and direction are then set to the caller's arrays. Array
        /// assignment shares references, so later writes go to those same arrays.
        /// </summary>
        public void Init(int[] inputIn,double[] directionIn,double sigmaIn,double muIn,int widthIn,int heightIn)
        {
            nWidth = widthIn;
            nHeight = heightIn;
            sigma = sigmaIn;
            mu = muIn;
            input = new int[nWidth * nHeight];
            direction = new double[nWidth * nHeight];
            output = new int[nWidth * nHeight];
            magnitude = new double[nWidth * nHeight];
            logOfInput = new double[nWidth * nHeight];
            distanceLookup = new double[nWidth, nHeight];
            phaseLookup = new double[181, 181];

        
            input = inputIn;
            direction = directionIn;
            distanceWeightingMultiplier = 1 / (double) Math.Sqrt((3.1415926535897931 * 2) * sigma);
            // Must come after nWidth, nHeight, sigma, input and distanceWeightingMultiplier are
            // set, because the tables are built from all of them.
            CreateTables();
        }

        public void CreateTables()
        {
            int y = 0;
            int x = 0;
            
            // Here y runs over columns and x over rows. The index x * nWidth + y is therefore the
            // same row-major position that Execute uses.
            for (y = 1;y < nWidth - 1;y++)
            {
                x = 1;
                for (;x < nHeight - 1;x++)
                {
                    // & 255 keeps the lowest byte of the ARGB value, which is the blue channel.
                    // For example, blue 255 gives log 256 ≈ 5.55.
                    int intensity=input[x * nWidth + y]& 255;
                    
                    logOfInput[x * nWidth + y] = Math.Log(1+intensity);
                }
            }
            // Unlike the log table, this table covers offset 0 on both axes and the full width and
            // height.
            for (y = 0;y < nWidth;y++)
            {
                x = 0;
                while (x < nHeight)
                {
                    // The weight falls off as exp(-d / (2·sigma)). With sigma 20, a distance of 40
                    // gives 0.0892 · e^-1, about 0.0328. Index 0 on either axis covers pixels in
                    // the same row or column.
                    distanceLookup[y,x] = distanceWeightingMultiplier * (double)Math.Pow(2.718281828459045,-(Math.Sqrt((y*y+x*x))/(2.0f*sigma)));
                    x++;
                }
            }
            // Fills indices 1 to 180 with 1 − cos(y − x), where the difference is taken in
            // radians. Row 0 and column 0 stay 0.
            for (y = 1;y < 181;y++)
            {
                x = 1;
                while (x < 181)
                {
                    phaseLookup[x,y] = 1.0f-Math.Cos((double)(y - x));
                    x++;
                }
            }
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Symmetry(this);
        }
       #endregion
    }
}
