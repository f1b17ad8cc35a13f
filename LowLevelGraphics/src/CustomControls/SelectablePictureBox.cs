using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LowLevelGraphics.ImageAcquiring;

namespace LowLevelGraphics.CustomControls
{
    /// <summary>
    /// The picture box of the picture windows: selectable and focusable like
    /// SelectablePictureBoxImageAcquiring, painted with a zoom factor and an interpolation mode,
    /// with the focus frame in FocusColor.
    /// </summary>
    public class SelectablePictureBox : SelectablePictureBoxImageAcquiring
    {
        #region Fields
        protected float m_fZoom = 1.0f;
        protected InterpolationMode m_InterpolationMode = InterpolationMode.Default;
        protected Color m_FocusColor = Color.Black;
        protected bool m_bAutoScroll = false;
        protected Size m_szAutoScrollMargin = Size.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectablePictureBox"/> class.
        /// </summary>
        public SelectablePictureBox()
            : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Scale of everything painted in the box (1 = 100 %).
        /// </summary>
        [DefaultValue(1.0f)]
        public float Zoom
        {
            get { return m_fZoom; }
            set
            {
                m_fZoom = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Interpolation used when the picture is painted scaled.
        /// </summary>
        public InterpolationMode InterpolationMode
        {
            get { return m_InterpolationMode; }
            set
            {
                m_InterpolationMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Colour of the frame drawn while the box has the focus.
        /// </summary>
        public Color FocusColor
        {
            get { return m_FocusColor; }
            set
            {
                m_FocusColor = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool AutoScroll
        {
            get { return m_bAutoScroll; }
            set { m_bAutoScroll = value; }
        }

        public Size AutoScrollMargin
        {
            get { return m_szAutoScrollMargin; }
            set { m_szAutoScrollMargin = value; }
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gfx = e.Graphics;
            gfx.InterpolationMode = m_InterpolationMode;
            if (m_fZoom > 0 && m_fZoom != 1.0f)
            {
                gfx.ScaleTransform(m_fZoom, m_fZoom);
            }
            base.OnPaint(e);
            gfx.ResetTransform();
            if (this.Focused)
            {
                // Drawn over the base's black frame (which the zoom widens), with its width.
                gfx.DrawRectangle(new Pen(m_FocusColor, gfx.DpiX / 12 * System.Math.Max(1.0f, m_fZoom)), this.ClientRectangle);
            }
        }
        #endregion
    }
}
