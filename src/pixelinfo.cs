/*
 * Groups integer red, green and blue values with a pixel count.
 */
namespace ImgCut2
{
	/// <summary>
	/// モザイク処理で用いるピセル情報
	/// </summary>
	public struct pixelinfo
	{
		public int r;
		public int g;
		public int b;
		public int count;
	}
}
