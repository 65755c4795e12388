/*
 * Loads the cutter menu file into a MenuSet and shows its MenuTable in a grid for editing. On OK
 * it writes the table back to the same file; Cancel closes without writing.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// カッターのサイズ指定メニュー（CutMenu.xml）の編集
    /// </summary>
    public class MenuEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The file is looked for beside the executable.
        /// </summary>
        private string menuPath = Path.Combine(Application.StartupPath, "CutMenu.xml");

        private DataGridView dgvMenu;
        private MenuSet menuSet1;
        private Label label1;
        private Button btAdd;
        private Button btOK;
        private Button btCancel;

        public MenuEditForm()
        {
            InitializeComponent();
        }

        private void MenuEditForm_Load(object sender, EventArgs e)
        {
            // An error reading the file is not caught here, so it escapes the Load handler.
            menuSet1.ReadXml(menuPath, XmlReadMode.ReadSchema);
            dgvMenu.DataSource = menuSet1.Tables["MenuTable"];
            dgvMenu.Columns["Title"].HeaderText = "タイトル";
            dgvMenu.Columns["Width"].HeaderText = "幅";
            dgvMenu.Columns["Height"].HeaderText = "高さ";
            dgvMenu.Columns["Size"].HeaderText = "サイズ (KB)";
            dgvMenu.Columns["Parent"].HeaderText = "親メニュー";
            // Mono の DataGridView は並べ替えた列の値を変えると他の行にも書き込むため、並べ替えない。
            foreach (DataGridViewColumn column in dgvMenu.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// 空の行をテーブルの末尾に加えて、そのタイトルのセルに移る。
        /// Mono の DataGridView はテーブルに結び付けた新しい行（*）の入力で例外を出すため、行はこのボタンで加える。
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            menuSet1.Tables["MenuTable"].Rows.Add();
            // Because user row adding and sorting are both off, the grid's last row is the one
            // just added.
            dgvMenu.CurrentCell = dgvMenu.Rows[dgvMenu.Rows.Count - 1].Cells["Title"];
            dgvMenu.Focus();
        }

        /// <summary>
        /// 編集中の行を確定して、カッターが読むのと同じ形式（スキーマ付き）で書き戻す。
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            dgvMenu.EndEdit();
            // Commits the grid's pending row edit to the DataTable, so the last typed value is
            // written too.
            this.BindingContext[dgvMenu.DataSource].EndCurrentEdit();
            menuSet1.WriteXml(menuPath, XmlWriteMode.WriteSchema);
            // btOK has no DialogResult of its own, so the dialog closes with OK only after the
            // file has been written.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
			this.dgvMenu = new System.Windows.Forms.DataGridView();
			this.menuSet1 = new ImgCut2.MenuSet();
			this.label1 = new System.Windows.Forms.Label();
			this.btAdd = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.menuSet1)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvMenu
			// 
			this.dgvMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMenu.AllowUserToAddRows = false;
			this.dgvMenu.Location = new System.Drawing.Point(12, 12);
			this.dgvMenu.Name = "dgvMenu";
			this.dgvMenu.Size = new System.Drawing.Size(520, 300);
			this.dgvMenu.TabIndex = 0;
			// 
			// menuSet1
			// 
			this.menuSet1.DataSetName = "MenuSet";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(92, 320);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 28);
			this.label1.Text = "幅と高さのない行は見出しになります。親メニューには見出しのタイトルを入れます。";
			// 
			// btAdd
			// 
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btAdd.Location = new System.Drawing.Point(12, 320);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(72, 24);
			this.btAdd.TabIndex = 1;
			this.btAdd.Text = "追加";
			this.btAdd.UseVisualStyleBackColor = true;
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.Location = new System.Drawing.Point(380, 320);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(460, 320);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 24);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "キャンセル";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// MenuEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(544, 356);
			this.Controls.Add(this.dgvMenu);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MinimizeBox = false;
			this.Name = "MenuEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "メニュー編集";
			this.Load += new System.EventHandler(this.MenuEditForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuSet1)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
