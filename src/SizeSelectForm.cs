/*
 * A modal dialog for a cut width and height and a target JPEG file size in kilobytes. The caller
 * sets CutSize before showing it and reads CutSize and FileSize after OK. Enter and Escape close
 * it through AcceptButton and CancelButton, and each of the two buttons sets its DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// 切り抜きサイズとJPEG保存時の目標ファイルサイズの指定
    /// </summary>
    public class SizeSelectForm : System.Windows.Forms.Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private NumericUpDown numFileSize;
        private Button btOK;
        private Button btCancel;

        public SizeSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切り抜きサイズ
        /// </summary>
        public Size CutSize
        {
            get { return new Size((int)numWidth.Value, (int)numHeight.Value); }
            set
            {
                // A value below 1 or above 65536 makes NumericUpDown throw
                // ArgumentOutOfRangeException, so callers must pass a size within these bounds.
                numWidth.Value = value.Width;
                numHeight.Value = value.Height;
            }
        }

        /// <summary>
        /// JPEG保存時の目標ファイルサイズ (KB)
        /// </summary>
        public int FileSize
        {
            get { return (int)numFileSize.Value; }
        }

        private void InitializeComponent()
        {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.numFileSize = new System.Windows.Forms.NumericUpDown();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFileSize)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "幅";
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(116, 12);
			this.numWidth.Maximum = new decimal(new int[] {65536,0,0,0});
			this.numWidth.Minimum = new decimal(new int[] {1,0,0,0});
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(80, 19);
			this.numWidth.TabIndex = 0;
			this.numWidth.Value = new decimal(new int[] {100,0,0,0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "高さ";
			// 
			// numHeight
			// 
			this.numHeight.Location = new System.Drawing.Point(116, 38);
			this.numHeight.Maximum = new decimal(new int[] {65536,0,0,0});
			this.numHeight.Minimum = new decimal(new int[] {1,0,0,0});
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(80, 19);
			this.numHeight.TabIndex = 1;
			this.numHeight.Value = new decimal(new int[] {100,0,0,0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "ファイルサイズ (KB)";
			// 
			// numFileSize
			// 
			this.numFileSize.Location = new System.Drawing.Point(116, 64);
			this.numFileSize.Maximum = new decimal(new int[] {100000,0,0,0});
			this.numFileSize.Minimum = new decimal(new int[] {1,0,0,0});
			this.numFileSize.Name = "numFileSize";
			this.numFileSize.Size = new System.Drawing.Size(80, 19);
			this.numFileSize.TabIndex = 2;
			this.numFileSize.Value = new decimal(new int[] {100,0,0,0});
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(44, 96);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 3;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(124, 96);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 24);
			this.btCancel.TabIndex = 4;
			this.btCancel.Text = "キャンセル";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// SizeSelectForm
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(212, 132);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numFileSize);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SizeSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "サイズ指定";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFileSize)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
