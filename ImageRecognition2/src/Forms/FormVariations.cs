/*
 * Shows colour variations of the image in the main form's active picture box. Each pixel's red,
 * green and blue are raised or lowered by a fixed step, and the results fill the preview boxes
 * laid out in the designer. ShowAllVariations clones the active image and passes it to
 * AllVariations, which builds all the variants in a single pixel pass. This runs when the form is
 * first shown and again whenever Show Clipping is toggled. That checkbox decides whether
 * out-of-range channel values are clamped or left to wrap when cast to a byte.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LowLevelGraphics.CustomControls;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
    public partial class FormVariations : Form, IFormFilter
    {
        protected Image m_ImageOriginal = null;
        protected SelectablePictureBox m_SelectablePictureBox = new SelectablePictureBox();
        protected string m_sLambdaString = "c.R + {0}, c.G + {1}, c.B + {2} ";
        protected Lambda m_Lambda = new Lambda();

        /// <summary>
        /// Per-channel step added or subtracted in AllVariations. The sum with a channel is done in
        /// int, so it can pass 255 before any clamping.
        /// </summary>
        protected byte m_nRedDiff = 10;
        protected byte m_nGreenDiff = 10;
        protected byte m_nBlueDiff = 10;

        public FormVariations()
        {
            InitializeComponent();
            // Copies m_ImageOriginal as it is at construction, which is still null here, so
            // setting imgOriginal later does not change pbOriginal's background.
            pbOriginal.BackgroundImage = m_ImageOriginal;
        }

        protected override void OnShown(EventArgs e)
        {
            // Variations are computed on first display, reading the checkbox state and the active
            // picture box at that moment, before the base Shown event is raised.
            ShowAllVariations();
            base.OnShown(e);
        }

        public Image imgOriginal { get { return m_ImageOriginal; } set { m_ImageOriginal = value; } }

        public SelectablePictureBox PictureBox { get { return pbOriginal; } }

        /// <summary>
        /// Reads each source pixel once and writes seven clones. Three have one channel raised
        /// (red, green, blue) and two have a pair raised: red and blue go to the magenta box, green
        /// and blue to the cyan box. The last two have all three channels raised for Lighter and
        /// all three lowered for Darker.
        /// </summary>
        private void AllVariations(LowLevelGraphics.UnsafeBitmap bitmap)
        {
            int x = 0, y = 0;
            LowLevelGraphics.UnsafeBitmap brMoreRed, brMoreGreen, brMoreBlue;
            LowLevelGraphics.UnsafeBitmap brReadGreen, brRedBlue, brGreenBlue;
            LowLevelGraphics.UnsafeBitmap brGreenRedBlue;
            // Each variant starts as a full clone, and every pixel of each one is then written in
            // the same pass.
            brMoreRed = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brMoreGreen = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brMoreBlue = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brReadGreen = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brRedBlue = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brGreenBlue = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();
            brGreenRedBlue = (LowLevelGraphics.UnsafeBitmap)bitmap.Clone();

            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;
            bool bShowClipping = chkbShowClipping.Checked;
            
            Byte bPixelValue = 0;
            byte R = 0, G = 0, B = 0;

            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    bitmap.GetPixelDirect(x, y, out bPixelValue, out  R, out  G, out  B);
                    int  RMore = R + m_nRedDiff;
                    int BMore = B + m_nBlueDiff;
                    int GMore = G + m_nGreenDiff;

                    // Clamping applies only when Show Clipping is off: R=250 with a step of 10
                    // gives 260, stored as 255. With it on, the byte cast wraps 260 to 4, so
                    // overflowed areas stand out.
                    if (!bShowClipping)
                    {
                        RMore = (byte)((RMore > 255) ? LowLevelGraphics.ImageMath.Clamp(RMore, 0, 255) : RMore);
                        GMore = (byte)((GMore > 255) ? LowLevelGraphics.ImageMath.Clamp(GMore, 0, 255) : GMore);
                        BMore = (byte)((BMore > 255) ? LowLevelGraphics.ImageMath.Clamp(BMore, 0, 255) : BMore);
                    }

                    brMoreRed.SetPixelDirect(x, y, (byte)RMore, G, B);
                    brMoreGreen.SetPixelDirect(x, y, R, (byte)GMore, B);
                    brMoreBlue.SetPixelDirect(x, y, R, G, (byte)BMore);
                    brReadGreen.SetPixelDirect(x, y, (byte)RMore, G, (byte)BMore);
                    brRedBlue.SetPixelDirect(x, y, R, (byte)GMore, (byte)BMore);
                    brGreenBlue.SetPixelDirect(x, y, (byte)RMore, (byte)GMore, (byte)BMore);
                    // The darker variant is clamped at 0 when the checkbox is off. With it on, a channel
                    // below the difference wraps upward: 5 - 10 gives -5, which is stored as 251.
                    int RLess = R - m_nRedDiff;
                    int GLess = G - m_nGreenDiff;
                    int BLess = B - m_nBlueDiff;
                    if (!bShowClipping)
                    {
                        RLess = Math.Max(0, RLess);
                        GLess = Math.Max(0, GLess);
                        BLess = Math.Max(0, BLess);
                    }
                    brGreenRedBlue.SetPixelDirect(x, y, (byte)RLess, (byte)GLess, (byte)BLess);
                }
            }

            // Each clone is unlocked before its InternalBitmap is assigned as a picture box
            // background.
            brMoreBlue.UnlockImage();
            pictureBoxMoreBlue.BackgroundImage = (Image)brMoreBlue.InternalBitmap;

            brMoreRed.UnlockImage();
            pictureBoxMoreRed.BackgroundImage = (Image)brMoreRed.InternalBitmap;

            brMoreGreen.UnlockImage();
            pictureBoxMoreGreen.BackgroundImage = (Image)brMoreGreen.InternalBitmap;

            brRedBlue.UnlockImage();
            pictureBoxMoreCyan.BackgroundImage = (Image)brRedBlue.InternalBitmap;

            brReadGreen.UnlockImage();
            pictureBoxMoreMagenty.BackgroundImage = (Image)brReadGreen.InternalBitmap;

            brGreenBlue.UnlockImage();
            pictureBoxLighter.BackgroundImage = (Image)brGreenBlue.InternalBitmap;

            brGreenRedBlue.UnlockImage();
            pictureBoxDarker.BackgroundImage = (Image)brGreenRedBlue.InternalBitmap;

            bitmap.UnlockImage();
        }

        private LowLevelGraphics.UnsafeBitmap MoreOrLessChannel(int nR, int nG, int nB)
        {
            // Fills the lambda template with the three offsets: for example 10, -5, 0 gives "c.R +
            // 10, c.G + -5, c.B + 0 ". The result is then executed over a clone of
            // m_SelectablePictureBox's background.
            m_Lambda.LambdaText = string.Format(m_sLambdaString, nR, nG, nB);
            LowLevelGraphics.UnsafeBitmap bitmap = (LowLevelGraphics.UnsafeBitmap)m_SelectablePictureBox.BackgroundImage.Clone();
            m_Lambda.Execute(bitmap);
            return bitmap;
        }

        private LowLevelGraphics.UnsafeBitmap DarkerOrLighter(short nValue)
        {
            // Runs BrighterDarker with the given value over a clone of m_SelectablePictureBox's
            // background.
            LowLevelGraphics.UnsafeBitmap bitmap = (LowLevelGraphics.UnsafeBitmap)m_SelectablePictureBox.BackgroundImage.Clone();
            BrighterDarker darkerOrLighter = new BrighterDarker(nValue);
            darkerOrLighter.Execute(bitmap);
            return bitmap;
        }

        private void chkbShowClipping_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling rebuilds every variant from the active image, because clamping is decided
            // inside the pixel loop.
            ShowAllVariations();
        }

        private void ShowAllVariations()
        {
            var objSelectablePictureBox = MainFormSingleton.ActivePictureBox;
            Image imgSource = null;
            // Works on a clone of the active box's background, so the variants are not written
            // into the image shown in the main form.
            imgSource = (Image)((Bitmap)objSelectablePictureBox.BackgroundImage).Clone();
            LowLevelGraphics.UnsafeBitmap bitmap = (LowLevelGraphics.UnsafeBitmap)(Bitmap)imgSource;
            AllVariations(bitmap);
            bitmap.UnlockImage();
        }
    }
}
