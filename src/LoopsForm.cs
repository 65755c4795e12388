/*
 * Asks for a shot count and an interval in milliseconds through two spinners.
 */
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// 連写モード設定（撮影回数と撮影間隔）
    /// </summary>
    public class LoopsForm : System.Windows.Forms.Form
    {
        private Label label1;
        private Label label2;
        private NumericUpDown numCount;
        private NumericUpDown numInterval;
        private Button btOK;
        private Button btCancel;

        public LoopsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 撮影回数（1回以上）
        /// </summary>
        public int Count
        {
            get { return (int)numCount.Value; }
            // The spinners limit the count to 1-100 and the interval to 0-60,000 ms, and setting a
            // value outside these limits throws.
            set { numCount.Value = value; }
        }

        /// <summary>
        /// 撮影間隔 (ms)
        /// </summary>
        public int Interval
        {
            // Reading returns the spinner value cast to int; the arrows move it in steps of 100
            // ms.
            get { return (int)numInterval.Value; }
            set { numInterval.Value = value; }
        }

        private void InitializeComponent()
        {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numCount = new System.Windows.Forms.NumericUpDown();
			this.numInterval = new System.Windows.Forms.NumericUpDown();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "撮影回数";
			// 
			// numCount
			// 
			this.numCount.Location = new System.Drawing.Point(96, 12);
			this.numCount.Maximum = new decimal(new int[] {100,0,0,0});
			this.numCount.Minimum = new decimal(new int[] {1,0,0,0});
			this.numCount.Name = "numCount";
			this.numCount.Size = new System.Drawing.Size(80, 19);
			this.numCount.TabIndex = 0;
			this.numCount.Value = new decimal(new int[] {1,0,0,0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.Text = "間隔 (ms)";
			// 
			// numInterval
			// 
			this.numInterval.Increment = new decimal(new int[] {100,0,0,0});
			this.numInterval.Location = new System.Drawing.Point(96, 38);
			this.numInterval.Maximum = new decimal(new int[] {60000,0,0,0});
			this.numInterval.Name = "numInterval";
			this.numInterval.Size = new System.Drawing.Size(80, 19);
			this.numInterval.TabIndex = 1;
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(24, 70);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(104, 70);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 24);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "キャンセル";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// LoopsForm
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(192, 106);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numCount);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numInterval);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoopsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "連写モード設定";
			((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
