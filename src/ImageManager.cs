/*
 * Writes a bitmap to disk as JPEG, BMP or PNG, chosen by a save-dialog filter index. JPEG bytes
 * come from EncodeJpeg, which either encodes at a fixed quality or searches for the highest
 * quality whose output fits a byte limit.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImgCut2
{
    /// <summary>
    /// 画像ファイルの保存
    /// </summary>
    public class ImageManager
    {
        /// <summary>
        /// filterIndex は保存ダイアログの FilterIndex（1:JPEG 2:BMP 3:PNG）。
        /// JPEG のときだけ mode と value を使う。
        /// </summary>
        public static void SaveFile(Bitmap image, string path, int filterIndex, QualityMode mode, int value)
        {
            switch (filterIndex)
            {
                case 1:
                    File.WriteAllBytes(path, EncodeJpeg(image, mode, value));
                    break;
                case 2:
                    image.Save(path, ImageFormat.Bmp);
                    break;
                // Any index other than 1 or 2 writes PNG.
                default:
                    image.Save(path, ImageFormat.Png);
                    break;
            }
        }

        /// <summary>
        /// Level なら value を画質 (0-100) として、FileSize なら value バイト以下に収まる最高の画質で
        /// JPEG にする。どの画質でも収まらなければ画質 0 にする。
        /// </summary>
        public static byte[] EncodeJpeg(Image image, QualityMode mode, int value)
        {
            if (mode == QualityMode.Level) return EncodeJpeg(image, value);

            byte[] best = EncodeJpeg(image, 0);
            // If even quality 0 is over the limit, that smallest result is returned anyway.
            if (best.Length > value) return best;

            // 画質 lo は収まり、hi は収まらない（101 は番兵）ところまで二分探索する。
            int lo = 0, hi = 101;
            while (hi - lo > 1)
            {
                // Example with a limit of 50,000: mid 50 fits, so lo = 50; mid 75 is too big, so
                // hi = 75; this goes on until hi = lo + 1, after about seven encodes, with best
                // holding the encoding at quality lo.
                int mid = (lo + hi) / 2;
                byte[] data = EncodeJpeg(image, mid);
                if (data.Length <= value)
                {
                    lo = mid;
                    best = data;
                }
                else
                {
                    hi = mid;
                }
            }
            return best;
        }

        private static byte[] EncodeJpeg(Image image, int quality)
        {
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters param = new EncoderParameters(1);
            param.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, codec, param);
                return ms.ToArray();
            }
        }
    }
}
