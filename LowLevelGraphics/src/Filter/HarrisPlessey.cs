/*
 * Finds corner points in a bitmap with a Harris-style response and marks them on that bitmap.
 * Execute converts a clone to gray and derives gradient images with the two 3x3 kernels built in
 * the constructor. It optionally blurs them, then scores each pixel and zeroes scores at or below
 * Threshold. Finally it keeps only scores that no neighbour within Suppression pixels exceeds.
 * Kept pixels are appended to Points and painted red on the input bitmap, which is then returned.
 */
using System.Collections.Generic;


using System.Drawing;

using System.Drawing.Imaging;

using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
	public class HarrisPlessey : BaseImageFilter, ICornerFinder
	{
		#region Members
		/// <summary>
		/// Weights the squared (A+B) term that is subtracted, so a larger K lowers or keeps every
		/// score.
		/// </summary>
		protected float m_fK = 0.04f;
		public float K
		{
			set
			{
				m_fK = value;
			}
			get
			{
				return m_fK;
			}
		}

		protected float m_fThreshold = 1000f;
		public float Threshold
		{
			set
			{
				m_fThreshold = value;
			}
			get
			{
				return m_fThreshold;
			}
		}

		protected double m_dSigma = 1.4;
		public double Sigma
		{
			set
			{
				m_dSigma = value;
			}
			get
			{
				return m_dSigma;
			}
		}

		/// <summary>
		/// Suppression radius R: each candidate is compared over a (2R+1) square, so the default 3
		/// gives 7x7. Pixels closer than R to any edge are never reported.
		/// </summary>
		protected int m_nR = 3;
		public int Suppression
		{
			set
			{
				m_nR = value;
			}
			get
			{
				return m_nR;
			}
		}

		protected List<Point> m_aPoint = new List<Point>();
		public List<Point> Points
		{
			get
			{
				return m_aPoint;
			}
		}

		protected OwnOptimizedConvolutionInt m_ConvolutionX = null;
		protected OwnOptimizedConvolutionInt m_ConvolutionY = null;

		protected Color m_ColorToSet = Definitions.Red;
		#endregion

		#region Methods
		public HarrisPlessey()
		{
			// Prewitt kernels: X responds to change across columns, Y to change across rows.
			m_ConvolutionX = new OwnOptimizedConvolutionInt(new int[,] {	{-1,0,1},
																									{-1,0,1},
																									{-1,0,1}});

			m_ConvolutionY = new OwnOptimizedConvolutionInt(new int[,] {	{-1,-1,-1},
																									{ 0, 0, 0},
																									{ 1, 1, 1}});
		}
		
		public HarrisPlessey(float k)
			: this()
		{
			m_fK = k;
		}

		public HarrisPlessey(float k, float threshold)
			: this()
		{
			m_fK = k;
			m_fThreshold = threshold;
		}

		public HarrisPlessey(float k, float threshold, double sigma)
			: this()
		{
			m_fK = k;
			m_fThreshold = threshold;
			m_dSigma = sigma;
		}

		/// <summary>
		/// Copies only the four settings; the new instance starts with an empty point list and the
		/// default red marker.
		/// </summary>
		internal HarrisPlessey(HarrisPlessey _harrisPlessey)
			: this()
		{
			m_fK = _harrisPlessey.m_fK;
			m_fThreshold = _harrisPlessey.m_fThreshold;
			m_dSigma = _harrisPlessey.m_dSigma;
			m_nR = _harrisPlessey.m_nR;
		}

		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			UnsafeBitmap img = new GrayScale().Execute((UnsafeBitmap)_bitmap.Clone());

			int width = _bitmap.Width;
			int height = _bitmap.Height;

			UnsafeBitmap imgIa2 = new UnsafeBitmap(new Bitmap(width, height));
			UnsafeBitmap imgIb2 = new UnsafeBitmap(new Bitmap(width, height));
			UnsafeBitmap imgIc2 = new UnsafeBitmap(new Bitmap(width, height));

			imgIa2 = m_ConvolutionX.ExecuteCloned(img);
			imgIb2 = m_ConvolutionY.ExecuteCloned(img);

			// imgIa2 now holds the Y response of the X response, not the plain X gradient.
			imgIa2 = m_ConvolutionY.ExecuteCloned(imgIa2);

			if (m_dSigma > 0)
			{
				// Sigma is truncated to int, so the default 1.4 is passed as 1, and values between
				// 0 and 1 pass the check but are passed as 0.
				GaussianBlur gblur = new GaussianBlur((int)m_dSigma);

				gblur.Execute(imgIa2);
				gblur.Execute(imgIb2);
				gblur.Execute(imgIc2);
			}

			float[,] imgR = new float[height, width];

			float r;

			float A;
			float B;
			float C;

			// foreach pixel calculate r
			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					// Only the red channel is read, so A, B and C range from 0 to 255.
					A = imgIa2.GetPixel(j, i).R;
					B = imgIb2.GetPixel(j, i).R;
					C = imgIc2.GetPixel(j, i).R;

					// A, B and C are read from the blurred images imgIa2, imgIb2 and imgIc2. For example,
					// A=100, B=50, C=20 and k=0.04 give 5000 - 400 - 900 = 3700, which is kept at
					// the default threshold of 1000.
					r = (A * B) - (C * C) - m_fK * ((A + B) * (A + B));

					// Scores equal to the threshold are zeroed as well.
					if (r > m_fThreshold)
					{
						imgR[i, j] = r;
					}
					else
					{
						imgR[i, j] = 0;
					}
				}
			}

			imgIa2.Dispose();
			imgIb2.Dispose();
			imgIc2.Dispose();
			//------------------ The last step is to do non-maximal suppression ---------------------
			int m = m_nR;

			for (int i = m; i < height - m_nR; i++)
			{
				for (int j = m; j < width - m_nR; j++)
				{
					// Check all the neighbors of the pixel + the pixel itself
					double currentValue = imgR[i, j];
					// The outer loop condition stops the scan once the pixel is suppressed,
					// because break only leaves the inner loop. Neighbours with equal scores do
					// not suppress, so a flat run of equal maxima is reported in full.
					for (int k = -m_nR; (currentValue != 0) && (k <= m_nR); k++)
					{
						for (int l = -m_nR; l <= m_nR; l++)
						{
							// If there is at least one neighbor greater than it,
							// than set it to zero and move forward
							if (imgR[i + k, j + l] > currentValue)
							{
								currentValue = 0;
								break;
							}
						}
					}

					if (currentValue != 0)
					{
						// Save the point if it is not zero
						m_aPoint.Add(new Point(j, i));
						_bitmap.SetPixel(j, i, m_ColorToSet);
					}
				}
			}

			return _bitmap;
		}
		#endregion

		#region Implementation of IFilter
		public override object Clone()
		{
			// Clones the settings through the copy constructor, not the found points.
			return new HarrisPlessey(this);
		}
		#endregion
	}
}
