/*
 * A menu item holding a cutter width, height and JPEG target size; ItemTitle is just the item's
 * displayed text, and ItemSize joins width and height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImgCut2
{
    /// <summary>
    /// カッターのサイズ指定メニュー項目。CutMenu.xml の1行から作られる。
    /// </summary>
    public class CutterMenuItem : ToolStripMenuItem
    {
        public int ItemWidth;
        public int ItemHeight;
        public int ItemFileSize;    // JPEG保存時の目標サイズ (KB)

        public string ItemTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public Size ItemSize
        {
            get { return new Size(ItemWidth, ItemHeight); }
        }
    }
}
