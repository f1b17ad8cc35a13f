/*
 * Declares three labels for the watershed pixel grid, plus a first-in first-out queue of
 * WatershedPixel backed by a List. AddToEnd appends to the list. RemoveAtFront takes index 0 and
 * shifts the rest down, so each removal costs time proportional to the queue length.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    //
    // Constants
    // defined for pixel-level version
    // of the input image
    //
    public class WatershedCommon
    {
        public const Int32 INIT = -1;
        public const Int32 MASK = -2;
        public const Int32 WSHED = 0;
    }

    //--------------------------------------------------------
    //
    // Fifo Queue Class
    //
    //--------------------------------------------------------
    public class FifoQueue
    {
        protected List<WatershedPixel> queue = new List<WatershedPixel>();

        public Int32 Count
        {
            get
            {
                return queue.Count;
            }
        }

        public void AddToEnd( WatershedPixel p )
        {
            queue.Add( p );
        }

        /// <summary>
        /// On an empty queue the List indexer throws ArgumentOutOfRangeException, so check IsEmpty
        /// first.
        /// </summary>
        public WatershedPixel RemoveAtFront()
        {
            WatershedPixel p = queue[0];
            queue.RemoveAt( 0 );
            return p;
        }

        public bool IsEmpty
        {
            get
            {
                return queue.Count == 0;
            }
        }

        public override string ToString()
        {
            return base.ToString() + " Count = " + queue.Count.ToString();
        }
    }
}
