using System.Linq;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public enum AnaglyphMode
    {

        None,
		/// <summary>
		/// http://en.wikipedia.org/wiki/Anaglyph_image#True_Anaglyph_algorithm
		/// </summary>
        True,
        HalfColor,
        Gray,
        Color,
        Optimized,
        // names the desktop program uses
        Disable = None,
        TrueColour = True,
        GrayScaleCompare = Gray
    }

	public enum BACKGROUNDBYCOLOR_MODE
	{
		AVERAGE_COLOR,
		DOMINANT_COLOR,
		MEAN_COLOR,
		LUMINANCE_COLOR
 
	}
 
    public enum BASECOLOR_SEGMENTATION_MODE
    {
        DEFAULT=0,
        DEFAULT2=1,
        BASECOLOR=2
    }
	public enum BORDERSIDE
	{
		TOP = 0,
		LEFT = 1,
		BOTTOM = 2,
		RIGHT = 3
	}
  

	public enum BOTH_MODE
	{
		AND=0,
		OR,
		XOR
	}

    public enum CHANNELDIFFERENCE
    {
        GRAY_SUB_RG_GB_BR = 0,
        GRAY_SUB_RG_GB = 1,
        COLOR_RG_GB_BR = 2,
        GRAY_MUL_RG_GB_BR = 3,
        GRAY_DIV_RG_GB_BR = 4,
        GRAY_RATIO_RG_GB_BR = 5
    }


    /// <summary>
    /// These are single-bit values, so they can be combined as flags, for example MIN | RED gives
    /// 9.
    /// </summary>
    public enum CHANNEL_MODE
    {
        MIN = 1,
        MAX = 2,
        AVERAGE = 4,
        RED = 8,
        GREEN = 16,
        BLUE = 32,
        /// <summary>
        /// Written in hexadecimal, continuing the doubling: 0x40 is 64, 0x80 is 128, 0x100 is 256.
        /// </summary>
        MID = 0x40,
        MIN_HISTOGRAM = 0x80,
        MAX_HISTOGRAM = 0x100
    }


    public enum COLORDISTANCETRANSFORM_MODE
    {
        DEFAULT=0,
        DISTANCE=1

    }
	public enum COLORPALETTEMATCHING
	{
		DEFAULT=0,
		APPLY_MATRIX=1,
		APPLY_MAP=2
	}
    public enum COMPARISON_MODE
    {
        DEFAULT,
        ALTERNATIVE // http://www.algosoftware.com/html/blob_detection_using_computer.html
    }


    public enum CONTRAST_TYPE
    {
        /// <summary>
        /// The values are set by hand and are not in the order of the names.
        /// </summary>
        WEBER=0,MICHELSON=1,NONE=2,DEFAULT=3,DORLERA=4, RMS=5
    }
    public enum CONV1DMODE
    {
        HORIZONTAL,
        VERTICAL,
        BOTH
    }
    public enum CROSSING_MODE
    {
        HUE_CROSS_VERT_HORZ,
        HUE_CROSS_DIAGONAL_FROM_EDGES,
        HUE_CROSS_45_DEGREE,
        COMPLETE_MATRIX,
		KERNEL_WINDOW
    }
 

    public delegate int ColorDelegate(Color _color);
 
    public delegate bool ColorProcessing(UnsafeBitmap bitmap, int x, int y, Color color);

	public enum DEANAGLYPH
	{
		RED_GREEN = 0,
		RED_CYAN=1,
		COLORED=2
	}

	public enum DEINTERLACE
	{
		VERTICAL = 0,
		HORIZONTAL=1,
		AUTO_REPOSITIONING=2,
		INTERPOLATE=3,
		REPOSITIONING=4,
		EVENODD
	}
	public enum DEPTH_MAP_MODE
	{
		DEFAULT,
		ANAGLYPH,
		PIXEL_BY_PIXEL_STEREO
	}
	public enum DETECTED_TYPE
	{
		DATAMATRIXCODE,
		BARCODE
	}
    public enum DETECTION_MODE
    {
        EXPERIMENTAL,
        METHOD1 
    }

    public enum DIRECTION_MODE
    {
        VERTICAL,
        HORIZONTAL,
        BOTH
    }
    public enum DISPARITY_MAP
    {
        SAD,
        ZSAD,
        LSAD,
        SSD,
        ZSSD,
        LSSD,
        NCC,
        ZNCC,
        SHD,
        CORRELATION = NCC
    }
    public enum DISTANCE_MAP_MODE
    {
        EXPERIMENTAL,
        TRW_ALGORITHM
    }
	public enum DISTANCE_MODE
	{
		CUSTOM
	}
	/// <summary>
	/// The error-diffusion methods are grouped between FLOYD_STEINBERG and BURKES; the values
	/// follow declaration order.
	/// </summary>
	public enum DITHER_MODE
	{
		DEFAULT,

		// ************ ERROR DISTRIBUTION METHODS ***************
		/// <summary>
		/// Floyd-Steinberg error diffusion dithering filter
		/// </summary>
		FLOYD_STEINBERG,
		/// <summary>
		/// Jarvis, Judice and Ninke's error diffusion algorithm
		/// </summary>
		JAVRIS,
		/// <summary>
		/// Stucki's error diffusion algorithm
		/// </summary>
		STUCKI,

		FAN,
		STEPHENSON,
		BURKES,
		// *************** END OF ERROR DISTRIBUTION METHODS ************

		/// <summary>
		/// A halftone dither distributes the black and white pixels to reconstruct the image using dots
		/// </summary>
		HALFTONE,
		/// <summary>
		/// A Bayer matrix halftone dithering filter 
		/// </summary>
		BAYER,
		/// <summary>
		/// A random dither is a simple threshold-like filter where a random number is drawn from a Gaussian distribution to see if the given pixel is >= 255 at the current luminance
		/// </summary>
		RANDOM,

		VEROYVKA_BUCHANAN,
		/// <summary>
		/// Alternative Plus Wins
		/// </summary>
		APW,
		SIERRA,
		ATKINSON,
		ORDERED_COLOR
	}
 
}
