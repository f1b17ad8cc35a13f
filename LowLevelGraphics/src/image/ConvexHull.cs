using System;
using System.Drawing;
namespace image
{
    /// <summary>
    /// Convexhull.
    /// </summary>
	public class Convexhull
	{
		/// <summary>
		/// simple function that returns the covex hull of a list of points
		/// </summary>
		public static Point[] ConvexHull(Point[] _aPoint){
			//get total number of points
			int totpts = _aPoint.Length; 
		    //if less then two points return the array (no hull)
			if (totpts <= 1) return(_aPoint);
			//sort the list of points using Quicksort by the 
			//x coordinates then by the y coordinates
			Polysort.Quicksort(_aPoint);
			//the left most point
			Point smallest = _aPoint[0];
			//the right most point
			Point biggest = _aPoint[totpts - 1];

			//lists for the upper and lower hull 
		    CircularDoublyLinkedList lower_hull = new CircularDoublyLinkedList(smallest); 
		    // Both chains start at the leftmost point. Points with Area2 exactly 0, including the
		    // two end points and any collinear points, go into neither chain.
		    CircularDoublyLinkedList upper_hull = new CircularDoublyLinkedList(smallest);
			//partition each point into lower and upper hulls
			for (int i = 0; i < totpts; i++){
				//if area2 is zero the the three are otherwise collanur
				double result = Point.Area2(smallest, biggest, _aPoint[i]);
				// A positive Area2 means the point lies to the left of the line from smallest to
				// biggest in y-up axes. Upper points are appended in sorted order, and lower
				// points are prepended, so their order is reversed.
				if(result > 0){
					//if the point is apart of the upper hull appened to upper list
					upper_hull = upper_hull.Append(new CircularDoublyLinkedList(_aPoint[i]));
				}
				else if (result < 0){
					//if the point is apart of the lower hulls append to lower
					lower_hull = lower_hull.Prepend(new CircularDoublyLinkedList(_aPoint[i]));
				}

			}
			//connect the two hulls at each end
			lower_hull = lower_hull.Prepend(new CircularDoublyLinkedList(biggest));
			upper_hull = upper_hull.Append(new CircularDoublyLinkedList(biggest)).Next;
			
			//start point elimination process
			//from the smallest x,y to the largest 
			Eliminate(lower_hull);
			//from the largest x,y to the smallest
			Eliminate(upper_hull);
			//clean up temporary CircularDoublyLinkList
			if(lower_hull.Prev.m_Point.Equals(upper_hull.m_Point)){
				// Remove the shared end point so each end appears only once in the result.
				lower_hull.Prev.Delete();
			}
			if(upper_hull.Prev.m_Point.Equals(lower_hull.m_Point)){
				upper_hull.Prev.Delete();
			}
			//convert the two hulls back into an array of Points ordered by angle
			//(smallest to largest)
			Point[] hull = new Point[lower_hull.Size()+upper_hull.Size()];
			// The upper chain is copied straight after the lower one, so the hull array holds both
			// halves in sequence.
			lower_hull.CopyInto(hull,0);
			upper_hull.CopyInto(hull,lower_hull.Size());
			// The sort has reordered the caller's array in place.
			return(hull);
		}

		/// <summary>
		/// check the points to see if they are falling to the left
		/// </summary>
		private static void Eliminate(CircularDoublyLinkedList start){
			//get to intial points
			CircularDoublyLinkedList a = start;
			CircularDoublyLinkedList b = start.Prev;
			bool done_on_time = false;
			//continue untill the process is complete
			while (a.Next!=start || !done_on_time){
				// a reaching the node before start marks one full pass. The loop ends only after
				// that pass, once a.Next is start again.
				if(a.Next == b){
					done_on_time = true; //the loop completed on time 
				}
				// A negative Area2 is a clockwise turn, so the middle point is kept. Otherwise the
				// middle point is removed, including collinear ones, and a steps back to recheck
				// the previous turn.
				if(Point.Area2(a.m_Point,a.Next.m_Point,a.Next.Next.m_Point) < 0){
					//if we can make a left traverse to the next
					//set of points
					a = a.Next;
				}else{
					//if we cant go left the the last point
					//is to far to the right and needs to be removed for this hull
					a.Next.Delete();
					// traverse in the other direction
					a=a.Prev;
				}
			}
		}
	}
}
