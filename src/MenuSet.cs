using System.Data;

namespace ImgCut2
{
    /// <summary>
    /// カッターのサイズ指定メニューのデータセット。
    /// テーブル "MenuTable" (Title, Width, Height, Size, Parent) と自己リレーション
    /// "MenuTable_MenuTable" (Title → Parent) は CutMenu.xml に埋め込まれたスキーマから読み込む。
    /// </summary>
    public class MenuSet : DataSet
    {
    }
}
