using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace EvmeTix
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public static class ImageOper
    {
        /// <summary>
        /// 生成缩略图：按比例缩小到 maxWidth×maxHeight 以内（不放大），保存到 savePath（目录不存在时创建）
        /// </summary>
        /// <param name="source">原图</param>
        /// <param name="savePath">保存的物理路径</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">最大高度</param>
        /// <param name="format">保存格式</param>
        public static void MakeSmallImg(Stream source, string savePath, int maxWidth, int maxHeight, ImageFormat format)
        {
            using (Image img = Image.FromStream(source))
            {
                double scale = Math.Min(1.0, Math.Min((double)maxWidth / img.Width, (double)maxHeight / img.Height));
                int width = Math.Max(1, (int)(img.Width * scale));
                int height = Math.Max(1, (int)(img.Height * scale));
                using (Bitmap bmp = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.Clear(Color.White);
                        g.DrawImage(img, 0, 0, width, height);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                    bmp.Save(savePath, format);
                }
            }
        }
    }
}
