/*
 * Main MDI window that loads images from files, drag and drop, URLs, encoded files and video into
 * child windows, and runs many experimental per-pixel filters on the image shown in the active
 * child. MainFormSingleton supplies the active child and picture box, and GuiHelper creates new
 * children. Most filters cast the shown Bitmap to UnsafeBitmap, edit it in place, then call
 * Dispose or UnlockImage on the wrapper and repaint or reassign its InternalBitmap. Menu check
 * states round-trip through Settings.Default. Batch encoding runs on its own STA thread and
 * reports into a list box through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CustomDrawnFileDialog;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.CustomControls;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.VideoFormats;
using ImageRecognition2.Action;
using ImageRecognition2.Forms;
using ImageRecognition2.Properties;

namespace ImageRecognition2
{
	public partial class Form1 : Form
	{
		protected List<Color> m_aColorProbe = new List<Color>();
		/// <summary>
		/// Preview box built by InitFileDialog. ofd_SelectionChanged writes into it and
		/// picBox_Click reads it, so InitFileDialog has to run before either of them.
		/// </summary>
		private PictureBox m_PictureBox = null;
		private Panel panel = null;
		/// <summary>
		/// Opened by OpenVideo and closed in Application_ApplicationExit, so one video stays open
		/// for the life of the application.
		/// </summary>
		internal AVI m_AVI = new AVI();
		private bool m_bCutImage = false;
		private Point m_ptStart = new Point(-1, -1);
		private Point m_ptEnd = new Point(-1, -1);
		private Rectangle m_CutRectangle = Rectangle.Empty;
		/// <summary>
		/// Cleared every time LoadPicture or OpenCoded puts a new image in place.
		/// </summary>
		private List<ColorRect> m_aColorRect = new List<ColorRect>();
		/// <summary>
		/// Chooses between OpenFileDialogWrapper and CustomFileDialog in OpenDecodableFileDialog.
		/// It is seeded from settings, but SaveSettings stores the menu check state, not this
		/// field.
		/// </summary>
		private bool m_bUseStandardFileDialog = true;
		private IContainer components = null;


		public Form1()
		{
			// Must come first, because InitializeSettings and the lines after it write to
			// designer-created menu items and controls.
			InitializeComponent();

			AllowDrop = true;
			DragDrop += new DragEventHandler(Form1_DragDrop);
			DragOver += new DragEventHandler(Form1_DragOver);
			DragEnter += new DragEventHandler(Form1_DragEnter);

			// Closes m_AVI whenever the application exits, whether or not a video was ever opened.
			Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

			InitializeSettings();

			// Registers this form before the first child window is created and before the event
			// handlers are wired.
			MainFormSingleton.Create(this);

			// Hard-coded to true, so ShowTestControls always makes the six test buttons visible.
			bool bComputerNameIsTest = true;
			ShowTestControls(bComputerNameIsTest);

			// Widens the combo box by 450 pixels. Its text is the expression that
			// ExecuteLambdaFilter compiles.
			toolStripComboBox1.Size = new Size(toolStripComboBox1.Width + 450, toolStripComboBox1.Height);

			FormChild x = GuiHelper.CreateNewChild();

			InitializeEventHandlers();

			// Rebuilds the list each time the menu opens, so it matches the current MdiChildren.
			// Clearing it first keeps entries from piling up on each opening.
			openedWindowsToolStripMenuItem.DropDownOpening += new EventHandler((sender, e) =>
					{
						this.openedWindowsToolStripMenuItem.DropDownItems.Clear();
						ToolStripItem z;
						foreach (Form form in this.MdiChildren)
						{
							z = this.openedWindowsToolStripMenuItem.DropDownItems.Add(form.Text);
							// Each item's handler captures the form for its own loop pass, so
							// clicking an entry selects that child and restores it to normal size.
							z.Click += new EventHandler(
								(obj, arg) =>
								{
									//activate child form on mainform
									form.Select();
									//activate mainform on windows
									this.BringToFront();

									//bring form to front
									form.WindowState = System.Windows.Forms.FormWindowState.Normal;
								}
								);
						}
					});
		}

		void Application_ApplicationExit(object sender, EventArgs e)
		{
			m_AVI.Close();
		}

		void Form1_DragOver(object sender, DragEventArgs e)
		{
			// Always offers Copy while the drag is over the form. The FileDrop check in
			// Form1_DragDrop is what actually filters the dropped data.
			e.Effect = DragDropEffects.Copy;
		}

		void Form1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		void Form1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] vsFilenames = (string[])e.Data.GetData(DataFormats.FileDrop);
				// One try surrounds the whole loop, so the first file that fails to load shows its
				// message and skips the files after it. Windows already created stay open.
				try
				{
					foreach (string filename in vsFilenames)
					{
						FormChild formChild = GuiHelper.CreateNewChild();
						formChild.LoadPicture(filename);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void InitializeSettings()
		{
			bool bValue;

			// The chained assignment copies the stored value into both the menu check mark and
			// GuiHelper's static flag. The two tile options below only set their menu items.
			openNewWindowAfterActionToolStripMenuItem.Checked = bValue = Settings.Default.bOpenWindowAfterAction;
			GuiHelper.m_bOpenNewChildOnAction = bValue;

			tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Checked = Settings.Default.bTileWindowHorizontalAfterAction;
			tileVerticalAfterActionStripMenuItem.Checked = Settings.Default.bTileWindowVerticalAfterAction;

			defaultFileDialogToolStripMenuItem.Checked = bValue = Settings.Default.bUseStandardDialog;
			m_bUseStandardFileDialog = bValue;
		}

		private void SaveSettings()
		{
			// Reads the menu check states rather than the fields, so whatever the user last
			// toggled is what gets persisted.
			Settings.Default.bOpenWindowAfterAction = openNewWindowAfterActionToolStripMenuItem.Checked;
			Settings.Default.bTileWindowHorizontalAfterAction = tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Checked;
			Settings.Default.bTileWindowVerticalAfterAction = tileVerticalAfterActionStripMenuItem.Checked;
			Settings.Default.bUseStandardDialog = defaultFileDialogToolStripMenuItem.Checked;

			Settings.Default.Save();
		}

		/// <summary>
		/// Applies a two-source filter. The active image is the first source and the second comes
		/// from a child picked in FormChildList. Cancelling the dialog does nothing. The picked
		/// image is not changed, and the result replaces the active image.
		/// </summary>
		private void Composing(ITwoSourceFilter _filter)
		{
			Image image0 = MainFormSingleton.ActivePictureBox.BackgroundImage;

			FormChildList formChildList = new FormChildList();
			if (formChildList.ShowDialog() == DialogResult.OK)
			{
				FormItem fi = formChildList.FormItem;
				Image image1 = fi.Form.pictureBox1.BackgroundImage;

				// Compares references, so picking the active window itself is rejected, while two
				// windows showing equal copies are accepted.
				if (image1 == image0)
				{
					MessageBox.Show("Please choose different pictures", "Result");
				}
				else
				{
					UnsafeBitmap unsafeDestination = _filter.Process((UnsafeBitmap)image0, (UnsafeBitmap)image1);
					unsafeDestination.Dispose();
					MainFormSingleton.ActivePictureBox.BackgroundImage = unsafeDestination.InternalBitmap;
				}
			}
		}

		private void NewWindowLastLoaded()
		{
			Debug.WriteLine(string.Format("{0}:{1}", newWindowlastLoadedToolStripMenuItem.Name, "new window last loaded"));
			// Re-reads the active child's file from disk, so edits made in memory are not carried
			// into the new window.
			Image image = Image.FromFile(MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath);
			FormChild formChild = GuiHelper.CreateNewChild();
			formChild.pictureBox1.BackgroundImage = image;
		}

		private void NewWindowOpenCopy()
		{
			Debug.WriteLine(string.Format("{0}:{1}", newWindowopenCopyToolStripMenuItem.Name, "new window open copy"));
			// Clones the image so later filters in the new window leave the source window's image
			// alone.
			Image image = ((Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone());
			FormChild formChild = GuiHelper.CreateNewChild();
			formChild.pictureBox1.BackgroundImage = image;
		}

		private void OpenFromUrl()
		{
			FormTypeCommand formTypeCommand = new FormTypeCommand();
			if (formTypeCommand.ShowDialog() == DialogResult.OK)
			{
				// DownloadImageFromUrl returns null on any failure, and that null is assigned
				// below, which clears the picture box.
				Image image = DownloadImageFromUrl(formTypeCommand.InputText);
				int nCountOfForms = GetFormCount();
				// A child is created only when none exists, so ActivePictureBox is not null for
				// the assignment.
				if (nCountOfForms == 0)
				{
					GuiHelper.CreateNewChild();
				}
				MainFormSingleton.ActivePictureBox.BackgroundImage = image;
			}
		}

		private void OpenVideo()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			if (ofd.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				// Any failure opening the file is reported and the frame window is not shown. On
				// success FormFrameAccess opens without blocking this form.
				m_AVI.Open(ofd.FileName);
				FormFrameAccess ffa = new FormFrameAccess();
				ffa.Show(this);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void OpenNewPicture()
		{
			Debug.WriteLine("open");

			int nCountOfForms = 0;
			nCountOfForms = GetFormCount();

			//before open picture first create child if not existing
			if (nCountOfForms == 0)
			{
				GuiHelper.CreateNewChild();
			}

			// Passing null makes LoadPicture show the open dialog.
			LoadPicture(null);
		}

		/// <summary>
		/// count forms from intern mdi childs
		/// </summary>
		/// <returns></returns>
		private int GetFormCount()
		{
			int nCountOfForms = 0;
			foreach (Form form in Application.OpenForms)
			{
				// Exact type comparison: subclasses of FormChild are not counted. The count
				// includes every open FormChild, not just this form's MdiChildren.
				if (form.GetType() == typeof(FormChild))
				{
					nCountOfForms++;
				}
			}
			return nCountOfForms;
		}

		private void Reload()
		{
			string path = MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath;
			Debug.WriteLine(string.Format("Reload: {0}", path));

			// Nothing happens when the active child has no stored path, for example an image that
			// came from a URL or a copy.
			if (!string.IsNullOrEmpty(path))
			{
				LoadPicture(path);
			}
		}


		/// <summary>
		/// Downloads an image from the specified URL.
		/// </summary>
		/// <param name="imageUrl">URL of the file with the image to download.</param>
		/// <returns>Downloaded image.</returns>
		///
		public Image DownloadImageFromUrl(string imageUrl)
		{
			Image image = null;
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(imageUrl);
				webRequest.AllowWriteStreamBuffering = true;
				// The timeout is in milliseconds, so the request gives up after 30 seconds.
				webRequest.Timeout = 30000;
				WebResponse webResponse = webRequest.GetResponse();
				Stream stream = webResponse.GetResponseStream();
				using (Image streamImage = Image.FromStream(stream))
				{
					// GDI+ needs the source stream for the whole life of an image made by
					// Image.FromStream. Copying into a new Bitmap lets the stream-backed image be
					// disposed here.
					image = new Bitmap(streamImage);
				}

				webResponse.Close();
			}
			catch (Exception)
			{
				// Every failure, including a bad URL, a timeout or undecodable data, becomes a
				// null return instead of an exception.
				return null;
			}

			return image;
		}

		//####################################################################################
		protected void ShowTestControls(bool bComputerNameIsTest)
		{
			cbTest.Visible = bComputerNameIsTest;
			cbTest2.Visible = bComputerNameIsTest;
			cbTest3.Visible = bComputerNameIsTest;
			cbTest4.Visible = bComputerNameIsTest;
			cbTest5.Visible = bComputerNameIsTest;
			cbTest6.Visible = bComputerNameIsTest;
		}

		//####################################################################################
		protected void InitFileDialog()
		{
			// Builds a bordered panel holding m_PictureBox, filled and zoomed, for previewing the
			// selection in the custom dialog.
			panel = new Panel();
			panel.BorderStyle = BorderStyle.Fixed3D;
			m_PictureBox = new PictureBox();
			panel.Controls.Add(m_PictureBox);
			m_PictureBox.Dock = DockStyle.Fill;
			m_PictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			m_PictureBox.Click += new EventHandler(picBox_Click);
			m_PictureBox.BackgroundImageLayout = ImageLayout.Zoom;
		}

		//####################################################################################
		protected void picBox_Click(object sender, EventArgs e)
		{
			// display information about the current image
			Bitmap bmp = m_PictureBox.BackgroundImage as Bitmap;
			if (bmp != null)
			{
				string info = string.Format("Image width: {0} pixels\nImage height: {1} pixels", bmp.Width, bmp.Height);
				MessageBox.Show(info, "Extensible Dialogs Test");
			}
		}

		//####################################################################################
		protected void cbMisc_Click(object sender, EventArgs e)
		{
			Debug.WriteLine(string.Format("{0}:{1}", miscToolStripMenuItem.Name, "misc"));

			Bitmap image = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			FindContours o = new FindContours();
			// FindContours works on the displayed bitmap in place. The image object stays the
			// same, so Invalidate is what makes the change show.
			o.ExecuteChannelled((UnsafeBitmap)image, true, true, true, true);

			MainFormSingleton.ActivePictureBox.Invalidate();
		}

		//####################################################################################
		private static void Unknown()
		{
			Bitmap image = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			UnsafeBitmap unsafeDestination = new UnsafeBitmap(image);

			List<float> row_greyscaled_values = new List<float>();
			List<float> d_row_greyscaled_values = new List<float>();
			List<float> vals6 = new List<float>();

			int cy = unsafeDestination.Height;
			int cx = unsafeDestination.Width;

			for (int y = 0; y < cy; y++)
			{
				row_greyscaled_values.Clear();
				row_greyscaled_values.Add(0);
				for (int x = 1; x < cx; x++)
				{
					Color c = unsafeDestination.GetPixel(x, y);
					float fVal = 0.299f * c.R + 0.587f * c.G + 0.114f * c.B;
					row_greyscaled_values.Add(fVal);
					int nVal = (int)fVal;
					unsafeDestination.SetPixel(x, y, Color.FromArgb(nVal, nVal, nVal));

					//now check for a vertical stairway change
					d_row_greyscaled_values.Add(row_greyscaled_values[x - 1] - row_greyscaled_values[x]);
					vals6.Clear();
					// The window holds at most the seven most recent entries of
					// d_row_greyscaled_values, so it slides along the row.
					int count = (d_row_greyscaled_values.Count >= 7) ? 7 : d_row_greyscaled_values.Count;
					for (int i = 0; i < count; i++)
					{
						vals6.Add(d_row_greyscaled_values[d_row_greyscaled_values.Count - count + i]);
					}

					// With more than three entries the value is the mean of the second and
					// second-to-last entries. With seven differences d0..d6 that is (d1+d5)/2.
					// With three or fewer it is the first entry. At x = 1 in the first row that is
					// simply the difference between 0 and the grey value of pixel 1.
					float fAverage = 0;
					if (vals6.Count > 3)
					{
						fAverage = (vals6[1] + vals6[vals6.Count - 2]) / 2;
					}
					else
					{
						fAverage = vals6[0];
					}

					// A positive value means the row got darker from left to right. For example,
					// grey 120 followed by 100 gives 20, which is at least 0.01, so the pixel
					// turns black. Flat or brightening runs turn white.
					if (fAverage >= 0.01f)
					{
						unsafeDestination.SetPixel(x, y, Color.Black);
					}
					else
					{
						unsafeDestination.SetPixel(x, y, Color.White);
					}
				}
			}

			unsafeDestination.Dispose();
		}

		//####################################################################################
		private static void SkinFilter()
		{
			UnsafeBitmap image = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			int cy = image.Height;
			int cx = image.Width;

			for (int y = 0; y < cy; y++)
			{
				for (int x = 0; x < cx; x++)
				{
					Color c = image.GetPixel(x, y);

					YCbCr ycrcb = new YCbCr(c);

					if (ycrcb.Y > 80 && ycrcb.Cb > -40 && ycrcb.Cb < -10 && ycrcb.Cr > 17 && ycrcb.Cr < 45)
					{
						image.SetPixel(x, y, Definitions.White);
					}
					else
					{
						image.SetPixel(x, y, Definitions.Black);
					}
				}
			}
			image.Dispose();
		}

		//####################################################################################
		private static void FastConvolution()
		{
			UnsafeBitmap image = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			int cy = image.Height;
			int cx = image.Width;


			UnsafeBitmap dest = (UnsafeBitmap)image.Clone();
			int[] aKernel = { 1, 0, 1, 0, 1 };

			int m_nBias = 0;
			Color color = Color.Transparent;
			int tmpR = 0;
			int tmpG = 0;
			int tmpB = 0;
			int DIV = 0;
			int length = aKernel.Length;
			for (int y = 0; y < cy - length; y++)
			{
				for (int x = 0; x < cx - length; x++)
				{
					color = dest.GetPixel(x, y);
					tmpR = 0;
					tmpG = 0;
					tmpB = 0;
					for (int i = 0; i < length; i++)
					{
						Color c = dest.GetPixel(x + i, y);
						tmpR += c.R * aKernel[i];
						tmpG += c.G * aKernel[i];
						tmpB += c.B * aKernel[i];
						// DIV ends up as the last kernel entry, which is 1, so the sum is divided
						// by 5 * 2 * 1 = 10.
						DIV = aKernel[i];
					}
					for (int i = 0; i < length; i++)
					{
						Color c = dest.GetPixel(x, y + i);
						tmpR += c.R * aKernel[i];
						tmpG += c.G * aKernel[i];
						tmpB += c.B * aKernel[i];
						DIV = aKernel[i];
					}
					// Worked example for a flat grey of 100: each direction adds 100 * (1+0+1+0+1)
					// = 300, giving 600 / 5 / 2 / 1 = 60.
					tmpR = tmpR / length / 2 / DIV + m_nBias;
					tmpG = tmpG / length / 2 / DIV + m_nBias;
					tmpB = tmpB / length / 2 / DIV + m_nBias;

					image.SetPixel(x, y, Color.FromArgb(tmpR, tmpG, tmpB));
				}
			}
			image.Dispose();
		}

		//####################################################################################
		protected void testActionThreadProc()
		{
			// Runs ActionTest on the active picture box, with this form as the sender.
			ActionTest t = new ActionTest(MainFormSingleton.ActivePictureBox);
			t.Run(this, EventArgs.Empty);
		}

		//####################################################################################
		protected void cbTest_Click(object sender, EventArgs e)
		{
			UnsafeBitmap unsafeDestination = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			int cx = 250;
			int cy = 0;

			// The trace starts at the fixed point x 250 in the top row, which is painted red
			// before BugFollower runs with black as its colour.
			unsafeDestination.SetPixel(cx, cy, Definitions.Red);

			//leftTop cx, cy
			BugFollower bug = new BugFollower(unsafeDestination, Definitions.Black);
			List<Point> vPoints = bug.Create(new Point(cx, cy));

			unsafeDestination.Dispose();

			// Draws on InternalBitmap after the wrapper is disposed. Each traced point gets a 2 by
			// 2 blue square drawn with a 3 pixel pen.
			Graphics g = Graphics.FromImage(unsafeDestination.InternalBitmap);

			foreach (Point p in vPoints)
			{
				g.DrawRectangle(new Pen(Brushes.Blue, 3), p.X, p.Y, 2, 2);
			}

			Debug.WriteLine(string.Format("{0}:{1}", cbTest.Name, "Test"));

			MainFormSingleton.ActivePictureBox.Invalidate();
		}

		//####################################################################################
		private static void PerPixelFilterWhiteBigger200()
		{
			// let's abuse the fast per pixel filter with an anonymous function
			new PerPixelFilter(_color => { if (_color.R > 200) { _color = Definitions.White; }; return _color; })
				.Execute((UnsafeBitmap)(Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage)
				.UnlockImage();
		}

		//####################################################################################
		public string LoadPicture(string _sFileName)
		{
			Debug.WriteLine(string.Format("Loadpicture {0}", _sFileName));

			// The stored path is set before any check, so a null argument first clears it. It is
			// then filled from the dialog if one is shown.
			MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath = _sFileName;

			SelectablePictureBox sPicBox = MainFormSingleton.ActivePictureBox;
			if (sPicBox == null)
			{
				return null;
			}

			IFileDialog fileDialog;
			// An empty or null name opens the dialog. Cancelling returns null and leaves the
			// stored path cleared.
			if (string.IsNullOrEmpty(_sFileName))
			{
				// lets see if they changed their mind before proceeding
				fileDialog = OpenDecodableFileDialog();
				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath = fileDialog.FileName;
				}
				else
				{
					return null;
				}
			}

			if (!string.IsNullOrEmpty(MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath))
			{
				try
				{
					UnsafeBitmap bitmap = UnsafeBitmap.FromFile(MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath);
					bitmap.Dispose();
					sPicBox.BackgroundImage = bitmap.InternalBitmap;
					// Indexed bitmaps are replaced with a non-indexed copy, because GDI+ cannot
					// create Graphics on indexed pixel formats, and the filters here write pixels
					// directly.
					if (BitmapFunctions.IsIndexed((Bitmap)bitmap.InternalBitmap))
					{
						sPicBox.BackgroundImage = BitmapFunctions.GetNonIndexedBitmap((Bitmap)(Bitmap)bitmap.InternalBitmap);
					}

					m_aColorRect.Clear();

					sPicBox.BackgroundImageLayout = ImageLayout.Zoom;

					// Returns the argument as passed, so when the path came from the dialog the
					// caller gets back the original null or empty value.
					return _sFileName;
				}
				catch (Exception ex)
				{
					Debug.WriteLine(ex.ToString());
					// When the automatic option is checked, a file GDI+ cannot read is retried as
					// a BinaryCoder-encoded file instead of showing the error.
					if (automaticToolStripMenuItem.Checked)
					{
						Image newImage = OpenCoded(MainFormSingleton.ActiveFormChild.LoadedPictureFullQualifiedPath);
						sPicBox.BackgroundImage = newImage;
						sPicBox.BackgroundImageLayout = ImageLayout.Zoom;
						return _sFileName;
					}

					MessageBox.Show(string.Format("{0} or wrong file format", ex.Message));
				}
			}

			return _sFileName;
		}

		//####################################################################################
		protected void ShowProfile(UnsafeBitmap bitmap)
		{
			// Non-modal profile with no title and luminance processing.
			this.ShowProfile(bitmap, String.Empty, false, PROCESSING_MODE.LUMINANCE);
		}

		//####################################################################################
		protected void ShowProfile(UnsafeBitmap bitmap, string _sTitle)
		{
			this.ShowProfile(bitmap, _sTitle, false, PROCESSING_MODE.LUMINANCE);
		}

		//####################################################################################
		protected Form ShowProfile(UnsafeBitmap bitmap, string _sTitle, bool _bModal, PROCESSING_MODE _processing_mode)
		{
			// When modal, the profile window blocks until it is closed. In both cases the form is
			// returned and its GetPicture event is wired to formProfile_GetPicture.
			FormProfile formProfile = new FormProfile(bitmap, _processing_mode);
			formProfile.Text = _sTitle;
			formProfile.FormBorderStyle = FormBorderStyle.SizableToolWindow;

			//event handler for deblur
			formProfile.GetPicture += new EventHandler(formProfile_GetPicture);
			formProfile.StartPosition = FormStartPosition.CenterScreen;
			if (_bModal)
			{
				formProfile.ShowDialog(this);
			}
			else
			{
				formProfile.Show(this);
			}

			return formProfile;
		}

		//####################################################################################
		protected void formProfile_GetPicture(object sender, EventArgs e)
		{
			FormProfile fp = (FormProfile)sender;
			// Puts the profile's bitmap into whichever picture box is active when the event fires,
			// which may be a different window from the one that was profiled.
			MainFormSingleton.ActivePictureBox.BackgroundImage = fp.Bitmap;
		}



		//####################################################################################
		protected void zuschneidenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only sets the crop flag.
			m_bCutImage = true;
		}


		//####################################################################################
		protected void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			if (sfd.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			Bitmap e1 = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
			// The image is written through the UnsafeBitmap cast and then unlocked, so it can be
			// drawn and edited again.
			UnsafeBitmap unsafeSource = (UnsafeBitmap)e1;
			unsafeSource.Save(sfd.FileName);
			unsafeSource.UnlockImage();
		}

		//####################################################################################
		protected void ofd_SelectionChanged(object sender, SelectionEventArgs e)
		{
			string filename = e.FileName;
			if (!File.Exists(filename))
			{
				return;
			}

			if (!Path.HasExtension(filename))
			{
				return;
			}

			// The extension is lowercased, so ".JPG" previews too. Other types are ignored and the
			// preview keeps the last image.
			string sExt = Path.GetExtension(filename).ToLower();

			if (sExt == ".jpg" ||
				sExt == ".gif" ||
				sExt == ".png")
			{
				try
				{
					m_PictureBox.BackgroundImage = new Bitmap(filename);
				}
				catch (Exception ex)
				{
					Debug.WriteLine(ex.Message);

					// With the automatic option checked, an image that fails to decode is retried
					// as an encoded file. OpenCoded shows its own message and yields null if that
					// also fails.
					if (automaticToolStripMenuItem.Checked)
					{
						Image newImage = OpenCoded(filename);
						m_PictureBox.BackgroundImage = newImage;
					}
				}
			}
		}

		//####################################################################################
		protected Image OpenCoded(string _sFileName)
		{
			Debug.WriteLine(string.Format("Open coded: {0}", _sFileName));

			try
			{
				// Decodes a file written by BinaryCoder. On failure the error is shown and null is
				// returned, so callers that assign the result clear their picture box.
				BinaryCoder Coder = new BinaryCoder();
				Image image = Coder.GetAsImage(_sFileName);

				m_aColorRect.Clear();

				return image;
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("{0} oder wrong file format", ex.Message));
			}

			return null;
		}

		//####################################################################################
		private void openCodedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			IFileDialog fileDialog = OpenDecodableFileDialog();
			if(fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// A failed decode assigns null, which empties the active picture box.
			MainFormSingleton.ActivePictureBox.BackgroundImage = OpenCoded(fileDialog.FileName);
		}

		private IFileDialog OpenDecodableFileDialog()
		{
			return OpenDecodableFileDialog(m_bUseStandardFileDialog);
		}

		private IFileDialog OpenDecodableFileDialog(bool bUseNormalFile)
		{
			if (bUseNormalFile)
			{
				IFileDialog ofd = new OpenFileDialogWrapper();
				return ofd;
			}
			else
			{
				ICustomFileDialog ofd = new CustomFileDialog();
				// Win32 filter format: description and pattern pairs, separated by NUL characters
				// and ended by a double NUL. The standard wrapper branch sets no filter at all.
				ofd.Filter = "Picture files (*.JPG;*.GIF;*.PNG)\0*.jpg;*.gif;*.png\0Alle Dateien (*.*)\0\0";
				//event handler for dialog changing
				ofd.SelectionChanged += new SelectionChangedEventHandler(ofd_SelectionChanged);
				return ofd;
			}
		}

		//####################################################################################
		private void batchcoderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A separate thread keeps the UI responsive during long batches. It must be STA
			// because FolderBrowserDialog is a COM-based dialog.
			Thread t = new Thread(new ThreadStart(BatchCode));
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
		}

		//####################################################################################
		public void BatchCode()
		{
			BinaryCoder Coder = new BinaryCoder();
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if (fbd.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string[] aFiles = Directory.GetFiles(fbd.SelectedPath, "*.*", SearchOption.AllDirectories);

			Form messageBox = new Form(); int nCount = -1;

			this.Invoke(new MethodInvoker(delegate
			{
				// Replaces the form made on the worker thread with one created on the UI thread,
				// so that Show and Controls.Add are legal there.
				messageBox = new Form();
			})
			);

			ListBox listBox = new ListBox();
			this.Invoke(new MethodInvoker(delegate
			{
				listBox = new ListBox();
				listBox.Dock = DockStyle.Fill;
				messageBox.Controls.Add(listBox);
				messageBox.Width = 640;
				messageBox.Height = 240;
				messageBox.Show(this);
			})
			);

			nCount = -1;
			MethodInvoker del = null;

			foreach (string sFile in aFiles)
			{
				bool bSuccess = false;

				// nCount is the index of the current file, skipped ones included. Each file adds
				// exactly one list line, so it always points at the line just added.
				nCount++;

				//Do NOT code already coded files
				if (sFile.EndsWith("_coded"))
				{
					// The cached delegate captures the nCount variable itself, so reusing it still
					// reads the current index. Invoke is synchronous, so the value cannot change
					// under it.
					if (del == null)
						del = new MethodInvoker(delegate
						{
							listBox.Items.Add("DON'T Code a _coded file");
							listBox.SelectedItem = listBox.Items[nCount];
							listBox.SelectedIndex = listBox.Items.Count - 1;
							listBox.SelectedItem = null;
						}
						);

					this.Invoke(del);

					continue;
				}


				bSuccess = Coder.Code(sFile);
				// Successful files are logged by name and failures with a "---" prefix. Selecting
				// the last index scrolls the list to it, and clearing SelectedItem then drops the
				// highlight.
				this.Invoke(new MethodInvoker(delegate
				{
					if (bSuccess)
					{
						listBox.Items.Add(Path.GetFileName(sFile));
					}
					else
					{
						listBox.Items.Add("---" + Path.GetFileName(sFile));
					}
					listBox.SelectedItem = listBox.Items[nCount];
					listBox.SelectedIndex = listBox.Items.Count - 1;
					listBox.SelectedItem = null;
				}
				)
				);
			}
		}


		//####################################################################################
		private void cbTest2_Click(object sender, EventArgs e)
		{
			Bitmap image = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			Color color = Color.Transparent;

			// Quantizes colours in place with RoundColors(50). The per-row statistics below are
			// read from a clone of this quantized image.
			new RoundColors(50).Execute((UnsafeBitmap)image).Dispose();

			Bitmap image2 = image;

			int x = 0;
			int y = 0;
			int cx = image2.Width;
			int cy = image2.Height;

			UnsafeBitmap insecureImage = new UnsafeBitmap((Bitmap)image.Clone());

			for (y = 0; y < cy; y++)
			{
				// For each row, the colour with the highest RGB mean becomes the reference. Pixels
				// within distance 2 of it turn black and all others white, using Bitmap.GetPixel
				// and SetPixel.
				Statistics hist = new Statistics(insecureImage, new Rectangle(0, y, image.Width, 1), 1, 1);
				hist.SortBy(PROCESSING_MODE.RED_GREEN_BLUE_MEAN);
				color = hist.ColorList[hist.ColorList.Count - 1].Key;

				for (x = 0; x < cx; x++)
				{
					if (ColorFunctions.Distance(image2.GetPixel(x, y), color) < 2)
					{
						image2.SetPixel(x, y, Definitions.Black);
					}
					else
					{
						image2.SetPixel(x, y, Definitions.White);
					}
				}
			}

			MainFormSingleton.ActivePictureBox.Invalidate();
		}


		//####################################################################################
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			UnsafeBitmap bitmap = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;

			try
			{
				ExecuteLambdaFilter(bitmap);
			}
			catch (Exception ex)
			{
				// When the lambda fails, the bitmap is released and the inner exception's message
				// is preferred over the outer one.
				bitmap.Dispose();
				// exception occured?
				if (ex.InnerException != null)
				{
					MessageBox.Show(ex.InnerException.Message);
				}
				else
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		//####################################################################################
		private UnsafeBitmap ExecuteLambdaFilter(UnsafeBitmap _bitmap)
		{
			// Builds a filter from the combo box text and runs it on the displayed bitmap in
			// place. The same bitmap is returned after the repaint request.
			new Lambda(toolStripComboBox1.Text).Execute(_bitmap).Dispose();
			MainFormSingleton.ActivePictureBox.Invalidate();

			return _bitmap;
		}

		//####################################################################################
		private void skriptToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the script window without blocking, bound to the picture box that is active at
			// that moment.
			FormScript f = new FormScript(MainFormSingleton.ActivePictureBox);
			f.Show(this);
		}

		//####################################################################################
	}
}
