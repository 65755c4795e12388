using System.Windows.Forms;


namespace ImgCut2
{
	/// <summary>
	/// コントラスト補正、ガンマ補正、輝度補正について
	/// （以下はすべてグレースケールに対する処理です）
	/// 
	/// （１）コントラスト補正
	/// 　コントラスト補正とは、
	/// 　画像の中で最も明るい部分と最も暗い部分の”明るさ”の比率を調整する機能です。
	/// 　コントラストを強くすると、画像はメリハリのきいた”硬い（輪郭がはっきりした）”画像となり、
	/// 　逆にコントラストを弱くすると”やわらかい（輪郭がはっきりしない）”感じの画像になります。
	/// 　実際には128（８ビットの中間値）を基準として、
	/// 　平均値より明るい画素はさらに明るく（白く）、
	/// 　暗い画素はさらに暗く（黒く）するという処理を行います。
	/// 　なお、濃淡数が256でコントラスト補正をすると、黒色や白色に飽和して
	/// 　白と黒しかない画像になることがありますので、できれば
	/// 　濃淡数を減らしてから実行することをお勧めします。
	/// （２）ガンマ補正
	/// 　ガンマ補正とは、、画像の中に白色に飽和した箇所がある場合に、
	/// 　その画像の明るい部分と暗い部分の”明るさ”の比率を保ったまま、
	/// 　「暗い部分も見やすくする機能です。」
	/// 　デジカメで明るい部分に露出をあわせて撮影すると、空や雪等が白く飽和し、
	/// 　黒っぽい街中の被写体はとても見にくい画像になってしまいますが、
	/// 　コントラストを保ったまま、より見やすい画像になります。
	/// 　ガンマ値が1より大きければ中間調が明るく、1より小さければ暗くなります。
	/// （３）輝度補正
	/// 　輝度補正とは、画像の全体的な明るさを変化させる機能です。
	/// 　画像を明るくする見で用います。
	/// </summary>

	//使用する列挙体の宣言

	//リサイズにおける補完メソッド
	public enum Interpolation {ipNearest, ipBilinear, ipBicubic, ipLagrange, ipMitchell,
								  ipLanczos};

	//ディザの種類
	public enum ErrorDiffusion {FloydSteinberg, Stucci, Sierra, JaJuNi };

	//画素ごとのRGBコンポーネント
	public enum eRGB{b,g,r,a};

	//Minフィルタ、Midフィルタ、Maxフィルタの選択
	public enum RankOp{Max,Mid,Min};

	public enum eEdge{Edge2,Edge3};

	//波形変換モードの選択
	public enum WaveMode{wmHorizontal,wmVertical,wmBoth};

	//バスルーム変換モードの選択
	public enum BathroomWindowMode{bwVertical,bwHorizontal,bwBoth};

	//平行四辺形変形モードの選択
	public enum ParallelogramDeformation{pdHorizontal,pdVertical};

	//網点化における網点の間隔
	public enum DitherPattern{od22,od33,od332,od44,od442,od443};

	//四隅の座標
	public enum QuadPosition{qpUpperLeft,qpUpperRight,qpLowerLeft,qpLowerRight};

	//RGBの選択
	public enum RGBSelection{all,red,green,blue};

	//グラデーンションをかける方向
	public enum GradientSide{Left,Right,Upper,Lower,UpperLeft,UpperRight,LowerLeft,LowerRight};

	//フレーム切り出し幅と不透率
	public struct FrameUnit
	{
		/// <summary>
		/// Width is in pixels and percentAlpha is a percentage.
		/// </summary>
		public int width;	//切り出し幅
		public int percentAlpha;	//不透率%
	}

	public enum PatternShape
	{Brick,Diamond,Hexagon,Circle};

	//圧縮保存メソッドの保存指定方法
	public enum QualityMode{Level,FileSize};
}
