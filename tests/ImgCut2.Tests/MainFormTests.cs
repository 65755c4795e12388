/*
 * Checks the main window through its controls: images loaded from the command line, the open
 * button, a dropped file and the side list; resizing with percent, pixel, interpolation, flip and
 * rotation settings; the background colour; the effect menu with undo; and the saved window place.
 * Helpers show the form and pump messages so its start-up work has run, then read controls by name
 * with Ui.Get. Modal dialogs are answered with Ui.Answer before the click that opens them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ImgCut2.Tests
{
    public class MainFormTests
    {
        private static MainForm Open(params string[] args)
        {
            // The form is shown and pumped so loading from the arguments and layout are done
            // before any assertion.
            MainForm form = new MainForm(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static Image BaseImage(MainForm form)
        {
            return Ui.Get<ImgEffecter>(form, "BaseImg").Image;
        }

        private static void AssertLoaded(MainForm form, int w, int h)
        {
            // A loaded image shows in the status bar as "w x h" and enables the resize group,
            // which stays disabled while nothing is loaded.
            Assert.Equal(new Size(w, h), BaseImage(form).Size);
            Assert.Equal(w + " x " + h, Ui.Get<ToolStripStatusLabel>(form, "tsslBaseSize").Text);
            Assert.True(Ui.Get<GroupBox>(form, "groupResize").Enabled);
        }

        [Fact]
        public void StartWithImagePathShowsItAndItsSize()
        {
            // A photo's 24-bit pixels, as JPEG files have them.
            string path = Path.Combine(Ui.TempDir(), "start.png");
            using (Bitmap bmp = new Bitmap(320, 200, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Blue);
                bmp.Save(path);
            }
            using (MainForm form = Open(path))
            {
                AssertLoaded(form, 320, 200);
                ImgEffecter effecter = Ui.Get<ImgEffecter>(form, "BaseImg");
                // Refresh paints the image now, so a screen pixel inside the view can prove it was
                // drawn and not only loaded.
                effecter.Refresh();
                using (Bitmap screen = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(screen))
                        g.CopyFromScreen(effecter.PointToScreen(new Point(10, 10)), Point.Empty, new Size(1, 1));
                    Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(0, 0).ToArgb());
                }
                // The pixel resize fields start at the loaded size.
                Assert.Equal(320m, Ui.Get<NumericUpDown>(form, "numResizeXPixel").Value);
                Assert.Equal(200m, Ui.Get<NumericUpDown>(form, "numResizeYPixel").Value);
            }
        }

        [Fact]
        public void StartWithNonImageShowsMessageAndStaysUsable()
        {
            string dir = Ui.TempDir();
            string path = Path.Combine(dir, "note.txt");
            File.WriteAllText(path, "no image");
            string message = null;
            // The answer is registered before the form opens because the message box appears while
            // the start path is loaded.
            Ui.Answer(box => { message = Ui.Get<string>(box, "msgbox_text"); Ui.Ok(box); });
            using (MainForm form = Open(path))
            {
                Assert.Equal("有効な画像ファイルではありません。", message);
                Assert.Null(BaseImage(form));
                // The failed load leaves no image and the resize group disabled, yet the open
                // button still loads a file afterwards.
                Assert.False(Ui.Get<GroupBox>(form, "groupResize").Enabled);

                Ui.Get<OpenFileDialog>(form, "openFileDialog1").FileName = Ui.MakeImage(dir, "later.png", 30, 20, Color.Blue);
                Ui.Answer(Ui.Ok);
                Ui.Get<ToolStripButton>(form, "tsOpenFile").PerformClick();
                AssertLoaded(form, 30, 20);
            }
        }

        [Fact]
        public void DropFileOnBaseTabLoadsIt()
        {
            string path = Ui.MakeImage(Ui.TempDir(), "drop.png", 64, 48, Color.Green);
            using (MainForm form = Open())
            {
                TabPage page = Ui.Get<TabPage>(form, "tabPage1");
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                // The allowed effects are Copy and Move, and DragEnter must pick Copy for a file
                // list.
                DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                // OnDragEnter and OnDragDrop are raised directly, in the order a drag over the tab
                // page raises them.
                Ui.Call(page, "OnDragEnter", e);
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                Ui.Call(page, "OnDragDrop", e);
                AssertLoaded(form, 64, 48);
            }
        }

        [Fact]
        public void SideViewListsImagesLoadsOnDoubleClickAndToggles()
        {
            string dir = Ui.TempDir();
            Ui.MakeImage(dir, "a.png", 40, 30, Color.Blue);
            Ui.MakeImage(dir, "b.png", 50, 20, Color.Blue);
            File.WriteAllText(Path.Combine(dir, "c.txt"), "no image");
            using (MainForm form = Open())
            {
                ListView list = Ui.Get<ListView>(form, "listView1");
                System.ComponentModel.BackgroundWorker worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "bgwSideView");
                // The side view's worker may still be busy from start-up, so the test waits for it
                // before choosing a new folder.
                Ui.Pump(() => !worker.IsBusy);
                Ui.Get<FolderBrowserDialog>(form, "folderDialog1").SelectedPath = dir;
                Ui.Answer(Ui.Ok);
                Ui.Get<Button>(form, "btSelectFolder").PerformClick();
                // Only a.png and b.png are listed, c.txt is left out, and each listed image gets
                // one thumbnail.
                Ui.Pump(() => !worker.IsBusy && list.Items.Count == 2);
                Assert.Equal(2, Ui.Get<ImageList>(form, "imageList1").Images.Count);

                // List order is not relied on; b.png is found by its text.
                ListViewItem b = list.Items[0].Text == "b.png" ? list.Items[0] : list.Items[1];
                b.Selected = true;
                Ui.Call(list, "OnDoubleClick", EventArgs.Empty);
                AssertLoaded(form, 50, 20);

                Panel side = Ui.Get<Panel>(form, "panelSide");
                Panel resize = Ui.Get<Panel>(form, "panel3");
                Ui.Get<ToolStripButton>(form, "tsbSideView").PerformClick();
                Ui.Get<ToolStripButton>(form, "tsbResizeView").PerformClick();
                // Each toolbar button hides its panel by collapsing it to zero, and a second click
                // restores 128 wide and 88 high.
                Assert.Equal(0, side.Width);
                Assert.Equal(0, resize.Height);
                Ui.Get<ToolStripButton>(form, "tsbSideView").PerformClick();
                Ui.Get<ToolStripButton>(form, "tsbResizeView").PerformClick();
                Assert.Equal(128, side.Width);
                Assert.Equal(88, resize.Height);

                // Only the thumbnails are kept: a folder of twelve 2000 x 2000 images (16 MB each
                // when decoded) is listed without keeping them.
                string large = Ui.TempDir();
                for (int i = 0; i < 12; i++) Ui.MakeImage(large, i + ".png", 2000, 2000, Color.Blue);
                Ui.Get<FolderBrowserDialog>(form, "folderDialog1").SelectedPath = large;
                Ui.Answer(Ui.Ok);
                // The whole listing of twelve large images is measured in megabytes, up to the
                // point where the worker is done.
                long growth = Ui.MemoryGrowth(() =>
                {
                    Ui.Get<Button>(form, "btSelectFolder").PerformClick();
                    Ui.Pump(() => !worker.IsBusy && list.Items.Count == 12);
                });
                Assert.True(growth < 100, growth + " MB");
            }
        }

        private static Bitmap Resize(MainForm form)
        {
            Ui.Get<Button>(form, "btResize").PerformClick();
            // Resizing switches to the second tab, whose status label must show the result's size.
            Assert.Equal(1, Ui.Get<TabControl>(form, "tabControl1").SelectedIndex);
            Bitmap result = (Bitmap)Ui.Get<ImgEffecter>(form, "ResizeImg").Image;
            Assert.Equal(result.Width + " x " + result.Height, Ui.Get<ToolStripStatusLabel>(form, "tsslResizeSize").Text);
            return result;
        }

        [Fact]
        public void ResizeByPercentAndByPixelsWithAndWithoutAspectLock()
        {
            using (MainForm form = Open(Ui.MakeImage(Ui.TempDir(), "r.png", 200, 100, Color.Blue)))
            {
                Ui.Get<NumericUpDown>(form, "numResizeXPer").Value = 50;
                // With the aspect lock on, the Y percent follows the X percent.
                Assert.Equal(50m, Ui.Get<NumericUpDown>(form, "numResizeYPer").Value);
                Assert.Equal(new Size(100, 50), Resize(form).Size);

                Ui.Get<RadioButton>(form, "radioResizePixel").Checked = true;
                Assert.True(Ui.Get<Panel>(form, "panelResizePixel").Enabled);
                Assert.False(Ui.Get<Panel>(form, "panelResizePer").Enabled);
                Ui.Get<NumericUpDown>(form, "numResizeXPixel").Value = 300;
                // At 300 pixels wide, 200 × 100 keeps the 2:1 ratio: 300 × 100 / 200 = 150 high.
                Assert.Equal(new Size(300, 150), Resize(form).Size);

                Ui.Get<CheckBox>(form, "checkResizeFixed").Checked = false;
                Ui.Get<NumericUpDown>(form, "numResizeYPixel").Value = 40;
                // Without the lock, the height is taken as typed.
                Assert.Equal(new Size(300, 40), Resize(form).Size);
            }
        }

        [Fact]
        public void InterpolationListChoosesTheResizeMode()
        {
            string path = Path.Combine(Ui.TempDir(), "bw.png");
            using (Bitmap bmp = new Bitmap(2, 1))
            {
                bmp.SetPixel(0, 0, Color.Black);
                bmp.SetPixel(1, 0, Color.White);
                bmp.Save(path);
            }
            using (MainForm form = Open(path))
            {
                // 800 percent turns the 2 × 1 image into 16 × 8, so each source pixel becomes 8
                // pixels wide.
                Ui.Get<NumericUpDown>(form, "numResizeXPer").Value = 800;
                ComboBox modes = Ui.Get<ComboBox>(form, "listResizeMode");
                modes.SelectedIndex = 5;    // 最近傍補間
                Bitmap nearest = Resize(form);
                // Nearest neighbour keeps hard edges: x = 6 still comes from the black pixel and x
                // = 9 from the white one.
                Assert.Equal(Color.Black.ToArgb(), nearest.GetPixel(6, 4).ToArgb());
                Assert.Equal(Color.White.ToArgb(), nearest.GetPixel(9, 4).ToArgb());
                modes.SelectedIndex = 0;    // 高品質双三次補間
                int mid = Resize(form).GetPixel(7, 4).R;
                // The bicubic result at x = 7, next to the boundary at 8, must be a blend that is
                // neither black nor white.
                Assert.InRange(mid, 1, 254);
            }
        }

        [Fact]
        public void FlipsAndRotationsMoveTheCorner()
        {
            using (MainForm form = Open(Ui.MakeImage(Ui.TempDir(), "f.png", 40, 20, Color.White)))
            {
                ToolStripMenuItem ud = Ui.Get<ToolStripMenuItem>(form, "tsmResizeUD");
                ToolStripMenuItem lr = Ui.Get<ToolStripMenuItem>(form, "tsmResizeLR");
                ud.PerformClick();
                // On a 40 × 20 image, the upside-down flip moves the marked corner (1, 1) to (1,
                // 20 − 1 − 1) = (1, 18).
                Assert.Equal(Color.Red.ToArgb(), Resize(form).GetPixel(1, 18).ToArgb());
                // A second click turns the flip off again, so each later check starts from the
                // unflipped image.
                ud.PerformClick();
                lr.PerformClick();
                Assert.Equal(Color.Red.ToArgb(), Resize(form).GetPixel(38, 1).ToArgb());
                lr.PerformClick();

                Ui.Get<ToolStripMenuItem>(form, "tsmResizeRoll90").PerformClick();
                Bitmap turned = Resize(form);
                Assert.Equal(new Size(20, 40), turned.Size);
                // Turning 90 degrees clockwise sends (x, y) to (20 − 1 − y, x), so (1, 1) lands at
                // (18, 1) on the 20 × 40 result.
                Assert.Equal(Color.Red.ToArgb(), turned.GetPixel(18, 1).ToArgb());
                Ui.Get<ToolStripMenuItem>(form, "tsmResizeRoll180").PerformClick();
                // 180 degrees sends (1, 1) to (40 − 1 − 1, 20 − 1 − 1) = (38, 18).
                Assert.Equal(Color.Red.ToArgb(), Resize(form).GetPixel(38, 18).ToArgb());
                Ui.Get<ToolStripMenuItem>(form, "tsmResizeRoll270").PerformClick();
                turned = Resize(form);
                Assert.Equal(new Size(20, 40), turned.Size);
                // 270 degrees sends (1, 1) to (1, 40 − 1 − 1) = (1, 38).
                Assert.Equal(Color.Red.ToArgb(), turned.GetPixel(1, 38).ToArgb());
                // Once other rotations are chosen, 90 is no longer checked.
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "tsmResizeRoll90").Checked);
            }
        }

        [Fact]
        public void BackgroundColourAppliesToBothTabs()
        {
            using (MainForm form = Open())
            {
                Ui.Get<ColorDialog>(form, "colorDialog1").Color = Color.Navy;
                Ui.Answer(Ui.Ok);
                Ui.Get<ToolStripButton>(form, "tsBGcolor").PerformClick();
                // One colour choice sets both tab pages.
                Assert.Equal(Color.Navy, Ui.Get<TabPage>(form, "tabPage1").BackColor);
                Assert.Equal(Color.Navy, Ui.Get<TabPage>(form, "tabPage2").BackColor);
            }
        }

        private static void Effect(MainForm form, string item)
        {
            ImgEffecter effecter = Ui.Get<ImgEffecter>(form, "BaseImg");
            Ui.Get<ToolStripMenuItem>(effecter, item).PerformClick();
        }

        [Fact]
        public void MonochromeSepiaAndUndo()
        {
            using (MainForm form = Open(Ui.MakeImage(Ui.TempDir(), "e.png", 8, 8, Color.FromArgb(200, 100, 50))))
            {
                Effect(form, "tsmiGray");
                // (200, 100, 50) must turn into grey 125 in all three channels.
                Assert.Equal(Color.FromArgb(125, 125, 125).ToArgb(), ((Bitmap)BaseImage(form)).GetPixel(6, 6).ToArgb());
                Effect(form, "tsmiUndo");
                Effect(form, "tsmiSepia");
                Assert.Equal(Color.FromArgb(154, 124, 94).ToArgb(), ((Bitmap)BaseImage(form)).GetPixel(6, 6).ToArgb());
                // An undo follows each effect and goes back to the loaded colour, so sepia is
                // applied to the original pixel and not to the grey.
                Effect(form, "tsmiUndo");
                Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), ((Bitmap)BaseImage(form)).GetPixel(6, 6).ToArgb());
            }
        }

        [Fact]
        public void WindowPlaceIsSavedOnCloseAndRestored()
        {
            // The left edge varies with the tick count within 0–63, so a place saved by an earlier
            // run rarely matches by chance.
            Rectangle place = new Rectangle(Environment.TickCount & 63, 41, 500, 450);
            using (MainForm form = Open())
            {
                form.Bounds = place;
                // Closing saves the bounds, and the second form, opened afterwards, must restore
                // exactly those bounds.
                form.Close();
            }
            using (MainForm form = Open())
            {
                Assert.Equal(place, form.Bounds);
            }
        }
    }
}
