/*
 * Finds nearly round single-colour regions and redraws the image as their outlines. After
 * RoundColors(100) runs in place, every second pixel on both axes is a candidate centre. Its
 * same-colour run is measured left, right, up and down, nearly symmetric runs are checked against
 * a Bresenham circle, and accepted centres are stored with a size. The bitmap is then cleared, and
 * one ellipse per stored centre is drawn with GDI+ in colours cycled from Definitions.KnownColors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Circle : BaseImageFilter
    {
        public Circle()
        {
        }

        internal Circle(Circle _circle)
        {
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            new RoundColors(100).Execute(_bitmap);

            UnsafeBitmap bitmap = _bitmap;

            Color c = Color.Transparent;
            Color dest = Color.Transparent;

            int x = 0;
            int y = 0;
            int i = 0;
            int j = 0;
            int obj_left = 0;
            int obj_right = 0;
            int obj_top = 0;
            int obj_bottom = 0;
            int obj_width = 0;
            int obj_height = 0;
            // Each (x, y) is visited once by the loops, so Add never meets a duplicate key.
            Dictionary<Point, int> dict = new Dictionary<Point, int>();

            x = bitmap.Width / 2;
            y = bitmap.Height / 2;

            int xstep = 2;
            int ystep = 2;
            int i_max = _bitmap.Height;
            int j_max = _bitmap.Width;

            Bresenham br = new Bresenham();

            for (y = 0; y < i_max; y += ystep)
            {
                for (x = 0; x < j_max; x += xstep)
                {

                    c = bitmap.GetPixel(x, y);
                    dest = c;

                    i = x;
                    j = y;

                    // i advances after each read, so obj_right ends one past the first differing
                    // pixel, or at j_max; a run from 10 through 14 with a new colour at 15 gives
                    // 16. The other three walks mirror this, checking their bound before each
                    // read.
                    while (i < j_max && dest == c)
                    {
                        dest = bitmap.GetPixel(i, j);
                        i++;
                    }
                    obj_right = i;
                    dest = c;

                    i = x;
                    j = y;

                    while (i > -1 && dest == c)
                    {
                        dest = bitmap.GetPixel(i, j);
                        i--;
                    }
                    obj_left = i;
                    dest = c;

                    i = x;
                    j = y;

                    while (j < i_max && dest == c)
                    {
                        dest = bitmap.GetPixel(i, j);
                        j++;
                    }
                    obj_bottom = j;
                    dest = c;

                    i = x;
                    j = y;

                    while (j > -1 && dest == c)
                    {
                        dest = bitmap.GetPixel(i, j);
                        j--;
                    }
                    obj_top = j;

                    // obj_width and obj_height are the distances from x to the left and right
                    // ends; obj_bottom and obj_top become distances from y.
                    obj_width = Math.Abs(x - obj_left);
                    obj_height = Math.Abs(x - obj_right);
                    obj_bottom = Math.Abs(y - obj_bottom);
                    obj_top = Math.Abs(y - obj_top);

                    int xdiff = Math.Abs(obj_width - obj_height);
                    int ydiff = Math.Abs(obj_bottom - obj_top);
                    // A centre goes on to the circle test when the two imbalances differ by under
                    // 3: distances 5 and 7 give xdiff 2, 4 and 4 give ydiff 0, and 2 passes.
                    if (Math.Abs(xdiff - ydiff) < 3)
                    {
                        int count = 0;
                        foreach (Point p in br.RasterCircle(_bitmap, x - obj_width, y - obj_width, obj_width))
                        {
                            if (p.X > -1 && p.Y > -1 &&
                                p.X< j_max - 1 && p.Y < i_max - 1)
                            {
                                if (dest == bitmap.GetPixel(x, y))
                                {
                                    count++;

                                    // More than 10 passing in-bounds circle points accept the
                                    // centre and end the circle loop.
                                    if (count > 10)
                                    {
                                        dict.Add(new Point(x, y), obj_width);

                                        break;
                                    }
                                }

                            }
                        }
                    }

                }
            }

            // The pixel lock is released around the GDI+ drawing and taken again before returning.
            bitmap.Clear();
            bitmap.UnlockImage();
            Color[] colors = Definitions.KnownColors;

            Graphics g = Graphics.FromImage(_bitmap.InternalBitmap);
            int counter = 0;
            foreach (KeyValuePair<Point, int> kvp in dict)
            {
                Color col = colors[counter++ % colors.Length];
                Pen pen = new Pen(col, 1);
                // The square is centred on the stored point with side kvp.Value, so centre (40,
                // 30) with value 10 gives the rectangle (35, 25, 10, 10).
                g.DrawEllipse(pen, new Rectangle(kvp.Key.X- kvp.Value/2, kvp.Key.Y - kvp.Value/2, kvp.Value, kvp.Value));
                pen.Dispose();
            }
            g.Dispose();
            bitmap.LockImage();
            return _bitmap;
        }

        #endregion

        public override object Clone()
        {
            return new Circle(this);
        }
    }
}
