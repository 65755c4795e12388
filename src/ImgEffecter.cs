/*
 * A user control that shows one image in a picture box pinned at the top-left, lets the user drag
 * it with the left button to pan, and gives a context menu of effects. The Image setter keeps a
 * private copy as the undo original and shows a clone of it. Each effect, whether from a modal
 * dialog (contrast, gamma, brightness, rotation) or a per-pixel pass (grayscale, sepia), replaces
 * only the displayed image, so effects build on one another. Undo shows a new clone of the
 * original. While no image is set, the picture box stays disabled and so takes no mouse input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;


namespace ImgCut2
{
	/// <summary>
	/// imgEffecter の概要の説明です。
	/// </summary>
	public class ImgEffecter : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Image m_OrgImage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox img;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tsmiContrast;
		private System.Windows.Forms.ToolStripMenuItem tsmiGamma;
		private System.Windows.Forms.ToolStripMenuItem tsmiBrightness;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmiRoll;
		private System.Windows.Forms.ToolStripMenuItem tsmiSepia;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsmiUndo;
		private System.Windows.Forms.ToolStripMenuItem tsmiGray;
		private Point mousePoint;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.img = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiContrast = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiGamma = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiBrightness = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSepia = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRoll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiGray = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// img
			// 
			this.img.ContextMenuStrip = this.contextMenuStrip1;
			this.img.Enabled = false;
			this.img.Location = new System.Drawing.Point(0, 0);
			this.img.Name = "img";
			this.img.Size = new System.Drawing.Size(100, 50);
			this.img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.img.TabIndex = 0;
			this.img.TabStop = false;
			this.img.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_MouseMove);
			this.img.MouseDown += new System.Windows.Forms.MouseEventHandler(this.img_MouseDown);
			this.img.MouseUp += new System.Windows.Forms.MouseEventHandler(this.img_MouseUp);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiContrast,
            this.tsmiGamma,
            this.tsmiBrightness,
            this.toolStripSeparator1,
            this.tsmiGray,
            this.tsmiSepia,
            this.tsmiRoll,
            this.toolStripSeparator2,
            this.tsmiUndo});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(173, 192);
			// 
			// tsmiContrast
			// 
			this.tsmiContrast.Name = "tsmiContrast";
			this.tsmiContrast.Size = new System.Drawing.Size(172, 22);
			this.tsmiContrast.Text = "コントラスト補正";
			this.tsmiContrast.Click += new System.EventHandler(this.tsmiContrast_Click);
			// 
			// tsmiGamma
			// 
			this.tsmiGamma.Name = "tsmiGamma";
			this.tsmiGamma.Size = new System.Drawing.Size(172, 22);
			this.tsmiGamma.Text = "ガンマ補正";
			this.tsmiGamma.Click += new System.EventHandler(this.tsmiGamma_Click);
			// 
			// tsmiBrightness
			// 
			this.tsmiBrightness.Name = "tsmiBrightness";
			this.tsmiBrightness.Size = new System.Drawing.Size(172, 22);
			this.tsmiBrightness.Text = "輝度補正";
			this.tsmiBrightness.Click += new System.EventHandler(this.tsmiBrightness_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
			// 
			// tsmiSepia
			// 
			this.tsmiSepia.Name = "tsmiSepia";
			this.tsmiSepia.Size = new System.Drawing.Size(172, 22);
			this.tsmiSepia.Text = "セピア化";
			this.tsmiSepia.Click += new System.EventHandler(this.tsmiSepia_Click);
			// 
			// tsmiRoll
			// 
			this.tsmiRoll.Name = "tsmiRoll";
			this.tsmiRoll.Size = new System.Drawing.Size(172, 22);
			this.tsmiRoll.Text = "回転";
			this.tsmiRoll.Click += new System.EventHandler(this.tsmiRoll_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
			// 
			// tsmiUndo
			// 
			this.tsmiUndo.Name = "tsmiUndo";
			this.tsmiUndo.Size = new System.Drawing.Size(172, 22);
			this.tsmiUndo.Text = "元に戻す";
			this.tsmiUndo.Click += new System.EventHandler(this.tsmiUndo_Click);
			// 
			// tsmiGray
			// 
			this.tsmiGray.Name = "tsmiGray";
			this.tsmiGray.Size = new System.Drawing.Size(172, 22);
			this.tsmiGray.Text = "モノクロ化";
			this.tsmiGray.Click += new System.EventHandler(this.tsmiGray_Click);
			// 
			// ImgEffecter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.img);
			this.Name = "ImgEffecter";
			this.Size = new System.Drawing.Size(376, 315);
			((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region プロパティ
		public Size ImageSize
		{
			get{return img.Size;}
		}
		public int ImageWidth
		{
			get{return img.Width;}
		}
		public int ImageHeight
		{
			get{return img.Height;}
		}
		/// <summary>
		/// The setter also passes the colour to the picture box, so transparent parts of the image
		/// show the control's colour.
		/// </summary>
		public override Color BackColor
		{
			set
			{
				base.BackColor = value;
				img.BackColor = value;
			}
			get{return base.BackColor;}
		}
		public Image Image
		{
			set
			{
				// The incoming image is round-tripped through a PNG stream so the control holds
				// its own bitmap, detached from the caller's image and source stream; the
				// displayed copy and the undo copy are then separate clones. The copy is 32-bit
				// ARGB: libgdiplus (Mono) draws no 24-bit image at its own size in a window.
				if(value != null){
					Bitmap tmpBitmap;
					using(MemoryStream ms = new MemoryStream()){
						value.Save(ms, ImageFormat.Png);
						ms.Seek(0, SeekOrigin.Begin);
						tmpBitmap = new Bitmap(Image.FromStream(ms));
					}
					img.Image = (Image)(tmpBitmap.Clone());
					m_OrgImage = tmpBitmap;
					img.Enabled = true;
				}
				else{
					img.Image = value;
					m_OrgImage = value;
					img.Enabled = false;
				}
				// Panning moves the picture box, so each new image is put back at the top-left
				// before it is shown.
				img.Location = new Point(0, 0);
				this.Refresh();
			}
			get{return img.Image;}
		}
		public ImgEffecter()
		{
			// この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			this.img.Enabled = false;
		}
		#endregion

		#region イベント
		private void img_MouseDown(object sender, MouseEventArgs e)
		{
			// The grab point is in picture-box coordinates; MouseMove measures the drag from it.
			if((e.Button & MouseButtons.Left) == MouseButtons.Left){
				mousePoint = new Point(e.X, e.Y);
			}
		}

		private void img_MouseMove(object sender, MouseEventArgs e)
		{
			if((e.Button & MouseButtons.Left) == MouseButtons.Left){
				// The box moves by the pointer's offset from the grab point, then is clamped to
				// the range from (client size - image size) to 0. With a 376-wide control and a
				// 500-wide image, X stays in -124..0. With a 200-wide image the lower bound is
				// 176, so the later X > 0 check pins the image at 0.
				int X = img.Left + e.X - mousePoint.X;
				int Y = img.Top + e.Y - mousePoint.Y;
				if(X < -img.Width + this.ClientSize.Width) X = -img.Width + this.ClientSize.Width;
				if(Y < -img.Height + this.ClientSize.Height) Y = -img.Height + this.ClientSize.Height;
				if(X > 0) X = 0; 
				if(Y > 0) Y = 0;
				img.Left = X;
				img.Top = Y;
			}
		}

		private void img_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void tsmiContrast_Click(object sender, System.EventArgs e)
		{
			// The dialog works on the currently displayed image, so adjustments stack. Cancel
			// leaves the image as it was, and the dialog is disposed in both cases.
			AdjustForm adjust = new AdjustForm(img.Image, AdjustForm.AdjustType.Contrast);
			if(adjust.ShowDialog(this) == DialogResult.OK){
				img.Image = adjust.AdjustImage;
			}
			adjust.Dispose();
		}

		private void tsmiGamma_Click(object sender, System.EventArgs e)
		{
			AdjustForm adjust = new AdjustForm(img.Image, AdjustForm.AdjustType.Gamma);
			if(adjust.ShowDialog(this) == DialogResult.OK){
				img.Image = adjust.AdjustImage;
			}
			adjust.Dispose();
		}

		private void tsmiBrightness_Click(object sender, System.EventArgs e)
		{
			AdjustForm adjust = new AdjustForm(img.Image, AdjustForm.AdjustType.Brightness);
			if(adjust.ShowDialog(this) == DialogResult.OK){
				img.Image = adjust.AdjustImage;
			}
			adjust.Dispose();
		}

		private void tsmiGray_Click(object sender, System.EventArgs e)
		{
			// The wait cursor is set on the parent for the length of the per-pixel pass and is put
			// back afterwards.
			Cursor saveCursor = this.Parent.Cursor;
			this.Parent.Cursor = Cursors.WaitCursor;
			img.Image = ToGray((Bitmap)img.Image);
			this.Parent.Cursor = saveCursor;
		}

		private void tsmiSepia_Click(object sender, System.EventArgs e)
		{
			Cursor saveCursor = this.Parent.Cursor;
			this.Parent.Cursor = Cursors.WaitCursor;
			img.Image = ToSepia((Bitmap)img.Image);
			this.Parent.Cursor = saveCursor;
		}

		private void tsmiRoll_Click(object sender, System.EventArgs e)
		{
			AdjustForm adjust = new AdjustForm(img.Image, AdjustForm.AdjustType.Roll);
			if(adjust.ShowDialog(this) == DialogResult.OK){
				img.Image = adjust.AdjustImage;
			}
			adjust.Dispose();
		}

		private void tsmiUndo_Click(object sender, System.EventArgs e)
		{
			// A clone is shown rather than the stored original, so later effects never change it
			// and undo can be used again.
			img.Image = (Image)m_OrgImage.Clone();
		}
		#endregion

		#region ファンクション
		private Bitmap ToSepia(Bitmap bmSource)
		{
			// The work is done on a new copy, so the caller's bitmap is not touched while pixels
			// are rewritten.
			Bitmap bitmap = new Bitmap(bmSource);
			int x=0;
			int y=0;

			try{
				// ピクセル単位でセピア変換
				for(x=0; x<bitmap.Width; x++){
					for(y=0; y<bitmap.Height; y++){
						Color color = bitmap.GetPixel(x, y);
						bitmap.SetPixel(x, y, PixelToSepia(color.R, color.G, color.B));
					}
				}
			}
			catch{
				// If any pixel call throws, the half-converted copy is dropped and the source
				// bitmap is returned unchanged.
				bitmap =  bmSource;
			}

			return bitmap;
		}

		private Bitmap ToGray(Bitmap bmSource)
		{
			Bitmap bitmap = new Bitmap(bmSource);
			int x=0;
			int y=0;

			try{
				// ピクセル単位でモノクロ変換
				for(x=0; x<bitmap.Width; x++){
					for(y=0; y<bitmap.Height; y++){
						Color color = bitmap.GetPixel(x, y);
						bitmap.SetPixel(x, y, PixelToGray(color.R, color.G, color.B));
					}
				}
			}
			catch{
				bitmap =  bmSource;
			}

			return bitmap;
		}

		private Color PixelToSepia(double dR, double dG, double dB)
		{
			// Luma weights that add up to 1, then red is shifted up 30 and blue down 30. Gray 100
			// gives (130,100,70); white 255 gives (255,255,225) after clamping. The int casts drop
			// fractions.
			double dValue = dR * 0.299 + dG * 0.587 + dB * 0.114;
			dR = this.RoundLimit(0, 255, dValue + 30);
			dG = this.RoundLimit(0, 255, dValue);
			dB = this.RoundLimit(0, 255, dValue - 30);

			return Color.FromArgb((int)dR, (int)dG, (int)dB);
		}

		private Color PixelToGray(double dR, double dG, double dB)
		{
			// The mean of the largest and smallest channel. (200,100,50) gives (200+50)/2 = 125,
			// truncated to an int.
			double dValue=(Math.Max(Math.Max(dR, dG), dB) + Math.Min(Math.Min(dR, dG), dB)) / 2;

			return Color.FromArgb((int)dValue, (int)dValue, (int)dValue);
		}

		/// <summary>
		/// 指定した値を丸めるメソッド
		/// <para>指定した値が範囲外ならば、限界値を返す</para>
		/// </summary>
		/// <param name="dMin">丸める値の最小値</param>
		/// <param name="dMax">丸める値の最大値</param>
		/// <param name="dValue">範囲内に収めたい値</param>
		/// <returns>範囲内に収められた値</returns>
		private double RoundLimit(double dMin, double dMax, double dValue)
		{
			// Values outside the range are clamped to the nearest bound; values inside it,
			// including the bounds, are returned as they are.
			if( dValue < dMin)
				return dMin;
			else if( dValue > dMax)
				return dMax;
			return dValue;
		}
		#endregion
	}
}
