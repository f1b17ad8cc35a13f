/*
 * Runs an edge filter, given at construction, on the active picture through FormFilter. While the
 * trackbar scrolls, a new filter of the same runtime type is built with the trackbar value and
 * applied to a clone for preview. On OK, the template is rebuilt with the final value and executed
 * on the live image, and it stays in m_Filter for the next Run.
 */
using System;
using System.Windows.Forms;
using LowLevelGraphics.Filter;
using System.Drawing;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{
    public class ActionEdgeFilter : AbstractCommand
    {
        /// <summary>
        /// Template whose runtime type drives both the preview and the final filter. Run overwrites
        /// it with the rebuilt filter.
        /// </summary>
        protected BaseImageFilter m_Filter = null;

        #region | Constructor
        public ActionEdgeFilter(BaseImageFilter _filter)
        {
            m_Filter = _filter;
        }
        #endregion
        #region | Propertie
        public BaseImageFilter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        #endregion

        #region AbstractCommand Members

        public override void Run(object sender, EventArgs e)
        {
            // The form receives a clone, so preview work leaves the displayed image alone. The
            // using block disposes the form after the dialog closes.
            using (FormFilter formFilter = new FormFilter((Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone(), 0, 255))
            {
                formFilter.trackbAmount.Scroll += delegate(Object senderTemp, EventArgs eTemp)
                {
                    Bitmap temp = (Bitmap)formFilter.imgOriginal.Clone();
                    // Activator needs a constructor on the filter's type that accepts a single
                    // Byte argument.
                    BaseImageFilter filter = (BaseImageFilter)Activator.CreateInstance(m_Filter.GetType(), (Byte)formFilter.trackbAmount.Value);
                    filter.ProcessingMode = LowLevelGraphics.PROCESSING_MODE.PROCESSING_PREVIEWS;
                    // The preview shows the clone, not the disposed return value of Execute.
                    filter.Execute(temp).Dispose();
                    formFilter.pictureBox1.BackgroundImage = temp;
                };
                if (formFilter.ShowDialog() == DialogResult.OK)
                {
                    Bitmap temp = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                    // These are exact type comparisons, so a subclass of a listed filter matches
                    // none of them and runs with its old settings.
                    if (m_Filter.GetType() == typeof(EdgeDetectHomogenity))
                    {
                        m_Filter = new EdgeDetectHomogenity((Byte)formFilter.trackbAmount.Value);
                    }
                    else if (m_Filter.GetType() == typeof(EdgeDetectConvolution))
                    {
                        EdgeDetectConvolution temp2 = m_Filter as EdgeDetectConvolution;
                        // The template's convolution variant is kept.
                        m_Filter = new EdgeDetectConvolution(temp2.Type, (Byte)formFilter.trackbAmount.Value);
                    }
                    else if (m_Filter.GetType() == typeof(EdgeDetectQuick))
                    {
                        m_Filter = new EdgeDetectQuick((Byte)formFilter.trackbAmount.Value);
                    }
                    else if (m_Filter.GetType() == typeof(EdgeDetectDifference))
                    {
                        m_Filter = new EdgeDetectDifference((Byte)formFilter.trackbAmount.Value);
                    }
                    else if (m_Filter.GetType() == typeof(EdgeEnhance))
                    {
                        m_Filter = new EdgeEnhance((Byte)formFilter.trackbAmount.Value);
                    }
                    using (LowLevelGraphics.UnsafeBitmap temp3 = m_Filter.Execute(temp))
                    {
                    }
                }
            }
        }
        #endregion
    }
}
