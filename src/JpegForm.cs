/*
 * Lets the user choose either a JPEG quality or a byte limit and preview the result. Setting Mode
 * enables only the matching spinner, and Value returns that spinner's number for ImageManager. The
 * caller sets Source first; previews then encode it through ImageManager.EncodeJpeg exactly as
 * saving would. Window position, size and the auto-preview check are restored from SettingsClass
 * on Load and written back when the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// JPEG保存時の画質指定とプレビュー
    /// </summary>
    public class JpegForm : System.Windows.Forms.Form
    {
        private Image source;
        private QualityMode mode;

        private Label label1;
        private Label label2;
        private NumericUpDown numQuality;
        private NumericUpDown numFileSize;
        private CheckBox chkAutoPreview;
        private Button btPreview;
        private Label lbSize;
        private PictureBox pictureBox1;
        private Button btOK;
        private Button btCancel;

        public JpegForm()
        {
            InitializeComponent();
            this.Mode = QualityMode.Level;
        }

        /// <summary>
        /// 保存する画像（プレビューに使う）
        /// </summary>
        public Image Source
        {
            set { source = value; }
        }

        /// <summary>
        /// Level なら画質を、FileSize ならファイルサイズの上限を指定させる。
        /// </summary>
        public QualityMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                numQuality.Enabled = (mode == QualityMode.Level);
                numFileSize.Enabled = (mode == QualityMode.FileSize);
            }
        }

        /// <summary>
        /// ファイルサイズの上限（バイト）
        /// </summary>
        public int FileSize
        {
            // NumericUpDown throws if the value is outside 0 to 1,000,000,000.
            set { numFileSize.Value = value; }
        }

        /// <summary>
        /// ImageManager.SaveFile に渡す値。Level なら画質、FileSize ならバイト数。
        /// </summary>
        public int Value
        {
            get { return (mode == QualityMode.Level) ? (int)numQuality.Value : (int)numFileSize.Value; }
        }

        private void JpegForm_Load(object sender, EventArgs e)
        {
            // 位置と自動プレビューの設定を復帰する。自動プレビューが入るとプレビューが表示される。
            try
            {
                // StartPosition is Manual, so these values place the window; any failure while
                // reading them is ignored and leaves the designer defaults.
                SettingsClass Settings = new SettingsClass();
                Settings.LoadOptions();
                this.Top = Settings.jpegTop;
                this.Left = Settings.jpegTopLeft;
                this.Width = Settings.jpegTopWidth;
                this.Height = Settings.jpegTopHeight;
                this.chkAutoPreview.Checked = Settings.jpegAutoPreview;
            }
            catch { }
        }

        private void JpegForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                SettingsClass Settings = new SettingsClass();
                // Stored options are loaded first so the values this form does not touch are still
                // present when SaveOptions writes.
                Settings.LoadOptions();

                Settings.jpegTop = this.Top;
                Settings.jpegTopLeft = this.Left;
                Settings.jpegTopWidth = this.Width;
                Settings.jpegTopHeight = this.Height;
                Settings.jpegAutoPreview = this.chkAutoPreview.Checked;

                Settings.SaveOptions();
            }
            catch { }
        }

        private void num_ValueChanged(object sender, EventArgs e)
        {
            // Checking the box also lands here through CheckedChanged, so turning on auto preview
            // shows a preview at once.
            if (chkAutoPreview.Checked) ShowPreview();
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            ShowPreview();
        }

        /// <summary>
        /// 保存されるのと同じ JPEG を作って表示し、そのサイズを示す。
        /// </summary>
        private void ShowPreview()
        {
            if (source == null) return;

            byte[] data = ImageManager.EncodeJpeg(source, mode, this.Value);
            // The MemoryStream is left open because an image read with Image.FromStream needs its
            // stream for as long as the image is used.
            pictureBox1.Image = Image.FromStream(new MemoryStream(data));
            // For example, 102400 is shown as 102,400.
            lbSize.Text = data.Length.ToString("#,0") + " バイト";
        }

        private void InitializeComponent()
        {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numQuality = new System.Windows.Forms.NumericUpDown();
			this.numFileSize = new System.Windows.Forms.NumericUpDown();
			this.chkAutoPreview = new System.Windows.Forms.CheckBox();
			this.btPreview = new System.Windows.Forms.Button();
			this.lbSize = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFileSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(140, 16);
			this.label1.Text = "画質 (0-100)";
			// 
			// numQuality
			// 
			this.numQuality.Location = new System.Drawing.Point(156, 12);
			this.numQuality.Name = "numQuality";
			this.numQuality.Size = new System.Drawing.Size(100, 19);
			this.numQuality.TabIndex = 0;
			this.numQuality.Value = new decimal(new int[] {80,0,0,0});
			this.numQuality.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 16);
			this.label2.Text = "ファイルサイズ上限 (バイト)";
			// 
			// numFileSize
			// 
			this.numFileSize.Increment = new decimal(new int[] {1024,0,0,0});
			this.numFileSize.Location = new System.Drawing.Point(156, 38);
			this.numFileSize.Maximum = new decimal(new int[] {1000000000,0,0,0});
			this.numFileSize.Name = "numFileSize";
			this.numFileSize.Size = new System.Drawing.Size(100, 19);
			this.numFileSize.TabIndex = 1;
			this.numFileSize.ThousandsSeparator = true;
			this.numFileSize.Value = new decimal(new int[] {102400,0,0,0});
			this.numFileSize.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// chkAutoPreview
			// 
			this.chkAutoPreview.AutoSize = true;
			this.chkAutoPreview.Location = new System.Drawing.Point(14, 66);
			this.chkAutoPreview.Name = "chkAutoPreview";
			this.chkAutoPreview.Size = new System.Drawing.Size(96, 16);
			this.chkAutoPreview.TabIndex = 2;
			this.chkAutoPreview.Text = "自動プレビュー";
			this.chkAutoPreview.UseVisualStyleBackColor = true;
			this.chkAutoPreview.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// btPreview
			// 
			this.btPreview.Location = new System.Drawing.Point(116, 62);
			this.btPreview.Name = "btPreview";
			this.btPreview.Size = new System.Drawing.Size(72, 24);
			this.btPreview.TabIndex = 3;
			this.btPreview.Text = "プレビュー";
			this.btPreview.UseVisualStyleBackColor = true;
			this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
			// 
			// lbSize
			// 
			this.lbSize.Location = new System.Drawing.Point(192, 67);
			this.lbSize.Name = "lbSize";
			this.lbSize.Size = new System.Drawing.Size(112, 16);
			this.lbSize.Text = "0 バイト";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(12, 92);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(292, 170);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabStop = false;
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(152, 268);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 4;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(232, 268);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 24);
			this.btCancel.TabIndex = 5;
			this.btCancel.Text = "キャンセル";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// JpegForm
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(316, 300);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numQuality);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numFileSize);
			this.Controls.Add(this.chkAutoPreview);
			this.Controls.Add(this.btPreview);
			this.Controls.Add(this.lbSize);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(328, 200);
			this.Name = "JpegForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "JPEG画質設定";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JpegForm_FormClosed);
			this.Load += new System.EventHandler(this.JpegForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFileSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
