/*
 * Declares extractor modes, a bounding-box estimator delegate and small interfaces: pyramid
 * sampling and render steps over UnsafeBitmap, contour calculation, and pixel count with
 * gray-level totals.
 */
using System.Drawing;

using System.Collections.Generic;
namespace LowLevelGraphics.Extractors
{
	public enum AUTOCROP_MODE
	{
		CUSTOM,
		DEFAULT,
		COLORDEPENDENCYLINES,
		RGBFILTER_METHOD
	}
	/// <summary>
	/// The input is an untyped object, so an estimator has to cast it to whatever type it expects.
	/// </summary>
	public delegate Rectangle BoundingBoxEstimatorDelegate(object _oObject);
 
	public enum DIRECTION_SNAKE_MODE
	{
		
		TRACE_ON_CONTOUR,
		TRACE_LEFT_PIXELS,
		TRACE_RIGHT_PIXELS

	}
	public interface IBitmapObject
	{
		void CalculateContours();
	}
	public interface IImagePyramidRenderOperations
	{
		UnsafeBitmap Execute(UnsafeBitmap _bitmap1,UnsafeBitmap _bitmap2);
		List<LowLevelGraphics.Filter.IteratedFilter> IteratedFilter { get; set; }
	}
 
	public interface IImagePyramidSampler
	{
		SizeF ResizeFactor { get; set; }
		UnsafeBitmap Execute();
	}
	public enum IMPAINTER_MODE
	{
		FULLY_AUTOMATIC_1_ITERATION,
		FULLY_AUTOMATIC_UNTIL_MASK_BLACKED_OUT,
		MANUALLY,
		ISOPHOTE_LINES_BERTALMIO
	}
	public interface IPixelInfo
	{
		int PixelCount { get; }
		double TotalOfGrayLevel { get; }
 
	}
 
}
