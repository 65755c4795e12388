namespace ImgCut2 {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class MainForm : Form {
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsOpenFile;
        private ToolStripButton tsOpenClip;
        private ToolStripButton tsSaveFile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsMenuEdit;
        private ToolStripButton tsCutter;
        private ToolStripStatusLabel tsslBaseSize;
        private ToolStripStatusLabel tsslResizeSize;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupResize;
        private Label label1;
        private RadioButton radioResizePixel;
        private Panel panelResizePixel;
        private RadioButton radioResizePer;
        private Panel panelResizePer;
        private CheckBox checkResizeFixed;
        private NumericUpDown numResizeYPixel;
        private NumericUpDown numResizeXPixel;
        private Label label4;
        private Label label5;
        private NumericUpDown numResizeYPer;
        private NumericUpDown numResizeXPer;
        private Label label3;
        private Label label2;
        private ComboBox listResizeMode;
        private ToolStripButton tsBGcolor;
        private ColorDialog colorDialog1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private SaveFileDialog saveFileDialog1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem tsmResizeUD;
        private ToolStripMenuItem tsmResizeLR;
        private ToolStripMenuItem リサイズ時に回転ToolStripMenuItem;
        private ToolStripMenuItem tsmResizeRoll0;
        private ToolStripMenuItem tsmResizeRoll90;
        private ToolStripMenuItem tsmResizeRoll180;
        private ToolStripMenuItem tsmResizeRoll270;
        private Button btResize;
        private ToolStripButton tsbSideView;
        private Panel panelSide;
        private ListView listView1;
        private Button btSelectFolder;
        private FolderBrowserDialog folderDialog1;
        private ImageList imageList1;
        private BackgroundWorker bgwSideView;
        private ToolStripButton tsbResizeView;
        private TabPage tabPage2;
        private ToolStripSeparator toolStripSeparator3;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private string mstrSideViewPath = "";

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.BaseImg = new ImgEffecter();
            this.tabPage2 = new TabPage();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.tsslBaseSize = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.tsslResizeSize = new ToolStripStatusLabel();
            this.toolStrip1 = new ToolStrip();
            this.tsOpenFile = new ToolStripButton();
            this.tsSaveFile = new ToolStripButton();
            this.tsOpenClip = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsBGcolor = new ToolStripButton();
            this.toolStripSplitButton1 = new ToolStripSplitButton();
            this.tsmResizeUD = new ToolStripMenuItem();
            this.tsmResizeLR = new ToolStripMenuItem();
            this.リサイズ時に回転ToolStripMenuItem = new ToolStripMenuItem();
            this.tsmResizeRoll0 = new ToolStripMenuItem();
            this.tsmResizeRoll90 = new ToolStripMenuItem();
            this.tsmResizeRoll180 = new ToolStripMenuItem();
            this.tsmResizeRoll270 = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbSideView = new ToolStripButton();
            this.tsbResizeView = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsMenuEdit = new ToolStripButton();
            this.tsCutter = new ToolStripButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupResize = new GroupBox();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.checkResizeFixed = new CheckBox();
            this.btResize = new Button();
            this.listResizeMode = new ComboBox();
            this.panel1 = new Panel();
            this.panelResizePixel = new Panel();
            this.numResizeYPixel = new NumericUpDown();
            this.numResizeXPixel = new NumericUpDown();
            this.label4 = new Label();
            this.label5 = new Label();
            this.panelResizePer = new Panel();
            this.numResizeYPer = new NumericUpDown();
            this.numResizeXPer = new NumericUpDown();
            this.label3 = new Label();
            this.label2 = new Label();
            this.radioResizePer = new RadioButton();
            this.radioResizePixel = new RadioButton();
            this.colorDialog1 = new ColorDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.panelSide = new Panel();
            this.listView1 = new ListView();
            this.imageList1 = new ImageList(this.components);
            this.btSelectFolder = new Button();
            this.folderDialog1 = new FolderBrowserDialog();
            this.bgwSideView = new BackgroundWorker();
            this.panel3 = new Panel();
            this.ResizeImg = new ImgEffecter();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupResize.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelResizePixel.SuspendLayout();
            ((ISupportInitialize)(this.numResizeYPixel)).BeginInit();
            ((ISupportInitialize)(this.numResizeXPixel)).BeginInit();
            this.panelResizePer.SuspendLayout();
            ((ISupportInitialize)(this.numResizeYPer)).BeginInit();
            ((ISupportInitialize)(this.numResizeXPer)).BeginInit();
            this.panelSide.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(128, 23);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(656, 425);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.BaseImg);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(648, 396);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ベース画像";
            this.tabPage1.DragDrop += this.BaseImg_DragDrop;
            this.tabPage1.DragEnter += this.BaseImg_DragEnter;
            // 
            // BaseImg
            // 
            this.BaseImg.Dock = DockStyle.Fill;
            this.BaseImg.Image = null;
            this.BaseImg.Location = new System.Drawing.Point(3, 3);
            this.BaseImg.Name = "BaseImg";
            this.BaseImg.Size = new System.Drawing.Size(642, 390);
            this.BaseImg.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ResizeImg);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(648, 396);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "リサイズ画像";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsslBaseSize,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel2,
            this.tsslResizeSize});
            this.statusStrip1.Location = new System.Drawing.Point(0, 536);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 27);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(80, 22);
            this.toolStripStatusLabel1.Text = "ベースサイズ";
            // 
            // tsslBaseSize
            // 
            this.tsslBaseSize.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.tsslBaseSize.BorderStyle = Border3DStyle.SunkenOuter;
            this.tsslBaseSize.Name = "tsslBaseSize";
            this.tsslBaseSize.Size = new System.Drawing.Size(41, 22);
            this.tsslBaseSize.Text = "0 x 0";
            this.tsslBaseSize.ToolTipText = "元画像サイズ";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(20, 22);
            this.toolStripStatusLabel3.Text = "　";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(56, 22);
            this.toolStripStatusLabel2.Text = "リサイズ";
            // 
            // tsslResizeSize
            // 
            this.tsslResizeSize.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.tsslResizeSize.BorderStyle = Border3DStyle.SunkenOuter;
            this.tsslResizeSize.Name = "tsslResizeSize";
            this.tsslResizeSize.Size = new System.Drawing.Size(41, 22);
            this.tsslResizeSize.Text = "0 x 0";
            this.tsslResizeSize.ToolTipText = "変更画像サイズ";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsOpenFile,
            this.tsSaveFile,
            this.tsOpenClip,
            this.toolStripSeparator2,
            this.tsBGcolor,
            this.toolStripSplitButton1,
            this.toolStripSeparator1,
            this.tsbSideView,
            this.tsbResizeView,
            this.toolStripSeparator3,
            this.tsMenuEdit,
            this.tsCutter});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 23);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "Main Tool Strip";
            // 
            // tsOpenFile
            // 
            this.tsOpenFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsOpenFile.Image = ((Image)(resources.GetObject("tsOpenFile.Image")));
            this.tsOpenFile.ImageTransparentColor = Color.Magenta;
            this.tsOpenFile.Name = "tsOpenFile";
            this.tsOpenFile.Size = new System.Drawing.Size(23, 20);
            this.tsOpenFile.Text = "ファイルから画像を取り込む";
            this.tsOpenFile.Click += this.tsOpenFile_Click;
            // 
            // tsSaveFile
            // 
            this.tsSaveFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsSaveFile.Image = ((Image)(resources.GetObject("tsSaveFile.Image")));
            this.tsSaveFile.ImageTransparentColor = Color.Magenta;
            this.tsSaveFile.Name = "tsSaveFile";
            this.tsSaveFile.Size = new System.Drawing.Size(23, 20);
            this.tsSaveFile.Text = "画像の保存";
            this.tsSaveFile.Click += this.tsSaveFile_Click;
            // 
            // tsOpenClip
            // 
            this.tsOpenClip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsOpenClip.Image = ((Image)(resources.GetObject("tsOpenClip.Image")));
            this.tsOpenClip.ImageTransparentColor = Color.Magenta;
            this.tsOpenClip.Name = "tsOpenClip";
            this.tsOpenClip.Size = new System.Drawing.Size(23, 20);
            this.tsOpenClip.Text = "クリップボードの画像を取り込む";
            this.tsOpenClip.Click += this.tsOpenClip_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsBGcolor
            // 
            this.tsBGcolor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBGcolor.Image = ((Image)(resources.GetObject("tsBGcolor.Image")));
            this.tsBGcolor.ImageTransparentColor = Color.Magenta;
            this.tsBGcolor.Name = "tsBGcolor";
            this.tsBGcolor.Size = new System.Drawing.Size(23, 20);
            this.tsBGcolor.Text = "背景色の変更";
            this.tsBGcolor.Click += this.tsBGcolor_Click;
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmResizeUD,
            this.tsmResizeLR,
            this.リサイズ時に回転ToolStripMenuItem});
            this.toolStripSplitButton1.Image = ((Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButton1.Text = "リサイズ設定";
            // 
            // tsmResizeUD
            // 
            this.tsmResizeUD.CheckOnClick = true;
            this.tsmResizeUD.Name = "tsmResizeUD";
            this.tsmResizeUD.Size = new System.Drawing.Size(196, 22);
            this.tsmResizeUD.Text = "リサイズ時に上下反転";
            // 
            // tsmResizeLR
            // 
            this.tsmResizeLR.CheckOnClick = true;
            this.tsmResizeLR.Name = "tsmResizeLR";
            this.tsmResizeLR.Size = new System.Drawing.Size(196, 22);
            this.tsmResizeLR.Text = "リサイズ時に左右反転";
            // 
            // リサイズ時に回転ToolStripMenuItem
            // 
            this.リサイズ時に回転ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmResizeRoll0,
            this.tsmResizeRoll90,
            this.tsmResizeRoll180,
            this.tsmResizeRoll270});
            this.リサイズ時に回転ToolStripMenuItem.Name = "リサイズ時に回転ToolStripMenuItem";
            this.リサイズ時に回転ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.リサイズ時に回転ToolStripMenuItem.Text = "リサイズ時に回転";
            // 
            // tsmResizeRoll0
            // 
            this.tsmResizeRoll0.Checked = true;
            this.tsmResizeRoll0.CheckState = CheckState.Checked;
            this.tsmResizeRoll0.Name = "tsmResizeRoll0";
            this.tsmResizeRoll0.Size = new System.Drawing.Size(124, 22);
            this.tsmResizeRoll0.Text = "回転なし";
            this.tsmResizeRoll0.Click += this.tsmResizeRoll0_Click;
            // 
            // tsmResizeRoll90
            // 
            this.tsmResizeRoll90.Name = "tsmResizeRoll90";
            this.tsmResizeRoll90.Size = new System.Drawing.Size(124, 22);
            this.tsmResizeRoll90.Text = "90度";
            this.tsmResizeRoll90.Click += this.tsmResizeRoll90_Click;
            // 
            // tsmResizeRoll180
            // 
            this.tsmResizeRoll180.Name = "tsmResizeRoll180";
            this.tsmResizeRoll180.Size = new System.Drawing.Size(124, 22);
            this.tsmResizeRoll180.Text = "180度";
            this.tsmResizeRoll180.Click += this.tsmResizeRoll180_Click;
            // 
            // tsmResizeRoll270
            // 
            this.tsmResizeRoll270.Name = "tsmResizeRoll270";
            this.tsmResizeRoll270.Size = new System.Drawing.Size(124, 22);
            this.tsmResizeRoll270.Text = "270度";
            this.tsmResizeRoll270.Click += this.tsmResizeRoll270_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbSideView
            // 
            this.tsbSideView.Checked = true;
            this.tsbSideView.CheckOnClick = true;
            this.tsbSideView.CheckState = CheckState.Checked;
            this.tsbSideView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSideView.Image = ((Image)(resources.GetObject("tsbSideView.Image")));
            this.tsbSideView.ImageTransparentColor = Color.Magenta;
            this.tsbSideView.Name = "tsbSideView";
            this.tsbSideView.Size = new System.Drawing.Size(23, 20);
            this.tsbSideView.Text = "サイドビューの表示";
            this.tsbSideView.Click += this.tsbSideView_Click;
            // 
            // tsbResizeView
            // 
            this.tsbResizeView.Checked = true;
            this.tsbResizeView.CheckOnClick = true;
            this.tsbResizeView.CheckState = CheckState.Checked;
            this.tsbResizeView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbResizeView.Image = ((Image)(resources.GetObject("tsbResizeView.Image")));
            this.tsbResizeView.ImageTransparentColor = Color.Magenta;
            this.tsbResizeView.Name = "tsbResizeView";
            this.tsbResizeView.Size = new System.Drawing.Size(23, 20);
            this.tsbResizeView.Text = "リサイズ設定パネルの表示";
            this.tsbResizeView.ToolTipText = "リサイズ設定パネルの表示";
            this.tsbResizeView.Click += this.tsbResizeView_Click;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // tsMenuEdit
            // 
            this.tsMenuEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsMenuEdit.Image = ((Image)(resources.GetObject("tsMenuEdit.Image")));
            this.tsMenuEdit.ImageTransparentColor = Color.Magenta;
            this.tsMenuEdit.Name = "tsMenuEdit";
            this.tsMenuEdit.Size = new System.Drawing.Size(23, 20);
            this.tsMenuEdit.Text = "メニュー編集";
            this.tsMenuEdit.Click += this.tsMenuEdit_Click;
            // 
            // tsCutter
            // 
            this.tsCutter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsCutter.Image = ((Image)(resources.GetObject("tsCutter.Image")));
            this.tsCutter.ImageTransparentColor = Color.Magenta;
            this.tsCutter.Name = "tsCutter";
            this.tsCutter.Size = new System.Drawing.Size(23, 20);
            this.tsCutter.Text = "カッター起動";
            this.tsCutter.Click += this.tsCutter_Click;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "イメージファイル (*.bmp;*.dib;*.jpg;*.jpe*;*.gif;*.png;*.ico;*.cur)|*.BMP;*.DIB;*.JPG;*.JPE*;*.GIF;*.PNG;*.ICO;*.CUR;*.bmp;*.dib;*.jpg;*.jpe*;*.gif;*.png;*.ico;*.cur|全てのファイル (*.*)|*.*";
            this.openFileDialog1.Title = "イメージファイルの読み込み";
            // 
            // groupResize
            // 
            this.groupResize.Controls.Add(this.panel2);
            this.groupResize.Controls.Add(this.panel1);
            this.groupResize.Dock = DockStyle.Left;
            this.groupResize.Enabled = false;
            this.groupResize.Location = new System.Drawing.Point(0, 0);
            this.groupResize.Name = "groupResize";
            this.groupResize.Padding = new Padding(6, 3, 6, 6);
            this.groupResize.Size = new System.Drawing.Size(456, 88);
            this.groupResize.TabIndex = 5;
            this.groupResize.TabStop = false;
            this.groupResize.Text = "リサイズ設定";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.checkResizeFixed);
            this.panel2.Controls.Add(this.btResize);
            this.panel2.Controls.Add(this.listResizeMode);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(256, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(184, 67);
            this.panel2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "モード指定";
            // 
            // checkResizeFixed
            // 
            this.checkResizeFixed.AutoSize = true;
            this.checkResizeFixed.Location = new System.Drawing.Point(64, 24);
            this.checkResizeFixed.Name = "checkResizeFixed";
            this.checkResizeFixed.Size = new System.Drawing.Size(84, 16);
            this.checkResizeFixed.TabIndex = 0;
            this.checkResizeFixed.Text = "縦横比維持";
            this.checkResizeFixed.UseVisualStyleBackColor = true;
            this.checkResizeFixed.CheckedChanged += this.checkResizeFixed_CheckedChanged;
            // 
            // btResize
            // 
            this.btResize.Location = new System.Drawing.Point(109, 40);
            this.btResize.Name = "btResize";
            this.btResize.Size = new System.Drawing.Size(72, 24);
            this.btResize.TabIndex = 7;
            this.btResize.Text = "リサイズ";
            this.btResize.UseVisualStyleBackColor = true;
            this.btResize.Click += this.btResize_Click;
            // 
            // listResizeMode
            // 
            this.listResizeMode.FormattingEnabled = true;
            this.listResizeMode.Items.AddRange(new object[] {
            "高品質双三次補間",
            "高品質双一次補間",
            "高品質補間",
            "双三次補間",
            "双一次補間",
            "最近傍補間",
            "低品質補間"});
            this.listResizeMode.Location = new System.Drawing.Point(61, 0);
            this.listResizeMode.Name = "listResizeMode";
            this.listResizeMode.Size = new System.Drawing.Size(120, 20);
            this.listResizeMode.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelResizePixel);
            this.panel1.Controls.Add(this.panelResizePer);
            this.panel1.Controls.Add(this.radioResizePer);
            this.panel1.Controls.Add(this.radioResizePixel);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(6, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(250, 67);
            this.panel1.TabIndex = 1;
            // 
            // panelResizePixel
            // 
            this.panelResizePixel.Controls.Add(this.numResizeYPixel);
            this.panelResizePixel.Controls.Add(this.numResizeXPixel);
            this.panelResizePixel.Controls.Add(this.label4);
            this.panelResizePixel.Controls.Add(this.label5);
            this.panelResizePixel.Location = new System.Drawing.Point(128, 16);
            this.panelResizePixel.Name = "panelResizePixel";
            this.panelResizePixel.Size = new System.Drawing.Size(104, 48);
            this.panelResizePixel.TabIndex = 2;
            // 
            // numResizeYPixel
            // 
            this.numResizeYPixel.Location = new System.Drawing.Point(32, 24);
            this.numResizeYPixel.Maximum = new decimal(new int[] {65536,0,0,0});
            this.numResizeYPixel.Name = "numResizeYPixel";
            this.numResizeYPixel.Size = new System.Drawing.Size(64, 19);
            this.numResizeYPixel.TabIndex = 8;
            this.numResizeYPixel.TextAlign = HorizontalAlignment.Left;
            // 
            // numResizeXPixel
            // 
            this.numResizeXPixel.Location = new System.Drawing.Point(32, 0);
            this.numResizeXPixel.Maximum = new decimal(new int[] {65536,0,0,0});
            this.numResizeXPixel.Name = "numResizeXPixel";
            this.numResizeXPixel.Size = new System.Drawing.Size(64, 19);
            this.numResizeXPixel.TabIndex = 7;
            this.numResizeXPixel.TextAlign = HorizontalAlignment.Left;
            this.numResizeXPixel.ValueChanged += this.numResizeXPixel_ValueChanged;
            this.numResizeXPixel.KeyUp += this.numResizeXPixel_KeyUp;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "幅";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "高さ";
            // 
            // panelResizePer
            // 
            this.panelResizePer.Controls.Add(this.numResizeYPer);
            this.panelResizePer.Controls.Add(this.numResizeXPer);
            this.panelResizePer.Controls.Add(this.label3);
            this.panelResizePer.Controls.Add(this.label2);
            this.panelResizePer.Location = new System.Drawing.Point(8, 16);
            this.panelResizePer.Name = "panelResizePer";
            this.panelResizePer.Size = new System.Drawing.Size(104, 48);
            this.panelResizePer.TabIndex = 0;
            // 
            // numResizeYPer
            // 
            this.numResizeYPer.Location = new System.Drawing.Point(32, 24);
            this.numResizeYPer.Maximum = new decimal(new int[] {1000,0,0,0});
            this.numResizeYPer.Name = "numResizeYPer";
            this.numResizeYPer.Size = new System.Drawing.Size(64, 19);
            this.numResizeYPer.TabIndex = 4;
            this.numResizeYPer.TextAlign = HorizontalAlignment.Left;
            this.numResizeYPer.Value = new decimal(new int[] {100,0,0,0});
            this.numResizeYPer.ValueChanged += this.numResizeYPer_ValueChanged;
            this.numResizeYPer.KeyUp += this.numResizeYPer_KeyUp;
            // 
            // numResizeXPer
            // 
            this.numResizeXPer.Location = new System.Drawing.Point(32, 0);
            this.numResizeXPer.Maximum = new decimal(new int[] {1000,0,0,0});
            this.numResizeXPer.Name = "numResizeXPer";
            this.numResizeXPer.Size = new System.Drawing.Size(64, 19);
            this.numResizeXPer.TabIndex = 3;
            this.numResizeXPer.TextAlign = HorizontalAlignment.Left;
            this.numResizeXPer.Value = new decimal(new int[] {100,0,0,0});
            this.numResizeXPer.ValueChanged += this.numResizeXPer_ValueChanged;
            this.numResizeXPer.KeyUp += this.numResizeXPer_KeyUp;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "幅";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "高さ";
            // 
            // radioResizePer
            // 
            this.radioResizePer.AutoSize = true;
            this.radioResizePer.Location = new System.Drawing.Point(0, 0);
            this.radioResizePer.Name = "radioResizePer";
            this.radioResizePer.Size = new System.Drawing.Size(95, 16);
            this.radioResizePer.TabIndex = 1;
            this.radioResizePer.TabStop = true;
            this.radioResizePer.Text = "倍率指定 (％)";
            this.radioResizePer.UseVisualStyleBackColor = true;
            this.radioResizePer.CheckedChanged += this.radioResizePer_CheckedChanged;
            // 
            // radioResizePixel
            // 
            this.radioResizePixel.AutoSize = true;
            this.radioResizePixel.Location = new System.Drawing.Point(120, 0);
            this.radioResizePixel.Name = "radioResizePixel";
            this.radioResizePixel.Size = new System.Drawing.Size(119, 16);
            this.radioResizePixel.TabIndex = 3;
            this.radioResizePixel.TabStop = true;
            this.radioResizePixel.Text = "サイズ指定 (Pixels)";
            this.radioResizePixel.UseVisualStyleBackColor = true;
            this.radioResizePixel.CheckedChanged += this.radioResizePixel_CheckedChanged;
            // 
            // colorDialog1
            // 
            this.colorDialog1.Color = System.Drawing.SystemColors.Control;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "JPEG Image|*.jpg|Bitmap Image|*.bmp|PNG Image|*.png";
            // 
            // panelSide
            // 
            this.panelSide.Controls.Add(this.listView1);
            this.panelSide.Controls.Add(this.btSelectFolder);
            this.panelSide.Dock = DockStyle.Left;
            this.panelSide.Location = new System.Drawing.Point(0, 23);
            this.panelSide.Name = "panelSide";
            this.panelSide.Size = new System.Drawing.Size(128, 425);
            this.panelSide.TabIndex = 6;
            // 
            // listView1
            // 
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(128, 402);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += this.listView1_DoubleClick;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(60, 60);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // btSelectFolder
            // 
            this.btSelectFolder.Dock = DockStyle.Bottom;
            this.btSelectFolder.FlatStyle = FlatStyle.Popup;
            this.btSelectFolder.Location = new System.Drawing.Point(0, 402);
            this.btSelectFolder.Name = "btSelectFolder";
            this.btSelectFolder.Size = new System.Drawing.Size(128, 23);
            this.btSelectFolder.TabIndex = 1;
            this.btSelectFolder.Text = "フォルダ選択";
            this.btSelectFolder.UseVisualStyleBackColor = true;
            this.btSelectFolder.Click += this.btSelectFolder_Click;
            // 
            // folderDialog1
            // 
            this.folderDialog1.Description = "画像ファイルがあるフォルダを選択します。";
            this.folderDialog1.ShowNewFolderButton = false;
            // 
            // bgwSideView
            // 
            this.bgwSideView.WorkerSupportsCancellation = true;
            this.bgwSideView.DoWork += this.bgwSideView_DoWork;
            this.bgwSideView.RunWorkerCompleted += this.bgwSideView_RunWorkerCompleted;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupResize);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 448);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(784, 88);
            this.panel3.TabIndex = 7;
            // 
            // ResizeImg
            // 
            this.ResizeImg.Dock = DockStyle.Fill;
            this.ResizeImg.Image = null;
            this.ResizeImg.Location = new System.Drawing.Point(3, 3);
            this.ResizeImg.Name = "ResizeImg";
            this.ResizeImg.Size = new System.Drawing.Size(642, 390);
            this.ResizeImg.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelSide);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(460, 200);
            this.Name = "MainForm";
            this.Text = "Image Cutter";
            this.Load += this.MainForm_Load;
            this.FormClosed += this.MainForm_FormClosed;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupResize.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelResizePixel.ResumeLayout(false);
            ((ISupportInitialize)(this.numResizeYPixel)).EndInit();
            ((ISupportInitialize)(this.numResizeXPixel)).EndInit();
            this.panelResizePer.ResumeLayout(false);
            ((ISupportInitialize)(this.numResizeYPer)).EndInit();
            ((ISupportInitialize)(this.numResizeXPer)).EndInit();
            this.panelSide.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
