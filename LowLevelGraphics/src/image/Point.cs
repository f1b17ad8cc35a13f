using System;

namespace image
{

/// <summary> Base class for objects with a partial order.
		/// </summary>
		public abstract class Ordered
		{
			/// <summary>
			/// Quicksort relies only on this strict ordering.
			/// </summary>
			public abstract bool Less(Ordered that);
		}

	/// <summary> A point in two-dimensional space
	/// </summary>
	public class Point : Ordered
	{
        private double x;
        private double y;
        private static readonly Random rnd = new Random();
		
		public int X 
		{
			// The int accessors truncate toward zero, so 2.9 becomes 2 and -2.9 becomes -2. The
			// setters take whole numbers only.
			get	{ return (int) x; }
			set { x = value;}
		}

		public int Y 
		{
			get	{ return (int) y; }
			set { y = value;}
		}

		public Point(double x, double y)
		{
			this.x = x;
			this.y = y;
		}


		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
		
		
		/// <summary>Get random point inside bounds
		/// </summary>
		/// <returns> the point
		/// </returns>
		public static Point Random(int w, int h)
		{
			// Random.Next(n) returns 0..n-1 and throws for negative n.
			return new Point(rnd.Next(w), rnd.Next(h));
		}
		
        public bool Equals(Point p2)
        {
			// This compares exact double values. It is an overload, not an override of
			// object.Equals. A null argument throws.
			return x == p2.x && y == p2.y;
		}
		
		/// <summary>Defines a partial order on the points. 
		/// </summary>
		/// <param name="o2">the other point
		/// </param>
		/// <returns> true if this point is less than o2 (contained to the left and/or
		/// above), false if otherwise
		/// </returns>
		
		public override bool Less(Ordered o2)
		{
			Point p2 = (Point) o2;
			// Points are ordered by x, then by y for equal x. For example, (1,5) is less than
			// (2,0), and (1,2) is less than (1,3).
			return x < p2.x || (x == p2.x && y < p2.y);
		}
		
		/// <summary>Twice the signed area of the triangle p0, p1, p2
		///</summary>
		public static double Area2(Point p0, Point p1, Point p2)
		{
			// (0,0), (1,0), (0,1) gives 1, which is positive for a counterclockwise turn in y-up
			// axes. Collinear points give 0.
			return p0.x * (p1.y - p2.y) + p1.x * (p2.y - p0.y) + p2.x * (p0.y - p1.y);
		}
	}
}
namespace image{

    /// <summary>
    /// Polysort.
    /// </summary>
	public class Polysort{
		 /// <summary>
		 /// Swap
		 /// </summary>
		static private void Swap(Point[] arr, int s, int t){
			Point tmp = arr[s];		
			arr[s] = arr[t];			
			arr[t] = tmp;
		}

		/// <summary>
		/// Swap
		/// </summary>
		static private void Swap(Ordered[] arr, int s, int t){
			Ordered tmp = arr[s];
			arr[s] = arr[t];
			arr[t] = tmp;
		 }

		/// <summary>
		/// QSort
		/// </summary>
		 static private void QSort(Ordered[] arr, int a, int b){
			 if (a < b){
				 int i = a, j = b;

				 // Every element is cast to Point here, so the array must hold only Points.
				 Point pivot = (Point) arr[(i + j) / 2];
				 do {
					 while (arr[i].Less(pivot)) i++;
					 while (pivot.Less(arr[j])) j--;

					 // i and j cross after each swap, so each pass narrows the range. Elements
					 // equal to the pivot may end up on either side.
					 if (i <= j){
						 Swap(arr, i, j);
						 i++;
						 j--;
					 }
				 } while( i <= j );

				 QSort(arr, a, j);
				 QSort(arr, i, b);
			 }
		 }
		
		/// <summary>
		/// Quicksort
		/// </summary>
		public static void Quicksort(Ordered[] arr)
		{ 
			// An empty array gives QSort(arr, 0, -1), which does nothing. A single element is also
			// left as is.
			QSort(arr, 0, arr.Length - 1);
		}
	}
}
