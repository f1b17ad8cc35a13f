/*
 * Shared enums, delegates and interfaces for the graphics library: boolean combine operators,
 * brush styles, colour and processing modes, and the minimal contracts for bitmaps, host buffers
 * and corner finders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
namespace LowLevelGraphics
{
    public enum BoolOperator
    {
        /// <summary>
        /// AND is pinned to 0 and the rest count up from it, so XNOR is 5.
        /// </summary>
        AND = 0,
        OR,
        XOR,
        NAND,
        NOR,
		XNOR,
    }
    public enum BrushStyle
    {
        BS_SOLID = 0,
        BS_NULL = 1,
        BS_HATCHED = 2,
        BS_PATTERN = 3,
        BS_INDEXED = 4,
        BS_DIBPATTERN = 5,
        BS_DIBPATTERNPT = 6,
        BS_PATTERN8X8 = 7,
        BS_DIBPATTERN8X8 = 8,
        BS_MONOPATTERN = 9
    }
	public delegate float ColorCalculation(Color _color);
	public enum Colorable
	{
		Red,
		Green,
		Blue,
		Yellow,
		Black,
		White,
		Cyan,
		Magenta,
		Gray,
		None

	}
	public interface IBitmap{
		void Dispose();
		Color GetPixel(int x, int y);
		int Height { get; }
		bool SetPixel(int x, int y, Color _color);
		int Width { get; }
 
	}
	/// <summary>
	/// T is limited to value types; HostBuffer holds the elements and Size reports a length as a
	/// long.
	/// </summary>
	public interface IBuffer<T> : IDisposable  where T : struct
	{
		T[] HostBuffer { get; set; }
		long Size { get; }
	}
 
	public interface ICornerFinder
	{
		System.Collections.Generic.List<Point> Points { get; }
	}
 
    /// <summary>
    /// Unlike the other declarations here, these two delegates are internal. One takes separate r,
    /// g, b tolerances, and the other takes a single float tolerance.
    /// </summary>
    delegate bool IsInToleranceColor(System.Drawing.Color color1, System.Drawing.Color color2, int r, int g, int b);
    delegate bool IsInToleranceFloat(System.Drawing.Color color1, System.Drawing.Color color2, float fTolerance);
 
  
	public enum KernelMode {
		EXPAND,
		FOLD,
		CUT,
		NONE
	}

    public enum PIXEL_MODE
    {
        COLOR_ARGB_VALUE,
        COLOR_INTRGB_VALUE,
        GRAY_VALUE,
        COLOR_UINT

    }

	public enum PROCESSING_MODE
	{
		Default,
		Color,
		Brightness,
		Luminance,
		Hue,
		Saturation,
		SumRGB,
		SumARGB,
		MulRGB,
		MulARGB,
		A,
		R,
		G,
		B,
		None,
		ColorCount,
		GrayColor,
		GrayValue,
		ColorConstancy,
		ToArgb,
		ToIntRgb,
		PerChannelBrightness,
		PerChannelLuminance,
		PerChannelSaturation,
		PerChannelHue,
		// names the desktop program uses
		LUMINANCE = Luminance,
		RED_GREEN_BLUE_MEAN = SumRGB,
		/// <summary>
		/// PerChannelHue is 24, so PROCESS_PARALLELY is 25 and the members after it run 26 to 29.
		/// Without the explicit value it would follow RED_GREEN_BLUE_MEAN (6) as 7 and collide with
		/// SumARGB.
		/// </summary>
		PROCESS_PARALLELY = PerChannelHue + 1,
		PROCESSING_PREVIEWS,
		UNSAFE_RGB,
		hueKreuz,
		luminanceProfile
	}
	public enum RANGE_COMPARER_MODE
	{
		Y,
		StartX,
		EndX,
		StartX_EndX
	}
 
    public enum RGB
    {
         R=0,G=1,B=2
    }
	public delegate object SingleIntValuePixelDelegate(int _r);

	public delegate double testdel(double i);
 
 
}
