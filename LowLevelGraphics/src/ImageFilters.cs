/*
 * Static image filters that copy pixels from bitmaps into flat numeric arrays, pass those arrays
 * to routines on Maths, and turn the results into new bitmaps. Most methods round each side up to
 * a power of two and store every pixel as three interleaved R, G, B entries in a row-major array,
 * with zero padding. They then either draw coefficient magnitudes, or scale the coefficients, run
 * the inverse routine and clamp each channel to 0..255. The wavelet methods use unpadded integer
 * arrays and can scale the quadrants of the coefficient layout separately. The remaining methods
 * rotate a picture onto the principal axes of its non-white pixels, or locate an outer and an
 * inner rectangle by colour scans.
 */
using LowLevelGraphics;
using System;
using System.Collections.Generic;

namespace LowLevelGraphics
{
	/// <summary>
	/// Частотные и вейвлет-фильтры изображений.
	/// </summary>
	public class ImageFilters
	{
		#region Fouriertransformation

		/// <summary>
		/// Builds a spectrum picture in two separable passes. The first pass runs a one-dimensional
		/// transform down every column and stores the clamped real parts in an intermediate bitmap.
		/// The second pass runs a transform along every row of that bitmap, and the magnitudes
		/// divided by 30 become the output. Only the clamped real part of each column coefficient
		/// reaches the row pass.
		/// </summary>
		public static System.Drawing.Bitmap FastFourierTransformation(UnsafeBitmap MyBitmap)
		{
			int i;
			int j;

			int width = MyBitmap.Width;
			int height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int M = 0;
			int N = 0;
			// Rounds the size up to a power of two and counts the doublings, which are passed on
			// as the transform order: width 300 gives w = 512 and M = 9, height 200 gives h = 256
			// and N = 8. A width of 1 or less leaves w = 1 and M = 0.
			while (w < width)
			{
				w = w * 2; M++;
			}
			while (h < height)
			{//M и N - число итераций для FFT
				h = h * 2; N++;
			}
			// Holds the column-pass result at the padded size w x h, and is disposed before the
			// method returns.
			System.Drawing.Bitmap temp = new System.Drawing.Bitmap(w, h);
			System.Drawing.Color c;
			// Fresh arrays are made for each column, so entries for padded rows j >= height keep
			// the zero default of the value-type elements and add nothing to the transform.
			for (i = 0; i < w; i = i + 1)
			{
				//allocate 
				PointD[] Id = new PointD[h];
				PointD[] Re = new PointD[h];
				PointD[] Blue = new PointD[h];
				PointD[] R = new PointD[h];
				PointD[] G = new PointD[h];
				PointD[] B = new PointD[h];
				for (j = 0; j < h; j = j + 1)
				{
					// Red, green and blue go into the real parts of three separate arrays and the
					// imaginary parts are never set, so each column is transformed as purely real
					// data.
					if (i < width && j < height)
					{//Если текущий пиксел не выходит за границы исходного и результирующего массивов
						c = MyBitmap.GetPixel(i, j);
						//читает из исходного массива
						Re[j].x = c.R;
						//Вставляет считанный из массива
						Id[j].x = c.G;
						Blue[j].x = c.B;
					}
				}
				// R, G and B are read afterwards, so they receive the transforms of Re, Id and
				// Blue; order N matches the column length h = 2^N.
				Maths.FastFourierTransformation(Re, R, N);
				//Прямое одномерное преобразование над столбцами
				Maths.FastFourierTransformation(Id, G, N);
				Maths.FastFourierTransformation(Blue, B, N);
				for (j = 0; j < h; j++)
				{ // результирующее значение в итогам преобразования помещаем в результирующий массив
					// Only the real part is kept, truncated to int and clamped to 0..255, so a
					// coefficient of -40.7 becomes 0 and 300.2 becomes 255.
					temp.SetPixel(i, j, System.Drawing.Color.FromArgb(Math.Max(0, Math.Min(255, (int)R[j].x)), Math.Max(0, Math.Min(255, (int)G[j].x)), Math.Max(0, Math.Min(255, (int)B[j].x))));
				}
			}
			// Second pass: each row of the intermediate bitmap is transformed with order M, which
			// matches the row length w = 2^M.
			System.Drawing.Bitmap result = new System.Drawing.Bitmap(w, h);
			for (j = 0; j < h; j++)
			{//Обработка строк
				PointD[] Id = new PointD[w];
				PointD[] Re = new PointD[w];
				PointD[] Blue = new PointD[w];
				PointD[] R = new PointD[w];
				PointD[] G = new PointD[w];
				PointD[] B = new PointD[w];
				for (i = 0; i < w; i++)
				{
					// Only the column index is checked, so padded rows j >= height are still read
					// from temp, while padded columns i >= width stay zero even though temp holds
					// values there.
					if (i < width)
					{

						c = temp.GetPixel(i, j);
						Re[i].x = c.R;
						Id[i].x = c.G;
						Blue[i].x = c.B;
					}
				}
				Maths.FastFourierTransformation(Re, R, M);
				Maths.FastFourierTransformation(Id, G, M);
				Maths.FastFourierTransformation(Blue, B, M);
				int r;
				int g;
				int b;
				for (i = 0; i < w; i++)
				{
					// Each channel shows the magnitude sqrt(x² + y²) divided by 30 and capped at
					// 255: a magnitude of 3000 gives 100, and 7680 gives 256, which is capped. No
					// lower clamp is needed because a magnitude is never negative.
					r = (int)(Math.Sqrt(R[i].x * R[i].x + R[i].y * R[i].y) / 30);
					g = (int)(Math.Sqrt(G[i].x * G[i].x + G[i].y * G[i].y) / 30);
					b = (int)(Math.Sqrt(B[i].x * B[i].x + B[i].y * B[i].y) / 30);
					if (r > 255) r = 255;
					if (g > 255) g = 255;
					if (b > 255) b = 255; //Нормализация значений; далее - масштабирование, что-бы попали в видимую область
					result.SetPixel(i, j, System.Drawing.Color.FromArgb(r, g, b));
				}
			}
			// Only the intermediate bitmap is released here; the returned bitmap belongs to the
			// caller.
			temp.Dispose();
			return result;
		}

		/// <summary>
		/// Прямое и обратное преобразование Фурье - восстановление изображения
		/// </summary>
		/// <param name="_bitmap"></param>
		public static System.Drawing.Bitmap menuItem13_Click(UnsafeBitmap _bitmap)
		{
			// Round trip through the two-dimensional transform and its inverse, with no change to
			// the coefficients, so the output shows how the image comes through the pair of calls.
			// The working arrays are padded to w x h, but Fourier and IFourier receive the
			// original _width and _height.
			int _width = _bitmap.Width;
			int _height = _bitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			// Layout: entry 3 * (y * w + x) holds red, +1 green and +2 blue, each as a complex
			// value, so a padded 4 x 2 picture needs 24 entries.
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];

			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					// Padding pixels outside the source are set to zero so they add nothing, and
					// every imaginary part is set to zero below.
					if ((y < _height) && (x < _width))
					{
						pixel = _bitmap.GetPixel(x, y);
						dataIn[index].x = pixel.R;
						dataIn[index + 1].x = pixel.G;
						dataIn[index + 2].x = pixel.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;


					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;


					index += 3;
				}


			// dataIn is passed to both calls and the pixels are read back from dataIn afterwards;
			// dataOut carries the spectrum from the forward call to the inverse call.
			Maths.Fourier(dataIn, _width, _height, dataOut);
			Maths.IFourier(dataIn, _width, _height, dataOut);

			// Only the original area is copied back, using the padded stride w * 3 to step between
			// rows, so the padding is dropped.
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					// Real parts are truncated toward zero and then clamped to 0..255, so 254.9
					// gives 254 and -0.3 gives 0.
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;

		}

		/// <summary>
		/// Спектр изображения - амплитуда преобразования Фурье для каждого канала
		/// </summary>
		/// <param name="MyBitmap"></param>
		public static System.Drawing.Bitmap menuItem14_Click(UnsafeBitmap MyBitmap)
		{
			// Shows the raw amplitude spectrum of each channel at the padded size w x h, without
			// the quadrant swap used by the two shifted spectrum views.
			int width = MyBitmap.Width;
			int height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < width)
			{
				w = w * 2; N++;
			}
			while (h < height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];

			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < height) && (x < width))
					{
						pixel = MyBitmap.GetPixel(x, y);
						dataIn[index].x = pixel.R;
						dataIn[index + 1].x = pixel.G;
						dataIn[index + 2].x = pixel.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}
					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;
					index += 3;
				}
			// Only the forward transform runs, and dataOut holds the coefficients in the same
			// interleaved layout as dataIn.
			Maths.Fourier(dataIn, width, height, dataOut);

			// index is reset so it can walk dataOut three entries per output pixel, in the same
			// row-major order.
			index = 0;

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					// Each channel shows its magnitude divided by 100, so a coefficient 300 + 400i
					// gives 500 / 100 = 5. Magnitudes of 25600 and above reach 256 and are capped
					// at 255.
					int red = (int)(Math.Sqrt((dataOut[index].x * dataOut[index].x + dataOut[index].y * dataOut[index].y)) / 100);
					int green = (int)(Math.Sqrt((dataOut[index + 1].x * dataOut[index + 1].x + dataOut[index + 1].y * dataOut[index + 1].y)) / 100);
					int blue = (int)(Math.Sqrt((dataOut[index + 2].x * dataOut[index + 2].x + dataOut[index + 2].y * dataOut[index + 2].y)) / 100);

					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					index += 3;
				}

			return resultingBitmap;

		}

		/// <summary>
		/// Grey spectrum view. After the forward transform the coefficient grid is shifted by half
		/// its size in each direction. The average magnitude of the three channels is then drawn
		/// over a centred _width x _height window of a w x h bitmap, and pixels outside that window
		/// are never written.
		/// </summary>
		public static System.Drawing.Bitmap menuItem15_Click(UnsafeBitmap MyBitmap)
		{


			double tempR, tempG, tempB;
			int row, col, j, k;

			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			// dataShift receives the quadrant-swapped copy of dataOut; all three arrays use the
			// interleaved layout of three entries per pixel.
			PointD[] dataOut = new PointD[w * h * 3];
			PointD[] dataIn = new PointD[w * h * 3];
			PointD[] dataShift = new PointD[w * h * 3];

			System.Drawing.Color pixel;
			for (row = 0; row < h; ++row)
				for (col = 0; col < w; ++col)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = MyBitmap.GetPixel(col, row);
						// The index is computed from row and col instead of a running counter; row
						// * w * 3 + col * 3 is the position a counter would have reached.
						dataIn[row * w * 3 + col * 3].x = pixel.R;
						dataIn[row * w * 3 + col * 3 + 1].x = pixel.G;
						dataIn[row * w * 3 + col * 3 + 2].x = pixel.B;
					}
					else
					{
						dataIn[row * w * 3 + col * 3].x = 0.0;
						dataIn[row * w * 3 + col * 3 + 1].x = 0.0;
						dataIn[row * w * 3 + col * 3 + 2].x = 0.0;
					}
					dataIn[row * w * 3 + col * 3].y = 0.0;
					dataIn[row * w * 3 + col * 3 + 1].y = 0.0;
					dataIn[row * w * 3 + col * 3 + 2].y = 0.0;
				}


			Maths.Fourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			// col walks the 3 * w interleaved entries of a row. When w is even, moving by 3 * w /
			// 2 entries is the same as moving by w / 2 pixels, so each entry stays in its own
			// colour channel: for w = 8 the shift is 12 entries, or 4 pixels.
			for (row = 0; row < h; row++)
				for (col = 0; col < w * 3; col++)
				{
					// Rows in the top half take their data from the bottom half and the other way
					// round, so with h = 8 row 1 reads row 5 and row 6 reads row 2.
					if (row < h / 2)
						j = row + (h / 2);
					else
						j = row - (h / 2);
					if (col < w * 3 / 2)
						k = col + 3 * w / 2;
					else
						k = col - 3 * w / 2;
					dataShift[row * w * 3 + col] = dataOut[j * w * 3 + k];
				}


			// The window starts at (h - _height) / 2, so for h = 256 and _height = 200 it covers
			// rows 28 to 227.
			for (int row2 = (h - _height) / 2; row2 < (h + _height) / 2; row2++)
				for (col = (w - _width) / 2; col < (w + _width) / 2; col++)
				{
					tempR = Math.Sqrt(dataShift[w * 3 * row2 + col * 3].x * dataShift[w * 3 * row2 + col * 3].x + dataShift[w * 3 * row2 + col * 3].y * dataShift[w * 3 * row2 + col * 3].y) / 100;
					tempG = Math.Sqrt(dataShift[w * 3 * row2 + col * 3 + 1].x * dataShift[w * 3 * row2 + col * 3 + 1].x + dataShift[w * 3 * row2 + col * 3 + 1].y * dataShift[w * 3 * row2 + col * 3 + 1].y) / 100;
					tempB = Math.Sqrt(dataShift[w * 3 * row2 + col * 3 + 2].x * dataShift[w * 3 * row2 + col * 3 + 2].x + dataShift[w * 3 * row2 + col * 3 + 2].y * dataShift[w * 3 * row2 + col * 3 + 2].y) / 100;

					// The three magnitudes, each divided by 100, are summed, cast to int and then
					// divided by 3 with integer division. Only the upper bound is clamped because
					// magnitudes are never negative.
					int avg = (int)(tempR + tempG + tempB) / 3;
					if (avg > 255)
					{
						avg = 255;
					}
					resultingBitmap.SetPixel(col, row2, System.Drawing.Color.FromArgb(avg, avg, avg));
				}
			return resultingBitmap;

		}

		/// <summary>
		/// Colour version of the shifted spectrum: it uses the same half-size quadrant swap as the
		/// grey view, then every pixel of the full w x h bitmap shows each channel's magnitude
		/// divided by 100.
		/// </summary>
		public static System.Drawing.Bitmap menuItem16_Click(UnsafeBitmap _bitmap)
		{
			int _width = _bitmap.Width;
			int _height = _bitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];


			int index = 0;
			int row;
			int col;
			for (row = 0; row < h; row++)
				for (col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = _bitmap.GetPixel(col, row);
						dataIn[index].x = pixel.R;
						dataIn[index + 1].x = pixel.G;
						dataIn[index + 2].x = pixel.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);

			index = 0;
			int newRow;
			int newCol;
			PointD[] dataShift = new PointD[w * h * 3];

			// Same quadrant swap as the grey view. For h = 4 and w = 4, the entry at row 0, col 0
			// reads row 2, entry 6, which is the red value of pixel 2.
			for (row = 0; row < h; row++)
				for (col = 0; col < 3 * w; col++)
				{
					if (row < h / 2)
						newRow = row + (h / 2);
					else
						newRow = row - (h / 2);
					if (col < w * 3 / 2)
						newCol = col + 3 * w / 2;
					else
						newCol = col - 3 * w / 2;
					dataShift[row * w * 3 + col] = dataOut[newRow * w * 3 + newCol];
				}
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (row = 0; row < h; row++)
				for (col = 0; col < w; col++)
				{
					// index was reset to 0 above and advances by 3 per pixel, which matches the
					// row-major order of dataShift.
					int red = (int)(Math.Sqrt(dataShift[index].x * dataShift[index].x + dataShift[index].y * dataShift[index].y) / 100);
					int green = (int)(Math.Sqrt(dataShift[index + 1].x * dataShift[index + 1].x + dataShift[index + 1].y * dataShift[index + 1].y) / 100);
					int blue = (int)(Math.Sqrt(dataShift[index + 2].x * dataShift[index + 2].x + dataShift[index + 2].y * dataShift[index + 2].y) / 100);

					// Only the upper bound is clamped because a square root is never negative.
					if (red > 255)
						red = 255;
					if (green > 255)
						green = 255;
					if (blue > 255)
						blue = 255;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					index += 3;
				}
			return resultingBitmap;

		}


		/// <summary>
		/// Фильтр нижних частот. nValue - пороговое значение отсечения
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem18_Click(UnsafeBitmap MyBitmap, int nValue)
		{

			// Smooth low-pass filter. Each coefficient is multiplied by 1 / (1 + 0.414 * d² /
			// cutoff²) and the image is rebuilt by the inverse transform. Here d is the distance
			// of the coefficient's (row, column) index from (0, 0), not from the centre of the
			// grid.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						c = MyBitmap.GetPixel(col, row);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			// The transform receives the original size while the arrays use the padded stride, and
			// the filter loop below covers every padded entry.
			Maths.Fourier(dataIn, _width, _height, dataOut);


			float freq = 0;
			float cutoff = 0;


			cutoff = nValue;
			// t = col / 3 turns an interleaved entry index into its pixel column, so all three
			// channels of a pixel get the same factor.
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w * 3; col++)
				{
					int t = col / 3;
					// freq holds the squared distance row² + t², which is why cutoff is squared in
					// the factor. With cutoff 10 and (row, t) = (10, 0), freq = 100 and the factor
					// is 1 / 1.414 ≈ 0.707; at (0, 0) the factor is exactly 1.
					freq = row * row + t * t;
					// Real and imaginary parts are scaled by the same real number, so the phase of
					// each coefficient is kept and only its amplitude changes.
					dataOut[row * 3 * w + col].x *= 1 / (1 + 0.414 * freq / (cutoff * cutoff));
					dataOut[row * 3 * w + col].y *= 1 / (1 + 0.414 * freq / (cutoff * cutoff));
				}
			// The loop below reads dataIn after this call, in the same way as the plain round
			// trip.
			Maths.IFourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}



		/// <summary>
		/// Фильтр верхних частот. nValue - пороговое значение отсечения (1..25)
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem19_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// High-pass counterpart of the smooth low-pass filter: the factor 1 / (1 + 0.414 *
			// (cutoff / d)²) is near 0 for small distances d and approaches 1 far from (0, 0). It
			// loops over pixels and scales the three channels explicitly instead of walking
			// interleaved entries.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						c = MyBitmap.GetPixel(x, y);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}


					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			// The range test comes after the forward transform, so an out-of-range value still
			// costs that transform before null is returned, and callers must handle a null result.
			if ((nValue > 25) || (nValue < 1))
			{
				return null;
			}
			else
			{
				for (int row = 0; row < h; row++)
					for (int col = 0; col < w; col++)
					{
						// At row 0, col 0 the distance is 0, so cutoff / freq is positive infinity
						// in float arithmetic and f becomes 0, which removes the zero-frequency
						// coefficients. With cutoff 10, d = 10 gives f ≈ 0.707 and d = 20 gives f
						// ≈ 0.906.
						freq = (float)Math.Sqrt(row * row + col * col);
						float f;
						f = 1 / (1 + 0.414f * (cutoff / freq) * (cutoff / freq));
						dataOut[row * 3 * w + 3 * col].x *= f;
						dataOut[row * 3 * w + 3 * col].y *= f;
						dataOut[row * 3 * w + 3 * col + 1].x *= f;
						dataOut[row * 3 * w + 3 * col + 1].y *= f;
						dataOut[row * 3 * w + 3 * col + 2].x *= f;
						dataOut[row * 3 * w + 3 * col + 2].y *= f;
					}
				Maths.IFourier(dataIn, _width, _height, dataOut);

				System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
				for (int row = 0; row < _height; row++)
					for (int col = 0; col < _width; col++)
					{
						int red = (int)(dataIn[w * 3 * row + 3 * col].x);
						int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
						int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
						if (red > 255)
							red = 255;
						else if (red < 0)
							red = 0;
						if (green > 255)
							green = 255;
						else if (green < 0)
							green = 0;
						if (blue > 255)
							blue = 255;
						else if (blue < 0)
							blue = 0;
						resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					}
				return resultingBitmap;
			}
		}

		/// <summary>
		/// Идеальный фильтр верхних частот. nValue - пороговое значение отсечения
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem21_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// Ideal high-pass filter. Every coefficient whose index lies strictly closer than
			// cutoff to (0, 0) is set to zero, and everything else passes unchanged. The inverse
			// transform then rebuilds the picture.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						c = MyBitmap.GetPixel(col, row);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			// The ideal filters accept nValue only in 0..250. menuItem21 and menuItem22 return null
			// outside that range.
			if ((nValue > 250) || (nValue < 0))
			{
				return null;
			}
			else
			{
				for (int row = 0; row < h; row++)
					for (int col = 0; col < w * 3; col++)
					{
						int t = col / 3;
						freq = (float)Math.Sqrt(row * row + t * t);
						// The comparison is strict: with cutoff 3 the index (3, 0) survives, while
						// (2, 2) at a distance of about 2.83 is cleared. A cutoff of 0 clears
						// nothing.
						if (freq < cutoff)
						{

							// Both the real and the imaginary part are zeroed in one chained
							// assignment.
							dataOut[row * 3 * w + col].x = dataOut[row * 3 * w + col].y = 0;
						}
					}
				Maths.IFourier(dataIn, _width, _height, dataOut);

				System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
				for (int row = 0; row < _height; row++)
					for (int col = 0; col < _width; col++)
					{
						int red = (int)(dataIn[w * 3 * row + 3 * col].x);
						int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
						int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
						if (red > 255)
							red = 255;
						else if (red < 0)
							red = 0;
						if (green > 255)
							green = 255;
						else if (green < 0)
							green = 0;
						if (blue > 255)
							blue = 255;
						else if (blue < 0)
							blue = 0;
						resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					}
				return resultingBitmap;
			}
		}
		/// <summary>
		/// Идеальный фильтр нижних частот. nValue - пороговое значение отсечения
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem22_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// Ideal low-pass filter: it keeps coefficients whose index lies within cutoff of (0,
			// 0), boundary included, and zeroes the rest before the inverse transform.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						c = MyBitmap.GetPixel(col, row);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			// With nValue 0 only the index (0, 0) survives, since its distance of 0 is not greater
			// than 0.
			if ((nValue < 0) || (nValue > 250))
			{
				return null;
			}
			else
			{
				for (int row = 0; row < h; row++)
					for (int col = 0; col < w * 3; col++)
					{
						int t = col / 3;
						freq = (float)Math.Sqrt(row * row + t * t);
						// With cutoff 3, the index (3, 0) is kept at a distance of exactly 3, and
						// (3, 1) at about 3.16 is cleared.
						if (freq > cutoff)
						{

							dataOut[row * 3 * w + col].x = dataOut[row * 3 * w + col].y = 0;
						}
					}
				Maths.IFourier(dataIn, _width, _height, dataOut);

				System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
				for (int row = 0; row < _height; row++)
					for (int col = 0; col < _width; col++)
					{
						int red = (int)(dataIn[w * 3 * row + 3 * col].x);
						int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
						int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
						if (red > 255)
							red = 255;
						else if (red < 0)
							red = 0;
						if (green > 255)
							green = 255;
						else if (green < 0)
							green = 0;
						if (blue > 255)
							blue = 255;
						else if (blue < 0)
							blue = 0;
						resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					}
				return resultingBitmap;
			}
		}

		/// <summary>
		/// Восстановление изображения делением на передаточную функцию Баттерворта
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem23_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// Restoration by dividing the spectrum by a smooth low-pass response V = 1 / (1 +
			// 0.414 * (d / cutoff)²). Where V is above 0.25 the coefficient is divided by V, which
			// raises it by less than a factor of 4. Where V has dropped to 0.25 or below, the
			// coefficient is instead damped to 20%.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						c = MyBitmap.GetPixel(x, y);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;

			for (int row = 0; row < h; row++)
				for (int col = 0; col < w * 3; col++)
				{
					int t = col / 3;
					freq = (float)Math.Sqrt(row * row + t * t);
					float V;
					// V falls to 0.25 once (d / cutoff)² reaches 3 / 0.414, about 7.25, that is at
					// d ≈ 2.69 * cutoff. With cutoff 10, d = 10 gives V ≈ 0.707 and a gain of ≈
					// 1.414, while d = 30 gives V ≈ 0.212, so the coefficient is multiplied by
					// 0.2.
					V = 1 / (1 + 0.414f * (freq / cutoff) * (freq / cutoff));//передаточная функция фильтра нижних частот
					// The threshold bounds the division, so very small values of V are never used
					// as divisors.
					if (V > 0.25f)
					{
						dataOut[row * 3 * w + col].x /= V;
						dataOut[row * 3 * w + col].y /= V;
					}
					else
					{
						dataOut[row * 3 * w + col].x *= 0.2f;
						dataOut[row * 3 * w + col].y *= 0.2f;
					}
				}
			Maths.IFourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}

		/// <summary>
		/// Инверсная фильтрация с регуляризацией
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// <param name="nValue"></param>
		public static System.Drawing.Bitmap menuItem24_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// Regularised inverse filtering against the same smooth low-pass response d. Each
			// coefficient is multiplied by d / (d² + n) with n = 0.05, which amplifies middle
			// frequencies and falls back toward 0 where d is small.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						c = MyBitmap.GetPixel(x, y);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			// The gain peaks at d = √n ≈ 0.224, where it is about 2.24. At (0, 0), d = 1 and the
			// gain is 1 / 1.05 ≈ 0.952; at d ≈ 0.707 it is about 0.707 / 0.55 ≈ 1.29.
			float n = 0.05f;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w * 3; col++)
				{
					int t = col / 3;
					freq = (float)Math.Sqrt(row * row + t * t);
					float d;
					d = 1 / (1 + 0.414f * (freq / cutoff) * (freq / cutoff));
					dataOut[row * 3 * w + col].x *= d / (d * d + n);
					dataOut[row * 3 * w + col].y *= d / (d * d + n);
				}
			Maths.IFourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}



		/// <summary>
		/// Variant of the regularised inverse filter that multiplies each coefficient by 1 / √(d² +
		/// n), with d the same smooth low-pass response and n = 0.05. Unlike d / (d² + n), this
		/// gain keeps rising as d falls, up to 1 / √0.05 ≈ 4.47 at the highest frequencies.
		/// </summary>
		public static System.Drawing.Bitmap menuItem25_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						c = MyBitmap.GetPixel(x, y);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			float n = 0.05f;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w * 3; col++)
				{
					int t = col / 3;
					freq = (float)Math.Sqrt(row * row + t * t);
					float d;
					d = 1 / (1 + 0.414f * (freq / cutoff) * (freq / cutoff));
					// At (0, 0), d = 1 and the factor is 1 / √1.05 ≈ 0.976; at d = 0.5 it is 1 /
					// √0.3 ≈ 1.83.
					dataOut[row * 3 * w + col].x *= (1 / Math.Sqrt(d * d + n));
					dataOut[row * 3 * w + col].y *= (1 / Math.Sqrt(d * d + n));
				}

			Maths.IFourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}
		/// <summary>
		/// Regularised inverse filter whose regularising term grows with frequency. The factor is d
		/// / (d² + n * 2π * dist), with n = 0.00003, d the smooth low-pass response and dist the
		/// distance of the index from (0, 0).
		/// </summary>
		public static System.Drawing.Bitmap menuItem26_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color c;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];
			long index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						c = MyBitmap.GetPixel(x, y);
						dataIn[index].x = c.R;
						dataIn[index + 1].x = c.G;
						dataIn[index + 2].x = c.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}


					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			float cutoff = 0;

			cutoff = nValue;
			float n = 0.00003f;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w * 3; col++)
				{
					int t = col / 3;
					freq = (float)Math.Sqrt(row * row + t * t);
					// w2 is 2π times the distance. At (0, 0) it is 0, so the factor is d / d² = 1
					// there. With cutoff 10 and a distance of 10, d ≈ 0.707 and n * w2 ≈ 0.00188,
					// so the factor is about 0.707 / 0.502 ≈ 1.41.
					float w2 = (float)(2 * 3.14159265358979323846264338327950 * freq);
					float d;
					d = 1 / (1 + 0.414f * (freq / cutoff) * (freq / cutoff));
					dataOut[row * 3 * w + col].x *= (d / (d * d + n * w2));
					dataOut[row * 3 * w + col].y *= (d / (d * d + n * w2));
				}
			Maths.IFourier(dataIn, _width, _height, dataOut);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}

		#endregion

		#region Дискретные косинусные преобразования
		/// <summary>
		/// Дискретное косинусное преобразование
		/// </summary>
		/// <param name="MyBitmap"></param>
		/// 
		public static System.Drawing.Bitmap menuItem30_Click(UnsafeBitmap MyBitmap)
		{
			// Shows the magnitudes of the discrete cosine transform coefficients. The input uses
			// plain double arrays with the same interleaved, zero-padded layout as the Fourier
			// methods, but without imaginary parts.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			//Задание матриц, требуемых для двумерного преобразования
			Double[] dataIn = new Double[w * h * 3];
			//Создает массив
			Double[] dataOut = new Double[w * h * 3];

			int index = 0;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					if ((y < _height) && (x < _width))
					{
						pixel = MyBitmap.GetPixel(x, y);
						dataIn[index] = pixel.R;
						dataIn[index + 1] = pixel.G;
						dataIn[index + 2] = pixel.B;
					}
					else
					{
						dataIn[index] = 0;
						dataIn[index + 1] = 0;
						dataIn[index + 2] = 0;
					}
					index += 3;
				}

			// FreqDCT reads dataIn and fills dataOut, given only the original size, and only the
			// _width x _height corner of dataOut is drawn.
			Maths.FreqDCT(dataIn, dataOut, _width, _height);

			// The bitmap has the padded size but only the original area is written, so the padding
			// stays as the bitmap was created.
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					// Math.Abs folds negative coefficients onto positive ones before the cast, so
					// -12.6 and 12.6 both give 12, and only the upper clamp is needed.
					int red = (int)Math.Abs(dataOut[row * w * 3 + 3 * col]);
					//Преобразует значения вещественного числа
					int green = (int)Math.Abs(dataOut[row * w * 3 + 3 * col + 1]);
					//в беззнаковое целое
					int blue = (int)Math.Abs(dataOut[row * w * 3 + 3 * col + 2]);

					if (red > 255)
						red = 255;
					if (green > 255)
						green = 255;
					if (blue > 255)
						blue = 255;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					//Помещает в результирующую матрицу

				}
			return resultingBitmap;
		}
		/// <summary>
		/// Cosine transform round trip: FreqDCT fills dataOut, IFreqDCT writes the reconstruction
		/// into a separate dataRestored array, and the original area of that array is drawn.
		/// </summary>
		public static System.Drawing.Bitmap menuItem31_Click(UnsafeBitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			//Задание матриц, требуемых для двумерного преобразования
			Double[] dataIn = new Double[w * h * 3];
			//Создает массив
			Double[] dataOut = new Double[w * h * 3];

			int index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = MyBitmap.GetPixel(col, row);
						dataIn[index] = pixel.R;
						dataIn[index + 1] = pixel.G;
						dataIn[index + 2] = pixel.B;
					}
					else
					{
						dataIn[index] = 0;
						dataIn[index + 1] = 0;
						dataIn[index + 2] = 0;
					}

					index += 3;
				}
			Maths.FreqDCT(dataIn, dataOut, _width, _height);
			Double[] dataRestored = new Double[w * h * 3];
			// IFreqDCT takes the output array first and the coefficients second, the reverse of
			// the argument order of FreqDCT.
			Maths.IFreqDCT(dataRestored, dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					// Absolute values are used, so a slightly negative reconstruction such as -0.4
					// shows as 0, and -3.2 shows as 3.
					int red = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col]);
					//Преобразует значения вещественного числа
					int green = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col + 1]);
					//в беззнаковое целое
					int blue = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col + 2]);

					if (red > 255)
						red = 255;
					if (green > 255)
						green = 255;
					if (blue > 255)
						blue = 255;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					//Помещает в результирующую матрицу

				}
			return resultingBitmap;
		}
		#endregion

		#region WALSH преобразование
		/// <summary>
		/// Walsh counterpart of the cosine coefficient view. It takes a System.Drawing.Bitmap
		/// instead of an UnsafeBitmap and draws the FreqWALSH coefficients scaled by 1000.
		/// </summary>
		public static System.Drawing.Bitmap Walsh(System.Drawing.Bitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			//Задание матриц, требуемых для двумерного преобразования
			Double[] dataIn = new Double[w * h * 3];
			//Создает массив
			Double[] dataOut = new Double[w * h * 3];

			int index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = MyBitmap.GetPixel(col, row);
						dataIn[index] = pixel.R;
						dataIn[index + 1] = pixel.G;
						dataIn[index + 2] = pixel.B;
					}
					else
					{
						dataIn[index] = 0;
						dataIn[index + 1] = 0;
						dataIn[index + 2] = 0;
					}


					index += 3;
				}

			Maths.FreqWALSH(dataIn, dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					// The factor of 1000 makes small coefficients visible: 0.05 becomes 50, and
					// any magnitude of 0.256 or more reaches 256 and is capped at 255.
					int red = (int)Math.Abs(dataOut[row * w * 3 + 3 * col] * 1000);
					//Преобразует значения вещественного числа
					int green = (int)Math.Abs(dataOut[row * w * 3 + 3 * col + 1] * 1000);
					//в беззнаковое целое
					int blue = (int)Math.Abs(dataOut[row * w * 3 + 3 * col + 2] * 1000);

					if (red > 255)
						red = 255;
					if (green > 255)
						green = 255;
					if (blue > 255)
						blue = 255;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					//Помещает в результирующую матрицу
				}
			return resultingBitmap;
		}

		/// <summary>
		/// Walsh round trip: forward into dataOut, inverse into dataRestored, then the original
		/// area of the reconstruction is drawn without the factor of 1000 used by the coefficient
		/// view.
		/// </summary>
		public static System.Drawing.Bitmap menuItem34_Click(UnsafeBitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;

			//Задание матриц, требуемых для двумерного преобразования
			Double[] dataIn = new Double[w * h * 3];
			//Создает массив
			Double[] dataOut = new Double[w * h * 3];

			int index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = MyBitmap.GetPixel(col, row);
						dataIn[index] = pixel.R;
						dataIn[index + 1] = pixel.G;
						dataIn[index + 2] = pixel.B;
					}
					else
					{
						dataIn[index] = 0;
						dataIn[index + 1] = 0;
						dataIn[index + 2] = 0;
					}


					index += 3;
				}

			Maths.FreqWALSH(dataIn, dataOut, _width, _height);
			Double[] dataRestored = new Double[w * h * 3];
			Maths.IFreqWALSH(dataRestored, dataOut, _width, _height);


			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(w, h);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col]);
					//Преобразует значения вещественного числа
					int green = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col + 1]);
					//в беззнаковое целое
					int blue = (int)Math.Abs(dataRestored[row * w * 3 + 3 * col + 2]);

					if (red > 255)
						red = 255;
					if (green > 255)
						green = 255;
					if (blue > 255)
						blue = 255;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					//Помещает в результирующую матрицу
				}
			return resultingBitmap;
		}

		/// <summary>
		/// High-pass filter with the factor 1 / (1 + f² / r²), where f is nValue and r² is the
		/// squared distance of the index from (0, 0). The result is doubled before clamping. Like
		/// Walsh, it takes a System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap menuItem35_Click(System.Drawing.Bitmap MyBitmap, int nValue)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			System.Drawing.Color pixel;
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] dataOut = new PointD[h * w * 3];


			long index = 0;
			for (int row = 0; row < h; row++)
				for (int col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						pixel = MyBitmap.GetPixel(col, row);
						dataIn[index].x = pixel.R;
						dataIn[index + 1].x = pixel.G;
						dataIn[index + 2].x = pixel.B;
					}
					else
					{
						dataIn[index].x = 0.0;
						dataIn[index + 1].x = 0.0;
						dataIn[index + 2].x = 0.0;
					}

					dataIn[index].y = 0.0;
					dataIn[index + 1].y = 0.0;
					dataIn[index + 2].y = 0.0;

					index += 3;
				}

			Maths.Fourier(dataIn, _width, _height, dataOut);
			float freq = 0;
			freq = nValue;
			// Values from 0 to 30 are accepted; any other value returns null after the forward
			// transform has already run.
			if ((nValue > 30) || (nValue < 0))
			{
				return null;
			}
			else
			{
				double tmp;
				for (int row = 0; row < h; row++)
					for (int col = 0; col < w * 3; col++)
					{
						int t = col / 3;
						// At (0, 0), r² is 0, so for nValue > 0 the quotient is infinite and the
						// factor is 0, which removes the zero-frequency terms. With nValue 10 and
						// r² = 100 the factor is 1 / (1 + 1) = 0.5; with r² = 400 it is 0.8.
						tmp = row * row + t * t;
						tmp = freq * freq / tmp;
						tmp = 1 / (1 + tmp);
						dataOut[row * 3 * w + col].x *= tmp;
						dataOut[row * 3 * w + col].y *= tmp;
					}
				Maths.IFourier(dataIn, _width, _height, dataOut);

				System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
				for (int row = 0; row < _height; row++)
					for (int col = 0; col < _width; col++)
					{
						// Each reconstructed value is doubled before truncation, so 60.4 becomes
						// 120, and anything from 128 up reaches 256 and is capped at 255.
						int red = (int)(dataIn[w * 3 * row + 3 * col].x * 2);
						int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x * 2);
						int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x * 2);
						if (red > 255)
							red = 255;
						else if (red < 0)
							red = 0;
						if (green > 255)
							green = 255;
						else if (green < 0)
							green = 0;
						if (blue > 255)
							blue = 255;
						else if (blue < 0)
							blue = 0;
						resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					}
				return resultingBitmap;
			}
		}
		#endregion

		#region Phase Correlation Method

		/// <summary>
		/// Blurs the image by multiplying its spectrum with the spectrum of a 5 x 5 averaging
		/// kernel and inverting the product. By the convolution property of the discrete Fourier
		/// transform this is a circular convolution, so content near one edge can mix with the
		/// opposite edge.
		/// </summary>
		public static System.Drawing.Bitmap menuItem36_Click(UnsafeBitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}


			/* Инициализация матрицы исходного массива, матрицы фильтра */
			PointD[] dataIn = new PointD[h * w * 3];
			// h1Array holds the kernel, and fftOne and fftTwo hold the two spectra; all four
			// arrays share the interleaved complex layout.
			PointD[] h1Array = new PointD[h * w * 3];
			PointD[] fftOne = new PointD[h * w * 3];
			PointD[] fftTwo = new PointD[h * w * 3];


			/* Заполнение исходного массива и матрицы фильтра */
			long nIndex = 0;
			for (long row = 0; row < h; row++)
			{
				for (long col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						System.Drawing.Color pixel = MyBitmap.GetPixel((int)col, (int)row);
						dataIn[nIndex].x = pixel.R;
						dataIn[nIndex + 1].x = pixel.G;
						dataIn[nIndex + 2].x = pixel.B;
					}
					else
					{
						dataIn[nIndex].x = 0.0;
						dataIn[nIndex + 1].x = 0.0;
						dataIn[nIndex + 2].x = 0.0;

					}
					dataIn[nIndex].y = 0.0;
					dataIn[nIndex + 1].y = 0.0;
					dataIn[nIndex + 2].y = 0.0;

					// fftOne and fftTwo are set to zero explicitly before the transforms fill
					// them.
					fftOne[nIndex].x = 0.0;
					fftOne[nIndex + 1].x = 0.0;
					fftOne[nIndex + 2].x = 0.0;

					fftOne[nIndex].y = 0.0;
					fftOne[nIndex + 1].y = 0.0;
					fftOne[nIndex + 2].y = 0.0;

					// The kernel occupies the top-left 5 x 5 pixels of each channel with a weight
					// of 0.04, so its 25 weights sum to 1 and the average brightness is kept.
					if ((col < 5) && (row < 5))
					{
						h1Array[nIndex].x = 0.04;
						h1Array[nIndex + 1].x = 0.04;
						h1Array[nIndex + 2].x = 0.04;
					}
					else
					{
						h1Array[nIndex].x = 0.0;
						h1Array[nIndex + 1].x = 0.0;
						h1Array[nIndex + 2].x = 0.0;
					}
					h1Array[nIndex].y = 0.0;
					h1Array[nIndex + 1].y = 0.0;
					h1Array[nIndex + 2].y = 0.0;
					fftTwo[nIndex].x = 0.0;
					fftTwo[nIndex + 1].x = 0.0;
					fftTwo[nIndex + 2].x = 0.0;
					fftTwo[nIndex].y = 0.0;
					fftTwo[nIndex + 1].y = 0.0;
					fftTwo[nIndex + 2].y = 0.0;
					nIndex += 3;
				}
			}

			/*Двумерное ДПФ */
			Maths.Fourier(dataIn, _width, _height, fftOne);
			// The kernel is transformed with the same size arguments as the image, so the two
			// spectra line up entry by entry.
			Maths.Fourier(h1Array, _width, _height, fftTwo);

			PointD[] data = new PointD[h * w * 3];
			for (long i = 0; i < (h * w * 3); i++)
			{
				// Complex product (a + bi)(c + di) = (ac - bd) + (bc + ad)i, computed for every
				// entry, so each colour channel is multiplied by its own kernel spectrum.
				data[i].x = ((fftOne[i].x * fftTwo[i].x) - (fftOne[i].y * fftTwo[i].y));
				data[i].y = ((fftOne[i].y * fftTwo[i].x) + (fftOne[i].x * fftTwo[i].y));
			}

			// dataIn is passed with the product, and the loop below reads the rebuilt pixels from
			// dataIn.
			Maths.IFourier(dataIn, _width, _height, data);


			// код явл. прабразованием последнего слоя массива dataIn, которфй явл. конечным результатом
			//работы преобразований в матрицу
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (int)(dataIn[w * 3 * row + 3 * col].x);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}

		#endregion

		#region Phase Only Filtering

		/// <summary>
		/// Inverse filter for the same 5 x 5 averaging kernel. The image spectrum is divided by the
		/// kernel spectrum wherever the kernel's squared magnitude exceeds 0.001, and left as it is
		/// elsewhere, before the inverse transform.
		/// </summary>
		public static System.Drawing.Bitmap menuItem37_Click(UnsafeBitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			/* Инициализация матрицы исходного массива, матрицы фильтра */
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] h1Array = new PointD[h * w * 3];
			PointD[] fftOne = new PointD[h * w * 3];
			PointD[] fftTwo = new PointD[h * w * 3];

			/* Заполнение исходного массива и матрицы фильтра */
			long nIndex = 0;
			for (long row = 0; row < h; row++)
			{
				for (long col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						System.Drawing.Color pixel = MyBitmap.GetPixel((int)col, (int)row);
						dataIn[nIndex].x = pixel.R;
						dataIn[nIndex + 1].x = pixel.G;
						dataIn[nIndex + 2].x = pixel.B;
					}
					else
					{
						dataIn[nIndex].x = 0.0;
						dataIn[nIndex + 1].x = 0.0;
						dataIn[nIndex + 2].x = 0.0;

					}
					dataIn[nIndex].y = 0.0;
					dataIn[nIndex + 1].y = 0.0;
					dataIn[nIndex + 2].y = 0.0;

					fftOne[nIndex].x = 0.0;
					fftOne[nIndex + 1].x = 0.0;
					fftOne[nIndex + 2].x = 0.0;

					fftOne[nIndex].y = 0.0;
					fftOne[nIndex + 1].y = 0.0;
					fftOne[nIndex + 2].y = 0.0;

					if ((col < 5) && (row < 5))
					{
						h1Array[nIndex].x = 0.04;
						h1Array[nIndex + 1].x = 0.04;
						h1Array[nIndex + 2].x = 0.04;
					}
					else
					{
						h1Array[nIndex].x = 0.0;
						h1Array[nIndex + 1].x = 0.0;
						h1Array[nIndex + 2].x = 0.0;
					}
					h1Array[nIndex].y = 0.0;
					h1Array[nIndex + 1].y = 0.0;
					h1Array[nIndex + 2].y = 0.0;
					fftTwo[nIndex].x = 0.0;
					fftTwo[nIndex + 1].x = 0.0;
					fftTwo[nIndex + 2].x = 0.0;
					fftTwo[nIndex].y = 0.0;
					fftTwo[nIndex + 1].y = 0.0;
					fftTwo[nIndex + 2].y = 0.0;
					nIndex += 3;
				}
			}

			/*Двумерное ДПФ */
			Maths.Fourier(dataIn, _width, _height, fftOne);
			Maths.Fourier(h1Array, _width, _height, fftTwo);

			double realOne;
			double imaginaryOne;
			double realTwo;
			double imaginaryTwo;
			//обработка сокращение вычислений
			for (long i = 0; i < (h * w * 3); i++)
			{
				realOne = fftOne[i].x;
				imaginaryOne = fftOne[i].y;
				realTwo = fftTwo[i].x;
				imaginaryTwo = fftTwo[i].y;

				// The 0.001 threshold keeps near-zero kernel coefficients out of the division;
				// those entries keep the undivided image coefficient.
				if (((realTwo * realTwo) + (imaginaryTwo * imaginaryTwo)) > 0.001)
				{
					// Complex division (a + bi) / (c + di) = ((ac + bd) + (bc - ad)i) / (c² + d²);
					// for a = 2, b = 0, c = 1, d = 1 it gives (2 - 2i) / 2 = 1 - i.
					fftOne[i].x = ((realOne * realTwo + imaginaryOne * imaginaryTwo) / (realTwo * realTwo + imaginaryTwo * imaginaryTwo));
					fftOne[i].y = ((imaginaryOne * realTwo - realOne * imaginaryTwo) / (realTwo * realTwo + imaginaryTwo * imaginaryTwo));
				}
			}

			Maths.IFourier(dataIn, _width, _height, fftOne);


			// код является преобразованием последнего слоя массива dataIn, которфй является конечным результатом
			//работы преобразований в матрицу
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);

			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					// Output is scaled by 255 / 300 after the multiply, so a reconstructed 300
					// maps to 255 and 150 maps to 127.
					int red = (int)(dataIn[w * 3 * row + 3 * col].x * 255 / 300);
					int green = (int)(dataIn[w * 3 * (row) + 3 * col + 1].x * 255 / 300);
					int blue = (int)(dataIn[w * 3 * (row) + 3 * col + 2].x * 255 / 300);
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}
		#endregion

		#region Wiener Filtering

		/// <summary>
		/// Wiener-style restoration with the 5 x 5 averaging kernel. Each image coefficient is
		/// divided by the kernel coefficient and weighted by |H|² / (|H|² + nsr), which shrinks
		/// toward zero where the kernel response is weak compared with nsr.
		/// </summary>
		public static System.Drawing.Bitmap menuItem38_Click(UnsafeBitmap MyBitmap)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int w = 1;
			int h = 1;
			int N = 0;
			int M = 0;
			while (w < _width)
			{
				w = w * 2; N++;
			}
			while (h < _height)
			{
				h = h * 2; M++;
			}
			/* Инициализация матрицы исходного массива, матрицы фильтра */
			PointD[] dataIn = new PointD[h * w * 3];
			PointD[] h1Array = new PointD[h * w * 3];
			PointD[] fftOne = new PointD[h * w * 3];
			PointD[] fftTwo = new PointD[h * w * 3];
			// nsr is filled in the same pass and indexed like the spectra: entries whose pixel
			// position falls in the top-left 5 x 5 block get 0.5, and all others get 0.05.
			Double[] nsr = new Double[h * w * 3];

			/* Заполнение исходного массива и матрицы фильтра */
			long nIndex = 0;
			for (long row = 0; row < h; row++)
			{
				for (long col = 0; col < w; col++)
				{
					if ((row < _height) && (col < _width))
					{
						System.Drawing.Color pixel = MyBitmap.GetPixel((int)col, (int)row);
						dataIn[nIndex].x = pixel.R;
						dataIn[nIndex + 1].x = pixel.G;
						dataIn[nIndex + 2].x = pixel.B;
					}
					else
					{
						dataIn[nIndex].x = 0.0;
						dataIn[nIndex + 1].x = 0.0;
						dataIn[nIndex + 2].x = 0.0;
					}
					dataIn[nIndex].y = 0.0;
					dataIn[nIndex + 1].y = 0.0;
					dataIn[nIndex + 2].y = 0.0;

					fftOne[nIndex].x = 0.0;
					fftOne[nIndex + 1].x = 0.0;
					fftOne[nIndex + 2].x = 0.0;

					fftOne[nIndex].y = 0.0;
					fftOne[nIndex + 1].y = 0.0;
					fftOne[nIndex + 2].y = 0.0;

					if ((col < 5) && (row < 5))
					{
						h1Array[nIndex].x = 0.04;
						h1Array[nIndex + 1].x = 0.04;
						h1Array[nIndex + 2].x = 0.04;
						nsr[nIndex] = 0.5;
						nsr[nIndex + 1] = 0.5;
						nsr[nIndex + 2] = 0.5;
					}
					else
					{
						h1Array[nIndex].x = 0.0;
						h1Array[nIndex + 1].x = 0.0;
						h1Array[nIndex + 2].x = 0.0;
						nsr[nIndex] = 5.0E-2;
						nsr[nIndex + 1] = 5.0E-2;
						nsr[nIndex + 2] = 5.0E-2;
					}
					h1Array[nIndex].y = 0.0;
					h1Array[nIndex + 1].y = 0.0;
					h1Array[nIndex + 2].y = 0.0;
					fftTwo[nIndex].x = 0.0;
					fftTwo[nIndex + 1].x = 0.0;
					fftTwo[nIndex + 2].x = 0.0;
					fftTwo[nIndex].y = 0.0;
					fftTwo[nIndex + 1].y = 0.0;
					fftTwo[nIndex + 2].y = 0.0;
					nIndex += 3;
				}
			}

			/*Двумерное ДПФ */
			Maths.Fourier(dataIn, _width, _height, fftOne);
			Maths.Fourier(h1Array, _width, _height, fftTwo);

			double realOne;
			double imaginaryOne;
			double realTwo;
			double imaginaryTwo;
			double modul_sq;
			Double tempD;
			for (long i = 0; i < (h * w * 3); i++)
			{
				realOne = fftOne[i].x;
				imaginaryOne = fftOne[i].y;

				realTwo = fftTwo[i].x;
				imaginaryTwo = fftTwo[i].y;
				modul_sq = (realTwo * realTwo) + (imaginaryTwo * imaginaryTwo);
				// Weight examples: |H|² = 0.45 with nsr 0.05 gives 0.45 / 0.5 = 0.9, and |H|² =
				// 0.05 gives 0.5.
				tempD = modul_sq / (modul_sq + nsr[i]);

				// The quotient uses the same complex division formula as the inverse filter, and
				// both parts are then scaled by the weight.
				fftOne[i].x = tempD * (realOne * realTwo + imaginaryOne * imaginaryTwo) / (realTwo * realTwo + imaginaryTwo * imaginaryTwo);
				fftOne[i].y = tempD * (imaginaryOne * realTwo - realOne * imaginaryTwo) / (realTwo * realTwo + imaginaryTwo * imaginaryTwo);
			}

			Maths.IFourier(dataIn, _width, _height, fftOne);


			// код явл. прабразованием последнего слоя массива dataIn, которфй явл. конечным результатом
			//работы преобразований в матрицу
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);

			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{

					// re and im both read the real part .x after truncation to int, so √magnitude
					// equals |x| · √2: x = 100 gives √20000 ≈ 141, plus 40 makes 181. Negative
					// values therefore show as bright as positive ones.
					Double re = (int)dataIn[w * 3 * row + 3 * col].x;
					Double im = (int)dataIn[w * 3 * row + 3 * col].x;
					Double magnitude = (re * re) + (im * im);
					int red = ((int)(Math.Sqrt(magnitude) + 40));

					re = (int)dataIn[w * 3 * row + 3 * col + 1].x;
					im = (int)dataIn[w * 3 * row + 3 * col + 1].x;
					magnitude = (re * re) + (im * im);
					int green = ((int)(Math.Sqrt(magnitude) + 40));

					re = (int)dataIn[w * 3 * row + 3 * col + 2].x;
					im = (int)dataIn[w * 3 * row + 3 * col + 2].x;
					magnitude = (re * re) + (im * im);
					int blue = ((int)(Math.Sqrt(magnitude) + 40));

					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}
		#endregion

		#region Discrete Wavelet Transformation
		/// <summary>
		/// Дискретное вейвлет-преобразование Хаара
		/// </summary>
		/// <param name="MyBitmap"></param>
		public static System.Drawing.Bitmap menuItem40_Click(UnsafeBitmap MyBitmap)
		{
			// Haar wavelet view of a grey version of the image, without padding: the integer array
			// has exactly _width * _height entries and is transformed in place by
			// DiscreteWaveletTransform.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int temp;
			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height];

			int index = 0;
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					// Integer grey value with weights of 2, 7 and 1 tenths, so white stays 255; R
					// = 100, G = 50, B = 200 gives (200 + 350 + 200) / 10 = 75.
					temp = (2 * pixel.R + 7 * pixel.G + pixel.B) / 10;
					dataOut[index++] = temp;
				}

			Maths.DiscreteWaveletTransform(dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int avg = dataOut[row * _width + col];
					// Pixels with row > _height / 2 or col > _width / 2 are drawn as 80 + 4 *
					// value, so -5 becomes 60 and 50 becomes 280, which is clamped to 255. The
					// test is strict, so row _height / 2 itself is drawn unchanged.
					if ((row > _height / 2) || (col > _width / 2))
						avg = 80 + avg * 4;
					if (avg > 255)
						avg = 255;
					else if (avg < 0)
						avg = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(avg, avg, avg));
				}
			return resultingBitmap;


		}
		#endregion

		#region DWT-2

		/// <summary>
		/// Дискретное вейвлет-преобразование Хаара - 2
		/// </summary>
		/// <param name="MyBitmap"></param>
		public static System.Drawing.Bitmap WaveletTransform(UnsafeBitmap MyBitmap)
		{
			// Grey Haar round trip: the forward and inverse transforms run back to back on the
			// same array in place, and the clamped result is drawn.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int temp;
			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height];

			int index = 0;
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					temp = (2 * pixel.R + 7 * pixel.G + pixel.B) / 10;
					dataOut[index++] = temp;
				}

			Maths.DiscreteWaveletTransform(dataOut, _width, _height);
			// InverseDicreteWaveletTransform works on the array the forward call has just changed,
			// so the two calls must stay in this order.
			Maths.InverseDicreteWaveletTransform(dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int avg = dataOut[row * _width + col];
					if (avg > 255)
						avg = 255;
					else if (avg < 0)
						avg = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(avg, avg, avg));
				}
			return resultingBitmap;


		}

		#endregion

		#region DWT-3
		/// <summary>
		/// Отображение коэффициентов вейвлет-преобразования
		/// </summary>
		/// <param name="MyBitmap"></param>
		public static System.Drawing.Bitmap menuItem43_Click(System.Drawing.Bitmap MyBitmap)
		{
			// Colour wavelet view that runs DWT1 on an interleaved R, G, B integer array of
			// exactly _width * _height * 3 entries and amplifies everything outside the top-left
			// quadrant.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height * 3];

			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					dataOut[row * _width * 3 + col * 3] = pixel.R;
					dataOut[row * _width * 3 + col * 3 + 1] = (pixel.G);
					dataOut[row * _width * 3 + col * 3 + 2] = (pixel.B);
				}

			Maths.DWT1(dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (dataOut[row * _width * 3 + col * 3]);
					int green = dataOut[row * _width * 3 + col * 3 + 1];
					int blue = dataOut[row * _width * 3 + col * 3 + 2];

					// The two tests stack: a pixel past both midlines is multiplied by 10 twice,
					// 100 in all, and a pixel past only one midline by 10. A value of 3 therefore
					// shows as 3, as 30, or as 300 clamped to 255.
					if ((row > _height / 2) || (col > _width / 2))
					{
						red *= 10;
						green *= 10;
						blue *= 10;
					}
					if ((row > _height / 2) && (col > _width / 2))
					{
						red *= 10;
						green *= 10;
						blue *= 10;
					}
					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));

				}
			return resultingBitmap;


		}


		// код восстановленного вейвлета с изображением
		public static System.Drawing.Bitmap menuItem44_Click(UnsafeBitmap MyBitmap)
		{
			// Colour round trip through DWT1 and IDWT1 on the interleaved integer array, showing
			// the clamped reconstruction.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height * 3];
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					dataOut[row * _width * 3 + col * 3] = (pixel.R);
					dataOut[row * _width * 3 + col * 3 + 1] = (pixel.G);
					dataOut[row * _width * 3 + col * 3 + 2] = (pixel.B);
				}

			Maths.DWT1(dataOut, _width, _height);
			Maths.IDWT1(dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (dataOut[row * _width * 3 + col * 3]);
					int green = (dataOut[row * _width * 3 + col * 3 + 1]);
					int blue = (dataOut[row * _width * 3 + col * 3 + 2]);

					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}

		// код вейвлет-фильтрации
		public static System.Drawing.Bitmap menuItem45_Click(UnsafeBitmap MyBitmap, int nValue)
		{
			// Wavelet filtering that scales only the bottom-right quadrant of the DWT1 output by
			// nValue / 10 before IDWT1.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;

			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height * 3];
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					dataOut[row * _width * 3 + col * 3] = (pixel.R);
					dataOut[row * _width * 3 + col * 3 + 1] = (pixel.G);
					dataOut[row * _width * 3 + col * 3 + 2] = (pixel.B);
				}

			Maths.DWT1(dataOut, _width, _height);
			float k = 0;
			// Detail is scaled only for nValue in 1..199, which gives a factor k from 0.1 to 19.9.
			// Otherwise nothing after the forward transform runs, and the method returns null.
			if ((nValue > 0) && (nValue < 200))
			{
				// The multiply is done in float and truncated toward zero: with nValue 5, k = 0.5,
				// so 7 becomes 3 and -7 becomes -3.
				k = nValue / 10f;

				// The quadrant starts at _height / 2 and _width / 2 inclusive, so for a 5 x 5
				// image it covers rows and columns 2 to 4.
				for (int row = _height / 2; row < _height; row++)
					for (int col = _width / 2; col < _width; col++)
					{
						dataOut[row * _width * 3 + col * 3] = (int)(dataOut[row * _width * 3 + col * 3] * k);
						dataOut[row * _width * 3 + col * 3 + 1] = (int)(dataOut[row * _width * 3 + col * 3 + 1] * k);
						dataOut[row * _width * 3 + col * 3 + 2] = (int)(dataOut[row * _width * 3 + col * 3 + 2] * k);
					}

				Maths.IDWT1(dataOut, _width, _height);

				System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
				for (int row = 0; row < _height; row++)
					for (int col = 0; col < _width; col++)
					{
						int red = (dataOut[row * _width * 3 + col * 3]);
						int green = (dataOut[row * _width * 3 + col * 3 + 1]);
						int blue = (dataOut[row * _width * 3 + col * 3 + 2]);

						if (red > 255)
							red = 255;
						else if (red < 0)
							red = 0;
						if (green > 255)
							green = 255;
						else if (green < 0)
							green = 0;
						if (blue > 255)
							blue = 255;
						else if (blue < 0)
							blue = 0;
						resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
					}
				return resultingBitmap;
			}
			return null;
		}

		/// <summary>
		/// Applies a gain to each quadrant of the DWT1 output, given in tenths: ll for the
		/// top-left, lh1 for the bottom-left, hl for the top-right and hh for the bottom-right. The
		/// four loops split at _height / 2 and _width / 2, so each entry is scaled exactly once,
		/// and IDWT1 then rebuilds the image.
		/// </summary>
		public static System.Drawing.Bitmap DiscreteWaveletTransform(UnsafeBitmap MyBitmap, int ll, int lh1, int hl, int hh)
		{
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			System.Drawing.Color pixel;

			int[] dataOut = new int[_width * _height * 3];

			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					pixel = MyBitmap.GetPixel(col, row);
					dataOut[row * _width * 3 + col * 3] = (pixel.R);
					dataOut[row * _width * 3 + col * 3 + 1] = (pixel.G);
					dataOut[row * _width * 3 + col * 3 + 2] = (pixel.B);
				}

			Maths.DWT1(dataOut, _width, _height);

			for (int row = 0; row < _height / 2; row++)
				for (int col = 0; col < _width / 2; col++)
				{
					// Integer arithmetic multiplies before dividing, so no precision is lost until
					// the final truncation toward zero: 7 with gain 15 gives 105 / 10 = 10, and -7
					// with gain 5 gives -35 / 10 = -3. A gain of 10 leaves values unchanged.
					dataOut[row * _width * 3 + col * 3] = (dataOut[row * _width * 3 + col * 3] * (ll) / 10);
					dataOut[row * _width * 3 + col * 3 + 1] = (dataOut[row * _width * 3 + col * 3 + 1] * (ll) / 10);
					dataOut[row * _width * 3 + col * 3 + 2] = (dataOut[row * _width * 3 + col * 3 + 2] * (ll) / 10);
				}
			for (int row = _height / 2; row < _height; row++)
				for (int col = 0; col < _width / 2; col++)
				{
					dataOut[row * _width * 3 + col * 3] = (dataOut[row * _width * 3 + col * 3] * (lh1) / 10);
					dataOut[row * _width * 3 + col * 3 + 1] = (dataOut[row * _width * 3 + col * 3 + 1] * (lh1) / 10);
					dataOut[row * _width * 3 + col * 3 + 2] = (dataOut[row * _width * 3 + col * 3 + 2] * (lh1) / 10);
				}
			for (int row = 0; row < _height / 2; row++)
				for (int col = _width / 2; col < _width; col++)
				{
					dataOut[row * _width * 3 + col * 3] = (dataOut[row * _width * 3 + col * 3] * (hl) / 10);
					dataOut[row * _width * 3 + col * 3 + 1] = (dataOut[row * _width * 3 + col * 3 + 1] * (hl) / 10);
					dataOut[row * _width * 3 + col * 3 + 2] = (dataOut[row * _width * 3 + col * 3 + 2] * (hl) / 10);
				}
			for (int row = _height / 2; row < _height; row++)
				for (int col = _width / 2; col < _width; col++)
				{
					dataOut[row * _width * 3 + col * 3] = (dataOut[row * _width * 3 + col * 3] * (hh) / 10);
					dataOut[row * _width * 3 + col * 3 + 1] = (dataOut[row * _width * 3 + col * 3 + 1] * (hh) / 10);
					dataOut[row * _width * 3 + col * 3 + 2] = (dataOut[row * _width * 3 + col * 3 + 2] * (hh) / 10);
				}
			Maths.IDWT1(dataOut, _width, _height);

			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(_width, _height);
			for (int row = 0; row < _height; row++)
				for (int col = 0; col < _width; col++)
				{
					int red = (dataOut[row * _width * 3 + col * 3]);
					int green = (dataOut[row * _width * 3 + col * 3 + 1]);
					int blue = (dataOut[row * _width * 3 + col * 3 + 2]);

					if (red > 255)
						red = 255;
					else if (red < 0)
						red = 0;
					if (green > 255)
						green = 255;
					else if (green < 0)
						green = 0;
					if (blue > 255)
						blue = 255;
					else if (blue < 0)
						blue = 0;
					resultingBitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(red, green, blue));
				}
			return resultingBitmap;
		}

		#endregion

		#region Выравнивание по главным осям

		/// <summary>
		/// Поворот изображения так, чтобы главные оси распределения недобелых пикселей совпали с осями координат
		/// </summary>
		/// <param name="MyBitmap"></param>
		public static System.Drawing.Bitmap menuItem47_Click(System.Drawing.Bitmap MyBitmap)
		{
			// Aligns the picture with the principal axes of its non-white pixels. It accumulates
			// the mean and second moments of their coordinates and passes the 2 x 2 covariance to
			// Maths.THREECROSS and Maths.BSTQ. It then normalises two rows of covariance and
			// resamples the image through that rotation about the mean.
			int _width = MyBitmap.Width;
			int _height = MyBitmap.Height;
			int x, y, size;
			// size is the larger side; the output bitmap is size x size, so either orientation
			// fits.
			if (_width > _height)
				size = _width;
			else
				size = _height;
			long sumX, sumY, count;
			double[,] covariance = new double[2, 2];
			double[,] transform = new double[2, 2];
			double[] diagonal = new double[2];
			double[] offDiagonal = new double[2];
			sumX = 0;
			sumY = 0;
			count = 0;
			covariance[0, 0] = covariance[0, 1] = covariance[1, 0] = covariance[1, 1] = 0;

			double norm;
			long targetRow, targetCol;
			System.Drawing.Color pixel;
			int gray;
			int sourceX, sourceY;

			// dataOut holds the output grey values in _width * _height entries, each preset to 255
			// in the loop below, so positions that no rotated pixel reaches stay white.
			double[] dataOut = new double[_width * _height];
			// x runs over _height and y over _width; GetPixel takes y as the column and x as the
			// row, and the index uses them in that order. Only pixels with gray below 255 count
			// towards the mean and the moments.
			for (x = 0; x < _height; x++)
				for (y = 0; y < _width; y++)
				{
					dataOut[x * _width + y] = 255;
					pixel = MyBitmap.GetPixel(y, x);
					gray = (2 * pixel.R + 7 * pixel.G + pixel.B) / 10;
					if (gray < 255)
					{
						sumX += x;
						sumY += y;
						count++;
						covariance[0, 0] = covariance[0, 0] + x * x;
						covariance[0, 1] = covariance[0, 1] + x * y;
						covariance[1, 0] = covariance[1, 0] + y * x;
						covariance[1, 1] = covariance[1, 1] + y * y;
					}
				}
			// sumX and sumY are long, so the means are truncated integers: coordinates 0, 1 and 2
			// with count 3 give 1, while 0 and 1 give 0. If no pixel is below 255, count is 0 and
			// this long division throws DivideByZeroException.
			sumX /= count;
			sumY /= count;
			// The moments become covariances as E[x²] - mean², using the truncated means.
			covariance[0, 0] = covariance[0, 0] / count - sumX * sumX;
			covariance[0, 1] = covariance[0, 1] / count - sumX * sumY;
			covariance[1, 0] = covariance[1, 0] / count - sumX * sumY;
			covariance[1, 1] = covariance[1, 1] / count - sumY * sumY;

			double eps = 1e-06;
			// The code below takes its rotation coefficients from covariance after these two
			// calls, not from transform, diagonal or offDiagonal.
			Maths.THREECROSS(covariance, transform, diagonal, offDiagonal);
			Maths.BSTQ(diagonal, offDiagonal, covariance, eps, 50);

			// covariance[0, 0] is replaced by covariance[0, 1] before normalising, so with
			// covariance[0, 1] = 3 row 0 becomes (3, 3) / 4.24 ≈ (0.707, 0.707).
			norm = covariance[0, 1];
			covariance[0, 0] = norm;
			for (x = 0; x <= 1; x++)
			{
				// Each row is divided by its length so the rotation does not scale the picture; a
				// row (3, 4) becomes (0.6, 0.8).
				norm = Math.Pow(covariance[x, 0], 2) + Math.Pow(covariance[x, 1], 2);
				norm = Math.Sqrt(norm);
				covariance[x, 0] = covariance[x, 0] / norm;
				covariance[x, 1] = covariance[x, 1] / norm;
			}

			// The mapping is driven by the target: every offset in [-size + 1, size - 1]² is
			// mapped back through the rotation around the mean (sumX, sumY) and fetches its sample
			// from the source.
			for (x = -size + 1; x < size; x++)
				for (y = -size + 1; y < size; y++)
				{
					// The cast to int truncates toward zero, so a source coordinate of 4.9 reads
					// pixel 4 and -0.5 reads pixel 0.
					sourceX = (int)(x * covariance[0, 0] - y * covariance[0, 1] + sumX);
					sourceY = (int)(-x * covariance[1, 0] + y * covariance[1, 1] + sumY);
					if (sourceX >= 0 && sourceX < _height && sourceY >= 0 && sourceY < _width)
					{
						pixel = MyBitmap.GetPixel(sourceY, sourceX);
						gray = (2 * pixel.R + 7 * pixel.G + pixel.B) / 10;
						// The target is placed around the image centre, with y as the row offset
						// and x as the column offset, and positions outside _width x _height are
						// dropped.
						targetRow = (long)(_height / 2) + (long)y;
						targetCol = (long)(_width / 2) + (long)x;
						if (targetRow >= 0 && targetRow < _height && targetCol >= 0 && targetCol < _width)
							dataOut[targetCol + targetRow * _width] = gray;
					}
				}

			// The result is size x size and is filled from dataOut with stride _width, over its
			// _width * _height entries.
			System.Drawing.Bitmap resultingBitmap = new System.Drawing.Bitmap(size, size);
			for (x = 0; x < _height; x++)
				for (y = 0; y < _width; y++)
				{
					gray = (int)dataOut[x * _width + y];
					// Copying out swaps axes and mirrors: dataOut row x, column y goes to bitmap
					// column _height - 1 - x, row y, which fits because the bitmap is size x size.
					// For a 300 x 200 source, entry (0, 0) lands at column 199, row 0.
					resultingBitmap.SetPixel(_height - 1 - x, y, System.Drawing.Color.FromArgb(gray, gray, gray));
				}
			return resultingBitmap;
		}

		#endregion

		#region Поиск прямоугольников

		/// <summary>
		/// Finds an outer rectangle around content that differs from the background and an inner
		/// rectangle around dark pixels. It shows the ratio of their heights in a message box and
		/// returns both, black for the inner and red for the outer. The passed bitmap is disposed
		/// before returning, so the caller must not use it afterwards.
		/// </summary>
		public static List<ColorRect> FindBRectangles(UnsafeBitmap _bitmap)
		{
			// bitmap is the same object as the argument, which is why the Dispose call below
			// affects the caller's bitmap.
			UnsafeBitmap bitmap = _bitmap;
			int startY = -1;
			int endY = -1;
			int endX = -1;
			int startX = -1;

			List<System.Drawing.Color> firstRow = new List<System.Drawing.Color>();
			for (int x = 0; x < bitmap.Width; x++)
			{
				// The background colour is the average of the whole first row, as computed by
				// ColorFunctions.AverageColor.
				firstRow.Add(bitmap.GetPixel(x, 0));
			}
			System.Drawing.Color background = ColorFunctions.AverageColor(firstRow);

			int width = bitmap.Width;
			int height = bitmap.Height;
			System.Drawing.Color color;
			// break leaves only the inner loop, so the scan continues through later rows, and
			// startX, startY end up at the first pixel outside the 10, 10, 10 tolerance in the
			// last row that has one. If no such pixel exists, both stay -1.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (!ColorFunctions.IsInColorTolerance(color, background, 10, 10, 10))
					{
						startY = y;
						startX = x;
						break;
					}
				}
			}
			// This scan runs upward and compares against opaque white rather than the background.
			// Every qualifying row overwrites the result, so endY ends at the topmost row with a
			// non-white pixel and endX at that row's first such pixel.
			for (int y = height - 1; y >= 0; y--)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (color != System.Drawing.Color.FromArgb(255, System.Drawing.Color.White))
					{
						endY = y;
						endX = x;
						break;
					}
				}
			}
			System.Drawing.Rectangle outerRect = RectangleHelpers.CalcRectangle(new System.Drawing.Point(startX, startY), new System.Drawing.Point(endX, endY));

			int innerStartX = -1;
			int innerEndX = -1;
			int innerStartY = -1;
			int innerEndY = -1;
			// Nothing breaks out of this scan: every pixel with luminance below 30 overwrites the
			// pair, so the last dark pixel in row-major order wins, which is the rightmost dark
			// pixel on the lowest dark row.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (ColorFunctions.GetLuminance(color) < 30f)
					{
						innerStartX = x;
						innerStartY = y;
					}
				}
			}
			// This scan is the same as the earlier upward scan, so innerEndX and innerEndY equal
			// endX and endY.
			for (int y = height - 1; y >= 0; y--)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (color != System.Drawing.Color.FromArgb(255, System.Drawing.Color.White))
					{
						innerEndY = y;
						innerEndX = x;
						break;
					}
				}
			}
			System.Drawing.Rectangle innerRect = RectangleHelpers.CalcRectangle(new System.Drawing.Point(innerStartX, innerStartY), new System.Drawing.Point(innerEndX, innerEndY));
			// Float division of the two heights; a zero outer height gives infinity or NaN rather
			// than an exception.
			float percentage = (float)innerRect.Height / outerRect.Height;

			List<ColorRect> rectangles = new List<ColorRect>();
			rectangles.Add(new ColorRect(System.Drawing.Color.Black, innerRect));
			rectangles.Add(new ColorRect(System.Drawing.Color.Red, outerRect));
			// The bitmap is released before the message box, which shows the height ratio and
			// blocks until it is dismissed.
			bitmap.Dispose();
			System.Windows.Forms.MessageBox.Show(percentage.ToString());
			return rectangles;
		}

		/// <summary>
		/// Runs the same scans as FindBRectangles, but first passes the image through
		/// SimpleSegmentation, returns the height ratio through fPercentage instead of a message
		/// box, and reports the inner rectangle in green.
		/// </summary>
		public static List<ColorRect> FindBRectangles2(System.Drawing.Bitmap _bitmap, out float fPercentage)
		{
			// Segmentation runs on one UnsafeBitmap conversion of the argument, and the scans use
			// a second conversion made on the next line.
			new LowLevelGraphics.Filter.SimpleSegmentation().Execute((UnsafeBitmap)_bitmap);
			UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap;
			int startY = -1;
			int endY = -1;
			int endX = -1;
			int startX = -1;

			List<System.Drawing.Color> firstRow = new List<System.Drawing.Color>();
			int height = bitmap.Height;
			int width = bitmap.Width;
			for (int x = 0; x < width; x++)
			{
				firstRow.Add(bitmap.GetPixel(x, 0));
			}
			System.Drawing.Color background = ColorFunctions.AverageColor(firstRow);

			System.Drawing.Color color;
			// As in the first version, break only ends the inner loop, so the last row holding an
			// off-background pixel decides startX and startY.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (!ColorFunctions.IsInColorTolerance(color, background, 10, 10, 10))
					{
						startY = y;
						startX = x;
						break;
					}
				}
			}
			for (int y = height - 1; y >= 0; y--)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (color != System.Drawing.Color.FromArgb(255, System.Drawing.Color.White))
					{
						endY = y;
						endX = x;
						break;
					}
				}
			}
			System.Drawing.Rectangle outerRect = RectangleHelpers.CalcRectangle(new System.Drawing.Point(startX, startY), new System.Drawing.Point(endX, endY));

			int innerStartX = -1;
			int innerEndX = -1;
			int innerStartY = -1;
			int innerEndY = -1;
			// The last dark pixel in row-major order wins, since nothing breaks out of this scan.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (ColorFunctions.GetLuminance(color) < 30f)
					{
						innerStartX = x;
						innerStartY = y;
					}
				}
			}
			for (int y = height - 1; y >= 0; y--)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (color != System.Drawing.Color.FromArgb(255, System.Drawing.Color.White))
					{
						innerEndY = y;
						innerEndX = x;
						break;
					}
				}
			}
			System.Drawing.Rectangle innerRect = RectangleHelpers.CalcRectangle(new System.Drawing.Point(innerStartX, innerStartY), new System.Drawing.Point(innerEndX, innerEndY));
			// fPercentage is assigned before the only return, as an out parameter requires.
			fPercentage = (float)innerRect.Height / outerRect.Height;

			List<ColorRect> rectangles = new List<ColorRect>();
			rectangles.Add(new ColorRect(System.Drawing.Color.Green, innerRect));
			rectangles.Add(new ColorRect(System.Drawing.Color.Red, outerRect));
			// The converted bitmap is disposed before the list is returned.
			bitmap.Dispose();
			return rectangles;
		}

		/// <summary>
		/// Paints each row black from its first dark pixel, with luminance below 30, to the right
		/// edge, then disposes the converted bitmap; nothing is returned.
		/// </summary>
		public static void FindBelt1(System.Drawing.Bitmap _bitmap)
		{
			UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap;
			System.Drawing.Color color = System.Drawing.Color.Transparent;
			int height = bitmap.Height;
			int width = bitmap.Width;
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					color = bitmap.GetPixel(x, y);
					if (ColorFunctions.GetLuminance(color) < 30f)
					{
						// The inner while moves x to width, so the for loop's increment ends the
						// row and only the first dark pixel of each row matters. For width 10 and
						// a dark pixel at x = 4, pixels 4 to 9 are set to black.
						while (x < width)
						{
							bitmap.SetPixel(x, y, System.Drawing.Color.Black);
							x++;
						}
					}
				}
			}
			bitmap.Dispose();
		}

		#endregion
	}
}
