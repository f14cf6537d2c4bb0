using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

/// <summary>
/// 验证码图片：生成4位验证码，保存到 Session["CheckCode"]（登录页读取），并画成图片输出。
/// </summary>
public partial class ValidateCode : System.Web.UI.Page
{
    private const string Chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";

    /// <summary>libgdiplus 的文字绘制（pango）不是线程安全的，同时画两张会使进程崩溃：一次只画一张。</summary>
    private static readonly object drawLock = new object();

    protected void Page_Load(object sender, EventArgs e)
    {
        Random random = new Random();
        char[] code = new char[4];
        for (int i = 0; i < code.Length; i++)
        {
            code[i] = Chars[random.Next(Chars.Length)];
        }
        string checkCode = new string(code);
        Session["CheckCode"] = checkCode;

        byte[] png;
        lock (drawLock)
        using (Bitmap image = new Bitmap(80, 26))
        using (Graphics g = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.White);
            for (int i = 0; i < 10; i++)
            {
                g.DrawLine(Pens.Silver, random.Next(80), random.Next(26), random.Next(80), random.Next(26));
            }
            for (int i = 0; i < code.Length; i++)
            {
                g.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 4 + i * 18, random.Next(0, 5));
            }
            image.Save(ms, ImageFormat.Png);
            png = ms.ToArray();
        }
        Response.ClearContent();
        Response.ContentType = "image/png";
        Response.Cache.SetNoStore();
        Response.BinaryWrite(png);
        Response.End();
    }
}
