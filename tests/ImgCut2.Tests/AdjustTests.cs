/*
 * Checks the adjustment dialog's tone, brightness and rotation results on small synthetic bitmaps
 * by setting its numValue control directly and reading AdjustImage. It also checks, through the
 * main window, that OK replaces the tab image, Cancel keeps it and Undo restores it. Each tone
 * test feeds one grey row through the same helper and compares red channels, which equal the grey
 * for these neutral pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ImgCut2.Tests
{
    public class AdjustTests
    {
        /// <summary>
        /// Black, white, the midpoint and two values in between, so clamping at both ends and an
        /// unchanged 128 can be checked.
        /// </summary>
        private static readonly int[] Greys = { 0, 64, 128, 200, 255 };

        /// <summary>
        /// The adjusted greys of a one-row image of Greys, with the dialog's value control set.
        /// </summary>
        private static int[] Adjust(AdjustForm.AdjustType type, decimal value)
        {
            using (Bitmap source = new Bitmap(Greys.Length, 1))
            {
                // Equal R, G and B make each pixel a pure grey, so the red channel alone stands
                // for the result.
                for (int i = 0; i < Greys.Length; i++) source.SetPixel(i, 0, Color.FromArgb(Greys[i], Greys[i], Greys[i]));
                AdjustForm form = new AdjustForm(source, type);
                Ui.Get<NumericUpDown>(form, "numValue").Value = value;
                Bitmap result = (Bitmap)form.AdjustImage;
                // The source's middle pixel must still be 128, so producing AdjustImage leaves the
                // passed bitmap unchanged.
                Assert.Equal(128, source.GetPixel(2, 0).R);
                int[] greys = new int[Greys.Length];
                for (int i = 0; i < greys.Length; i++) greys[i] = result.GetPixel(i, 0).R;
                return greys;
            }
        }

        [Fact]
        public void GammaLiftsMidtonesAndKeepsBlackAndWhite()
        {
            Assert.Equal(Greys, Adjust(AdjustForm.AdjustType.Gamma, 1));
            int[] lifted = Adjust(AdjustForm.AdjustType.Gamma, 2);
            Assert.Equal(0, lifted[0]);
            // The expected 181 equals 255 × (128/255)^(1/2) ≈ 180.7, rounded; a value of 1 leaves
            // every grey as it was.
            Assert.Equal(181, lifted[2]);
            Assert.Equal(255, lifted[4]);
            Assert.True(Adjust(AdjustForm.AdjustType.Gamma, 0.5m)[2] < 128);
        }

        [Fact]
        public void ContrastPushesAwayFrom128AndClamps()
        {
            Assert.Equal(Greys, Adjust(AdjustForm.AdjustType.Contrast, 0));
            // Each grey moves away from 128 by 1.5 times its distance: 64 becomes 128 − 96 = 32,
            // 200 becomes 128 + 108 = 236, and 0 and 255 clamp.
            Assert.Equal(new[] { 0, 32, 128, 236, 255 }, Adjust(AdjustForm.AdjustType.Contrast, 50));
            // At −50 the distance halves: 0 becomes 64, and 255 becomes 128 + 63.5, rounded to
            // 192.
            Assert.Equal(new[] { 64, 96, 128, 164, 192 }, Adjust(AdjustForm.AdjustType.Contrast, -50));
        }

        [Fact]
        public void BrightnessShiftsAndClamps()
        {
            // The value is added and the result clamped: 200 + 100 and 255 + 100 both stop at 255,
            // while 64 − 100 stops at 0.
            Assert.Equal(new[] { 100, 164, 228, 255, 255 }, Adjust(AdjustForm.AdjustType.Brightness, 100));
            Assert.Equal(new[] { 0, 0, 28, 100, 155 }, Adjust(AdjustForm.AdjustType.Brightness, -100));
        }

        [Fact]
        public void RollTurnsTheImage()
        {
            using (Bitmap source = new Bitmap(Ui.MakeImage(Ui.TempDir(), "r.png", 40, 20, Color.White)))
            {
                AdjustForm form = new AdjustForm(source, AdjustForm.AdjustType.Roll);
                Assert.Equal(source.Size, form.AdjustImage.Size);
                Ui.Get<NumericUpDown>(form, "numValue").Value = 90;
                Bitmap turned = (Bitmap)form.AdjustImage;
                // Turning 90 degrees clockwise swaps the sides and moves the top-left point (1, 1)
                // of the 40 × 20 image to (20 − 1 − 1, 1) = (18, 1), where the assertions expect
                // the image from Ui.MakeImage to be red.
                Assert.Equal(new Size(20, 40), turned.Size);
                Assert.Equal(Color.Red.ToArgb(), turned.GetPixel(18, 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), turned.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void OkReplacesTheTabImageCancelKeepsItAndUndoRestores()
        {
            using (MainForm main = new MainForm(new[] { Ui.MakeImage(Ui.TempDir(), "a.png", 8, 8, Color.FromArgb(100, 100, 100)) }))
            {
                main.Show();
                ImgEffecter effecter = Ui.Get<ImgEffecter>(main, "BaseImg");
                Func<int> grey = () => ((Bitmap)effecter.Image).GetPixel(6, 6).R;
                ToolStripMenuItem brightness = Ui.Get<ToolStripMenuItem>(effecter, "tsmiBrightness");

                // Cancel must leave the 100 grey untouched even though the dialog's value was
                // changed to 50.
                Ui.Answer(dialog => { Ui.Get<NumericUpDown>(dialog, "numValue").Value = 50; Ui.Cancel(dialog); });
                brightness.PerformClick();
                Assert.Equal(100, grey());

                Ui.Answer(dialog => { Ui.Get<NumericUpDown>(dialog, "numValue").Value = 50; Ui.Ok(dialog); });
                brightness.PerformClick();
                // OK with 50 raises the 100 grey to 150.
                Assert.Equal(150, grey());

                Ui.Get<ToolStripMenuItem>(effecter, "tsmiUndo").PerformClick();
                Assert.Equal(100, grey());
            }
        }
    }
}
