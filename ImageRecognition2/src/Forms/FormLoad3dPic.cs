/*
 * A dialog that builds a red/cyan-style anaglyph from stereo pictures. The user loads a left and a
 * right image from files into the picture boxes' BackgroundImage, can crop or widen the left one,
 * and then builds the anaglyph either from both pictures ("Both") or from one side-by-side picture
 * split into halves. Both paths run through ExtractAnaglyph. It uses the mode chosen in the combo
 * box and the Swap checkbox, shows the result in the result box and keeps it for BitmapResult,
 * which the caller reads after the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
	public partial class FormLoad3dPic : Form
	{
        protected UnsafeBitmap m_BitmapLeft = null;
        protected UnsafeBitmap m_BitmapRight = null;
        protected UnsafeBitmap m_BitmapResult = null;
        /// <summary>
        /// Last anaglyph built by either ExtractAnaglyph overload. It stays null until one runs, so
        /// BitmapResult can return null.
        /// </summary>
        protected Bitmap m_AnaglyphBitmapResult = null;

        /// <summary>
        /// Paths of the last successfully loaded left and right files, which the Reload buttons
        /// read again; they stay empty until a load succeeds.
        /// </summary>
        protected string m_sLeft = string.Empty;
        protected string m_sRight = string.Empty;

		public FormLoad3dPic()
		{
			InitializeComponent();	

            // init the combobox
            foreach (AnaglyphMode _mode in Enum.GetValues(typeof(AnaglyphMode)))
            {
                // Disable is left out so every list entry is a real mode. ExtractAnaglyph casts
                // SelectedItem directly and relies on the selection of index 0 below.
                if (_mode == AnaglyphMode.Disable)
                    continue;

                cobAnaglyphMode.Items.Add(_mode);
            }
            cobAnaglyphMode.SelectedIndex = 0;

            // Pictures are stored as BackgroundImage, so this layout, not the designer's SizeMode,
            // is what scales them in these boxes.
            pictureBoxLeft.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBoxResult.BackgroundImageLayout = ImageLayout.Zoom;
        }

        public Bitmap BitmapResult
        {
            get { 
                return m_AnaglyphBitmapResult;
            }
        }

		#region ButtonEvents
		/// <summary>
		/// DialogResult is set before Close so the code that called ShowDialog sees OK or Cancel.
		/// </summary>
		private void cbOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cbCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		private void cobAnaglyphMode_SelectedIndexChanged(object sender, EventArgs e)
		{				
		}

        /// <summary>
        /// Builds the anaglyph from two separate pictures; with Swap checked, the right picture is
        /// passed to Process as the first argument. The result is unlocked and stored, then both
        /// inputs are unlocked after processing.
        /// </summary>
        public void ExtractAnaglyph(UnsafeBitmap _unsafeBitmapLeft, UnsafeBitmap _unsafeBitmapRight)
        {
            Size iSize = _unsafeBitmapLeft.Size;

            AnaglyphMode _mode = (AnaglyphMode)cobAnaglyphMode.SelectedItem;

            Anaglyph _anaglyph = new Anaglyph();
            _anaglyph.Mode = _mode;

            UnsafeBitmap _unsafeBitmapAnaglyph = null;
            if (chkbSwap.Checked)
            {
                _unsafeBitmapAnaglyph = _anaglyph.Process(_unsafeBitmapRight, _unsafeBitmapLeft);
            }
            else
            {
                _unsafeBitmapAnaglyph = _anaglyph.Process(_unsafeBitmapLeft, _unsafeBitmapRight);
            }

            _unsafeBitmapAnaglyph.UnlockImage();
            m_AnaglyphBitmapResult = _unsafeBitmapAnaglyph.InternalBitmap;
            pictureBoxResult.BackgroundImage = _unsafeBitmapAnaglyph.InternalBitmap;

            _unsafeBitmapLeft.UnlockImage();
            _unsafeBitmapRight.UnlockImage();
	    }


        /// <summary>
        /// Treats one picture as a side-by-side pair and cuts it at the middle. For example, width
        /// 801 gives a left half of width 400 starting at x=0 and a right half of width 401
        /// starting at x=400, so an odd pixel goes to the right half.
        /// </summary>
        public void ExtractAnaglyph(UnsafeBitmap _unsafeBitmap)
        {
            Size iSize = _unsafeBitmap.Size;
            _unsafeBitmap.UnlockImage();


            UnsafeBitmap unsafeBitmapLeft = (UnsafeBitmap)BitmapFunctions.GetPicturePart(_unsafeBitmap.InternalBitmap, new Rectangle(0, 0, iSize.Width / 2, iSize.Height));
            UnsafeBitmap unsafeBitmapRight = (UnsafeBitmap)BitmapFunctions.GetPicturePart(_unsafeBitmap.InternalBitmap, new Rectangle(iSize.Width / 2, 0, (iSize.Width - iSize.Width / 2), iSize.Height));

            UnsafeBitmap _unsafeBitmapTempHelper = null;
            // Swap exchanges the two halves before processing, like the two-picture overload does.
            if (chkbSwap.Checked)
            {
                _unsafeBitmapTempHelper = unsafeBitmapLeft;
                unsafeBitmapLeft = unsafeBitmapRight;
                unsafeBitmapRight = _unsafeBitmapTempHelper;
            }

            AnaglyphMode _mode = (AnaglyphMode) cobAnaglyphMode.SelectedItem;
            Anaglyph _anaglyph = new Anaglyph();
            _anaglyph.Mode = _mode;
            UnsafeBitmap _unsafeBitmapAnaglyph = _anaglyph.Process(unsafeBitmapLeft, unsafeBitmapRight);
            _unsafeBitmapAnaglyph.UnlockImage();

            m_AnaglyphBitmapResult = _unsafeBitmapAnaglyph.InternalBitmap;
            pictureBoxResult.BackgroundImage = m_AnaglyphBitmapResult;
        }

        private void cbRightRight_Click(object sender, EventArgs e)
        {

        }

        private void cbLeftAnaglyph_Click(object sender, EventArgs e)
        {
            // Uses only the left picture, read as a side-by-side pair.
            ExtractAnaglyph((UnsafeBitmap)pictureBoxLeft.BackgroundImage);
        }

        private void cbRightAnaglyph_Click(object sender, EventArgs e)
        {
            ExtractAnaglyph((UnsafeBitmap)pictureBoxRight.BackgroundImage);
        }


        private void cbLeftLeft_Click(object sender, EventArgs e)
        {
            Size iSize = pictureBoxLeft.BackgroundImage.Size;
            // Crops the left picture's width by the number in tbLeft. Example: width 800 and "20"
            // give 780. Text that is not a whole number, or that leaves no width, changes nothing.
            short nPixels;
            if (!Int16.TryParse(tbLeft.Text, out nPixels) || iSize.Width - nPixels <= 0) return;
            pictureBoxLeft.BackgroundImage = BitmapFunctions.GetPicturePart(pictureBoxLeft.BackgroundImage, new Rectangle(0, 0, (iSize.Width - nPixels), iSize.Height));
        }

        /// <summary>
        /// Requests a part as wide as the current width plus the number in tbLeft; for example,
        /// width 800 and "20" ask GetPicturePart for 820. Text outside the Int16 range or not a
        /// whole number fails to parse and changes nothing, and so does a negative value that
        /// leaves no width.
        /// </summary>
        private void cbLeftRight_Click(object sender, EventArgs e)
        {
            Size iSize = pictureBoxLeft.BackgroundImage.Size;
            short nPixels;
            if (!Int16.TryParse(tbLeft.Text, out nPixels) || iSize.Width + nPixels <= 0) return;
            pictureBoxLeft.BackgroundImage = BitmapFunctions.GetPicturePart(pictureBoxLeft.BackgroundImage, new Rectangle(0, 0, (iSize.Width + nPixels), iSize.Height));
        }

        private void cbLeftDown_Click(object sender, EventArgs e)
        {

        }

        private void cbRightLeft_Click(object sender, EventArgs e)
        {

        }

        private void cbRightUp_Click(object sender, EventArgs e)
        {

        }

        private void cbRightDown_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The path is saved only after Image.FromFile has returned, so a load that throws keeps
        /// the previous path for Reload.
        /// </summary>
        private void cbLoadPictureLeft_Click(object sender, EventArgs e)
        {
            OpenFileDialog _dlgLoad = new OpenFileDialog();
            if (_dlgLoad.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            Image _imTemp = Image.FromFile(_dlgLoad.FileName);
            m_sLeft = _dlgLoad.FileName;

            pictureBoxLeft.BackgroundImage = _imTemp;
        }

        private void cbLoadPictureRight_Click(object sender, EventArgs e)
        {
            OpenFileDialog _dlgLoad = new OpenFileDialog();
            if (_dlgLoad.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            Image _imTemp = Image.FromFile(_dlgLoad.FileName);
            m_sRight = _dlgLoad.FileName;

            pictureBoxRight.BackgroundImage = _imTemp;
        }

        /// <summary>
        /// With Match Size, the left picture is resized to the right picture's size. Otherwise
        /// differing sizes stop here with a message and no anaglyph is built.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (chkbMatchSize.Checked)
            {
                pictureBoxLeft.BackgroundImage = BitmapFunctions.Resize((Bitmap)(object)pictureBoxLeft.BackgroundImage, pictureBoxRight.BackgroundImage.Size);
            }
            else
            {
                if (pictureBoxLeft.BackgroundImage.Size != pictureBoxRight.BackgroundImage.Size)
                {
                    MessageBox.Show("Pics are not of same size!");
                    return;
                }
            }

            ExtractAnaglyph((UnsafeBitmap)pictureBoxLeft.BackgroundImage, (UnsafeBitmap)pictureBoxRight.BackgroundImage);
        }

        /// <summary>
        /// Reloads the left file from disk, which undoes any crop made with the arrow buttons;
        /// nothing happens before the first load.
        /// </summary>
        private void cbReloadLeft_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_sLeft))
                return;

            pictureBoxLeft.BackgroundImage = Image.FromFile(m_sLeft);
        }

        private void cbReloadRight_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_sRight))
                return;

            pictureBoxRight.BackgroundImage = Image.FromFile(m_sRight);
        }
	}
}
