/*
 * Shows a dialog that previews one adjustment of an image (contrast, gamma, brightness or
 * rotation) and keeps the result as a new bitmap. The constructor sets the spinner range for the
 * chosen kind, then stores the source and builds the first preview. Every later spinner change
 * rebuilds the preview through MakeImage. The three colour kinds build a 256-entry lookup table in
 * MakeTable and apply it to every pixel in ApplyTable, while rotation draws the image onto a
 * larger canvas in Rotate. The caller reads AdjustImage after the dialog closes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// コントラスト補正、ガンマ補正、輝度補正、回転の調整ダイアログ
    /// （各補正の内容は ImgCut2.cs の説明を参照）
    /// </summary>
    public class AdjustForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Roll goes to Rotate; every other kind goes through a lookup table.
        /// </summary>
        public enum AdjustType { Contrast, Gamma, Brightness, Roll };

        private Image source;
        private AdjustType type;
        private Bitmap adjustImage;

        private Label label1;
        private NumericUpDown numValue;
        private PictureBox pictureBox1;
        private Button btOK;
        private Button btCancel;

        /// <summary>
        /// 値の初期値は画像が変わらない値（コントラスト 0%、ガンマ 1.0、輝度 0、回転 0度）。
        /// </summary>
        public AdjustForm(Image image, AdjustType adjustType)
        {
            InitializeComponent();
            type = adjustType;

            switch (type)
            {
                case AdjustType.Contrast:
                    this.Text = "コントラスト補正";
                    label1.Text = "コントラスト (%)";
                    SetRange(-100, 100, 0, 0, 1);
                    break;
                case AdjustType.Gamma:
                    this.Text = "ガンマ補正";
                    label1.Text = "ガンマ値";
                    SetRange(0.1m, 10, 2, 1, 0.1m);
                    break;
                case AdjustType.Brightness:
                    this.Text = "輝度補正";
                    label1.Text = "輝度";
                    SetRange(-255, 255, 0, 0, 1);
                    break;
                default:
                    this.Text = "回転";
                    label1.Text = "角度 (度)";
                    SetRange(-360, 360, 0, 0, 1);
                    break;
            }
            // Source is set only after SetRange, so if setting the spinner value raises
            // ValueChanged earlier, MakeImage sees null and returns without work.
            source = image;
            MakeImage();
        }

        /// <summary>
        /// 調整後の画像（元の画像とは別のビットマップ）
        /// </summary>
        public Image AdjustImage
        {
            get { return adjustImage; }
        }

        /// <summary>
        /// The limits are assigned before Value so the starting value always lies inside the new
        /// range, which NumericUpDown requires.
        /// </summary>
        private void SetRange(decimal min, decimal max, int decimalPlaces, decimal value, decimal increment)
        {
            numValue.Minimum = min;
            numValue.Maximum = max;
            numValue.DecimalPlaces = decimalPlaces;
            numValue.Value = value;
            numValue.Increment = increment;
        }

        private void numValue_ValueChanged(object sender, EventArgs e)
        {
            MakeImage();
        }

        private void MakeImage()
        {
            if (source == null) return;

            double value = (double)numValue.Value;
            // Always starts from the untouched source, so changes do not pile up: moving from 10
            // to 20 gives the effect of 20, not 30.
            adjustImage = (type == AdjustType.Roll) ? Rotate(source, value) : ApplyTable(source, MakeTable(type, value));
            pictureBox1.Image = adjustImage;
        }

        /// <summary>
        /// 各色成分 0-255 の変換表を作る。結果は 0-255 に丸める。
        /// </summary>
        private static byte[] MakeTable(AdjustType type, double value)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                double d;
                switch (type)
                {
                    case AdjustType.Contrast:
                        // 128 を基準に、明るい画素はより明るく、暗い画素はより暗くする（負の値なら 128 へ寄せる）
                        d = 128 + (i - 128) * (100 + value) / 100;
                        break;
                    case AdjustType.Gamma:
                        // ガンマ値が 1 より大きければ中間調が明るく、小さければ暗くなる。0 と 255 は変わらない
                        d = 255 * Math.Pow(i / 255.0, 1 / value);
                        break;
                    default:
                        // Brightness shifts every level by the same amount, e.g. value 100 maps
                        // 200 to 300, which the clamp below cuts to 255.
                        d = i + value;
                        break;
                }
                // Math.Round sends halves to the even neighbour, and the clamp stops results
                // outside 0-255 from wrapping when cast to byte.
                table[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(d)));
            }
            return table;
        }

        private static Bitmap ApplyTable(Image image, byte[] table)
        {
            // Copies the image into a new bitmap so the source stays unchanged.
            Bitmap bitmap = new Bitmap(image);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // At 32 bits per pixel each row is a whole number of 4-byte pixels, so stepping by 4
            // through the buffer stays on pixel boundaries.
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i += 4)
            {
                // B, G, R を変換し、A はそのまま
                pixels[i] = table[pixels[i]];
                pixels[i + 1] = table[pixels[i + 1]];
                pixels[i + 2] = table[pixels[i + 2]];
            }
            // The edited bytes must be copied back before UnlockBits, or the bitmap keeps its old
            // pixels.
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        /// <summary>
        /// 時計回りに angle 度回転する。画像は回転後の全体が収まる大きさになる。
        /// </summary>
        private static Bitmap Rotate(Image image, double angle)
        {
            // The canvas is the bounding box of the turned image, e.g. 100×50 at 90° gives 50×100,
            // and at 45° both sides are about 106.
            double rad = angle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(rad));
            double sin = Math.Abs(Math.Sin(rad));
            Bitmap bitmap = new Bitmap((int)Math.Round(image.Width * cos + image.Height * sin),
                (int)Math.Round(image.Width * sin + image.Height * cos));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Rotates about the canvas centre, then draws the image centred on that origin so
                // it stays in the middle.
                g.TranslateTransform(bitmap.Width / 2f, bitmap.Height / 2f);
                g.RotateTransform((float)angle);
                g.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
            }
            return bitmap;
        }

        private void InitializeComponent()
        {
			this.label1 = new System.Windows.Forms.Label();
			this.numValue = new System.Windows.Forms.NumericUpDown();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "値";
			// 
			// numValue
			// 
			this.numValue.Location = new System.Drawing.Point(116, 12);
			this.numValue.Name = "numValue";
			this.numValue.Size = new System.Drawing.Size(80, 19);
			this.numValue.TabIndex = 0;
			this.numValue.ValueChanged += new System.EventHandler(this.numValue_ValueChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(12, 40);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(292, 220);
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
			this.btOK.TabIndex = 1;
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
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "キャンセル";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// AdjustForm
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(316, 300);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numValue);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdjustForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
