/*
 * Drives the cutter window through its owner's toolbar and through its own menu and toolbar. Each
 * modal dialog is answered in order with Ui.Answer before the click that opens it. The tests cover
 * preset and free sizes, the menu editor writing the installed menu file, screen capture through a
 * loaded frame image, burst shots, the custom size dialog with its JPEG limit, and the aspect
 * lock. Application.DoEvents calls let the message loop create and paint windows before the next
 * step reads them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImgCut2.Tests
{
    public class CutterTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this initializer installs the menu file
        /// before each test; the editor test compares its content before and after.
        /// </summary>
        private readonly string menuPath = Ui.InstallMenu();

        /// <summary>
        /// The cutter as the main window opens it (カッター起動).
        /// </summary>
        private static Cutter OpenCutter(MainForm main)
        {
            // The main form must be shown and pumped before its toggle button opens the cutter,
            // which is then read through Ui.Get by the name mCutter.
            main.Show();
            Application.DoEvents();
            Ui.Get<ToolStripButton>(main, "tsCutter").PerformClick();
            Cutter cutter = Ui.Get<Cutter>(main, "mCutter");
            Application.DoEvents();
            return cutter;
        }

        private static string HoleText(Cutter cutter)
        {
            // The status label shows the hole as "width x height", the form every assertion on the
            // hole compares against.
            return Ui.Get<ToolStripStatusLabel>(cutter, "sbSize").Text;
        }

        /// <summary>
        /// Chooses an item as a user does, with the tsddMenu drop-down open.
        /// </summary>
        private static void Choose(Cutter cutter, string item)
        {
            ToolStripDropDownButton menu = Ui.Get<ToolStripDropDownButton>(cutter, "tsddMenu");
            // Items are clicked only while the drop-down is open and pumped, and it is hidden
            // again so the next Choose starts from a closed menu.
            menu.ShowDropDown();
            Application.DoEvents();
            Ui.Get<ToolStripItem>(cutter, item).PerformClick();
            menu.HideDropDown();
            Application.DoEvents();
        }

        private static void LoadFrame(Cutter cutter, string path)
        {
            Ui.Get<OpenFileDialog>(cutter, "openFileDialog1").FileName = path;
            // Answers the open-file dialog with OK so the preset FileName is loaded as the frame.
            Ui.Answer(Ui.Ok);
            Choose(cutter, "tsmLoadFrame");
        }

        /// <summary>
        /// Cuts with the save dialog answered for path and filter; extra steps answer later dialogs.
        /// </summary>
        private static void Cut(Cutter cutter, string path, int filterIndex, params Action<Form>[] then)
        {
            SaveFileDialog save = Ui.Get<SaveFileDialog>(cutter, "saveFileDialog1");
            save.FileName = path;
            save.FilterIndex = filterIndex;
            // The save dialog comes first, so its OK leads the answer list, and the extra steps
            // follow in the order their dialogs appear.
            Ui.Answer(new Action<Form>[] { Ui.Ok }.Concat(then).ToArray());
            Ui.Get<ToolStripButton>(cutter, "tsbCut").PerformClick();
        }

        [Fact]
        public void MenuListsPresetsAndAPresetSetsTheHole()
        {
            using (MainForm main = new MainForm(new string[0]))
            {
                Cutter cutter = OpenCutter(main);
                ToolStripDropDownButton menu = Ui.Get<ToolStripDropDownButton>(cutter, "tsddMenu");
                // Single fails the test if no heading, or more than one, carries this text.
                CutterMenuItem heading = menu.DropDownItems.OfType<CutterMenuItem>().Single(i => i.Text == "壁紙");
                Assert.Equal(new[] { "640 x 480", "800 x 600" }, heading.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                CutterMenuItem thumbnail = menu.DropDownItems.OfType<CutterMenuItem>().Single(i => i.Text == "サムネイル 160 x 120");

                // Each preset is chosen once from free mode; the closed cutter keeps 640 x 480, so
                // at least one of the two changes the hole whatever size the cutter opened at.
                thumbnail.PerformClick();
                Application.DoEvents();
                Assert.Equal("160 x 120", HoleText(cutter));
                Choose(cutter, "tsmFreeMode");
                CutterMenuItem preset = (CutterMenuItem)heading.DropDownItems[0];
                preset.PerformClick();
                Application.DoEvents();
                Assert.True(preset.Checked);
                // A chosen preset fixes the window border so the hole can't be resized by
                // dragging; free mode makes it sizable again and clears the preset's check.
                Assert.Equal(FormBorderStyle.FixedToolWindow, cutter.FormBorderStyle);
                Assert.Equal("640 x 480", HoleText(cutter));

                Choose(cutter, "tsmFreeMode");
                Assert.False(preset.Checked);
                Assert.Equal(FormBorderStyle.SizableToolWindow, cutter.FormBorderStyle);

                // A second click on the same toolbar button closes the cutter and disposes it.
                Ui.Get<ToolStripButton>(main, "tsCutter").PerformClick();
                Assert.True(cutter.IsDisposed);
            }
        }

        [Fact]
        public void MenuEditorSavesAnAddedRowAndCancelWritesNothing()
        {
            // Read before the main form opens, so the comparison after Cancel sees the installed
            // file as it was.
            string before = File.ReadAllText(menuPath);
            using (MainForm main = new MainForm(new string[0]))
            {
                main.Show();
                // A row added with 追加 is typed in cell by cell, moving on with Tab, after a click
                // on the 親メニュー header (a sorted column's edit also changed other rows).
                Action<string, Action<Form>> edit = (title, close) => Ui.Answer(dialog =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(dialog, "dgvMenu");
                    Ui.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(
                        grid.Columns["Parent"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    Ui.Get<Button>(dialog, "btAdd").PerformClick();
                    // In the column order Title, Width, Height, Size, Parent.
                    string[] values = { title, "100", "50", "5", "壁紙" };
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Tab is sent through ProcessDialogKey to move to the next cell, and this
                        // happens before every value except the first, which goes into the cell
                        // the new row starts on.
                        if (i > 0) Ui.Call(grid, "ProcessDialogKey", Keys.Tab);
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = values[i];
                    }
                    close(dialog);
                });
                edit("取り消し", Ui.Cancel);
                Ui.Get<ToolStripButton>(main, "tsMenuEdit").PerformClick();
                // Cancel must leave the file exactly as installed.
                Assert.Equal(before, File.ReadAllText(menuPath));

                edit("追加 100 x 50", dialog => Ui.Get<Button>(dialog, "btOK").PerformClick());
                Ui.Get<ToolStripButton>(main, "tsMenuEdit").PerformClick();
                Cutter cutter = OpenCutter(main);
                CutterMenuItem heading = Ui.Get<ToolStripDropDownButton>(cutter, "tsddMenu").DropDownItems
                    .OfType<CutterMenuItem>().Single(i => i.Text == "壁紙");
                // The new row's Parent, 壁紙, puts it under that heading after the two existing
                // presets.
                Assert.Equal(new[] { "640 x 480", "800 x 600", "追加 100 x 50" }, heading.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                CutterMenuItem added = (CutterMenuItem)heading.DropDownItems[2];
                // Width 100 and Height 50 give the item's size, and Size 5 gives its file size.
                Assert.Equal(new Size(100, 50), added.ItemSize);
                Assert.Equal(5, added.ItemFileSize);
            }
        }

        [Fact]
        public void CaptureSavesTheScreenUnderTheHole()
        {
            string dir = Ui.TempDir();
            string frame = Ui.MakeImage(dir, "frame.png", 120, 80, Color.FromArgb(0, 128, 255));
            using (MainForm main = new MainForm(new string[0]))
            {
                Cutter cutter = OpenCutter(main);
                // A 120 × 80 frame sets the hole to the frame's size and makes the cutter fully
                // opaque while the frame is loaded.
                LoadFrame(cutter, frame);
                Assert.Equal("120 x 80", HoleText(cutter));
                Assert.Equal(1.0, cutter.Opacity);
                // The frame must be painted on screen before the cut, because the capture reads
                // the screen pixels under the hole.
                cutter.Refresh();
                Application.DoEvents();

                string shot = Path.Combine(dir, "shot.png");
                Cut(cutter, shot, 3);
                using (Bitmap bmp = new Bitmap(shot))
                {
                    Assert.Equal(new Size(120, 80), bmp.Size);
                    // The saved image is the frame as drawn: its marked corner at (1, 1) and its
                    // fill colour at the centre (60, 40).
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(1, 1).ToArgb());
                    Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), bmp.GetPixel(60, 40).ToArgb());
                }

                Choose(cutter, "tsmReleaseFrame");
                // Releasing the frame returns the cutter to 0.8 opacity.
                Assert.Equal(0.8, cutter.Opacity);
            }
        }

        [Fact]
        public void BurstWritesNumberedFiles()
        {
            string dir = Ui.TempDir();
            using (MainForm main = new MainForm(new string[0]))
            {
                Cutter cutter = OpenCutter(main);
                Ui.Answer(dialog =>
                {
                    // Three shots 100 ms apart, which the menu item's text then shows.
                    Ui.Get<NumericUpDown>(dialog, "numCount").Value = 3;
                    Ui.Get<NumericUpDown>(dialog, "numInterval").Value = 100;
                    Ui.Ok(dialog);
                });
                Choose(cutter, "tsmCount");
                Assert.Equal("連写モード設定 (3回/100ms間隔)", Ui.Get<ToolStripMenuItem>(cutter, "tsmCount").Text);

                Cut(cutter, Path.Combine(dir, "burst.bmp"), 2);
                // Shots are numbered from 00 in two digits, added to the chosen name before the
                // extension.
                Assert.Equal(new[] { "burst_00.bmp", "burst_01.bmp", "burst_02.bmp" },
                    Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));

                // Each shot captures the whole screen (5 MB at 1280 x 1024) to cut the hole from:
                // 20 small shots to the clipboard keep far less than 20 screens (100 MB).
                Ui.Get<ToolStripDropDownButton>(cutter, "tsddMenu").DropDownItems.OfType<CutterMenuItem>()
                    .Single(i => i.Text == "サムネイル 160 x 120").PerformClick();
                // Twenty shots with no interval, and the 160 × 120 preset keeps each cut small.
                Ui.Answer(dialog =>
                {
                    Ui.Get<NumericUpDown>(dialog, "numCount").Value = 20;
                    Ui.Get<NumericUpDown>(dialog, "numInterval").Value = 0;
                    Ui.Ok(dialog);
                });
                Choose(cutter, "tsmCount");
                Choose(cutter, "tsmToClip");
                long growth = Ui.MemoryGrowth(() => Ui.Get<ToolStripButton>(cutter, "tsbCut").PerformClick());
                // Growth is measured in megabytes across the whole 20-shot burst and must stay
                // under 100.
                Assert.True(growth < 100, growth + " MB");
            }
        }

        [Fact]
        public void CustomSizeSetsTheHoleAndTheJpegSizeLimit()
        {
            string dir = Ui.TempDir();
            using (MainForm main = new MainForm(new string[0]))
            {
                Cutter cutter = OpenCutter(main);
                Action<Form> size = dialog =>
                {
                    // A 150 × 90 hole with a 20 KB target.
                    Ui.Get<NumericUpDown>(dialog, "numWidth").Value = 150;
                    Ui.Get<NumericUpDown>(dialog, "numHeight").Value = 90;
                    Ui.Get<NumericUpDown>(dialog, "numFileSize").Value = 20;
                    Ui.Ok(dialog);
                };
                Ui.Answer(size);
                Choose(cutter, "tsmSetSize");
                Assert.Equal("150 x 90", HoleText(cutter));
                // The custom size is checked in the menu as the active size mode.
                Assert.True(Ui.Get<ToolStripMenuItem>(cutter, "tsmSetSize").Checked);

                JpegForm jpeg = null;
                string shot = Path.Combine(dir, "shot.jpg");
                // Filter 1 with a .jpg name brings up the JPEG dialog after the save dialog; the
                // dialog is kept so the settings it was opened with can be checked.
                Cut(cutter, shot, 1, dialog => { jpeg = (JpegForm)dialog; Ui.Ok(dialog); });
                Assert.Equal(QualityMode.FileSize, jpeg.Mode);
                // The 20 KB target arrives in bytes, 20 × 1024 = 20480, and the saved file must be
                // non-empty and no larger than that.
                Assert.Equal(20 * 1024, jpeg.Value);
                Assert.InRange(new FileInfo(shot).Length, 1, 20 * 1024);
                using (Bitmap bmp = new Bitmap(shot)) Assert.Equal(new Size(150, 90), bmp.Size);
            }
        }

        [Fact]
        public void AspectLockKeepsTheRatioInFreeMode()
        {
            using (MainForm main = new MainForm(new string[0]))
            {
                Cutter cutter = OpenCutter(main);
                // A 200 × 100 frame gives a 2:1 hole before the lock is turned on.
                LoadFrame(cutter, Ui.MakeImage(Ui.TempDir(), "frame.png", 200, 100, Color.White));
                Choose(cutter, "tsmFreeResizeFixed");
                Assert.True(Ui.Get<ToolStripMenuItem>(cutter, "tsmFreeResizeFixed").Checked);

                // Widening from 200 to 300 must bring the height to 300 / 2 = 150 once the resize
                // ends; OnResizeEnd is raised directly because setting Width does not raise it.
                cutter.Width += 100;
                Application.DoEvents();
                Ui.Call(cutter, "OnResizeEnd", EventArgs.Empty);
                Application.DoEvents();
                Assert.Equal("300 x 150", HoleText(cutter));
            }
        }
    }
}
