/*
 * Loads a single source image into BaseImg from the command line, the open dialog, a file drop,
 * the clipboard or a double-clicked sidebar thumbnail, then shows its size in the status bar and
 * seeds the resize fields. The percent and pixel fields are linked by change handlers, and while
 * aspect lock is on, X drives Y. btResize draws a scaled copy with the chosen interpolation,
 * optional flips and a turn into ResizeImg on the second tab, and either image can be saved.
 * Sidebar thumbnails are built on bgwSideView, which hands each ImageList and ListView addition to
 * the UI thread through Invoke. A folder change during a scan cancels it, and RunWorkerCompleted
 * restarts the scan with the stored path. Window bounds and the last folder are read on load and
 * written on close through SettingsClass.
 */
namespace ImgCut2 {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    public partial class MainForm : Form {
        /// <summary>
        /// The source image on the first tab; every loader replaces its Image and then refreshes
        /// the size label and pixel fields, and btResize always reads from it.
        /// </summary>
        private ImgEffecter BaseImg;
        /// <summary>
        /// Holds the latest btResize result; tsSaveFile picks it whenever the second tab is
        /// selected.
        /// </summary>
        private ImgEffecter ResizeImg;
        /// <summary>
        /// Set by SetImageList when a scan is already running; RunWorkerCompleted reads it to start
        /// a new scan on mstrSideViewPath, then clears it.
        /// </summary>
        private bool mfSideViewRetry;
        public MainForm() {
            InitializeComponent();
        }
        /// <summary>
        /// Only Args[0] is used. Pixel fields come from the percent fields here whatever the radio
        /// state, so at the default 100% a 640x480 file gives 640 and 480.
        /// </summary>
        public MainForm(string[] Args) {
            InitializeComponent();
            if (Args.Length > 0) {
                try {
                    using (FileStream fsSource = new FileStream(Args[0], FileMode.Open, FileAccess.Read, FileShare.Read)) {
                        this.BaseImg.Image = new Bitmap(fsSource);
                    }
                    this.tsslBaseSize.Text = this.BaseImg.Image.Width.ToString() + " x " + this.BaseImg.Image.Height.ToString();
                    this.groupResize.Enabled = true;
                    float fNewWidth = this.BaseImg.ImageWidth;
                    float fNewHeight = this.BaseImg.ImageHeight;
                    float fRatio = (float)this.numResizeYPer.Value;
                    fRatio /= 100.0f;
                    // The cast truncates, so 150% of 333 (499.5) gives 499.
                    this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
                    fRatio = (float)this.numResizeXPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeXPixel.Value = (int)(fNewWidth * fRatio);
                }
                catch {
                    MessageBox.Show("有効な画像ファイルではありません。");
                }
            }
        }
        /// <summary>
        /// Starts in percent mode with aspect lock on, so both Y fields are disabled because they
        /// follow X.
        /// </summary>
        private void MainForm_Load(Object sender, EventArgs e) {
            // ダブルバッファを有効にする
            this.DoubleBuffered = true;
            this.radioResizePer.Checked = true;
            this.panelResizePer.Enabled = true;
            this.numResizeYPer.Enabled = false;
            this.radioResizePixel.Checked = false;
            this.panelResizePixel.Enabled = false;
            this.numResizeYPixel.Enabled = false;
            // Turning the lock on fires checkResizeFixed_CheckedChanged, which also copies the X
            // percent to Y and recomputes the pixel fields.
            this.checkResizeFixed.Checked = true;
            this.listResizeMode.SelectedIndex = 0;

            this.folderDialog1.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            // Any failure while loading settings is swallowed, and values already assigned before
            // the failure stay in place.
            try {
                SettingsClass setFile = new SettingsClass();
                setFile.LoadOptions();
                this.Top = setFile.mainTop;
                this.Left = setFile.mainLeft;
                this.Width = setFile.mainWidth;
                this.Height = setFile.mainHeight;
                this.folderDialog1.SelectedPath = setFile.lastSideFolder;
            }
            catch {
            }

            // Starts the first thumbnail scan, on either the saved folder or the fallback.
            SetImageList(this.folderDialog1.SelectedPath);
        }
        private void MainForm_FormClosed(Object sender, FormClosedEventArgs e) {
            //バックグラウンド動作なら終了させる
            if (this.bgwSideView.IsBusy) {
                // This only requests a stop; DoWork checks CancellationPending once per file.
                this.bgwSideView.CancelAsync();
            }
            try {
                SettingsClass setFile = new SettingsClass();
                // Loading first means settings not set below keep their stored values when saved
                // back.
                setFile.LoadOptions();
                // A minimized window's bounds lie off-screen, so the place it is restored to is
                // saved instead.
                Rectangle rcMain = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds : this.Bounds;
                setFile.mainTop = rcMain.Top;
                setFile.mainLeft = rcMain.Left;
                setFile.mainWidth = rcMain.Width;
                setFile.mainHeight = rcMain.Height;
                setFile.lastSideFolder = this.folderDialog1.SelectedPath;
                setFile.SaveOptions();
            }
            catch {
            }
        }
        private Cutter mCutter;
        /// <summary>
        /// Toggles one owned Cutter window, and tsCutter.Checked mirrors whether it is open. The
        /// button has no CheckOnClick, so Checked changes only here and in mCutter_FormClosed.
        /// </summary>
        private void tsCutter_Click(Object sender, EventArgs e) {
            if (this.tsCutter.Checked) {
                // Closing raises mCutter_FormClosed, which also clears the field and the check, so
                // the next two lines repeat that work.
                this.mCutter.Close();
                this.mCutter = null;
                this.tsCutter.Checked = false;
            } else {
                this.mCutter = new Cutter();
                // As an owned form shown with this form as owner, it stays above the main window
                // and minimizes with it.
                this.AddOwnedForm(this.mCutter);
                this.mCutter.FormClosed += this.mCutter_FormClosed;
                this.mCutter.ShowInTaskbar = false;
                this.mCutter.Show(this);
                this.tsCutter.Checked = true;
            }
        }
        /// <summary>
        /// Covers the user closing the Cutter directly, so the next button click creates a new
        /// window.
        /// </summary>
        private void mCutter_FormClosed(Object sender, FormClosedEventArgs e) {
            this.mCutter = null;
            this.tsCutter.Checked = false;
        }
        private void tsOpenFile_Click(Object sender, EventArgs e) {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                LoadImageFile(this.openFileDialog1.FileName);
            }
        }
        /// <summary>
        /// Shared loader for the open dialog and sidebar double-clicks. Any exception, from opening
        /// the file to setting the fields, ends in the single message box.
        /// </summary>
        private void LoadImageFile(String strFilename) {
            try {
                using (FileStream fsSource = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    this.BaseImg.Image = new Bitmap(fsSource);
                }
                this.tabControl1.SelectedIndex = 0;
                this.tsslBaseSize.Text = this.BaseImg.Image.Width.ToString() + " x " + this.BaseImg.Image.Height.ToString();
                this.groupResize.Enabled = true;
                if (this.radioResizePer.Checked) {
                    float fNewWidth = this.BaseImg.ImageWidth;
                    float fNewHeight = this.BaseImg.ImageHeight;
                    float fRatio = (float)this.numResizeYPer.Value;
                    fRatio /= 100.0f;
                    // Y is written before X because writing X fires numResizeXPixel_ValueChanged,
                    // which under aspect lock recomputes Y from X and the image's ratio.
                    this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
                    fRatio = (float)this.numResizeXPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeXPixel.Value = (int)(fNewWidth * fRatio);
                } else {
                    // Pixel mode resets the fields to the image's own size. NumericUpDown throws
                    // if a value exceeds its Maximum of 65536, and that lands in the catch below.
                    this.numResizeXPixel.Value = this.BaseImg.Image.Width;
                    this.numResizeYPixel.Value = this.BaseImg.Image.Height;
                }
            }
            catch {
                MessageBox.Show("有効な画像ファイルではありません。");
            }
        }
        /// <summary>
        /// Both radios sit in panel1, so they exclude each other; radioResizePer.Checked alone
        /// decides which input panel is enabled.
        /// </summary>
        private void radioResizePer_CheckedChanged(Object sender, EventArgs e) {
            if (this.radioResizePer.Checked) {
                panelResizePer.Enabled = true;
                panelResizePixel.Enabled = false;
            } else {
                panelResizePer.Enabled = false;
                panelResizePixel.Enabled = true;
            }
        }
        /// <summary>
        /// Forwarded so a change on either radio refreshes both panels.
        /// </summary>
        private void radioResizePixel_CheckedChanged(Object sender, EventArgs e) {
            this.radioResizePer_CheckedChanged(sender, e);
        }
        /// <summary>
        /// 倍率の打ち込みでリサイズピクセル指定を設定
        /// </summary>
        private void numResizeXPer_ValueChanged(Object sender, EventArgs e) {
            // Under lock, the X percent is copied to Y; numResizeYPer_ValueChanged then does
            // nothing because the lock is on. The X pixel is set to width times percent over 100,
            // for example 800 at 25% gives 200. That change fires numResizeXPixel_ValueChanged,
            // which brings the Y pixel into step.
            if (this.checkResizeFixed.Checked) {
                this.numResizeYPer.Value = this.numResizeXPer.Value;
            }
            float fNewWidth = this.BaseImg.ImageWidth;
            float fRatio = (float)this.numResizeXPer.Value;
            fRatio /= 100.0f;
            this.numResizeXPixel.Value = (int)(fNewWidth * fRatio);
        }
        /// <summary>
        /// 高さの打ち込みでリサイズ指定を設定
        /// </summary>
        private void numResizeYPer_ValueChanged(Object sender, EventArgs e) {
            // Runs only when unlocked; under lock the Y pixel comes from the X pixel instead.
            if (!this.checkResizeFixed.Checked) {
                float fNewHeight = this.BaseImg.ImageHeight;
                float fRatio = (float)this.numResizeYPer.Value;
                fRatio /= 100.0f;
                this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
            }
        }
        /// <summary>
        /// KeyUp forwards to the same handler so the linked fields follow each keystroke rather
        /// than waiting for ValueChanged.
        /// </summary>
        private void numResizeXPer_KeyUp(Object sender, KeyEventArgs e) {
            this.numResizeXPer_ValueChanged(sender, e);
        }
        private void numResizeYPer_KeyUp(Object sender, KeyEventArgs e) {
            this.numResizeYPer_ValueChanged(sender, e);
        }
        /// <summary>
        /// Under lock, Y equals height times X over width. For a 1024x768 image, an X of 512 gives
        /// a ratio of 0.5 and a Y of 384. For 1000x333, an X of 500 gives 166.5, truncated to 166.
        /// </summary>
        private void numResizeXPixel_ValueChanged(Object sender, EventArgs e) {
            if (this.checkResizeFixed.Checked) {
                double fNewHeight = this.BaseImg.ImageHeight;
                double fRatio = (double)this.numResizeXPixel.Value / this.BaseImg.ImageWidth;
                this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
            }
        }
        private void numResizeXPixel_KeyUp(Object sender, KeyEventArgs e) {
            this.numResizeXPixel_ValueChanged(sender, e);
        }
        /// <summary>
        /// 縦横比維持を指定された場合の処理
        /// </summary>
        private void checkResizeFixed_CheckedChanged(Object sender, EventArgs e) {
            // Turning the lock on disables the Y fields and re-derives the Y percent and both
            // pixel sizes from X. Turning it off only re-enables the Y fields and leaves their
            // values as they are.
            if (this.checkResizeFixed.Checked) {
                this.numResizeYPer.Enabled = false;
                this.numResizeXPer_ValueChanged(sender, e);
                this.numResizeYPixel.Enabled = false;
                this.numResizeXPixel_ValueChanged(sender, e);
            } else {
                this.numResizeYPer.Enabled = true;
                this.numResizeYPixel.Enabled = true;
            }
        }
        /// <summary>
        /// 画像ファイルのリサイズ
        /// </summary>
        private void btResize_Click(Object sender, EventArgs e) {
            // groupResize is enabled only after an image loads, so this skips the resize when
            // there is no source.
            if (!this.groupResize.Enabled) {
                return;
            }
            Size szResize = new Size((int)this.numResizeXPixel.Value, (int)this.numResizeYPixel.Value);
            Bitmap bmTemp = new Bitmap(szResize.Width, szResize.Height);
            using (Graphics grafc = Graphics.FromImage(bmTemp)) {
                // Case numbers follow the order of the listResizeMode items; -1 or any other index
                // falls back to HighQualityBicubic.
                switch (this.listResizeMode.SelectedIndex) {
                case 0:
                    grafc.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    break;
                case 1:
                    grafc.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    break;
                case 2:
                    grafc.InterpolationMode = InterpolationMode.High;
                    break;
                case 3:
                    grafc.InterpolationMode = InterpolationMode.Bicubic;
                    break;
                case 4:
                    grafc.InterpolationMode = InterpolationMode.Bilinear;
                    break;
                case 5:
                    grafc.InterpolationMode = InterpolationMode.NearestNeighbor;
                    break;
                case 6:
                    grafc.InterpolationMode = InterpolationMode.Low;
                    break;
                default:
                    grafc.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    break;
                }
                // Stretches the whole source to the target size with no attempt to keep its aspect
                // ratio.
                grafc.DrawImage(this.BaseImg.Image, 0, 0, szResize.Width, szResize.Height);
                // libgdiplus (Mono) ignores a flip with no turn on a bitmap that a Graphics has
                // drawn on, so the flips and turns work on a copy.
                bmTemp = (Bitmap)bmTemp.Clone();
                // Rotate180FlipX is a vertical flip, because a 180 turn followed by a horizontal
                // mirror gives it. Flips run before the turn, so the turn applies to the flipped
                // image.
                if (this.tsmResizeUD.Checked) {
                    bmTemp.RotateFlip(RotateFlipType.Rotate180FlipX);
                }
                if (this.tsmResizeLR.Checked) {
                    bmTemp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                // The roll menu items are kept mutually exclusive by their click handlers, so at
                // most one branch runs, and Roll0 means no turn. Turns of 90 and 270 swap width
                // and height, which the status label then shows.
                if (this.tsmResizeRoll90.Checked) {
                    bmTemp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                } else if (this.tsmResizeRoll180.Checked) {
                    bmTemp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                } else if (this.tsmResizeRoll270.Checked) {
                    bmTemp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
            this.ResizeImg.Image = bmTemp;
            this.tsslResizeSize.Text = this.ResizeImg.Image.Width.ToString() + " x " + this.ResizeImg.Image.Height.ToString();
            this.tabControl1.SelectedIndex = 1;
            // Forces an immediate repaint so the new tab and image appear without waiting for the
            // message loop.
            this.tabControl1.Refresh();
        }

        private void tsOpenClip_Click(Object sender, EventArgs e) {
            // Only the Bitmap format is accepted; other clipboard contents get the message. The
            // sizing steps match LoadImageFile.
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(DataFormats.Bitmap)) {
                this.BaseImg.Image = (Image)data.GetData(DataFormats.Bitmap);
                this.tabControl1.SelectedIndex = 0;
                this.tsslBaseSize.Text = this.BaseImg.Image.Width.ToString() + " x " + this.BaseImg.Image.Height.ToString();
                this.groupResize.Enabled = true;
                if (this.radioResizePer.Checked) {
                    float fNewWidth = this.BaseImg.ImageWidth;
                    float fNewHeight = this.BaseImg.ImageHeight;
                    float fRatio = (float)this.numResizeYPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
                    fRatio = (float)this.numResizeXPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeXPixel.Value = (int)(fNewWidth * fRatio);
                } else {
                    this.numResizeXPixel.Value = this.BaseImg.Image.Width;
                    this.numResizeYPixel.Value = this.BaseImg.Image.Height;
                }
            } else {
                MessageBox.Show("クリップボードに画像データがありません。");
            }
        }
        private void tsMenuEdit_Click(Object sender, EventArgs e) {
            MenuEditForm fMenuEdit = new MenuEditForm();
            fMenuEdit.ShowDialog();
            fMenuEdit.Dispose();
        }

        private void tsBGcolor_Click(Object sender, EventArgs e) {
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK) {
                this.tabPage1.BackColor = colorDialog1.Color;
                this.tabPage2.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Saves whichever image the current tab shows, and does nothing when that tab has no
        /// image.
        /// </summary>
        private void tsSaveFile_Click(Object sender, EventArgs e) {
            Image bmSave = null;
            if  (this.tabControl1.SelectedIndex == 0) {
                bmSave = this.BaseImg.Image;
            } else {
                bmSave = this.ResizeImg.Image;
            }
            if (bmSave == null) {
                return;
            }
            if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            if (this.saveFileDialog1.FileName != "") {
                JpegForm fJpeg = new JpegForm();
                String strPath = Path.GetDirectoryName(this.saveFileDialog1.FileName);
                String strName = Path.GetFileNameWithoutExtension(this.saveFileDialog1.FileName);
                String strExt = Path.GetExtension(this.saveFileDialog1.FileName);
                // FilterIndex is 1-based, so 1 is the first filter, JPEG, which opens JpegForm for
                // quality; cancelling it aborts the save. For BMP and PNG, fJpeg is never shown,
                // but its Mode and Value are still passed on.
                if (this.saveFileDialog1.FilterIndex == 1) {
                    fJpeg.Source = bmSave;
                    fJpeg.Mode = QualityMode.Level;
                    if (fJpeg.ShowDialog(this) != DialogResult.OK) {
                        return;
                    }
                }
                
                // Rebuilds the chosen path from its directory, name and extension.
                String strFullPath = Path.Combine(strPath, strName + strExt);
                ImageManager.SaveFile((Bitmap)bmSave, strFullPath, this.saveFileDialog1.FilterIndex, fJpeg.Mode, fJpeg.Value);
            }
        }

        /// <summary>
        /// These four handlers act as a radio group: each checks its own item and clears the other
        /// three, and the designer starts with Roll0 checked.
        /// </summary>
        private void tsmResizeRoll0_Click(Object sender, EventArgs e) {
            this.tsmResizeRoll0.Checked = true;
            this.tsmResizeRoll90.Checked = false;
            this.tsmResizeRoll180.Checked = false;
            this.tsmResizeRoll270.Checked = false;
        }
        private void tsmResizeRoll90_Click(Object sender, EventArgs e) {
            this.tsmResizeRoll0.Checked = false;
            this.tsmResizeRoll90.Checked = true;
            this.tsmResizeRoll180.Checked = false;
            this.tsmResizeRoll270.Checked = false;
        }
        private void tsmResizeRoll180_Click(Object sender, EventArgs e) {
            this.tsmResizeRoll0.Checked = false;
            this.tsmResizeRoll90.Checked = false;
            this.tsmResizeRoll180.Checked = true;
            this.tsmResizeRoll270.Checked = false;
        }
        private void tsmResizeRoll270_Click(Object sender, EventArgs e) {
            this.tsmResizeRoll0.Checked = false;
            this.tsmResizeRoll90.Checked = false;
            this.tsmResizeRoll180.Checked = false;
            this.tsmResizeRoll270.Checked = true;
        }

        /// <summary>
        /// Only the first dropped file is used. BaseImg_DragEnter allows Copy only for file drops,
        /// so e.Data holds FileDrop data here.
        /// </summary>
        private void BaseImg_DragDrop(Object sender, DragEventArgs e) {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (files.Length == 0) {
                return;
            }
            try {
                using (FileStream fsSource = new FileStream(files[0], FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    this.BaseImg.Image = new Bitmap(fsSource);
                }
                this.tabControl1.SelectedIndex = 0;
                this.tsslBaseSize.Text = this.BaseImg.Image.Width.ToString() + " x " + this.BaseImg.Image.Height.ToString();
                this.groupResize.Enabled = true;
                if (this.radioResizePer.Checked) {
                    float fNewWidth = this.BaseImg.ImageWidth;
                    float fNewHeight = this.BaseImg.ImageHeight;
                    float fRatio = (float)this.numResizeYPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeYPixel.Value = (int)(fNewHeight * fRatio);
                    fRatio = (float)this.numResizeXPer.Value;
                    fRatio /= 100.0f;
                    this.numResizeXPixel.Value = (int)(fNewWidth * fRatio);
                } else {
                    this.numResizeXPixel.Value = this.BaseImg.Image.Width;
                    this.numResizeYPixel.Value = this.BaseImg.Image.Height;
                }
            }
            catch {
                MessageBox.Show("有効な画像ファイルではありません。");
            }
        }

        private void BaseImg_DragEnter(Object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                //ドラッグされたデータ形式を調べ、ファイルならばドラッグされたカーソルを表示する
                e.Effect = DragDropEffects.Copy;
            }else {
                //ファイル以外は受け付けない
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Rescans only on OK; the chosen SelectedPath is also what MainForm_FormClosed saves.
        /// </summary>
        private void btSelectFolder_Click(Object sender, EventArgs e) {
            if (this.folderDialog1.ShowDialog() == DialogResult.OK) {
                SetImageList(this.folderDialog1.SelectedPath);
            }
        }
        /// <summary>
        /// 指定したフォルダにある画像をサムネイルにしてListViewに追加する
        /// </summary>
        /// <param name="strPath"></param>
        private void SetImageList(String strPath) {
            //バックグラウンド動作中かどうか調べる
            if (this.bgwSideView.IsBusy) {
                // A running worker cannot be restarted, so the path and retry flag are stored and
                // RunWorkerCompleted starts the new scan. Repeated calls while busy keep only the
                // latest path.
                this.bgwSideView.CancelAsync();
                this.mfSideViewRetry = true;
                this.mstrSideViewPath = strPath;
                return;
            }

            //ListViewとImageListをクリアする
            this.listView1.Items.Clear();
            // Both are cleared before a scan because each new item takes the last image's index,
            // Images.Count - 1.
            this.imageList1.Images.Clear();

            //バックグラウンドで処理を開始する
            this.bgwSideView.RunWorkerAsync(strPath);
        }

        /// <summary>
        /// Hides the sidebar by setting its width to zero; 128 matches the designer width.
        /// </summary>
        private void tsbSideView_Click(Object sender, EventArgs e) {
            if (this.tsbSideView.Checked) {
                this.panelSide.Width = 128;
            } else {
                this.panelSide.Width = 0;
            }
        }

        /// <summary>
        /// Hides the resize panel the same way; 88 is its designer height.
        /// </summary>
        private void tsbResizeView_Click(Object sender, EventArgs e) {
            if (this.tsbResizeView.Checked) {
                this.panel3.Height = 88;
            } else {
                this.panel3.Height = 0;
            }
        }

        /// <summary>
        /// Tag holds the full path set in DoWork. With nothing selected, SelectedItems[0] throws,
        /// and the catch ignores it.
        /// </summary>
        private void listView1_DoubleClick(Object sender, EventArgs e) {
            try {
                this.LoadImageFile((String)this.listView1.SelectedItems[0].Tag);
            }
            catch {
            }
        }

        /// <summary>
        /// 指定したフォルダにある画像のサムネイルを作成し、ListViewにAddする
        /// 時間のかかる処理なので、bgWorker内で処理を行う
        /// </summary>
        private void bgwSideView_DoWork(Object sender, DoWorkEventArgs e) {
            // Runs on the worker thread and touches controls only through SetImage and SetList. A
            // failure to read the folder, such as a missing path, ends the scan with no message.
            try {
                //ディレクトリ情報を取得
                DirectoryInfo diSource = new DirectoryInfo((String)e.Argument);

                //ディレクトリにあるすべてのファイルを取得
                FileInfo[] aryFi = diSource.GetFiles();

                //見つかったファイルからサムネイルを作成する
                foreach (FileInfo fi in aryFi) {
                    // Returning leaves e.Cancel false; RunWorkerCompleted looks only at the retry
                    // flag.
                    if (this.bgwSideView.CancellationPending) {
                        //中止された場合
                        return;
                    } 

                    //開いて表示する
                    //画像として開けない場合は次へ
                    try {
                        using (FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                            // Image.FromStream throws for files that are not images; the inner
                            // catch skips them and moves on to the next file. Only the thumbnail
                            // is kept, so the full-size image is released once it is made.
                            using (Image imSource = Image.FromStream(fs, false, false)) this.SetImage(imSource);
                        }

                        //ListViewに追加
                        ListViewItem lviItem = new ListViewItem(fi.Name, imageList1.Images.Count - 1);
                        // The index used above is correct because SetImage's Invoke is
                        // synchronous, so the thumbnail is already in the list when Images.Count
                        // is read.
                        lviItem.Tag = fi.FullName;
                        this.SetList(lviItem);
                    } catch {
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// サムネイル作成が終了したときの処理
        /// </summary>
        private void bgwSideView_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
            //再実行の要求があるか調べる
            if (this.mfSideViewRetry) {
                //ListViewとImageListをクリアする
                this.listView1.Items.Clear();
                // A cancelled scan leaves partial items, so both lists are cleared again before
                // the restart.
                this.imageList1.Images.Clear();
                //再実行する
                this.bgwSideView.RunWorkerAsync(this.mstrSideViewPath);
            }
            // Cleared on every completion so a normal finish never triggers a restart.
            this.mfSideViewRetry = false;
        }

        private delegate void SetListCallback(ListViewItem lviItem);
        /// <summary>
        /// スレッド実行時のListViewの操作
        /// </summary>
        private void SetList(ListViewItem lviItem) {
            //コントロールを作成したスレッドか調べる
            if (this.listView1.InvokeRequired) {
                //作成したスレッド以外
                SetListCallback delObjCb = new SetListCallback(this.SetList);
                // Invoke blocks the worker until the UI thread has added the item, so items arrive
                // in file order.
                this.Invoke(delObjCb, new object[] { lviItem });
            } else {
                //作成したスレッド
                listView1.Items.Add(lviItem);
            }
        }

        private delegate void SetImageCallback(Image imBmp);
        /// <summary>
        /// スレッド実行時のImageListの操作
        /// </summary>
        private void SetImage(Image imBmp) {
            //コントロールを作成したスレッドか調べる
            if (this.listView1.InvokeRequired) {
                //作成したスレッド以外
                SetImageCallback delObjCb = new SetImageCallback(this.SetImage);
                // Because Invoke is synchronous, the caller's using block disposes imSource only
                // after the thumbnail exists. GetThumbnailImage stretches every image to 60x60,
                // ignoring its aspect ratio.
                this.Invoke(delObjCb, new object[] { imBmp });
            } else {
                //作成したスレッド
                this.imageList1.Images.Add(imBmp.GetThumbnailImage(this.imageList1.ImageSize.Width, this.imageList1.ImageSize.Height, null, IntPtr.Zero));
            }
        }
    }
}
