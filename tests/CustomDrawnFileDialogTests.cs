/*
 * Drives CustomFileDialog modally on a fresh folder holding a small PNG, a text file and a
 * subfolder with one more file. Show starts a timer once the dialog appears, waits until the list
 * view has items, runs the test's actions inside the modal loop, then cancels the dialog if it is
 * still open and rethrows any failure afterwards. Private controls are reached through reflection
 * by field name, and protected Control handlers are invoked directly to simulate key presses and
 * double clicks. BinaryCoder is tested both on its own and through the preview of a coded picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CustomDrawnFileDialog;
using Xunit;

namespace Tests
{
    // Needs DISPLAY. Each test shows the dialog on a folder made here and acts on it once it lists.
    public class CustomDrawnFileDialogTests : IDisposable
    {
        /// <summary>
        /// The test folder sits one level inside a unique temp folder, so Dispose can delete the
        /// parent and leave nothing behind.
        /// </summary>
        private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "cdfd-" + Guid.NewGuid().ToString("N"), "ordner");

        public CustomDrawnFileDialogTests()
        {
            Directory.CreateDirectory(Path.Combine(m_sDir, "sub"));
            // A 40 by 30 picture gives the preview test a known size to check.
            using (Bitmap bitmap = new Bitmap(40, 30)) bitmap.Save(Path.Combine(m_sDir, "a.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(m_sDir, "b.txt"), "b");
            File.WriteAllText(Path.Combine(m_sDir, "sub", "c.txt"), "c");
            // windows and pictures other tests left to the finalizer go before the dialog shows
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void Dispose()
        {
            // Deletes the unique parent folder recursively, including any coded files a test
            // created.
            Directory.Delete(Path.GetDirectoryName(m_sDir), true);
        }

        private static T Field<T>(object _object, string _sName)
        {
            // Reads a private instance field declared on the object's own runtime type.
            return (T)_object.GetType().GetField(_sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_object);
        }

        private static void Raise(Control _control, string _sMethod, EventArgs _e)
        {
            // Looks up a protected method on Control, such as OnKeyDown or OnDoubleClick, and
            // calls it so the control reacts as if the user did it.
            typeof(Control).GetMethod(_sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_control, new object[] { _e });
        }

        private static void Select(ListView _list, string _sText)
        {
            _list.Items.Cast<ListViewItem>().First(i => i.Text == _sText).Selected = true;
            // Pumps messages so the dialog handles the selection change before the next step.
            Application.DoEvents();
        }

        private DialogResult Show(CustomFileDialog _dialog, Action<ListView> _act)
        {
            Exception error = null;
            _dialog.InitialDirectory = m_sDir;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            _dialog.Shown += (s, e) => timer.Start();
            timer.Tick += (s, e) =>
            {
                // The first ticks may fire before ShowDialog has made the form modal; acting then
                // would run outside the modal loop, so the tick waits.
                if (!_dialog.Modal) return;
                timer.Stop();
                try
                {
                    ListView list = Field<ListView>(_dialog, "m_CustomListView");
                    // Pumps messages for at least 10 rounds (200 ms) and for up to 250 rounds (5
                    // seconds) until the list has items.
                    for (int i = 0; i < 250 && (list.Items.Count == 0 || i < 10); i++) { Application.DoEvents(); Thread.Sleep(20); }
                    _act(list);
                }
                catch (Exception ex) { error = ex; }
                // Actions such as Open or Cancel may already have closed the dialog; otherwise
                // setting DialogResult ends the modal loop.
                if (_dialog.Visible) _dialog.DialogResult = DialogResult.Cancel;
            };
            DialogResult result = _dialog.ShowDialog();
            timer.Dispose();
            _dialog.Dispose();
            // Rethrows on the test thread with the original failure as inner exception.
            if (error != null) throw new Exception("in the dialog", error);
            return result;
        }

        [Fact]
        public void OpensOnFolderAndListsFilesAndFoldersWithIcons()
        {
            Show(new CustomFileDialog(), list =>
            {
                Assert.Equal(new[] { "a.png", "b.txt", "sub" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                // Two files and one folder need three icons in the image list, and every item must
                // point into it.
                Assert.Equal(3, list.SmallImageList.Images.Count);   // the folder icon and one per file
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.InRange(i.ImageIndex, 0, 2));
            });
        }

        [Fact]
        public void IntoFolderLevelUpAndBack()
        {
            CustomFileDialog dialog = new CustomFileDialog();
            Show(dialog, list =>
            {
                Field<Button>(dialog, "cbLevelUp").PerformClick();
                // One level up from the folder is its unique temp parent.
                Assert.Equal(Path.GetDirectoryName(m_sDir), dialog.ActualDirectory);
                dialog.Controls.Find("cobFileName", true)[0].Text = m_sDir;
                // Typing a path and pressing Return is the dialog's way to jump to that folder.
                Raise(dialog.Controls.Find("cobFileName", true)[0], "OnKeyDown", new KeyEventArgs(Keys.Return));
                Select(list, "sub");
                Raise(list, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(Path.Combine(m_sDir, "sub"), dialog.ActualDirectory);
                Assert.Equal("c.txt", list.Items[0].Text);
                Field<Button>(dialog, "cbBack").PerformClick();
                // Back returns to the folder shown before entering "sub".
                Assert.Equal(m_sDir, dialog.ActualDirectory);
            });
        }

        [Fact]
        public void BackStepsThroughTheFoldersVisited()
        {
            string sDeeper = Path.Combine(m_sDir, "sub", "deeper");
            Directory.CreateDirectory(sDeeper);
            CustomFileDialog dialog = new CustomFileDialog();
            Show(dialog, list =>
            {
                Control fileName = dialog.Controls.Find("cobFileName", true)[0];
                // Visits "sub" and then "sub/deeper" by typed path, so two Back steps are needed
                // to return to the start.
                foreach (string sDir in new[] { Path.Combine(m_sDir, "sub"), sDeeper })
                {
                    fileName.Text = sDir;
                    Raise(fileName, "OnKeyDown", new KeyEventArgs(Keys.Return));
                }
                Field<Button>(dialog, "cbBack").PerformClick();
                Assert.Equal(Path.Combine(m_sDir, "sub"), dialog.ActualDirectory);
                Field<Button>(dialog, "cbBack").PerformClick();
                Assert.Equal(m_sDir, dialog.ActualDirectory);
            });
        }

        [Fact]
        public void TypedPathIsListed()
        {
            CustomFileDialog dialog = new CustomFileDialog();
            Show(dialog, list =>
            {
                Control fileName = dialog.Controls.Find("cobFileName", true)[0];
                fileName.Text = Path.Combine(m_sDir, "sub");
                Raise(fileName, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("c.txt", list.Items.Cast<ListViewItem>().Single().Text);
            });
        }

        [Fact]
        public void PlacesPanelListsMyDocuments()
        {
            CustomFileDialog dialog = new CustomFileDialog();
            Show(dialog, list =>
            {
                ListBox places = Field<Panel>(dialog, "m_CustomPanel").Controls.OfType<ListBox>().Single();
                places.SelectedIndex = 2;   // Eigene Dateien
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dialog.ActualDirectory);
            });
        }

        [Fact]
        public void PreviewShowsPictureAndCodedPicture()
        {
            // Writes a.png_coded next to the picture before the dialog lists the folder.
            new BinaryCoder().Code(Path.Combine(m_sDir, "a.png"));
            CustomFileDialog dialog = new CustomFileDialog();
            dialog.Preview = true;
            Show(dialog, list =>
            {
                PictureBox preview = Field<PictureBox>(dialog, "m_PictureBox");
                Select(list, "a.png");
                Assert.Equal(new Size(40, 30), preview.BackgroundImage.Size);
                // Clearing the preview ensures the next assertion sees an image loaded for the
                // coded file, not the one left from the PNG.
                preview.BackgroundImage = null;
                Select(list, "a.png_coded");
                Assert.Equal(new Size(40, 30), preview.BackgroundImage.Size);
            });
        }

        [Fact]
        public void OpenReturnsOkWithFileNameAndRaisesSelectionChanged()
        {
            string selected = null;
            CustomFileDialog dialog = new CustomFileDialog();
            dialog.SelectionChanged += (s, e) => selected = e.FileName;
            DialogResult result = Show(dialog, list =>
            {
                Select(list, "b.txt");
                Field<Button>(dialog, "cbOpen").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(Path.Combine(m_sDir, "b.txt"), dialog.FileName);
            // SelectionChanged is expected to carry the same full path that ends up in FileName.
            Assert.Equal(Path.Combine(m_sDir, "b.txt"), selected);
        }

        [Fact]
        public void CancelReturnsCancelWithoutFileName()
        {
            CustomFileDialog dialog = new CustomFileDialog();
            DialogResult result = Show(dialog, list =>
            {
                Select(list, "b.txt");
                Field<Button>(dialog, "cbCancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, result);
            // Cancelling leaves FileName empty even though a file was selected.
            Assert.Equal("", dialog.FileName);
        }

        [Fact]
        public void BinaryCoderCodesAndDecodes()
        {
            string file = Path.Combine(m_sDir, "b.txt");
            Assert.True(new BinaryCoder().Code(file));
            // Each byte b is stored as 255 - b, so the one byte of "b" becomes 255 minus its code,
            // and ReadDecoded reverses that.
            Assert.Equal(new byte[] { 255 - (byte)'b' }, File.ReadAllBytes(file + "_coded"));
            Assert.Equal(new byte[] { (byte)'b' }, new BinaryCoder().ReadDecoded(file + "_coded"));
        }

        [Fact]
        public void BatchCodeCodesEveryFileAndRefusesCodedOnes()
        {
            string sub = Path.Combine(m_sDir, "sub");
            Assert.True(new BinaryCoder().BatchCode(sub));
            Assert.True(File.Exists(Path.Combine(sub, "c.txt_coded")));
            // The first batch left c.txt_coded in the folder, so a second batch is expected to
            // refuse and return false.
            Assert.False(new BinaryCoder().BatchCode(sub));
        }
    }
}
