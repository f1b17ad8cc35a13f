/*
 * Tests the online picture search against a local stub server, never a real site.
 * PictureSearchSite writes three single-colour JPEGs into a new temp folder and starts the Python
 * stub on a free loopback port. It points ONLINE_SEARCH_HOST at the stub, and Dispose clears the
 * variable and kills the process. The tests either drive FormOnlinePicSearch and count the
 * thumbnails it shows, or call the providers directly with a host that cannot be reached.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LowLevelGraphics.ImageAcquiring;
using Xunit;

namespace Tests
{
    /// <summary>Starts stubs/picture_search_site.py on a free port over three pictures made here.</summary>
    public class PictureSearchSite : IDisposable
    {
        Process m_Process;

        public PictureSearchSite()
        {
            // A new GUID in the folder name keeps each fixture's pictures apart from those of any
            // other run.
            string sPictures = Path.Combine(Path.GetTempPath(), "lib004-pictures-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sPictures);
            foreach (string sName in new[] { "red_car", "blue_car", "green_tree" })
            {
                using (Bitmap bmp = new Bitmap(40, 30))
                {
                    // The first word of the name, red, blue or green, is the colour the picture is
                    // cleared to. The stub can then answer "car" with two pictures and "tree" with
                    // one.
                    using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromName(sName.Split('_')[0]));
                    bmp.Save(Path.Combine(sPictures, sName + ".jpg"), ImageFormat.Jpeg);
                }
            }
            // Binding to port 0 lets the system choose a free port. The listener is stopped again
            // so that the stub can bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(sDir, "stubs", "picture_search_site.py"))) sDir = Path.GetDirectoryName(sDir.TrimEnd('/'));
            ProcessStartInfo psi = new ProcessStartInfo("python3", "stubs/picture_search_site.py " + nPort + " " + sPictures)
            { WorkingDirectory = sDir, UseShellExecute = false, RedirectStandardOutput = true };
            m_Process = Process.Start(psi);
            // Reading the first line of output waits until the stub is ready, so no test starts
            // before the server is listening.
            m_Process.StandardOutput.ReadLine(); // "listening on ..."
            // The unreachable-site test below overrides this variable, which shows that the
            // providers read their host from it.
            Environment.SetEnvironmentVariable("ONLINE_SEARCH_HOST", "127.0.0.1:" + nPort);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ONLINE_SEARCH_HOST", null);
            m_Process.Kill();
        }
    }

    /// <summary>
    /// IClassFixture gives all tests in this class one shared stub server.
    /// </summary>
    public class ImageAcquiringTests : IClassFixture<PictureSearchSite>
    {
        /// <summary>Types the search into the form, presses Start and returns the thumbnails shown.</summary>
        static Control[] Search(string _sPlatform, string _sText, int _nExpected)
        {
            using (FormOnlinePicSearch form = new FormOnlinePicSearch())
            {
                form.Show();
                ComboBox cobPlatform = (ComboBox)form.Controls.Find("cobPlatform", true)[0];
                cobPlatform.SelectedItem = cobPlatform.Items.Cast<object>().First(o => o.ToString() == _sPlatform);
                form.Controls.Find("tbSearch", true)[0].Text = _sText;
                ((Button)form.Controls.Find("cbStart", true)[0]).PerformClick();
                Control panel = form.Controls.Find("panel1", true)[0];
                // The loop waits up to 300 * 20 ms = 6 s for one more control than expected, so it
                // always runs long enough for a duplicate thumbnail to show up. It then pumps
                // messages for another 0.5 s before it counts.
                for (int i = 0; i < 300 && panel.Controls.Count < _nExpected + 1; i++) { Application.DoEvents(); Thread.Sleep(20); }
                for (int i = 0; i < 25; i++) { Application.DoEvents(); Thread.Sleep(20); }
                Control[] aPictures = panel.Controls.Cast<Control>().ToArray();
                form.Close();
                return aPictures;
            }
        }

        [Fact]
        public void FlickrSearchShowsEachFoundPictureOnce()
        {
            Control[] aPictures = Search("Flickr", "car", 2);
            Assert.Equal(2, aPictures.Length);
            // 40x30 is the size of the generated pictures, so each thumbnail must show one of them
            // at full size.
            Assert.All(aPictures, pb => Assert.Equal(new Size(40, 30), pb.BackgroundImage.Size));
        }

        [Fact]
        public void ZooomrSearchShowsEachFoundPictureOnce()
        {
            Control[] aPictures = Search("Zooomr.com", "tree", 1);
            Assert.Single(aPictures);
            Color c = ((Bitmap)aPictures[0].BackgroundImage).GetPixel(20, 15);
            // The limits are loose because JPEG compression changes the exact green.
            Assert.True(c.G > 100 && c.R < 40 && c.B < 40, c.ToString());
        }

        [Fact]
        public void SearchWithNoSiteToReachEndsWithoutPictures()
        {
            // The search thread's start method; a site that can't be reached finds nothing and throws nothing.
            string sHost = Environment.GetEnvironmentVariable("ONLINE_SEARCH_HOST");
            // Port 1 on the loopback address has nothing listening, so every request fails to
            // connect.
            Environment.SetEnvironmentVariable("ONLINE_SEARCH_HOST", "127.0.0.1:1");
            try
            {
                int nFound = 0;
                foreach (OnlineSearchProvider provider in new OnlineSearchProvider[] { new FlickrOnlineSearchProvider(), new ZooomrOnlineSearchProvider() })
                {
                    provider.FileDownloaded += (s, e) => nFound++;
                    // DownloadFiles is called directly, on the test thread, with the search text
                    // passed as object. The test then expects it to return without raising
                    // FileDownloaded.
                    provider.DownloadFiles((object)"car");
                }
                Assert.Equal(0, nFound);
            }
            finally
            {
                // The stub's host is put back so that the other tests using the fixture still
                // reach it.
                Environment.SetEnvironmentVariable("ONLINE_SEARCH_HOST", sHost);
            }
        }
    }
}
