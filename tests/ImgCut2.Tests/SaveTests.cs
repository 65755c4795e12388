/*
 * Tests for the program's saving. The save dialog's filter index picks JPEG, BMP or PNG, and JPEG
 * output is kept under a byte limit by choosing the quality. The window tests check that MainForm
 * saves the image it shows and that the JPEG dialog carries over its settings and position. The
 * first two tests call ImageManager directly on a seeded noise bitmap. The window tests queue
 * answers with Ui.Answer before clicking the save button, so the save dialog is answered first,
 * then any JPEG dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImgCut2.Tests
{
    public class SaveTests
    {
        /// <summary>A noisy image, so that JPEG sizes differ clearly with the quality.</summary>
        private static Bitmap Noise(int w, int h)
        {
            // The fixed seed 1 gives the same pixels on every run, so encoded sizes can be
            // compared across calls.
            Random random = new Random(1);
            Bitmap bmp = new Bitmap(w, h);
            for (int x = 0; x < w; x++)
                for (int y = 0; y < h; y++)
                    bmp.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            return bmp;
        }

        [Fact]
        public void FilterIndexChoosesJpegBmpOrPng()
        {
            string dir = Ui.TempDir();
            ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Png };
            using (Bitmap bmp = Noise(64, 48))
            {
                // Filter indices start at 1, hence formats[i - 1]. The path has no extension, so
                // the saved format can come only from the index.
                for (int i = 1; i <= 3; i++)
                {
                    string path = Path.Combine(dir, "image" + i);
                    ImageManager.SaveFile(bmp, path, i, QualityMode.Level, 80);
                    using (Bitmap saved = new Bitmap(path))
                    {
                        Assert.Equal(formats[i - 1].Guid, saved.RawFormat.Guid);
                        Assert.Equal(bmp.Size, saved.Size);
                    }
                }
            }
        }

        [Fact]
        public void JpegQualityLevelAndSizeLimit()
        {
            string path = Path.Combine(Ui.TempDir(), "limit.jpg");
            using (Bitmap bmp = Noise(100, 100))
            {
                int low = ImageManager.EncodeJpeg(bmp, QualityMode.Level, 10).Length;
                int high = ImageManager.EncodeJpeg(bmp, QualityMode.Level, 90).Length;
                Assert.True(low < high);

                // The midpoint lies between the sizes at quality 10 and quality 90, so some
                // qualities fit under the limit and others do not.
                int limit = (low + high) / 2;
                ImageManager.SaveFile(bmp, path, 1, QualityMode.FileSize, limit);
                byte[] saved = File.ReadAllBytes(path);
                Assert.True(saved.Length <= limit);
                // This scans upward from 0 for a quality whose encoding has exactly the saved
                // length, and it stops only if one matches.
                int quality = 0;
                while (ImageManager.EncodeJpeg(bmp, QualityMode.Level, quality).Length != saved.Length) quality++;
                // The next quality up is over the limit, which shows that the highest fitting
                // quality was the one written.
                Assert.True(ImageManager.EncodeJpeg(bmp, QualityMode.Level, quality + 1).Length > limit);

                // Where no quality fits, the lowest is written.
                ImageManager.SaveFile(bmp, path, 1, QualityMode.FileSize, 100);
                // A 100-byte limit fits no quality, and the file must be byte-identical to the
                // quality-0 encoding.
                Assert.Equal(ImageManager.EncodeJpeg(bmp, QualityMode.Level, 0), File.ReadAllBytes(path));
            }
        }

        /// <summary>
        /// Answer is set up before the click because PerformClick runs the modal dialog and returns
        /// only after it closes. Ok answers the save dialog, and each action in then answers a
        /// dialog that opens after it.
        /// </summary>
        private static void Save(MainForm form, string path, int filterIndex, params Action<Form>[] then)
        {
            SaveFileDialog save = Ui.Get<SaveFileDialog>(form, "saveFileDialog1");
            save.FileName = path;
            save.FilterIndex = filterIndex;
            Ui.Answer(new Action<Form>[] { Ui.Ok }.Concat(then).ToArray());
            Ui.Get<ToolStripButton>(form, "tsSaveFile").PerformClick();
        }

        [Fact]
        public void MainWindowSavesTheImageOfTheShownTab()
        {
            string dir = Ui.TempDir();
            using (MainForm form = new MainForm(new[] { Ui.MakeImage(dir, "in.png", 320, 200, Color.Blue) }))
            {
                form.Show();
                Save(form, Path.Combine(dir, "base.png"), 3);
                using (Bitmap saved = new Bitmap(Path.Combine(dir, "base.png"))) Assert.Equal(new Size(320, 200), saved.Size);

                // Half of 320 x 200 is 160 x 100. The second save must have that size, so the
                // resized image is what gets written.
                Ui.Get<NumericUpDown>(form, "numResizeXPer").Value = 50;
                Ui.Get<Button>(form, "btResize").PerformClick();
                Save(form, Path.Combine(dir, "resized.bmp"), 2);
                using (Bitmap saved = new Bitmap(Path.Combine(dir, "resized.bmp"))) Assert.Equal(new Size(160, 100), saved.Size);
            }
        }

        [Fact]
        public void JpegDialogHandsBackItsSettingCancelStopsAndItsPlaceIsKept()
        {
            string dir = Ui.TempDir();
            using (MainForm form = new MainForm(new[] { Ui.MakeImage(dir, "in.png", 64, 48, Color.Blue) }))
            {
                form.Show();
                Image image = Ui.Get<ImgEffecter>(form, "BaseImg").Image;
                byte[] expected = ImageManager.EncodeJpeg(image, QualityMode.Level, 30);
                string preview = null;
                // The X offset varies from run to run (0 to 63), so the second dialog's position
                // matches only if it was kept.
                Rectangle moved = new Rectangle(Environment.TickCount & 63, 60, 400, 380);
                bool kept = false;
                Save(form, Path.Combine(dir, "a.jpg"), 1, jpeg =>
                {
                    CheckBox auto = Ui.Get<CheckBox>(jpeg, "chkAutoPreview");
                    // The checkbox is left at the opposite of its starting value, so the second
                    // dialog shows whether the changed value was carried over.
                    kept = !auto.Checked;
                    auto.Checked = true;
                    Ui.Get<NumericUpDown>(jpeg, "numQuality").Value = 30;
                    preview = Ui.Get<Label>(jpeg, "lbSize").Text;
                    Assert.NotNull(Ui.Get<PictureBox>(jpeg, "pictureBox1").Image);
                    auto.Checked = kept;
                    jpeg.Bounds = moved;
                    Ui.Ok(jpeg);
                });
                // The preview label shows the byte count of the quality-30 encoding, with group
                // separators and a unit suffix.
                Assert.Equal(expected.Length.ToString("#,0") + " バイト", preview);
                Assert.Equal(expected, File.ReadAllBytes(Path.Combine(dir, "a.jpg")));

                Rectangle place = Rectangle.Empty;
                // This starts at the wrong value, so the assertion fails if the second step never
                // runs.
                bool restored = !kept;
                Save(form, Path.Combine(dir, "b.jpg"), 1, jpeg =>
                {
                    place = jpeg.Bounds;
                    restored = Ui.Get<CheckBox>(jpeg, "chkAutoPreview").Checked;
                    Ui.Cancel(jpeg);
                });
                // Cancel on the JPEG dialog stops the save, so no file is written.
                Assert.False(File.Exists(Path.Combine(dir, "b.jpg")));
                Assert.Equal(moved, place);
                Assert.Equal(kept, restored);
            }
        }
    }
}
