/*
 * Extension methods on Graphics for single-line owner drawing, plus two lookups that hand out
 * shared fonts and brushes. DrawTextAndImage places the image, then passes the rest of the
 * rectangle to DrawText. The font and brush lookups fill static dictionaries shared by every
 * caller in the process, each guarded by its own lock, and return the same object for the same key
 * every time.
 */
using System.Collections.Generic;
using System.Drawing;

namespace System
{
    /// <summary>
    /// 绘图扩展方法，字体与画刷按大小、颜色缓存，避免每次绘制都创建新对象
    /// </summary>
    public static class GraphicsExtendMethodObj
    {
        /// <summary>
        /// Holds one Font per size for the life of the process and hands it to every caller, so
        /// callers must not dispose it.
        /// </summary>
        private static readonly Dictionary<float, Font> FontCache = new Dictionary<float, Font>();
        private static readonly Dictionary<Color, Brush> BrushCache = new Dictionary<Color, Brush>();

        /// <summary>
        /// 图像画在左边并垂直居中，文本画在图像之后
        /// </summary>
        public static void DrawTextAndImage(this Graphics G, Image Img, string Text, Font TextFont, Brush TextBrush, Rectangle Rect, StringAlignment Alignment)
        {
            int ImageWidth = 0;
            if (Img != null)
            {
                // With Rect.Height 20 and a 16-pixel image, the image top sits at Rect.Y + 2,
                // drawn at its own size. The text then starts the image width plus 4 pixels in,
                // and its width is clamped at 0.
                G.DrawImage(Img, Rect.X, Rect.Y + (Rect.Height - Img.Height) / 2, Img.Width, Img.Height);
                ImageWidth = Img.Width + 4;
            }
            G.DrawText(Text, TextFont, TextBrush, new Rectangle(Rect.X + ImageWidth, Rect.Y, Math.Max(Rect.Width - ImageWidth, 0), Rect.Height), Alignment);
        }

        /// <summary>
        /// 单行绘制文本，垂直居中，超出部分以省略号结束
        /// </summary>
        public static void DrawText(this Graphics G, string Text, Font TextFont, Brush TextBrush, Rectangle Rect, StringAlignment Alignment)
        {
            using (StringFormat Format = new StringFormat(StringFormatFlags.NoWrap))
            {
                Format.Alignment = Alignment;
                Format.LineAlignment = StringAlignment.Center;
                Format.Trimming = StringTrimming.EllipsisCharacter;
                // Null text draws as nothing instead of reaching DrawString.
                G.DrawString(Text ?? "", TextFont, TextBrush, Rect, Format);
            }
        }

        public static Font GetDefaultFont(this Graphics G)
        {
            // Shares its cache entry with any explicit call at the system default size.
            return G.GetDefaultFont(SystemFonts.DefaultFont.Size);
        }

        public static Font GetDefaultFont(this Graphics G, float Size)
        {
            // The lock keeps the lookup and the add together. Without it, two threads adding the
            // same new size could both reach Add, and the second would throw on the duplicate key.
            lock (FontCache)
            {
                Font Result;
                if (!FontCache.TryGetValue(Size, out Result))
                {
                    Result = new Font(SystemFonts.DefaultFont.FontFamily, Size);
                    FontCache.Add(Size, Result);
                }
                return Result;
            }
        }

        public static Brush GetBrush(this Graphics G, Color BrushColor)
        {
            lock (BrushCache)
            {
                Brush Result;
                if (!BrushCache.TryGetValue(BrushColor, out Result))
                {
                    Result = new SolidBrush(BrushColor);
                    BrushCache.Add(BrushColor, Result);
                }
                return Result;
            }
        }
    }
}
