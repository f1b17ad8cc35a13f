using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace LowLevelGraphics.Filter
{
	/// <summary>
	/// Segments a binarized image into connected components and stores
	/// the bounding box of each component.
	/// </summary>
	public class ConnectedComponents : BaseImageFilter
	{
		/// <summary>
		/// These values pick the neighbour finder in FindNeighbours. Any other value falls back to
		/// 4-neighbourhood.
		/// </summary>
		public static readonly int N4 = 1;
		public static readonly int ND = 2;
		public static readonly int N8 = 3;
		public static int SAMPLES ;
		private BitmapData data;
		private int stride;
		private IntPtr ptr;
		private int nOffset;
		/// <summary>
		/// With the flag true, Binary turns pixels whose grey value is below this into 0, and those
		/// are the pixels ObjectIsolation treats as unlabelled foreground. For example, 219 becomes
		/// black and 220 becomes white.
		/// </summary>
		protected int m_nThreshold = 220;
		private int startX;
		private int finalX;
		private int startY = int.MaxValue;
		private int finalY = int.MinValue;
		public string[][] urdu;
		//Urdu string is a 2D array
		public int line = 0;
		//Line numbers are stored in this variable
		private Bitmap image;
		// image contains the 24bit image
		private Bitmap IntensityImage;
		// intensityimage containes grayscaled image
		public Bitmap BinaryImage;
		// binaryimage is the output of above image.
		public ObjectExtractorObject objects = new ObjectExtractorObject();

		private int numRows;
		private int numCols;
		private int m_nLabel;
		private int nbhood;
		public static StreamWriter finalFile;

		public ConnectedComponents() {}
		public ConnectedComponents(Bitmap _bitmap) : this(_bitmap, N4)
		{}

        /// <summary>
        /// _bitmap is the seperated connected components of each and every element.
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="_nNeighbourhood"></param>


		public ConnectedComponents(Bitmap _bitmap, int _nNeighbourhood)
		{
			// The caller's bitmap is kept by reference. IntensityImage and BinaryImage are
			// separate copies. IntensityImage is grey-scaled before thresholding, while
			// BinaryImage is thresholded straight from colour. GrayScale truncates first, so the
			// two can differ by one grey level right at the threshold.
			image = _bitmap;
			nbhood = _nNeighbourhood;
			IntensityImage = (Bitmap)_bitmap.Clone();
			GrayScale(IntensityImage);
            Binary(IntensityImage, true);
			BinaryImage = (Bitmap)_bitmap.Clone();
			Binary(BinaryImage, true);
		}

		

		/// <summary>
		/// The two bitmap references are shared with the source, not copied. BinaryImage, labels
		/// and the object list start fresh.
		/// </summary>
		internal ConnectedComponents(ConnectedComponents _connectedComponents)
		{
			image = _connectedComponents.image;
			IntensityImage    = _connectedComponents.IntensityImage;
			nbhood  = _connectedComponents.nbhood;
			m_nThreshold     = _connectedComponents.m_nThreshold;
		}

        /// <summary>
        /// Threshold value is the parameter to find seperated connected components based on intensity value.
        /// </summary>
		public int Threshold
		{
			get 
			{
				return m_nThreshold;
			}
			set
			{
				m_nThreshold = value;
			}
		}

		protected void LockImage()
		{
			// numRows and numCols are only set by ObjectIsolation, so they must hold the image
			// size before this runs. The label counter restarts at zero.
			data = IntensityImage.LockBits(new Rectangle(0, 0, numCols, numRows), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
		    stride =  data.Stride;
			ptr = data.Scan0;
			// This is the padding at the end of each row. For example, width 5 uses 15 bytes, so
			// with a 16-byte stride nOffset is 1.
			nOffset = stride - IntensityImage.Width * 3;
			m_nLabel    = 0;
		}

		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			// The incoming wrapper is unlocked before a new 24bpp UnsafeBitmap is built over the
			// same InternalBitmap. Labelling runs on that new wrapper, and the original wrapper is
			// returned.
			_bitmap.UnlockImage();

			UnsafeBitmap bitmap = new UnsafeBitmap(_bitmap.InternalBitmap,System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			ObjectIsolation(bitmap);
		

			return _bitmap;
		}

		public UnsafeBitmap GetIntensityImage()
		{
			return (UnsafeBitmap)IntensityImage;
		}

		/// <summary>
		/// GetImage has no specifications but it is used to get the image ( which to be modified)
		/// </summary>
		public UnsafeBitmap GetImage()
		{
			return (UnsafeBitmap)image;
		}
		/// <summary>
		/// Label stands for the number of the last identified component.
		/// </summary>
		public int Label
		{
			get
			{
				return m_nLabel;
			}
		}
    /// <summary>
    /// ObjectIsolation separates connected components from given input image.
    /// </summary>
    /// <param name="_bitmap"></param>
    public unsafe void ObjectIsolation(UnsafeBitmap _bitmap)
		{
			numRows = _bitmap.Height;
			numCols = _bitmap.Width;
			m_nLabel = 0;
			objects = new ObjectExtractorObject();

			data = _bitmap.BitmapData;
			stride = data.Stride;
			ptr = data.Scan0;
			// 24bpp means three bytes per pixel, in blue, green, red order.
			int bws = 3;
			
			nOffset = stride - (_bitmap.Width * bws);
			byte* scan0 = (byte*)(void*)ptr;
			int r = 1;

			// Seeds are taken only from row 1 to numRows-2 and from column 1 to numCols-4. Pixels
			// outside that range can still join a component when Search reaches them as
			// neighbours.
			while (r < numRows-1)
			{
				int c = 1;
				while (c < numCols - 3)
				{
					// Only the blue byte is tested. Search overwrites it with the label, so a
					// labelled pixel is not used as a seed again.
					if (scan0[r*stride + c*bws + 0] == 0)
					{
						m_nLabel++;
                        try
                        {
                            
                            // The bounding box is reset for every component, so boxes do not grow
                            // across labels.
                            startY = 10000;
                            finalY = 0;
                            startX = int.MaxValue;
                            finalX = 0;
                            // Search visits each connected pixel once, using an explicit stack
                            // rather than recursion.
                            Search(m_nLabel, r, c);
                            // Searching area with same label
                           
                            // Objects with particular labels are stored in the ObjectExtractorObject class
                            ObjectExtractorObject Object = new ObjectExtractorObject();

                            Object.StartX = startX;
                            Object.StartY = startY;
                            Object.FinalX = finalX;
                            Object.FinalY = finalY;
                            Object.Label = m_nLabel;
                            objects.Add(Object);
                            

                        }
                        catch (StackOverflowException ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                             // This try-catch is to remove the error shown due to deep recursion.
                            return;
                        }
						
					}
					c++;
				}
				r++;
			}
			_bitmap.UnlockImage();
		}


		/// <summary>
		/// Label Search: Looking for particular labels
		/// </summary>
		
		protected unsafe void Search(int Label, int r, int c)
		{
			// Pixels still to visit are kept on an explicit stack, so depth does not grow with
			// component size.
			Stack pending = new Stack();
			pending.Push(new int[] { r, c });
			byte* scan0 = (byte*)(void*)ptr;
			while (pending.Count > 0)
			{
			int[] pos = (int[])pending.Pop();
			r = pos[0];
			c = pos[1];
			// A pixel pushed more than once is only handled the first time it is popped.
			if (scan0[r * stride + c * 3] != 0)
			{
				continue;
			}
			// These four tests widen the box to include the current pixel, which is visited
			// exactly once per component.
			if (r < startY)
			{
				startY = r;
			}
			if (r > finalY)
			{
				finalY = r;
			}
			if (c > finalX)
			{
				finalX = c;
			}
			if (c < startX)
			{
				startX = c;
			}
			// by the above conditions strtX, strtY, finX, finY get the bounding box based on current position.


			try
			{
				ArrayList posVector = FindNeighbours(pos);

                // The pixel is marked before any neighbour is visited, so it is not handled
                // again. For label 3 the bytes become blue 3, green 3, red 60. The red
                // value wraps modulo 256, so label 13 writes 4. A label that is a multiple of
                // 256 writes blue 1, because blue 0 means unlabelled.
                scan0[r * stride + c * 3] = (byte)(Label % 256 == 0 ? 1 : Label);
                scan0[r * stride + c * 3 + 1] = (byte)Label;
                scan0[r * stride + c * 3 + 2] = (byte)(Label * 20);

				int j = 0;
                while (j < posVector.Count)
                {
                    int[] nxt = (int[])posVector[j];
                    // Only neighbours that are still unlabelled are queued.
                    if (scan0[nxt[0] * stride + nxt[1] * 3] == 0)
                    {
                        pending.Push(nxt);
                    }
                    j++;
                }

			}
			catch (StackOverflowException ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return;
			}
			}

		}

		private ArrayList FindNeighbours(int[] pos)
		{
			ArrayList list;
			if (nbhood == ND)
				list = FindDNeighbours(pos);
			else if (nbhood == N8)
				list = find8Neighbours(pos);
			else list = Find4Neighbours(pos);

			return list;
		}

		/// <summary>
		/// The bounds checks rely on numRows and numCols set by ObjectIsolation.
		/// </summary>
		protected ArrayList Find4Neighbours(int[] pos)
		{
			//this is bitmap connectivity based on 4 neighborhood connectivity.
			ArrayList list = new ArrayList();
			//up
			if (pos[0] > 0)
			{
				AddNeighbour(pos[0] - 1, pos[1], list);
			}
			//left
			if (pos[1] > 0)
			{
				AddNeighbour(pos[0], pos[1] - 1, list);
			}
			//right
			if (pos[1] < numCols - 1)
			{
				AddNeighbour(pos[0], pos[1] + 1, list);
			}
			//down
			if (pos[0] < numRows - 1)
			{
				AddNeighbour(pos[0] + 1, pos[1], list);
			}
			return list;
		}
		/// <summary>
		/// This version lists only corner neighbours, so pixels that touch only along an edge are
		/// not joined.
		/// </summary>
		protected ArrayList FindDNeighbours(int[] pos)
		{
			// diagonal
			ArrayList list = new ArrayList();
			//up left
			if ((pos[0] > 0) && (pos[1] > 0))
			{
				AddNeighbour(pos[0] - 1, pos[1] - 1, list);
			}
			//up right 
			if ((pos[0] > 0) && (pos[1] < numCols - 1))
			{
				AddNeighbour(pos[0] - 1, pos[1] + 1, list);
			}
			//down left 
			if ((pos[0] < numRows - 1) && (pos[1] > 0))
			{
				AddNeighbour(pos[0] + 1, pos[1] - 1, list);
			}
			//down right 
			if ((pos[0] < numRows - 1) && (pos[1] < numCols - 1))
			{
				AddNeighbour(pos[0] + 1, pos[1] + 1, list);
			}
			return list;
		}

		/// <summary>
		/// This is the union of the 4-neighbour and diagonal sets, which gives up to eight
		/// neighbours.
		/// </summary>
		private ArrayList find8Neighbours(int[] pos)
		{
			//up left
			ArrayList list = new ArrayList();
			if ((pos[0] > 0) && (pos[1] > 0))
			{
				AddNeighbour(pos[0] - 1, pos[1] - 1, list);
			}
			//up
			if (pos[0] > 0)
			{
				AddNeighbour(pos[0] - 1, pos[1], list);
			}
			//up right 
			if ((pos[0] > 0) && (pos[1] < numCols - 1))
			{
				AddNeighbour(pos[0] - 1, pos[1] + 1, list);
			}
			//left
			if (pos[1] > 0)
			{
				AddNeighbour(pos[0], pos[1] - 1, list);
			}
			//right
			if (pos[1] < numCols - 1)
			{
				AddNeighbour(pos[0], pos[1] + 1, list);
			}
			//down left 
			if ((pos[0] < numRows - 1) && (pos[1] > 0))
			{
				AddNeighbour(pos[0] + 1, pos[1] - 1, list);
			}
			//down 
			if (pos[0] < numRows - 1)
			{
				AddNeighbour(pos[0] + 1, pos[1], list);
			}
			//down right 
			if ((pos[0] < numRows - 1) && (pos[1] < numCols - 1))
			{
				AddNeighbour(pos[0] + 1, pos[1] + 1, list);
			}
			return list;
		}

		// A list is created based on specified r and c which is stored in the attribute list. After that list will be returned by the method.
		private void AddNeighbour(int r, int c, ArrayList list)
		{
			int[] nxt = new int[] { r, c };
			list.Add(nxt);
		}

		
	

		////////////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////GrayScale///////////////////////////////////////////////////////////
		/// <summary>
		/// Basically returns the Intensities( 0 to 255) for all pixels, only the pixels in binary region have to modified.
		/// </summary>
		public unsafe bool GrayScale(Bitmap _bitmap)
		{
			// LockBits with Format24bppRgb gives a 24bpp view whatever the source format, and
			// UnlockBits writes the changes back. The weights sum to 1, so the result fits a byte.
			// For example, (R,G,B) = (255,0,0) becomes 76.
			BitmapData data = _bitmap.LockBits(new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int stride = data.Stride;
			IntPtr ptr = data.Scan0;
			byte* scan0 = (byte*)(void*)ptr;

			int nOffset = stride - _bitmap.Width * 3;

			
			byte r;  byte g; byte b;
			for (int row = 0; row < _bitmap.Height; row++)
			{
				for (int col = 0; col < _bitmap.Width; col++)
				{
                   
					b = *scan0;
					g = *(scan0 + 1);
					r = *(scan0 + 2);
					*(scan0 + 2)=*(scan0 + 1)= *scan0=(byte)((0.299*r) + (0.587*g) + (0.114*b));

					scan0 += 3;
				}
				// Skip the row padding so the next row starts at the right byte.
				scan0 += nOffset;
			}
			
			_bitmap.UnlockBits(data);

			return true;
		}
		/////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////Binary////////////////////////////////////////////



		public unsafe bool Binary(Bitmap _bitmap, bool flag)
		{
            
			BitmapData data = _bitmap.LockBits(new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			int stride = data.Stride;
			IntPtr ptr = data.Scan0;
			byte* scan0 = (byte*)(void*)ptr;

			int nOffset = stride - _bitmap.Width * 3;
			// nOffset Added for better address calculation

			byte b;byte g; byte r; byte mygray;
			for (int row = 0; row < _bitmap.Height; row++)
			{
				for (int col = 0; col < _bitmap.Width; col++)
				{
					b = *scan0;
					g = *(scan0 + 1);
					r = *(scan0 + 2);
					 // With the flag true, dark pixels become 0 and the rest 255. With the flag
					 // false the mapping is inverted.
					 mygray = (byte)((0.299*r) + (0.587*g) + (0.114*b));
                     if (mygray < m_nThreshold && flag == true)
					{
                         *(scan0 + 2) = *(scan0 + 1) = *scan0 = 0;
					}
					else if (mygray >= m_nThreshold && flag == true)
					{

                        *(scan0 + 2) = *(scan0 + 1) = *scan0 = 255;
					}
					else if (mygray < m_nThreshold && flag == false)
					{
                        *(scan0 + 2) = *(scan0 + 1) = *scan0 = 255;
					}
					else
					{

                        *(scan0 + 2) = *(scan0 + 1) = *scan0 = 0;
					}
					scan0 += 3;
				}
				scan0 += nOffset;
			}
			
			_bitmap.UnlockBits(data);
			

			return true;
		}

		public override object Clone()
		{
			return new ConnectedComponents(this);
		}
	}
}
