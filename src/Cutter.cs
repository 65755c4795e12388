/*
 * Shows a see-through magenta hole in a small top-most tool window and, on the cut button, copies
 * the desktop pixels under that hole into bitmaps. The hole size comes from presets read from
 * CutMenu.xml, a size dialog, free dragging (optionally aspect-locked) or a loaded frame image.
 * Every size change flows through cutHole_Resize into holeSize, which the capture, crop, save and
 * settings code all read. A cut takes nLoop shots nInterval ms apart, then joins them side by side
 * onto the clipboard or saves each one through ImageManager. Window position, hole size and
 * top-most state are restored on Load and stored on FormClosed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;


namespace ImgCut2
{
    public class Cutter : System.Windows.Forms.Form
    {
        /// <summary>
        /// The point where the left button was pressed, relative to whichever control received the
        /// press; MouseMove keeps that point under the cursor while dragging.
        /// </summary>
        private Point mousePoint = new Point(0, 0);
        /// <summary>
        /// Mirror of cutHole.ClientSize, refreshed on every hole resize; it is the pixel size of
        /// each captured bitmap and the size written to settings.
        /// </summary>
        private Size holeSize;
        /// <summary>
        /// The checked preset, or an unlisted item built by the size dialog; null in free mode,
        /// which disables preset re-sizing on toolbar moves and JPEG file-size targeting.
        /// </summary>
        CutterMenuItem selectedMenu;
        /// <summary>
        /// Shots per cut; values above 1 add file suffixes and make clipboard output a horizontal
        /// strip.
        /// </summary>
        int nLoop = 1;
        /// <summary>
        /// Milliseconds slept between shots; forced to 0 when only one shot is taken.
        /// </summary>
        int nInterval;
        /// <summary>
        /// Hole size captured when the aspect lock was switched on; every later correction scales
        /// from this reference, so rounding does not accumulate.
        /// </summary>
        Size szFreeFix;
        /// <summary>
        /// Hole size after the last aspect correction, used to tell which side the user dragged.
        /// </summary>
        Size szLastFix;

        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private Panel cutHole;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel sbSize;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton tsddMenu;
        private ToolStripButton tsbCut;
        private ToolStripMenuItem tsmToClip;
        private ToolStripMenuItem tsmAlwaysTop;
        private ToolStripMenuItem tsmCount;
        private ToolStripMenuItem tsmFreeMode;
        private MenuSet menuSet1;
        private ToolStripSeparator toolStripSeparator2;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem tsmSetSize;
        private ToolStripSeparator toolStripSeparator3;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private ToolStripMenuItem tsmFrame;
        private ToolStripMenuItem tsmLoadFrame;
        private ToolStripMenuItem tsmReleaseFrame;
        private ToolStripMenuItem tsmFixedFrame;
        private ToolStripMenuItem tsmFreeResizeFixed;

        public Cutter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Border style and taskbar flag are set after InitializeComponent so they override the
        /// values it assigns.
        /// </summary>
        public Cutter(FormBorderStyle fbStyle, bool fShowInTaskbar)
        {
            InitializeComponent();
                FormBorderStyle = fbStyle;
                ShowInTaskbar = fShowInTaskbar;
        }

        /// <summary>
        /// Restores the window from stored options; if loading or applying them throws, the hole
        /// falls back to 100 x 100 and the designer position is kept.
        /// </summary>
        private void Cutter_Load(object sender, EventArgs e)
        {
            // 設定があれば読み込む。
            try
            {
                SettingsClass Settings = new SettingsClass();
                Settings.LoadOptions();
                // Window位置復帰
                this.Top = Settings.cutterTop; 
                this.Left = Settings.cutterLeft;
                SetHoleSize(Settings.cutterWidth, Settings.cutterHeight);
                this.TopMost = Settings.cutterAlwaysTop;
                tsmAlwaysTop.Checked = Settings.cutterAlwaysTop;
            }
            catch
            {
                SetHoleSize(100, 100);
            }

            // Read explicitly because the Resize event does not fire when the restored size equals
            // the current one, and the status label would otherwise keep its placeholder.
            holeSize = cutHole.ClientSize;
            sbSize.Text = holeSize.Width.ToString() + " x " + holeSize.Height.ToString();

            // メニュー作成。
            try
            {
                // Cleared first so rows are not appended to an earlier load. Any failure here,
                // such as a missing or malformed file, is swallowed and leaves only the built-in
                // menu items.
                menuSet1.Clear();
                menuSet1.ReadXml(Application.StartupPath + @"\CutMenu.xml", XmlReadMode.ReadSchema);
                DataTable menuTable = menuSet1.Tables["MenuTable"];

                // Every row builds an item, but only rows whose Parent is DBNull are placed on the
                // drop-down; nested rows are placed under their parent by MakeMenu following the
                // self-relation.
                foreach (DataRow menu in menuTable.Rows)
                {
                    DataRow[] menuChild = menu.GetChildRows("MenuTable_MenuTable");
                    CutterMenuItem tsmt = MakeMenu_sub(menu);

                    if (menu["Parent"] == System.DBNull.Value)
                    {
                        tsddMenu.DropDownItems.Add(tsmt);
                        if (menuChild.Length > 0)
                        {
                            MakeMenu(menuChild, tsmt);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Options are loaded before being overwritten so stored fields this form does not set keep
        /// their values; a failure to save is ignored.
        /// </summary>
        private void Cutter_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 終了前に切り抜きサイズを保管しておく。
            try
            {
                SettingsClass Settings = new SettingsClass();
                Settings.LoadOptions();

                Settings.cutterTop = this.Top;
                Settings.cutterLeft = this.Left;
                Settings.cutterWidth = holeSize.Width;
                Settings.cutterHeight = holeSize.Height;
                Settings.cutterAlwaysTop = this.TopMost;

                Settings.SaveOptions();
            }
            catch { }
        }

        /// <summary>
        /// Depth-first walk of the self-relation: each child is built, added under its parent in
        /// row order, then its own children are added beneath it.
        /// </summary>
        private void MakeMenu(DataRow[] menuItems, CutterMenuItem menuParent)
        {
            foreach (DataRow menu in menuItems)
            {
                DataRow[] menuChild = menu.GetChildRows("MenuTable_MenuTable");
                CutterMenuItem tsmt = MakeMenu_sub(menu);
                
                menuParent.DropDownItems.Add(tsmt);
                if (menuChild.Length > 0)
                {
                    MakeMenu(menuChild, tsmt);
                }
            }
        }

        /// <summary>
        /// Title is cast directly, so a DBNull title throws and ends the whole menu build through
        /// Load's catch. Width, Height and Size are optional. Only items with both dimensions
        /// positive get a click handler, so title-only rows act as submenu headers.
        /// </summary>
        private CutterMenuItem MakeMenu_sub(DataRow menuItem)
        {
            CutterMenuItem tsmt = new CutterMenuItem();
            tsmt.ItemTitle = (string)menuItem["Title"];

            if (menuItem["Width"] != System.DBNull.Value)
                tsmt.ItemWidth = (int)menuItem["Width"];

            if (menuItem["Height"] != System.DBNull.Value)
                tsmt.ItemHeight = (int)menuItem["Height"];

            if (menuItem["Size"] != System.DBNull.Value)
                tsmt.ItemFileSize = (int)menuItem["Size"];

            if (tsmt.ItemWidth > 0 && tsmt.ItemHeight > 0)
                tsmt.Click += new EventHandler(myMenu_Click);

            return tsmt;
        }

        /// <summary>
        /// Switches to fixed-size mode: the check moves from free mode or the size dialog to the
        /// clicked preset, the frame becomes non-sizable, and the aspect lock is cleared because it
        /// only applies to free mode.
        /// </summary>
        private void myMenu_Click(object sender, EventArgs e)
        {
            tsmFreeMode.Checked = false;
            this.tsmSetSize.Checked = false;
            if (selectedMenu != null) selectedMenu.Checked = false;
            selectedMenu = (CutterMenuItem)sender;
            selectedMenu.Checked = true;

            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            statusStrip1.SizingGrip = false;
            SetHoleSizeAfterBorder(selectedMenu.ItemSize);
            tsmFreeResizeFixed.Checked = false;
        }

        /// <summary>
        /// The preset size is reapplied after the border changes because SetHoleSize measures the
        /// frame from the current window, and the sizable frame is thicker; without it the hole
        /// would shrink. Clearing selectedMenu afterwards turns off preset re-sizing.
        /// </summary>
        private void tsmFreeMode_Click(object sender, EventArgs e)
        {
            if (selectedMenu != null)
                selectedMenu.Checked = false;

            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            statusStrip1.SizingGrip = true;
            if (selectedMenu != null)
                SetHoleSize(this.selectedMenu.ItemSize);
            tsmFreeMode.Checked = true;
            this.tsmSetSize.Checked = false;
            selectedMenu = null;
        }

        /// <summary>
        /// The dialog starts from the current hole; Cancel changes nothing. On OK an item that
        /// belongs to no menu carries the chosen size and file size, so the rest of the code treats
        /// it like a preset.
        /// </summary>
        private void tsmSetSize_Click(object sender, EventArgs e)
        {
            SizeSelectForm form = new SizeSelectForm();
            form.CutSize = holeSize;

            if (form.ShowDialog(this) == DialogResult.Cancel) return;

            if (selectedMenu != null) selectedMenu.Checked = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            statusStrip1.SizingGrip = false;
            tsmFreeMode.Checked = false;
            this.tsmSetSize.Checked = true;

            selectedMenu = new CutterMenuItem();
            selectedMenu.ItemWidth = form.CutSize.Width;
            selectedMenu.ItemHeight = form.CutSize.Height;
            selectedMenu.ItemFileSize = form.FileSize;
            selectedMenu.Checked = true;
            SetHoleSizeAfterBorder(this.selectedMenu.ItemSize);
            tsmFreeResizeFixed.Checked = false;
        }

        /// <summary>
        /// Keeps TopMost and the menu check in step; the state is saved on close.
        /// </summary>
        private void tsmAlwaysTop_Click(object sender, EventArgs e)
        {
            if (tsmAlwaysTop.Checked)
            {
                TopMost = false;
                tsmAlwaysTop.Checked = false;
            }
            else
            {
                TopMost = true;
                tsmAlwaysTop.Checked = true;
            }
        }

        /// <summary>
        /// Registered on the form, status strip, its label and every tool strip panel, so any area
        /// outside the hole can be grabbed.
        /// </summary>
        private void Cutter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The window shifts by the cursor's travel from the press point. Example: pressed at X 10,
        /// now at X 30, so Left grows by 20; after the move the control is under the cursor again
        /// at X 10.
        /// </summary>
        private void Cutter_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) SetDesktopLocation(Left - mousePoint.X + e.X, Top - mousePoint.Y + e.Y);
        }

        /// <summary>
        /// Every hole resize, whether dragged or set through SetHoleSize, refreshes holeSize and
        /// the "W x H" label.
        /// </summary>
        private void cutHole_Resize(object sender, EventArgs e)
        {
            holeSize = cutHole.ClientSize;
            sbSize.Text = holeSize.Width.ToString() + " x " + holeSize.Height.ToString();
        }

        /// <summary>
        /// Shots are taken on the UI thread and Thread.Sleep blocks it between them. Example: nLoop
        /// 3 with nInterval 500 gives shot, 500 ms, shot, 500 ms, shot. If one capture returns
        /// null, an error box is shown and nothing is output.
        /// </summary>
        private void tsbCut_Click(object sender, EventArgs e)
        {
            int i;
            Bitmap bmp=null;
            IList<Bitmap> bmpList = new List<Bitmap>();

            for (i = 0; i < nLoop; i++)
            {
                bmp = CutScreen();
                if (bmp == null)
                {
                    MessageBox.Show("切り抜きに失敗しました。",
                        "切り抜きエラー");
                    return;
                }
                bmpList.Add(bmp);

                if (i + 1 < nLoop)
                {
                    System.Threading.Thread.Sleep(nInterval);
                }
            }
            if (tsmToClip.Checked)
            {
                if (nLoop > 1)
                {
                    // Shots are laid out left to right. Example: three 200 x 150 shots give a 600
                    // x 150 strip, with shot i drawn at x = i * 200.
                    Bitmap dst = new Bitmap(holeSize.Width * nLoop, holeSize.Height);
                    Bitmap src = null;
                    for (i = 0; i < nLoop; i++)
                    {
                        src = bmpList[i];
                        Rectangle rectDst = new Rectangle(i * holeSize.Width, 0, holeSize.Width, holeSize.Height);
                        Rectangle rectSrc = new Rectangle(0, 0, holeSize.Width, holeSize.Height);

                        Graphics g = Graphics.FromImage(dst);
                        g.DrawImage(src, rectDst, rectSrc, GraphicsUnit.Pixel);
                        g.Dispose();
                    }
                    bmp = dst;
                }
                // Passing true asks the clipboard to keep the image after this application exits.
                Clipboard.SetDataObject(bmp, true);
            }
            else
            {
                DialogResult ret = saveFileDialog1.ShowDialog();

                if (ret == DialogResult.Cancel) return;

                // Name parts are split so numbered suffixes can be inserted before the extension.
                if (saveFileDialog1.FileName != "")
                {
                    JpegForm form = new JpegForm();
                    string fileDir = Path.GetDirectoryName(saveFileDialog1.FileName);
                    string fileTitle = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                    string fileExt = Path.GetExtension(saveFileDialog1.FileName);
                    string fileExt2 = "";

                    // FilterIndex is 1-based, so 1 is the JPEG filter. Only the first shot is
                    // previewed; the mode and value chosen there are used for every shot. Without
                    // a preset a quality level is asked for, with one a byte target of
                    // ItemFileSize * 1024 is used, so 50 gives 51200. Closing the dialog without
                    // OK saves nothing.
                    if (saveFileDialog1.FilterIndex == 1)
                    {
                        bmp = bmpList[0];
                        form.Source = bmp;
                        if (selectedMenu == null)
                        {
                            form.Mode = QualityMode.Level;
                        }
                        else
                        {
                            form.Mode = QualityMode.FileSize;
                            form.FileSize = selectedMenu.ItemFileSize * 1024;
                        }
                        if (form.ShowDialog(this) != DialogResult.OK) return;
                    }

                    // With several shots each file gets a two-digit suffix: "cut.jpg" and three
                    // shots give cut_00.jpg, cut_01.jpg and cut_02.jpg. A single shot keeps the
                    // chosen name.
                    for (i = 0; i < nLoop; i++)
                    {
                        if (nLoop > 1)
                        {
                            fileExt2 = "_" + i.ToString("00");
                        }
                        string fileName = System.IO.Path.Combine(fileDir, fileTitle + fileExt2 + fileExt);
                        ImageManager.SaveFile(bmpList[i], fileName, saveFileDialog1.FilterIndex,
                            form.Mode, form.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles between clipboard output and saving to files.
        /// </summary>
        private void tsmToClip_Click(object sender, EventArgs e)
        {
            if (tsmToClip.Checked)
                tsmToClip.Checked = false;
            else
                tsmToClip.Checked = true;
        }

        /// <summary>
        /// The dialog starts from the current values; on OK the menu text is rebuilt to show the
        /// count, plus the interval when more than one shot is taken.
        /// </summary>
        private void tsmCount_Click(object sender, EventArgs e)
        {
            LoopsForm form = new LoopsForm();
            form.Count = this.nLoop;
            form.Interval = this.nInterval;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                nLoop = form.Count;
                if (nLoop == 1)
                {
                    nInterval = 0;
                    tsmCount.Text = "連写モード設定 (" + nLoop.ToString() + "回)";
                }
                else
                {
                    nInterval = form.Interval;
                    tsmCount.Text = "連写モード設定 (" + nLoop.ToString() + "回/" + nInterval.ToString() + "ms間隔)";
                }
            }
        }

        #region Size      

        /// <summary>
        /// The frame overhead is the window size minus the hole's client size, and the new window
        /// size is that overhead plus the requested hole. Example: a 114 x 161 window around a 100
        /// x 100 hole has 14 x 61 overhead, so asking for 320 x 240 sets 334 x 301. A zero width or
        /// height leaves the window unchanged.
        /// </summary>
        private void SetHoleSize(int Width, int Height)
        {
            if (Width == 0 || Height == 0) return;

            int w = this.Width - cutHole.ClientSize.Width;
            int h = this.Height - cutHole.ClientSize.Height;
            this.Width = w + Width;
            this.Height = h + Height;
        }

        private void SetHoleSize(Size cutHoleSize)
        {
            SetHoleSize(cutHoleSize.Width, cutHoleSize.Height);
        }

        /// <summary>
        /// Mono applies a new border style only after the pending window events, so a hole set
        /// right after the change is measured against the old frame; it is set again after them.
        /// </summary>
        private void SetHoleSizeAfterBorder(Size cutHoleSize)
        {
            SetHoleSize(cutHoleSize);
            Application.DoEvents();
            SetHoleSize(cutHoleSize);
        }
              
        #endregion

        /// <summary>
        /// Returns a new 32-bit bitmap the caller must dispose; pixel (0,0) is the region's
        /// top-left on screen. Mode 0 is the whole virtual desktop, which can start at negative
        /// coordinates when a monitor lies left of or above the primary one.
        /// </summary>
        private Bitmap GetClipImage(int nMode)
        {
            Rectangle clipRect;

            switch (nMode)
            {
                case 0: // 全画面
                    clipRect = SystemInformation.VirtualScreen;
                    break;
                case 1: // カッターまでのっけて全体
                    clipRect = this.Bounds;
                    break;
                case 2: // 穴からカッター両端だけ少し目減り
                    clipRect = (this.RectangleToScreen(toolStripContainer1.ContentPanel.Bounds));
                    break;
                default:
                    clipRect = Screen.PrimaryScreen.WorkingArea;
                    break;
            }
            Bitmap bmp = new Bitmap(clipRect.Width, clipRect.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            try
            {
                g.CopyFromScreen(
                    clipRect.X, clipRect.Y, 0, 0, clipRect.Size,
                    CopyPixelOperation.SourceCopy);
            }
            finally
            {
                if (g != null) g.Dispose();
            }
            return bmp;
        }

		/// <summary>
		/// Draws the frame stretched over the shot in place and returns the same bitmap; magenta
		/// pixels of the frame are transparent, so the shot shows through them.
		/// </summary>
		private Bitmap ComposeFrameforXP(Bitmap src, Bitmap frm)
        {
            Graphics g = System.Drawing.Graphics.FromImage(src);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(frm, 0, 0, src.Width, src.Height);
            g.Dispose();
  
            return src;
        }

		/// <summary>
		/// Takes the whole virtual desktop and crops the hole out of it into a holeSize bitmap,
		/// disposing the large capture. Only when the OS major version is below 6 is the loaded
		/// frame image drawn onto the result.
		/// </summary>
		private Bitmap CutScreen()
        {
            Bitmap bmpScreen;
            Bitmap bmpCut = new Bitmap(holeSize.Width, holeSize.Height);
            Rectangle dest = new Rectangle(0, 0, holeSize.Width, holeSize.Height);
            Rectangle rect;
            Graphics g;

            bmpScreen = GetClipImage(0);
            if (bmpScreen == null) return null;

            rect = GetCutRect();
            g = Graphics.FromImage(bmpCut);
            g.DrawImage(bmpScreen, dest, rect, GraphicsUnit.Pixel);
            g.Dispose();
            bmpScreen.Dispose();

            // フレームの合成
            var osInfo = System.Environment.OSVersion;
            if (osInfo.Version.Major < 6)
            {
                Bitmap bmpFrame = (Bitmap)this.pictureBox1.Image;
                if (bmpFrame != null)
                {
					// Applied again to the picture box's own image, which changes that image in
					// place.
					bmpFrame.MakeTransparent(System.Drawing.Color.Magenta);
					bmpCut = this.ComposeFrameforXP(bmpCut, bmpFrame);
                }
            }

            return bmpCut;
        }

        /// <summary>
        /// The hole's top-left on screen is the window origin plus the non-client offset plus the
        /// content panel padding and border. Subtracting the virtual desktop origin converts it to
        /// coordinates in GetClipImage's bitmap. Example: desktop starting at (-1920, 0) and hole
        /// at screen (100, 50) gives (2020, 50).
        /// </summary>
        private Rectangle GetCutRect()
        {
            Rectangle rect;
            int x, y;
            Size marginSize;

            //メニューを除いた枠隙間のサイズ
            rect = CalcNonClientSize(true);
            marginSize = new Size(
                toolStripContainer1.ContentPanel.Padding.Top + SystemInformation.BorderSize.Height,
                toolStripContainer1.ContentPanel.Padding.Left + SystemInformation.BorderSize.Width);

            x = this.Bounds.Location.X + rect.X + marginSize.Width;
            y = this.Bounds.Location.Y + rect.Y + marginSize.Height;

            Rectangle scRect = SystemInformation.VirtualScreen;
            return new System.Drawing.Rectangle(x - scRect.X, y - scRect.Y, this.holeSize.Width, this.holeSize.Height);
        }

		/// <summary>
		/// The result's X is the left offset (left tool panel plus side border) and its Y is the
		/// top offset (top tool panel, caption and border).
		/// </summary>
		private Rectangle CalcNonClientSize(bool fMenu)
        {
            int x = 0, y = 0, w = 0, h = 0;

            // The tool strip panels are included because the tool strip can be docked at the top
            // or the left, which shifts the hole.
            y += toolStripContainer1.TopToolStripPanel.Height;
            x += toolStripContainer1.LeftToolStripPanel.Width;
            
            // Each style adds its caption height to Y and its frame thickness to X and Y. Example:
            // FixedToolWindow adds ToolWindowCaptionHeight plus FixedFrameBorderSize.Height to Y.
            // W and H collect the right and bottom border thickness.
            switch (this.FormBorderStyle)
            {
                case FormBorderStyle.FixedSingle:
                    y += SystemInformation.CaptionHeight;
                    x += SystemInformation.FixedFrameBorderSize.Width;
                    y += SystemInformation.FixedFrameBorderSize.Height;
                    w += SystemInformation.FixedFrameBorderSize.Width;
                    h += SystemInformation.FixedFrameBorderSize.Height;
                    break;
                case FormBorderStyle.Fixed3D:
                    y += SystemInformation.CaptionHeight;
                    x += SystemInformation.Border3DSize.Width;
                    y += SystemInformation.Border3DSize.Height;
                    w += SystemInformation.Border3DSize.Width;
                    h += SystemInformation.Border3DSize.Height;
                    x += SystemInformation.FixedFrameBorderSize.Width;
                    y += SystemInformation.FixedFrameBorderSize.Height;
                    w += SystemInformation.FixedFrameBorderSize.Width;
                    h += SystemInformation.FixedFrameBorderSize.Height;
                    break;
                case FormBorderStyle.FixedDialog:
                    y += SystemInformation.CaptionHeight;
                    x += SystemInformation.FixedFrameBorderSize.Width;
                    y += SystemInformation.FixedFrameBorderSize.Height;
                    w += SystemInformation.FixedFrameBorderSize.Width;
                    h += SystemInformation.FixedFrameBorderSize.Height;
                    break;
                case FormBorderStyle.Sizable:
                    y += SystemInformation.CaptionHeight;
                    x += SystemInformation.FrameBorderSize.Width;
                    y += SystemInformation.FrameBorderSize.Height;
                    w += SystemInformation.FrameBorderSize.Width;
                    h += SystemInformation.FrameBorderSize.Height;
                    break;
                case FormBorderStyle.FixedToolWindow:
                    y += SystemInformation.ToolWindowCaptionHeight;
                    x += SystemInformation.FixedFrameBorderSize.Width;
                    y += SystemInformation.FixedFrameBorderSize.Height;
                    w += SystemInformation.FixedFrameBorderSize.Width;
                    h += SystemInformation.FixedFrameBorderSize.Height;
                    break;
                case FormBorderStyle.SizableToolWindow:
                    y += SystemInformation.ToolWindowCaptionHeight;
                    x += SystemInformation.FrameBorderSize.Width;
                    y += SystemInformation.FrameBorderSize.Height;
                    w += SystemInformation.FrameBorderSize.Width;
                    h += SystemInformation.FrameBorderSize.Height;
                    break;
                case FormBorderStyle.None:
                    break;
                default:
                    break;
            }
            return new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// Docking the tool strip to another side changes the frame overhead, so a preset size is
        /// reapplied to keep the hole exact; in free mode the window keeps its size and the hole
        /// absorbs the change.
        /// </summary>
        private void toolStrip1_Move(object sender, EventArgs e)
        {
            if (this.selectedMenu != null)
            {
                this.SetHoleSize(selectedMenu.ItemSize);
            }
        }

        /// <summary>
        /// The new image is installed before the old one is disposed, so the picture box never
        /// holds a disposed image; if the file cannot be read the old frame stays. The hole is
        /// sized to the image so the stretched frame is drawn 1:1, and full opacity shows it solid.
        /// </summary>
        private void tsmLoadFrame_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Bitmap bmp = new Bitmap(openFileDialog1.FileName);
                    bmp.MakeTransparent(System.Drawing.Color.Magenta);
                    Image oldFrame = this.pictureBox1.Image;
                    this.pictureBox1.Image = bmp;
                    if (oldFrame != null) oldFrame.Dispose();
                    pictureBox1.Tag = openFileDialog1.FileName;
                    this.SetHoleSize(bmp.Size);
                    this.Opacity = 1.0;
                    tsmFreeResizeFixed.Checked = false; // サイズが合わなくなるので外す。
                }
                catch
                {
                    MessageBox.Show("有効な画像ファイルではありません。");
                }
            }
        }

        /// <summary>
        /// Disposes the current frame and returns to the designer's 0.8 opacity.
        /// </summary>
        private void tsmReleaseFrame_Click(object sender, EventArgs e)
        {
            Image oldFrame = this.pictureBox1.Image;
            this.pictureBox1.Image = null;
            if (oldFrame != null) oldFrame.Dispose();
            pictureBox1.Tag = "";
            this.Opacity = 0.8;
        }

        /// <summary>
        /// Does nothing when no frame is loaded.
        /// </summary>
        private void tsmFixedFrame_Click(object sender, EventArgs e)
        {
            if (this.pictureBox1.Image != null)
            {
                this.SetHoleSize(this.pictureBox1.Image.Size);
                tsmFreeResizeFixed.Checked = false; // サイズが合わなくなるので外す。
            }
        }

        /// <summary>
        /// The lock can only be switched on in free mode; switching it on records the current hole
        /// as both the reference ratio and the last size.
        /// </summary>
        private void tsmFreeResizeFixed_Click(object sender, EventArgs e)
        {
            if (this.tsmFreeResizeFixed.Checked)
            {
                this.tsmFreeResizeFixed.Checked = false;
            }
            else
            {
                if (this.tsmFreeMode.Checked)
                {
                    this.tsmFreeResizeFixed.Checked = true;
                    szFreeFix = holeSize;
                    szLastFix = holeSize;
                }
            }
        }

        /// <summary>
        /// The side that changed more since the last correction is kept and the other is recomputed
        /// from the reference ratio, truncated to int. Example: reference 400 x 300, last 400 x
        /// 300, dragged to 500 x 310; width changed more, so height becomes 300 * 500 / 400 = 375.
        /// holeSize is read back after the handler has updated it.
        /// </summary>
        private void Cutter_ResizeEnd(object sender, EventArgs e)
        {
            if (this.tsmFreeResizeFixed.Checked)
            {
                int w = Math.Abs(this.holeSize.Width - szLastFix.Width);
                int h = Math.Abs(this.holeSize.Height - szLastFix.Height);

                if (w != 0 || h != 0)
                {
                    if (w < h)
                    {
                        double szW = szFreeFix.Width;
                        double rate = (double)this.holeSize.Height / (double)szFreeFix.Height;

                        SetHoleSize((int)(szW * rate), this.holeSize.Height);
                    }
                    else
                    {
                        double szH = szFreeFix.Height;
                        double rate = (double)this.holeSize.Width / (double)szFreeFix.Width;

                        SetHoleSize(this.holeSize.Width, (int)(szH * rate));
                    }
                    szLastFix = this.holeSize;
                }
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the context menu, then the form's
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The hole's magenta background equals the form's TransparencyKey,
        /// which makes it see-through; the frame image's magenta pixels are turned transparent on
        /// load. The drag handlers and toolStrip1.Move are wired here, and the save filter order
        /// sets FilterIndex 1 as JPEG.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cutter));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutHole = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.sbSize = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsddMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmAlwaysTop = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmToClip = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmCount = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmLoadFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmReleaseFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmFixedFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmFreeMode = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmFreeResizeFixed = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmSetSize = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbCut = new System.Windows.Forms.ToolStripButton();
			this.menuSet1 = new ImgCut2.MenuSet();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.cutHole.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.menuSet1)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// cutHole
			// 
			this.cutHole.BackColor = System.Drawing.Color.Magenta;
			this.cutHole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cutHole.Controls.Add(this.pictureBox1);
			this.cutHole.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cutHole.Location = new System.Drawing.Point(6, 6);
			this.cutHole.Name = "cutHole";
			this.cutHole.Size = new System.Drawing.Size(102, 102);
			this.cutHole.TabIndex = 0;
			this.cutHole.Resize += new System.EventHandler(this.cutHole_Resize);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(100, 100);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbSize});
			this.statusStrip1.Location = new System.Drawing.Point(0, 139);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(114, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			this.statusStrip1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.statusStrip1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			// 
			// sbSize
			// 
			this.sbSize.Name = "sbSize";
			this.sbSize.Size = new System.Drawing.Size(31, 17);
			this.sbSize.Text = "0 x 0";
			this.sbSize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.sbSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.toolStripContainer1.BottomToolStripPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.cutHole);
			this.toolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(6);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(114, 114);
			this.toolStripContainer1.ContentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.toolStripContainer1.ContentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// toolStripContainer1.LeftToolStripPanel
			// 
			this.toolStripContainer1.LeftToolStripPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.toolStripContainer1.LeftToolStripPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			// 
			// toolStripContainer1.RightToolStripPanel
			// 
			this.toolStripContainer1.RightToolStripPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.toolStripContainer1.RightToolStripPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			this.toolStripContainer1.Size = new System.Drawing.Size(114, 139);
			this.toolStripContainer1.TabIndex = 3;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.TopToolStripPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.toolStripContainer1.TopToolStripPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddMenu,
            this.tsbCut});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(62, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Move += new System.EventHandler(this.toolStrip1_Move);
			// 
			// tsddMenu
			// 
			this.tsddMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsddMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAlwaysTop,
            this.tsmToClip,
            this.toolStripSeparator2,
            this.tsmCount,
            this.tsmFrame,
            this.toolStripSeparator3,
            this.tsmFreeMode,
            this.tsmFreeResizeFixed,
            this.tsmSetSize});
			this.tsddMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsddMenu.Image")));
			this.tsddMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddMenu.Name = "tsddMenu";
			this.tsddMenu.Size = new System.Drawing.Size(29, 22);
			// 
			// tsmAlwaysTop
			// 
			this.tsmAlwaysTop.Checked = true;
			this.tsmAlwaysTop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmAlwaysTop.Name = "tsmAlwaysTop";
			this.tsmAlwaysTop.Size = new System.Drawing.Size(243, 22);
			this.tsmAlwaysTop.Text = "常に手前に表示";
			this.tsmAlwaysTop.Click += new System.EventHandler(this.tsmAlwaysTop_Click);
			// 
			// tsmToClip
			// 
			this.tsmToClip.Name = "tsmToClip";
			this.tsmToClip.Size = new System.Drawing.Size(243, 22);
			this.tsmToClip.Text = "クリップボードへコピー";
			this.tsmToClip.Click += new System.EventHandler(this.tsmToClip_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(240, 6);
			// 
			// tsmCount
			// 
			this.tsmCount.Name = "tsmCount";
			this.tsmCount.Size = new System.Drawing.Size(243, 22);
			this.tsmCount.Text = "連写モード設定 (1回)";
			this.tsmCount.Click += new System.EventHandler(this.tsmCount_Click);
			// 
			// tsmFrame
			// 
			this.tsmFrame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmLoadFrame,
            this.tsmReleaseFrame,
            this.tsmFixedFrame});
			this.tsmFrame.Name = "tsmFrame";
			this.tsmFrame.Size = new System.Drawing.Size(243, 22);
			this.tsmFrame.Text = "フレーム設定";
			// 
			// tsmLoadFrame
			// 
			this.tsmLoadFrame.Name = "tsmLoadFrame";
			this.tsmLoadFrame.Size = new System.Drawing.Size(186, 22);
			this.tsmLoadFrame.Text = "フレーム読み込み";
			this.tsmLoadFrame.Click += new System.EventHandler(this.tsmLoadFrame_Click);
			// 
			// tsmReleaseFrame
			// 
			this.tsmReleaseFrame.Name = "tsmReleaseFrame";
			this.tsmReleaseFrame.Size = new System.Drawing.Size(186, 22);
			this.tsmReleaseFrame.Text = "フレーム開放";
			this.tsmReleaseFrame.Click += new System.EventHandler(this.tsmReleaseFrame_Click);
			// 
			// tsmFixedFrame
			// 
			this.tsmFixedFrame.Name = "tsmFixedFrame";
			this.tsmFixedFrame.Size = new System.Drawing.Size(186, 22);
			this.tsmFixedFrame.Text = "フレームサイズに合わせる";
			this.tsmFixedFrame.Click += new System.EventHandler(this.tsmFixedFrame_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(240, 6);
			// 
			// tsmFreeMode
			// 
			this.tsmFreeMode.Checked = true;
			this.tsmFreeMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmFreeMode.Name = "tsmFreeMode";
			this.tsmFreeMode.Size = new System.Drawing.Size(243, 22);
			this.tsmFreeMode.Text = "フリーサイズ";
			this.tsmFreeMode.Click += new System.EventHandler(this.tsmFreeMode_Click);
			// 
			// tsmFreeResizeFixed
			// 
			this.tsmFreeResizeFixed.Name = "tsmFreeResizeFixed";
			this.tsmFreeResizeFixed.Size = new System.Drawing.Size(243, 22);
			this.tsmFreeResizeFixed.Text = "現在の縦横比を維持（フリー時のみ）";
			this.tsmFreeResizeFixed.Click += new System.EventHandler(this.tsmFreeResizeFixed_Click);
			// 
			// tsmSetSize
			// 
			this.tsmSetSize.Name = "tsmSetSize";
			this.tsmSetSize.Size = new System.Drawing.Size(243, 22);
			this.tsmSetSize.Text = "サイズ指定";
			this.tsmSetSize.Click += new System.EventHandler(this.tsmSetSize_Click);
			// 
			// tsbCut
			// 
			this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCut.Image = ((System.Drawing.Image)(resources.GetObject("tsbCut.Image")));
			this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCut.Name = "tsbCut";
			this.tsbCut.Size = new System.Drawing.Size(23, 22);
			this.tsbCut.Click += new System.EventHandler(this.tsbCut_Click);
			// 
			// menuSet1
			// 
			this.menuSet1.DataSetName = "MenuSet";
			this.menuSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "JPEG Image|*.jpg|Bitmap Image|*.bmp|PNG Image|*.png";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "イメージファイル (*.bmp;*.dib;*.jpg;*.jpe*;*.gif;*.png;*.ico;*.cur)|*.BMP;*.DIB;*.JP" +
				"G;*.JPE*;*.GIF;*.PNG;*.ICO;*.CUR;*.bmp;*.dib;*.jpg;*.jpe*;*.gif;*.png;*.ico;*.cur|全てのファイル (*.*)|*.*";
			this.openFileDialog1.Title = "イメージファイルの読み込み";
			// 
			// Cutter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(114, 161);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(21, 84);
			this.Name = "Cutter";
			this.Opacity = 0.8;
			this.ShowIcon = false;
			this.Text = "カッター";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.Magenta;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Cutter_FormClosed);
			this.Load += new System.EventHandler(this.Cutter_Load);
			this.ResizeEnd += new System.EventHandler(this.Cutter_ResizeEnd);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Cutter_MouseMove);
			this.cutHole.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.menuSet1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
