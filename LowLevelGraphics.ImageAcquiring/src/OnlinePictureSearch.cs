/*
 * Lets a user search several image sites from a WinForms dialog, fetch the result images on a
 * background thread and pick one by double-clicking it. Each provider object loads a results page
 * as text, cuts image addresses out of it with string splits, opens each image over HTTP and
 * raises FileDownloaded with the open response stream as sender. FormOnlinePicSearch subscribes to
 * every provider's event in its constructor and starts the selected provider's
 * DownloadFiles(object) on a new thread from the Start button. Its handler moves onto the UI
 * thread and copies each image into a 100x100 tile on the panel. The double-clicked tile's image
 * becomes the Image property, and the search thread is aborted on a new search or when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.IO;
using System.Drawing.Imaging;

namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Abstract base class, implements IOnlineSearchProvider and adds a FileDownloaded event
    /// </summary>
    public abstract class OnlineSearchProvider : IOnlineSearchProvider
    {
        #region protected variables

        protected string m_sSearch = string.Empty;

        #endregion

        #region private variables

        private string m_sHost = string.Empty;
        private string m_sReferrer = string.Empty;

        #endregion

        #region events

        /// <summary>
        /// Holds the handlers for FileDownloaded in this base class; subclasses that override the
        /// event keep their own field, so handlers added to them never land here.
        /// </summary>
        private EventHandler FileDownloadedEvent;
        /// <summary>
        /// Occurs when a file was downloaded. The sender contains the stream of the downloaded file
        /// </summary>
        public virtual event EventHandler FileDownloaded
        {
            // Adds without a lock: reads the current delegate, builds the combined one and swaps
            // it in with CompareExchange only if the field still holds what was read; if another
            // thread changed it meanwhile, the returned value differs and the loop retries with
            // that newer value.
            add
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Combine(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
            // Same retry loop as add, but with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged, and removing the last one leaves null.
            remove
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Remove(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Entry point for the form's ParameterizedThreadStart, which passes the search text as
        /// object. The call to the string overload is virtual, so a subclass that overrides only
        /// DownloadFiles(string, bool) still runs its own version here; a null argument throws at
        /// ToString.
        /// </summary>
        public virtual void DownloadFiles(object _sSearch)
        {
            DownloadFiles(_sSearch.ToString(), true);
        }

        public virtual void DownloadFiles(string _sSearch, bool _bUseWebClient)
        { }

        public void PageIncrement()
        { }

        #endregion

        /// <summary>
        /// Gets or sets the host. The setting ONLINE_SEARCH_HOST (environment), when given, stands
        /// for every provider's host, e.g. "127.0.0.1:8765" for a local stand-in of the search sites.
        /// </summary>
        /// <value>The host.</value>
        public string Host
        {
            // The environment variable is read on every get, so while it is set the value given in
            // a provider's constructor is ignored; only a missing variable (null) falls back to
            // m_sHost, and an empty one still wins.
            get { return Environment.GetEnvironmentVariable("ONLINE_SEARCH_HOST") ?? m_sHost; }
            set { m_sHost = value; }
        }
        /// <summary>
        /// Gets or sets the referrer.
        /// </summary>
        /// <value>The referrer.</value>
        public string Referrer
        {
            get { return m_sReferrer; }
            set { m_sReferrer = value; }
        }

        /// <summary>
        /// Gets the socket data.
        /// </summary>
        /// <param name="sUrl">The s URL.</param>
        /// <param name="sPath">The s path.</param>
        /// <param name="sHost">The s host.</param>
        /// <returns></returns>
        protected static string GetSocketData(string sUrl, string sPath, string sHost)
        {
            return GetSocketData(sUrl, sPath, sHost, String.Empty);
        }

        /// <summary>
        /// Gets the socket data.
        /// </summary>
        /// <param name="sUrl">The s URL.</param>
        /// <param name="sPath">The s path.</param>
        /// <param name="sHost">The s host.</param>
        /// <param name="sReferrer">The s referrer.</param>
        /// <returns></returns>
        protected static string GetSocketData(string sUrl, string sPath, string sHost, string sReferrer)
        {

            // Connects to sUrl on port 80 over plain TCP; a failing name lookup or connect throws
            // out of this method to the caller.
            TcpClient c = new TcpClient(sUrl, 80);
            c.SendBufferSize = 8192 * 2;
            c.NoDelay = false;
            NetworkStream n = c.GetStream();

            string sGet = string.Empty;
            // sPath is placed after a fixed leading slash, so a path passed without its own slash
            // gives a single slash in the request line.
            sGet += "GET /" +sPath + " HTTP/1.1\r\n";
            sGet += "Host: " + sHost + "\r\n";
            sGet += "User-Agent: Mozilla/5.0 (Windows; U; Windows NT 6.0; de; rv:1.9.0.6) Gecko/2009011913 Firefox/3.0.6 (.NET CLR 3.5.30729)\r\n";
            sGet += "Accept-Encoding: deflate\r\n";
            sGet += "Referer: " + sReferrer + "\r\n";
            sGet += "\r\n\r\n";

            // The request and the reply are both converted with ASCII, so any non-ASCII character
            // in the reply comes out as '?'.
            Byte[] bSend = Encoding.ASCII.GetBytes(sGet);
            c.ReceiveBufferSize = 8192 * 4;
            n.Write(bSend, 0, bSend.Length);
            Byte[] bReceive = new Byte[c.ReceiveBufferSize];
            // A single Read returns at most ReceiveBufferSize (8192 * 4 = 32768) bytes, whatever
            // has arrived by then.
            int bytes = n.Read(bReceive, 0, c.ReceiveBufferSize);

            string s = Encoding.ASCII.GetString(bReceive);

            // Stream and client are closed before returning, so every call opens its own
            // connection.
            n.Close();
            c.Close();

            return s;
        }
    }

    /// <summary>
    /// Search class for yahoo
    /// </summary>
    public class YahooOnlineSearchProvider : OnlineSearchProvider
    {
        public YahooOnlineSearchProvider() : base()
        {
            Host = "de.images.search.yahoo.com";
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }
        
        /// <summary>
        /// The ToString text is what the platform combo box shows for this provider.
        /// </summary>
        public override string ToString()
        {
            return "Yahoo";
        }
    }
    /// <summary>
    /// Implements an online pic search form
    /// </summary>
    public class FormOnlinePicSearch : Form
    {
        #region designer

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button cbOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cbCancel;
        private System.Windows.Forms.ComboBox cobPicSize;
        private System.Windows.Forms.Label lbPicSize;
        private System.Windows.Forms.Label lbPicType;
        private System.Windows.Forms.ComboBox cobPicType;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Button cbStart;
        private System.Windows.Forms.ComboBox cobPlatform;
        private System.Windows.Forms.Label lbPlattform;
        private System.Windows.Forms.Button cbLastPage;
        private System.Windows.Forms.Button cbFirstPage;
        private System.Windows.Forms.Button cbPrevPage;
        private System.Windows.Forms.Button cbNextPage;
        private System.Windows.Forms.ComboBox tbSearch;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so it stays null and only base.Dispose
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbCancel = new System.Windows.Forms.Button();
            this.cobPicSize = new System.Windows.Forms.ComboBox();
            this.lbPicSize = new System.Windows.Forms.Label();
            this.lbPicType = new System.Windows.Forms.Label();
            this.cobPicType = new System.Windows.Forms.ComboBox();
            this.lbSearch = new System.Windows.Forms.Label();
            this.cbStart = new System.Windows.Forms.Button();
            this.cobPlatform = new System.Windows.Forms.ComboBox();
            this.lbPlattform = new System.Windows.Forms.Label();
            this.cbLastPage = new System.Windows.Forms.Button();
            this.cbFirstPage = new System.Windows.Forms.Button();
            this.cbPrevPage = new System.Windows.Forms.Button();
            this.cbNextPage = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbOK
            // 
            this.cbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOK.Location = new System.Drawing.Point(340, 473);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(75, 23);
            this.cbOK.TabIndex = 3;
            this.cbOK.Text = "&OK";
            this.cbOK.UseVisualStyleBackColor = true;
            this.cbOK.Click += new System.EventHandler(this.cbOK_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 332);
            this.panel1.TabIndex = 5;
            // 
            // cbCancel
            // 
            this.cbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(421, 473);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.TabIndex = 6;
            this.cbCancel.Text = "&Cancel";
            this.cbCancel.UseVisualStyleBackColor = true;
            this.cbCancel.Click += new System.EventHandler(this.cbCancel_Click);
            // 
            // cobPicSize
            // 
            this.cobPicSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cobPicSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobPicSize.FormattingEnabled = true;
            this.cobPicSize.Location = new System.Drawing.Point(77, 429);
            this.cobPicSize.Name = "cobPicSize";
            this.cobPicSize.Size = new System.Drawing.Size(149, 21);
            this.cobPicSize.TabIndex = 7;
            // 
            // lbPicSize
            // 
            this.lbPicSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPicSize.AutoSize = true;
            this.lbPicSize.Location = new System.Drawing.Point(11, 429);
            this.lbPicSize.Name = "lbPicSize";
            this.lbPicSize.Size = new System.Drawing.Size(43, 13);
            this.lbPicSize.TabIndex = 8;
            this.lbPicSize.Text = "Pic size";
            // 
            // lbPicType
            // 
            this.lbPicType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPicType.AutoSize = true;
            this.lbPicType.Location = new System.Drawing.Point(232, 429);
            this.lbPicType.Name = "lbPicType";
            this.lbPicType.Size = new System.Drawing.Size(45, 13);
            this.lbPicType.TabIndex = 9;
            this.lbPicType.Text = "&Pic type";
            // 
            // cobPicType
            // 
            this.cobPicType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cobPicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobPicType.FormattingEnabled = true;
            this.cobPicType.Location = new System.Drawing.Point(283, 429);
            this.cobPicType.Name = "cobPicType";
            this.cobPicType.Size = new System.Drawing.Size(213, 21);
            this.cobPicType.TabIndex = 10;
            // 
            // lbSearch
            // 
            this.lbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(11, 403);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(41, 13);
            this.lbSearch.TabIndex = 11;
            this.lbSearch.Text = "Search";
            // 
            // cbStart
            // 
            this.cbStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStart.Location = new System.Drawing.Point(458, 403);
            this.cbStart.Name = "cbStart";
            this.cbStart.Size = new System.Drawing.Size(38, 23);
            this.cbStart.TabIndex = 12;
            this.cbStart.Text = "&Start";
            this.cbStart.UseVisualStyleBackColor = true;
            this.cbStart.Click += new System.EventHandler(this.cbStart_Click);
            // 
            // cobPlatform
            // 
            this.cobPlatform.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cobPlatform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobPlatform.FormattingEnabled = true;
            this.cobPlatform.Location = new System.Drawing.Point(77, 6);
            this.cobPlatform.Name = "cobPlatform";
            this.cobPlatform.Size = new System.Drawing.Size(231, 21);
            this.cobPlatform.TabIndex = 13;
            // 
            // lbPlattform
            // 
            this.lbPlattform.AutoSize = true;
            this.lbPlattform.Location = new System.Drawing.Point(14, 9);
            this.lbPlattform.Name = "lbPlattform";
            this.lbPlattform.Size = new System.Drawing.Size(45, 13);
            this.lbPlattform.TabIndex = 14;
            this.lbPlattform.Text = "Platform";
            // 
            // cbLastPage
            // 
            this.cbLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLastPage.Location = new System.Drawing.Point(421, 374);
            this.cbLastPage.Name = "cbLastPage";
            this.cbLastPage.Size = new System.Drawing.Size(75, 23);
            this.cbLastPage.TabIndex = 15;
            this.cbLastPage.Text = ">>";
            this.cbLastPage.UseVisualStyleBackColor = true;
            // 
            // cbFirstPage
            // 
            this.cbFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFirstPage.Location = new System.Drawing.Point(12, 371);
            this.cbFirstPage.Name = "cbFirstPage";
            this.cbFirstPage.Size = new System.Drawing.Size(75, 23);
            this.cbFirstPage.TabIndex = 16;
            this.cbFirstPage.Text = "<<";
            this.cbFirstPage.UseVisualStyleBackColor = true;
            // 
            // cbPrevPage
            // 
            this.cbPrevPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPrevPage.Location = new System.Drawing.Point(93, 371);
            this.cbPrevPage.Name = "cbPrevPage";
            this.cbPrevPage.Size = new System.Drawing.Size(75, 23);
            this.cbPrevPage.TabIndex = 17;
            this.cbPrevPage.Text = "<";
            this.cbPrevPage.UseVisualStyleBackColor = true;
            // 
            // cbNextPage
            // 
            this.cbNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNextPage.Location = new System.Drawing.Point(340, 374);
            this.cbNextPage.Name = "cbNextPage";
            this.cbNextPage.Size = new System.Drawing.Size(75, 23);
            this.cbNextPage.TabIndex = 18;
            this.cbNextPage.Text = ">";
            this.cbNextPage.UseVisualStyleBackColor = true;
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.FormattingEnabled = true;
            this.tbSearch.Location = new System.Drawing.Point(77, 400);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(375, 21);
            this.tbSearch.TabIndex = 19;
            // 
            // FormOnlinePicSearch
            // 
            this.AcceptButton = this.cbOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(512, 508);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.cbNextPage);
            this.Controls.Add(this.cbPrevPage);
            this.Controls.Add(this.cbFirstPage);
            this.Controls.Add(this.cbLastPage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbPlattform);
            this.Controls.Add(this.cobPlatform);
            this.Controls.Add(this.cbStart);
            this.Controls.Add(this.lbSearch);
            this.Controls.Add(this.cobPicType);
            this.Controls.Add(this.lbPicType);
            this.Controls.Add(this.lbPicSize);
            this.Controls.Add(this.cobPicSize);
            this.Controls.Add(this.cbCancel);
            this.Controls.Add(this.cbOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormOnlinePicSearch";
            this.Text = "Search pics online";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region protected variables

        /// <summary>
        /// Runs the selected provider's download; kept so StopThread can abort it on a new search
        /// or on closing.
        /// </summary>
        protected Thread m_Thread = null;
        protected Point m_ptMouse = Point.Empty;

        /// <summary>
        /// The res image
        /// </summary>
        protected Image m_Image = null;

        /// <summary>
        /// Current X position in the imgbox
        /// </summary>
        protected int m_nXPos = 0;
        /// <summary>
        /// Current Y position in the imgbox
        /// </summary>
        protected int m_nYPos = 0;

        /// <summary>
        /// Vector of dynamically generated pictureboxes for the downloaded images
        /// </summary>
        protected List<PictureBox> m_aPictureBox = new List<PictureBox>();

        #endregion

        #region constructor

        public FormOnlinePicSearch()
        {
            InitializeComponent();

            // The providers are created once and reused for every search, so their event
            // subscriptions last as long as the form.
            FlickrOnlineSearchProvider Flickr = new FlickrOnlineSearchProvider();
            AltavistaOnlineSearchProvider Altavista = new AltavistaOnlineSearchProvider();
            ZooomrOnlineSearchProvider Zooomr = new ZooomrOnlineSearchProvider();
            GoogleOnlineSearchProvider Google = new GoogleOnlineSearchProvider();
            BilderSpeicherOnlineSearchProvider Bilderspeicher = new BilderSpeicherOnlineSearchProvider();
            PicasaOnlineSearchProvider Picasa = new PicasaOnlineSearchProvider();
            PicSearchOnlineSearchProvider PicSearch = new PicSearchOnlineSearchProvider();
            WebdeOnlineSearchProvider Webde = new WebdeOnlineSearchProvider();
            WebShotsOnlineSearchProvider WebShots = new WebShotsOnlineSearchProvider();
            YahooOnlineSearchProvider Yahoo = new YahooOnlineSearchProvider();

            panel1.AutoScroll = true;

            this.ActiveControl = tbSearch;

            // The order here decides SelectedIndex: Altavista is 0, Bilderspeicher 1, Flickr 2,
            // and so on.
            cobPlatform.Items.AddRange(new object[]{Altavista, Bilderspeicher, Flickr, 
                Google, Picasa, PicSearch, Webde, WebShots, Yahoo, Zooomr});
            
            // Every item is cast to OnlineSearchProvider, so any item added above must derive from
            // it. Subscribing through the base type still reaches a subclass's own event field
            // when the subclass overrides FileDownloaded.
            foreach (OnlineSearchProvider osp in cobPlatform.Items)
            {
                osp.FileDownloaded += new EventHandler(test_FileDownloaded);
            }

            // Index 2 preselects Flickr, the third item added above.
            cobPlatform.SelectedIndex = 2;
        }
        #endregion

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image
        {
            get 
            {
                // Null until a tile has been double-clicked; the same Image object the tile shows
                // is returned, not a copy.
                return m_Image; 
            }
        }

        #region protected methods

        /// <summary>
        /// Reinitializes this instance and clears the protected members.
        /// </summary>
        public void ReInit()
        {
            // reset images
            m_nXPos = 0;
            // Resetting the position first makes the next search start again at the panel's
            // top-left corner.
            m_nYPos = 0;

            // clear thread
            StopThread();

            // remove pictures
            foreach (PictureBox pb in m_aPictureBox)
            {
                // Tiles are detached from the panel and dropped from the list, so the previous
                // search's images disappear.
                panel1.Controls.Remove(pb);
            }
            // clear references
            m_aPictureBox.Clear();
        }
        /// <summary>
        /// Stops the thread.
        /// </summary>
        private void StopThread()
        {
            if (m_Thread != null)
            {
                // A thread that has already finished is skipped. Thread.Abort raises
                // ThreadAbortException in the download thread; the providers' catch (Exception)
                // blocks catch it, but the runtime rethrows it at the end of each catch, so the
                // thread ends.
                if (m_Thread.IsAlive)
                {
                    m_Thread.Abort();
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the cbOK control. Sets DialogResult of the form to OK and closes it.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form already closes it; Close also covers a form
            // shown without ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Handles the FileDownloaded event of the test control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void test_FileDownloaded(object sender, EventArgs e)
        {
            // Runs on the provider's download thread with the open response stream as sender; a
            // sender that is not a Stream throws InvalidCastException here, and that exception
            // reaches the provider's catch.
            Stream str = (Stream)sender;

            // create new pic and set new order
            SelectablePictureBoxImageAcquiring pb = new SelectablePictureBoxImageAcquiring();
            m_aPictureBox.Add(pb);
            // Invoke runs the block on the UI thread and waits for it, so the provider closes the
            // HTTP response only after the image has been copied out of the stream.
            this.Invoke((MethodInvoker)delegate()
            {
                // Tiles are 100 pixels apart and wrap once x exceeds 400: tiles go to x = 0, 100,
                // 200, 300, 400, then m_nXPos is 500, so the sixth tile lands at (0, 100).
                if (m_nXPos > 400)
                {
                    m_nXPos = 0;
                    m_nYPos += 100;
                }
                pb.BorderStyle = BorderStyle.Fixed3D;
                pb.Parent = panel1;
                pb.Left = m_nXPos;
                pb.Top = m_nYPos;
                pb.Size = new Size(100, 100);
                if (str != null)
                {
                    try
                    {
                        // The picture is copied, so the stream (and its connection) can be closed.
                        // A stream that is not a valid image is logged and leaves the tile empty.
                        using (str) pb.BackgroundImage = new Bitmap(Image.FromStream(str));
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.ToString());
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("Stream is null!");
                }
                // Zoom scales the image to fit the 100x100 tile while keeping its aspect ratio.
                pb.BackgroundImageLayout = ImageLayout.Zoom;
                pb.DoubleClick += new EventHandler(pictureBox_DoubleClick);

                m_nXPos += 100;
                // Update repaints at once, so each new tile shows while later downloads are still
                // running.
                this.Update();
            });
        }

        /// <summary>
        /// Handles the DoubleClick event of the pictureBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            // Shows the tile's image filling a plain modal window; the preview uses the tile's
            // Image object itself.
            PictureBox pb = (PictureBox)sender;
            System.Windows.Forms.Form frm = new System.Windows.Forms.Form();
            PictureBox pb2 = new PictureBox();
            pb2.Parent = frm;
            pb2.Dock = DockStyle.Fill;
            pb2.BackgroundImage = pb.BackgroundImage;
            pb2.BackgroundImageLayout = ImageLayout.Zoom;
            frm.ShowDialog();
            // Assigned only after the preview closes, however it is closed, so the last tile
            // double-clicked becomes the result of the Image property.
            m_Image = pb.BackgroundImage;
        }
        /// <summary>
        /// Called when [closing]. Stops the selection thread.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Clear thread
            StopThread();

            // The search thread is stopped first, so the download ends before the form goes away.
            base.OnClosing(e);
        }

        /// <summary>
        /// Handles the Click event of the cbStart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbStart_Click(object sender, EventArgs e)
        {
            // ReInit runs before the empty check, so pressing Start with no text still clears
            // earlier results and stops a running search.
            ReInit();
            if (string.IsNullOrEmpty(tbSearch.Text))
            {
                MessageBox.Show("Bitte geben Sie einen Text für die Suche ein!");
                return;
            }
            Console.WriteLine("Start...");
            // The constructor preselects an item and the DropDownList style only lets the user
            // pick another, so this cast gets one of the providers.
            OnlineSearchProvider osp = (OnlineSearchProvider)cobPlatform.SelectedItem;
            // The method group binds to the virtual DownloadFiles(object), so the provider's
            // override, if any, runs on the new thread with the search text as argument. Each
            // Start replaces m_Thread after ReInit aborted the previous one.
            m_Thread = new Thread(osp.DownloadFiles);
            m_Thread.Start(tbSearch.Text);
        }

        /// <summary>
        /// Handles the Click event of the cbCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbCancel_Click(object sender, EventArgs e)
        {
            // cbCancel also carries DialogResult.Cancel, so a modal caller sees Cancel after
            // Close.
            Close();
        }
    }
    /// <summary>
    /// Searchprovider class for web.de
    /// </summary>
    public class WebdeOnlineSearchProvider : OnlineSearchProvider
    {
        public WebdeOnlineSearchProvider() : base()
        {
            Host = "suche.web.de";
        }

        /// <summary>
        /// This method hides rather than overrides the base one, so the form's thread, bound
        /// through an OnlineSearchProvider reference, runs the base DownloadFiles(object); both
        /// paths end in the string overload below.
        /// </summary>
        public void DownloadFiles(object _sSearch)
        {
            DownloadFiles(_sSearch.ToString(), true);
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }

        public override string ToString()
        {
            return "web.de";
        }
    }
    /// <summary>
    /// Search class for flickr
    /// </summary>
    public class FlickrOnlineSearchProvider : OnlineSearchProvider
    {
        /// <summary>
        /// This field and the event below override the base event, so handlers added through an
        /// OnlineSearchProvider reference are stored here too, and this class raises them.
        /// </summary>
        private EventHandler FileDownloadedEvent = null;
        public override event EventHandler FileDownloaded
        {
            add
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Combine(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
            remove
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Remove(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
        }

        /// <summary>
        /// Maps a search mode to the value of the m query parameter; only Tags and Text have
        /// entries, so looking up None throws KeyNotFoundException.
        /// </summary>
        public Dictionary<FlickrSearchType, string> m_aSearchType = new Dictionary<FlickrSearchType, string>();
        private FlickrSearchType m_SearchType = FlickrSearchType.None;

        public FlickrOnlineSearchProvider()
            : base()
        {
            Host = "flickr.com";
            m_aSearchType.Add(FlickrSearchType.Tags, "tags");
            m_aSearchType.Add(FlickrSearchType.Text, "text");
            // Text is the mode every request uses, giving m=text in the URL.
            m_SearchType = FlickrSearchType.Text;
        }

        /// <summary>
        /// Gets the flickr search string.
        /// </summary>
        /// <param name="_sSearch">The search.</param>
        /// <returns></returns>
        public string GetFlickrString(string _sSearch)
        {
            // Replaces each single space with '+': "red car" gives "red+car"; two spaces in a row
            // give an empty part and so "++".
            string[] sSplitted = _sSearch.Split(new char[] { ' ' });
            return string.Join("+", sSplitted);
        }

        public override void DownloadFiles(object _sSearch)
        {
            // The cast needs a string argument, otherwise InvalidCastException ends the thread;
            // from here the WebClient path is always taken.
            DownloadFlickrPics((string)_sSearch, true);
        }

        protected void DownloadFlickrPics(string _sSearch, bool _bUseWebClient)
        {
            string sSource = string.Empty;
            if (_bUseWebClient)
            {
                WebClient client = new WebClient();
                string sUrl = "http://" + Host + "/search/?q=" + _sSearch + "&m=" + m_aSearchType[m_SearchType];
                // Without a network, or on a server error, nothing is found, and the search thread
                // ends normally.
                try
                {
                    sSource = client.DownloadString(sUrl);
                }
                catch (WebException ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                sSource = GetSocketData(Host, "/search/?q" + _sSearch, Host);
            }

            // Every occurrence of "/photos/" starts a new piece; piece 0 is the page before the
            // first one and is skipped. On an empty source Split returns one empty piece, so the
            // loop body never runs.
            string[] sSplited = Regex.Split(sSource, @"/photos/");

            for (int i = 1; i < sSplited.Length; ++i)
            {
                try
                {
                    string sValue = sSplited[i];

                    // Pieces containing "/buddyicons/" are skipped without any request.
                    if (sValue.Contains(@"/buddyicons/"))
                    {
                        continue;
                    }
                    string sBildUrl = string.Empty;
                    if (sValue.Contains(".jpg"))
                    {
                        string[] sSplitted = Regex.Split(sValue, @"img src");
                        string[] sFinalSplitted = Regex.Split(sSplitted[1], ".jpg");
                        sBildUrl = sFinalSplitted[0] + ".jpg";
                        sBildUrl = sBildUrl.Replace("=", "").Replace(@"""", "");
                    }

                    Console.WriteLine("Pic " + i.ToString() + ": " + sBildUrl);
                    // When the piece had no ".jpg" the address is empty and Create throws, so such
                    // pieces are logged and skipped.
                    HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(sBildUrl);

                    HttpWebResponse response = (HttpWebResponse)wr.GetResponse();
                    Stream strm = response.GetResponseStream();

                    // The handler runs synchronously on this thread and gets the live stream; the
                    // response is closed only after it returns.
                    if (FileDownloadedEvent != null)
                    {
                        FileDownloadedEvent(strm, new EventArgs());
                    }
                    response.Close();
                }
                catch (Exception ex)
                {
                    // A failure affects only its own piece; the loop continues with the next one.
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        public override string ToString()
        {
            return "Flickr";
        }
    }
    /// <summary>
    /// Search class for Zooomr
    /// </summary>
    public class ZooomrOnlineSearchProvider : OnlineSearchProvider
    {
        #region private variables

        private EventHandler FileDownloadedEvent;

        #endregion

        #region events

        /// <summary>
        /// Occurs when a file was downloaded. The sender contains the stream of the downloaded file
        /// </summary>
        public override event EventHandler FileDownloaded
        {
            add
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Combine(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
            remove
            {
                EventHandler _localFileDownloaded;
                EventHandler TempEvent;
                _localFileDownloaded = FileDownloadedEvent;
                do
                {
                    TempEvent = _localFileDownloaded;
                    EventHandler EventToCompare = (EventHandler)Delegate.Remove(TempEvent, value);
                    _localFileDownloaded = System.Threading.Interlocked.CompareExchange(
                       ref FileDownloadedEvent, EventToCompare, TempEvent);
                } while ((TempEvent != _localFileDownloaded));
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ZooomrOnlineSearchProvider"/> class.
        /// </summary>
        public ZooomrOnlineSearchProvider()
            : base()
        {
            Host = "picsearch.com";
        }


        #endregion

        #region public methods

        /// <summary>
        /// Overrides the ToString method of object.
        /// </summary>
        /// <returns>A representative string</returns>
        public override string ToString()
        {
            return "Zooomr.com";
        }

        /// <summary>
        /// Sends the object entry point to this class's string overload, always with the WebClient
        /// path.
        /// </summary>
        public override void DownloadFiles(object _sSearch)
        {
            DownloadFiles(_sSearch.ToString(), true);
        }
        /// <summary>
        /// Downloads the files.
        /// </summary>
        /// <param name="_sSearch">The _s search.</param>
        /// <param name="_bUseWebClient">if set to <c>true</c> [_b use web client].</param>
        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            string sSource = string.Empty;
            if (_bUseWebClient)
            {
                WebClient client = new WebClient();
                string sUrl = "http://" + Host + "/images?hl=de&q=" + _sSearch;
                // Without a network, or on a server error, nothing is found, and the search thread
                // ends normally.
                try
                {
                    sSource = client.DownloadString(sUrl);
                }
                catch (WebException ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                sSource = GetSocketData(Host, "/images?um=1&hl=de&client=firefox-a&rls=org.mozilla%3Ade%3Aofficial&q=" + _sSearch + "&btnG=Bilder-Suche", Host);
            }

            // The page is cut at each occurrence of a fixed marker text; piece 0 precedes the
            // first marker and is skipped, and an empty source leaves no pieces to process.
            string[] sSplited = Regex.Split(sSource, @"Klicken Sie um Bilddetails zu sehen");
            for (int i = 1; i < sSplited.Length; ++i)
            {
                try
                {
                    sSplited[i] = sSplited[i].Replace(@"/imgres?imgurl=", "");
                    string[] sSplitted = Regex.Split(sSplited[i], @"&imgrefurl=");
                    sSplitted[0] = sSplitted[0].Replace(@"(", "").Replace(@"""", "");

                    Console.WriteLine("Pic " + i.ToString() + ": " + sSplitted[0]);
                    HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(sSplitted[0]);

                    HttpWebResponse response = (HttpWebResponse)wr.GetResponse();
                    Stream strm = response.GetResponseStream();
                    
                    // As in the Flickr class, handlers run synchronously with the open stream
                    // before the response is closed.
                    if (FileDownloadedEvent != null)
                    {
                        FileDownloadedEvent(strm, new EventArgs());
                    }
                    response.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Search Provider for Webshots.com
    /// </summary>
    public class WebShotsOnlineSearchProvider : OnlineSearchProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebShotsOnlineSearchProvider"/> class.
        /// </summary>
        public WebShotsOnlineSearchProvider()
            : base()
        {
            // Unlike the other providers, this host value includes the scheme and a trailing
            // slash.
            Host = "http://www.webshots.com/";
        }
    
        /// <summary>
        /// Overrides the ToString method of object.
        /// </summary>
        /// <returns>A representative string</returns>
        public override string ToString()
        {
            return "Webshots";
        }

        public override void DownloadFiles(object _sSearch)
        {
            // Goes to the base entry point, which calls the string overload; this class does not
            // override that overload.
            base.DownloadFiles(_sSearch);
        }
    }
    /// <summary>
    /// Costum picture box. Points auf gleiches wie MouseDown, benutzt TAB zum Tabben
    /// </summary>
    public class SelectablePictureBoxImageAcquiring : PictureBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectablePictureBoxImageAcquiring"/> class.
        /// </summary>
        public SelectablePictureBoxImageAcquiring()
        {
            // Selectable plus TabStop lets the box take keyboard focus and be reached with Tab.
            this.SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
        }
        protected override void OnMouseDown(MouseEventArgs args)
        {
            base.OnMouseDown(args);
            // Clicking gives the box focus, so the focus frame follows the mouse.
            this.Focus();
        }
        protected override void OnKeyPress(KeyPressEventArgs args)
        {
            // Enter ('\r') raises Click like a mouse click; other keys go through the normal
            // handling.
            if (args.KeyChar == '\r')
            {
                this.OnClick(EventArgs.Empty);
            }
            else
            {
                base.OnKeyPress(args);
            }
        }
        protected override void OnEnter(EventArgs args)
        {
            base.OnEnter(args);
            // Invalidate forces a repaint so OnPaint draws the focus frame on entering and erases
            // it on leaving.
            this.Invalidate();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Focused)
            {
                Graphics gfx = e.Graphics;
                // The frame is DpiX / 12 pixels wide, e.g. 8 at 96 DPI, and is drawn around the
                // whole client area.
                gfx.DrawRectangle(new Pen(Brushes.Black, gfx.DpiX / 12), this.ClientRectangle);

            }
        }
    }
}
