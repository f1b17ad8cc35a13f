/*
 * Performs white balance in place on the given bitmap, with the method chosen by
 * WHITECOLORBALANCE_MODE. Execute builds colour statistics sorted by luminance, then either hands
 * off to YCbCrMode, NormalizeAndRemove or JamesonHurvich, or picks a reference colour and scales
 * each channel by 255 divided by that colour's channel. Several modes return the bitmap unchanged
 * when the reference equals Definitions.White.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
	public class WhiteColorBalance : BaseImageFilter
	{

		 /// <summary>
		 /// Selects USE_YCBCR_MODE, overriding the field initializer's NEAREST_WHITE_COLOR.
		 /// </summary>
		 public WhiteColorBalance()
			: this(WHITECOLORBALANCE_MODE.USE_YCBCR_MODE)
		{
		}


		 protected WHITECOLORBALANCE_MODE M_WHITECOLORBALANCE_MODE = WHITECOLORBALANCE_MODE.NEAREST_WHITE_COLOR;
		 protected Color m_ColorBrightest = Color.Transparent;
		 /// <summary>
		 /// Threshold for YCbCrMode: a pixel counts as near-white only when Y - |Cb| - |Cr| exceeds
		 /// it.
		 /// </summary>
		 protected int m_nPhi = 10;
		 /// <summary>
		 /// Fixed per-channel multipliers for WHITE_DAYLIGHT (white) and WHITE_LIGHTBULB (yellow);
		 /// being static, they are shared by all instances.
		 /// </summary>
		 protected static float[] white = new float[3] {0.78f,1.48f,0.74f};
		 protected static float[] yellow = new float[3] {0.64f,1.50f,0.86f};

		 /// <summary>
		 /// In CUSTOM mode Execute sorts the statistics by this processing mode and uses the last
		 /// entry as reference, unless the mode is None.
		 /// </summary>
		 public WhiteColorBalance(LowLevelGraphics.PROCESSING_MODE _PROCESSINGMODE)
		{
			M_PROCESSING_MODE = _PROCESSINGMODE;
			M_WHITECOLORBALANCE_MODE = WHITECOLORBALANCE_MODE.CUSTOM;
		}

		 /// <summary>
		 /// The fixed reference colour is used in CUSTOM mode when M_PROCESSING_MODE is None.
		 /// </summary>
		 public WhiteColorBalance(Color _colorBrightest)
		{
			m_ColorBrightest = _colorBrightest;
			M_WHITECOLORBALANCE_MODE = WHITECOLORBALANCE_MODE.CUSTOM;
		}

		 public WhiteColorBalance(WHITECOLORBALANCE_MODE _MODE)
		{
			M_WHITECOLORBALANCE_MODE = _MODE;
		}

		 internal WhiteColorBalance(WhiteColorBalance _whiteColorBalance)
		{
			m_ColorBrightest = _whiteColorBalance.m_ColorBrightest;
			m_nPhi = _whiteColorBalance.m_nPhi;
			M_WHITECOLORBALANCE_MODE = _whiteColorBalance.M_WHITECOLORBALANCE_MODE;
		}

		 public WHITECOLORBALANCE_MODE WHITECOLORBALANCE_MODE
		{
			get
			{
				return M_WHITECOLORBALANCE_MODE;
			}
			set
			{
				M_WHITECOLORBALANCE_MODE = value;
			}
		}


		 public PROCESSING_MODE PROCESSING_MODE
		{
			get
			{
				return M_PROCESSING_MODE;
			}
			set
			{
				M_PROCESSING_MODE = value;
			}
		}


		 public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			Color cLo = Definitions.White;
			LowLevelGraphics.Histograms.Statistics s = new LowLevelGraphics.Histograms.Statistics(_bitmap);
			s.SortBy(LowLevelGraphics.PROCESSING_MODE.Luminance);
			LowLevelGraphics.Histograms.StatisticValue sv = s[s.Count - 1];
			Color colorHighLuminance = sv.Color;
			UnsafeBitmap bitmap = _bitmap;
			int nWidth = bitmap.Width;
			int nHeight = bitmap.Height;
			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.USE_YCBCR_MODE)
			{
				YCbCrMode(bitmap, m_nPhi);
				return _bitmap;
			}

			// Every mode except ONLY_WHITE_COLOR walks backwards from the last entry to the first
			// colour not equal to Definitions.White, e.g. with [..., gray, white] the reference
			// becomes gray; if every entry equals it, the bitmap is returned unchanged.
			if (!(M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.ONLY_WHITE_COLOR))
			{
				bool bFound = false;
				int i = 0;
				int maxCount = s.Count;
				for (i = 0;i < maxCount;i++)
				{
					colorHighLuminance = s[maxCount - i - 1].Color;
					if (colorHighLuminance != cLo)
					{
						bFound = true;
						break;
					}
				}

				if (!bFound)
				{
					return _bitmap;
				}
			}

			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.NORMALIZE_AND_REMOVE)
			{
				NormalizeAndRemove(bitmap);
				return _bitmap;
			}
			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.COLOR_CAST)
			{
				// Combines the largest red, green and blue values in the statistics, which need
				// not come from a single pixel.
				colorHighLuminance = Color.FromArgb(s.MaxR,s.MaxG,s.MaxB);
			}
			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.DOMINANT_COLOR)
			{
				// Re-sorts by colour count and takes the last key of ColorList as reference.
				s.SortBy(LowLevelGraphics.PROCESSING_MODE.ColorCount);
				colorHighLuminance = s.ColorList[s.ColorList.Count - 1].Key;
			}

			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.ONLY_WHITE_COLOR)
			{
				// This mode skipped the backward search, so the reference is still the last
				// luminance entry, and an image whose brightest colour is Definitions.White is
				// left unchanged.
				if (colorHighLuminance == cLo)
				{
					return _bitmap;
				}
			}



			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.FIND_NEARLY_WHITE_SPOTS)
			{
				List<Point> lPoint = Definitions.EnvironmentPointListClockwise;
				UnsafeBitmap tempBitmap = (UnsafeBitmap)_bitmap.Clone();

				Color[] cArray = new Color[8];
				List<Color> ccList = new List<Color>();
				List<LowLevelGraphics.Histograms.StatisticValue> statValues = new List<LowLevelGraphics.Histograms.StatisticValue>();

				for (int y = 0; y < tempBitmap.Height; y++)
				{
					for (int x = 0; x < tempBitmap.Width; x++)
					{
						// For each pixel, gathers the colours at the positions in
						// Definitions.EnvironmentPointListClockwise, keeps those with
						// ColorFunctions.Distance below 120 from Definitions.White and stores
						// their average.
						cArray = Segmentation.GetEnvironmentPixelColorArray(tempBitmap,x,y,lPoint,cArray);

						ccList.Clear();
						foreach (Color c in cArray)
						{
							if (ColorFunctions.Distance(c,cLo) < 120 ) // nTolerance
								ccList.Add(c);
						}
						if (ccList.Count > 0)
						{
							Color cAvg = ColorFunctions.AverageColor(ccList.ToArray());
							statValues.Add(new LowLevelGraphics.Histograms.StatisticValue(cAvg));
						}
					}
				}
				LowLevelGraphics.Histograms.Statistics statsFiltered = new LowLevelGraphics.Histograms.Statistics(statValues);
				// The reference is then taken again as the last luminance-sorted entry of s, and
				// equality with Definitions.White ends the call without changes.
				s.SortBy(LowLevelGraphics.PROCESSING_MODE.Luminance);
				colorHighLuminance = s[s.Count - 1].Color;
				if (colorHighLuminance == cLo)
				{
					return _bitmap;
				}
			}

			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.CUSTOM)
			{
				if (!(M_PROCESSING_MODE == LowLevelGraphics.PROCESSING_MODE.None))
				{
					s.SortBy(M_PROCESSING_MODE);
					colorHighLuminance = s[s.Count - 1].Color;
				}
				else
				{
					colorHighLuminance = m_ColorBrightest;
				}
			}

			if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.JAMESON_HURVICH)
			{
				// JamesonHurvich returns its argument without modifying it, so this mode leaves
				// the image as it was.
				JamesonHurvich(_bitmap);
				return _bitmap;
			}
			else
			{
				if (colorHighLuminance == Definitions.White)
				{
					return _bitmap;
				}

				// Gains map each reference channel to 255: reference (170, 204, 255) gives 1.5,
				// 1.25 and 1, so pixel (100, 100, 100) becomes (150, 125, 100) and a red of 200
				// becomes 300, clamped to 255.
				double redMul = 255f / colorHighLuminance.R;
				double greenMul = 255f / colorHighLuminance.G;
				double blueMul = 255f / colorHighLuminance.B;

				if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.WHITE_DAYLIGHT)
				{
					// These two modes replace the computed gains with the fixed tables, but the
					// reference colour still decided the early return above.
					redMul = white[0];
					greenMul = white[1];
					blueMul = white[2];
				}

				if (M_WHITECOLORBALANCE_MODE == WHITECOLORBALANCE_MODE.WHITE_LIGHTBULB)
				{
					redMul = yellow[0];
					greenMul = yellow[1];
					blueMul = yellow[2];
				}

				double fRed = -1;
				double fGreen = -1;
				double fBlue = -1;

				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						Color c = bitmap.GetPixel(x,y);

						fRed = c.R * redMul;
						fGreen = c.G * greenMul;
						fBlue = c.B * blueMul;
						fRed = Math.Round(fRed);
						fGreen = Math.Round(fGreen);
						fBlue = Math.Round(fBlue);

						if (fRed > 255) fRed = 255;
						if (fGreen > 255) fGreen = 255;
						if (fBlue > 255) fBlue = 255;
						c = Color.FromArgb((int)fRed,(int)fGreen,(int)fBlue);
						bitmap.SetPixel(x,y,c);
					}
				}
				return _bitmap;
			}
		}



		 /// <summary>
		 /// Sums each channel over the whole image, takes the reciprocals, rescales them so the
		 /// three coefficients add up to 3, then multiplies every pixel by them. With sums 100, 200
		 /// and 400, the reciprocals 0.01, 0.005 and 0.0025 become about 1.714, 0.857 and 0.429, so
		 /// (100, 100, 100) turns into (171, 85, 42).
		 /// </summary>
		 private static void NormalizeAndRemove(UnsafeBitmap bitmap)
		{
			List<float> lSums = new List<float>() {0,0,0};
			List<float> lCoeff = new List<float>();

			int nWidth = bitmap.Width;
			int nHeight = bitmap.Height;

			for (int y = 0; y < nHeight; y++)
			{
				for (int x = 0; x < nWidth; x++)
				{
					Color c = bitmap.GetPixel(x,y);
					lSums[0] += c.R;
					lSums[1] += c.G;
					lSums[2] += c.B;
				}
			}

			for (int i = 0;i < 3;i++)
			{
				lCoeff.Add(1.0f / lSums[i]);
			}
			float fSUM = lCoeff[0] + lCoeff[1] + lCoeff[2];

			for (int i = 0;i < 3;i++)
			{
				lCoeff [i] = lCoeff [i] * (3.0f / fSUM);
			}

			float newRed, newGreen,newBlue;
			for (int y = 0; y < nHeight; y++)
			{
				for (int x = 0; x < nWidth; x++)
				{
					Color c = bitmap.GetPixel(x,y);
					newRed = c.R * lCoeff[0];
					newGreen = c.G * lCoeff[1];
					newBlue = c.B * lCoeff[2];
					if (newRed > 255) newRed = 255;
					if (newGreen > 255) newGreen = 255;
					if (newBlue > 255) newBlue = 255;
					bitmap.SetPixel(x,y,Color.FromArgb((int)newRed,(int)newGreen,(int)newBlue));
				}
			}
		}



		 /// <summary>
		 /// Converts each pixel with the JPEG YCbCr coefficients and averages Y, Cb and Cr, held in
		 /// wpR, wpG and wpB, over the pixels where Y - |Cb| - |Cr| &gt; phi. From these averages
		 /// it derives two gains, then scales red by kGReferenzwert and blue by kBReferenzwert and
		 /// leaves green as it is.
		 /// </summary>
		 private void YCbCrMode(UnsafeBitmap _bitmap, int phi)
		{
			double wpR = 0;
			double wpG = 0;
			double wpB = 0;

			double newPixelValues = 0;

			int nHeight = _bitmap.Height;
			int nWidth = _bitmap.Width;

			for (int y = 0; y < nHeight; y++)
			{
				for (int x = 0; x < nWidth; x++)
				{
					Color c = _bitmap.GetPixel(x,y);

					double r = c.R;
					double g = c.G;
					double b = c.B;
					double luminance = 0.299 * r + 0.587 * g + 0.114 * b;
					double chrominanceCb = -0.1687 * r - 0.3313 * g + 0.5 * b;
					double chrominanceCr = 0.5 * r - 0.4187 * g - 0.0813 * b;

					// Gray (200, 200, 200) has Cb = Cr = 0 and passes, since 200 > 10; pure red
					// (255, 0, 0) gives Y = 76.2, Cb = -43.0 and Cr = 127.5, and fails.
					if (luminance - Math.Abs(chrominanceCb) - Math.Abs(chrominanceCr) > phi)
					{
						wpR += luminance;
						wpG += chrominanceCb;
						wpB += chrominanceCr;
						newPixelValues++;
					}
				}
			}


			// With no qualifying pixel the image is left unchanged, which also avoids dividing by
			// zero.
			if (newPixelValues  == 0)
			{
				return;
			}

			wpR /= newPixelValues;
			wpG /= newPixelValues;
			wpB /= newPixelValues;


				double Y = wpR;
				double Cb = wpG;
				double Cr = wpB;

				double gR = -1 * 0.1687 * Y - 0.2365 * Cr;
				double gG = 0.5 * Y + 0.8660 * Cb;
				double gB = 0.5 * Y + 0.7010 * Cr;

				double bR = -1 * 0.0813 * Y - 0.1441 * Cb;
				double rG = 0.3313 * Y - 0.1140 * Cb - 0.2366 * Cr;
				double rB = 0.4187 * Y - 0.1441 * Cb - 0.2990 * Cr;

				// The two denominators are negatives of each other. An average with Cb = Cr = 0
				// makes numerator equal denominator in both formulas, so both gains are 1 and the
				// image stays unchanged.
				double kGReferenzwert = (bR * rG - gG * rB) / (gR * bR - gG * gB);
				double kBReferenzwert = (gB * rG - gR * rB) / (gB * gG - gR * bR);



				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						Color c = _bitmap.GetPixel(x,y);
						double R = c.R;
						double G = c.G;
						double B = c.B;

						R *= kGReferenzwert;
						if (R > 255)
						{
							R = 255;
						}
						B *= kBReferenzwert;
						if (B > 255)
						{
							B = 255;
						}
						_bitmap.SetPixel(x,y,Color.FromArgb((int)R,(int)G,(int)B));
					}
				}
		}


		 private UnsafeBitmap JamesonHurvich(UnsafeBitmap _bitmap)
		{
			return _bitmap;
		}

		 public override object Clone()
		{
			return new WhiteColorBalance(this);
		}

	}
}
