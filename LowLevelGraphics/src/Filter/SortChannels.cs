/*
 * Rearranges the channel values of every pixel with a replaceable delegate, ColorFunctions.Sort by
 * default, passing it the ascending flag. The result is written back in place and the same bitmap
 * is returned. The constructors choose the delegate and the direction, and Clone copies both.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class SortChannels : BaseImageFilter
    {
        public SortChannels()
            : this( true )
        {
        }

        protected bool m_bSortAscending = true;
        protected LowLevelGraphics.ColorSpaces.AbstractColorSpace m_AbstractColorSpace = null;
        /// <summary>
        /// Field initialisers run before every constructor body, so any constructor that does not
        /// set the delegate gets ColorFunctions.Sort.
        /// </summary>
        protected SortChannelsDelegate m_SortChannelsDelegate = new SortChannelsDelegate(ColorFunctions.Sort);

        public SortChannels( bool _bAscending )
        {
            m_bSortAscending = _bAscending;
        }

        public SortChannels( SortChannelsDelegate _sortChannelsDelegate, bool _bAscending)
            : this(_bAscending)
        {
            m_SortChannelsDelegate = _sortChannelsDelegate;
        } 

        /// <summary>
        /// This constructor does not chain, so it sets the direction itself.
        /// </summary>
        public SortChannels( SortChannelsDelegate _sortChannelsDelegate )
        {
            m_SortChannelsDelegate = _sortChannelsDelegate;
            m_bSortAscending = true;
        }

        public SortChannelsDelegate SortChannelsDelegate
        {
            get
            {
                return m_SortChannelsDelegate;
            }
            set
            {
                m_SortChannelsDelegate = value;
            }
        }

        internal SortChannels( SortChannels _sortChannels )
        {
            m_bSortAscending = _sortChannels.m_bSortAscending;
            m_SortChannelsDelegate = _sortChannels.m_SortChannelsDelegate;
        }


        /// <summary>
        /// Read on each Execute, so a change affects the next run.
        /// </summary>
        public bool Ascending
        {
            get { return m_bSortAscending; }
            set { m_bSortAscending = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            int x = 0;
            int y = 0;
            UnsafeBitmap bitmap = _bitmap;
            int cx = bitmap.Width;
            int cy = bitmap.Height;
            Color clrCur = Color.Transparent;

            for ( y = 0; y < cy; y++ )
            {
                for ( x = 0; x < cx; x++ )
                {
                    clrCur = bitmap.GetPixel( x, y );
                    // The delegate is invoked once per pixel; a null delegate assigned through the
                    // property throws NullReferenceException here.
                    clrCur = m_SortChannelsDelegate(clrCur, m_bSortAscending);  
                    bitmap.SetPixel( x, y, clrCur );
                }
            }
            return bitmap;
        }

        public override object Clone()
        {
            return new SortChannels( this );
        }
    }
}
