/*
 * Signatures for functions that take a bitmap, either plain or UnsafeBitmap, and return a Bitmap.
 */
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2 
{
    public delegate Bitmap BitmapDelegate(Bitmap bmp);
    public delegate Bitmap UnsafeBitmapDelegate(UnsafeBitmap bmp);
}
