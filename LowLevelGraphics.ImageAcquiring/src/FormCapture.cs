/*
 * Webcam dialog built on the Win32 video capture window. The constructor fills the device list,
 * but the driver is connected only once the form has a window handle: from OnShown, or later when
 * the user picks another device. While connected, a 200 ms timer grabs a frame, saves it to a temp
 * bitmap file, loads a copy of that file and shows it. "Take picture" freezes a copy of the
 * current frame, and closing disconnects the driver and deletes the temp file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Webcam capture through the Windows video capture window (avicap32): the chosen driver is
    /// connected, a timer grabs a frame and shows it, "Take picture" keeps the current frame and
    /// OK hands it over as Image.
    /// </summary>
    public class FormCapture : Form
    {
        #region Win32
        /// <summary>
        /// Capture messages are WM_USER plus an offset; for example, connect is 0x400 + 10 = 0x40A.
        /// </summary>
        private const int WM_USER = 0x400;
        private const int WM_CAP_DRIVER_CONNECT = WM_USER + 10;
        private const int WM_CAP_DRIVER_DISCONNECT = WM_USER + 11;
        private const int WM_CAP_FILE_SAVEDIBA = WM_USER + 25;
        private const int WM_CAP_GRAB_FRAME_NOSTOP = WM_USER + 61;

        [DllImport("avicap32.dll")]
        private static extern IntPtr capCreateCaptureWindowA(string lpszWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hwndParent, int nID);

        [DllImport("avicap32.dll")]
        private static extern bool capGetDriverDescriptionA(short wDriverIndex, StringBuilder lpszName, int cbName, StringBuilder lpszVer, int cbVer);

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);
        #endregion

        #region Members
        private IntPtr m_hCaptureWindow = IntPtr.Zero;
        private Image m_Image = null;
        private Image m_ImageFrame = null;
        /// <summary>
        /// A new GUID per instance gives each open dialog its own frame file, so two dialogs never
        /// write the same file; OnFormClosed deletes it.
        /// </summary>
        private string m_sFrameFile = Path.Combine(Path.GetTempPath(), "FormCapture_" + Guid.NewGuid().ToString("N") + ".bmp");
        private ComboBox cobDevice;
        private PictureBox pictureBox1;
        private Timer timer1;
        private Button cbTakePicture;
        private Button cbOK;
        private Button cbCancel;
        #endregion

        #region Constructors
        public FormCapture()
        {
            InitializeComponent();
            // Driver indices 0 to 9 are probed. An index without a driver returns false and adds
            // no entry.
            for (short i = 0; i < 10; i++)
            {
                StringBuilder sbName = new StringBuilder(256);
                StringBuilder sbVersion = new StringBuilder(256);
                if (capGetDriverDescriptionA(i, sbName, sbName.Capacity, sbVersion, sbVersion.Capacity))
                {
                    cobDevice.Items.Add(sbName.ToString());
                }
            }
            if (cobDevice.Items.Count > 0)
            {
                // This fires SelectedIndexChanged before the handle exists, so that handler does
                // not connect; OnShown does.
                cobDevice.SelectedIndex = 0;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The picture taken; before "Take picture", the frame on screen.
        /// </summary>
        public Image Image
        {
            // Null until a frame has been grabbed or a picture taken.
            get { return m_Image ?? m_ImageFrame; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Connects the capture window to the driver of the given index.
        /// </summary>
        private void Connect(int _nDevice)
        {
            // Releases any earlier device and stops the timer first, so switching devices never
            // leaves two capture windows.
            Disconnect();
            // The capture window is a 320x240 window whose parent is this form's window.
            m_hCaptureWindow = capCreateCaptureWindowA("Capture", 0, 0, 0, 320, 240, Handle, 0);
            // A zero reply means the driver refused. The window is destroyed and the timer stays
            // stopped, so GrabFrame returns at once.
            if (SendMessage(m_hCaptureWindow, WM_CAP_DRIVER_CONNECT, (IntPtr)_nDevice, IntPtr.Zero) == IntPtr.Zero)
            {
                DestroyWindow(m_hCaptureWindow);
                m_hCaptureWindow = IntPtr.Zero;
                MessageBox.Show(this, "The capture device could not be connected.");
                return;
            }
            timer1.Start();
        }

        private void Disconnect()
        {
            timer1.Stop();
            // Returns early when nothing is connected, as on the first Connect.
            if (m_hCaptureWindow == IntPtr.Zero) return;
            SendMessage(m_hCaptureWindow, WM_CAP_DRIVER_DISCONNECT, IntPtr.Zero, IntPtr.Zero);
            DestroyWindow(m_hCaptureWindow);
            m_hCaptureWindow = IntPtr.Zero;
        }

        /// <summary>
        /// Grabs one frame from the device and shows it.
        /// </summary>
        public void GrabFrame()
        {
            if (m_hCaptureWindow == IntPtr.Zero) return;
            SendMessage(m_hCaptureWindow, WM_CAP_GRAB_FRAME_NOSTOP, IntPtr.Zero, IntPtr.Zero);
            // If saving fails, no new frame is loaded and the previous frame stays on screen.
            if (SendMessage(m_hCaptureWindow, WM_CAP_FILE_SAVEDIBA, IntPtr.Zero, m_sFrameFile) == IntPtr.Zero) return;
            // Image.FromFile keeps the file open, so the frame is copied into a new Bitmap and the
            // loaded image is disposed. The next tick can then overwrite the file.
            using (Image image = Image.FromFile(m_sFrameFile))
            {
                m_ImageFrame = new Bitmap(image);
            }
            pictureBox1.Image = m_ImageFrame;
        }

        private void cobDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                Connect(cobDevice.SelectedIndex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // -1 when no driver was found; nothing is connected and the picture stays empty.
            if (cobDevice.SelectedIndex >= 0)
            {
                Connect(cobDevice.SelectedIndex);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            GrabFrame();
        }

        private void cbTakePicture_Click(object sender, EventArgs e)
        {
            if (m_ImageFrame != null)
            {
                // A separate copy, so it stays fixed while later ticks replace m_ImageFrame.
                m_Image = (Image)m_ImageFrame.Clone();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Disconnect();
            // Disconnect runs first, so the capture window is gone before its frame file is
            // deleted.
            if (File.Exists(m_sFrameFile)) File.Delete(m_sFrameFile);
            base.OnFormClosed(e);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult; the timer interval is 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.cobDevice = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.cbTakePicture = new System.Windows.Forms.Button();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cobDevice
            // 
            this.cobDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobDevice.Location = new System.Drawing.Point(8, 8);
            this.cobDevice.Name = "cobDevice";
            this.cobDevice.Size = new System.Drawing.Size(320, 21);
            this.cobDevice.SelectedIndexChanged += new System.EventHandler(this.cobDevice_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(8, 36);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(322, 242);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cbTakePicture
            // 
            this.cbTakePicture.Location = new System.Drawing.Point(8, 286);
            this.cbTakePicture.Name = "cbTakePicture";
            this.cbTakePicture.Size = new System.Drawing.Size(100, 23);
            this.cbTakePicture.Text = "Take picture";
            this.cbTakePicture.Click += new System.EventHandler(this.cbTakePicture_Click);
            // 
            // cbOK
            // 
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(174, 286);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.Text = "OK";
            // 
            // cbCancel
            // 
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(255, 286);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.Text = "Cancel";
            // 
            // FormCapture
            // 
            this.AcceptButton = this.cbOK;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(338, 318);
            this.Controls.Add(this.cobDevice);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbTakePicture);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.cbCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCapture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Webcam";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
