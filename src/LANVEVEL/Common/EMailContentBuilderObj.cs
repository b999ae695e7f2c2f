/*
 * Builds an HTML e-mail body through chained calls, each of which appends a markup fragment to a
 * body buffer and returns the same builder. CSS rules for tables and button links go into a
 * separate style buffer, and each set is added only once, on first use. Because of that, the order
 * of calls does not affect where the styles end up. Images are encoded as PNG into memory streams
 * and kept as linked resources. Their Content-IDs, PIC1, PIC2 and so on, match the cid references
 * written into the body. GetContentText joins the style block and the body, and EMailObj reads
 * LinkedResourceList to attach the images when it sends.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Drawing.Imaging;

namespace LANVEVEL.Common
{
    /// <summary>
    /// E-Mail Content Build Object
    /// </summary>
    public class EMailContentBuilderObj
    {
        /// <summary>
        /// Body markup in call order. Nothing checks that Begin and End calls are paired, so the
        /// caller must keep tables, rows and cells balanced.
        /// </summary>
        StringBuilder Content = new StringBuilder();
        /// <summary>
        /// Internal so that EMailObj can copy the images into the message's HTML view. Each entry's
        /// ContentId matches one cid reference in Content.
        /// </summary>
        internal List<LinkedResource> LinkedResourceList = new List<LinkedResource>();
        //内嵌图片之Content-ID编号
        //Inline Image Content-ID
        private int LinkedResourceIndex = 0;
        //表格样式是否被插入
        //Table style inserted state
        private bool TableStyleInted = false;
        //连接按钮样式是否被插入
        //Link Button Style inserted state
        private bool ButtonStyleInted = false;

        /// <summary>
        /// 获取E-Mail的Content
        /// </summary>
        /// <returns></returns>
        public string GetContentText()
        {
            // The style block comes first, then the body wrapped in a div that sets 14px text.
            // With no table or button added, GetStyleContent returns an empty string and only the
            // div is emitted.
            return GetStyleContent() + "<div style=\"font-size:14px;\">\r\n" + Content.ToString() + "</div>\r\n";
        }

        /// <summary>
        /// 插入回车换行
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj AppendBreakLine()
        {
            Content.Append("<br>");
            return this;
        }

        /// <summary>
        /// 添加文字
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendText(string Text)
        {
            Content.Append(Text);
            return this;
        }

        /// <summary>
        /// 添加文字行
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendTextLine(string Text)
        {
            Content.Append(Text);
            // AppendBreakLine appends the break and returns this, so the chain continues.
            return AppendBreakLine();
        }

        /// <summary>
        /// 添加格式化文字
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="FontColor"></param>
        /// <param name="IsBold"></param>
        /// <param name="IsUnderLine"></param>
        /// <param name="IsItail"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendFormatText(string Text, Color FontColor,
            bool IsBold = false, bool IsUnderLine = false, bool IsItail = false)
        {
            StringBuilder SB = new StringBuilder();
            // ColorTranslator.ToHtml yields a name for named colors and a #RRGGBB value otherwise.
            // For example, Color.FromArgb(255, 0, 0) gives #FF0000, and the alpha channel is not
            // written.
            SB.AppendFormat("<span style='color :{1};'>{0}</span>", Text, ColorTranslator.ToHtml(FontColor));
            // Each flag wraps everything built so far, so with all three set, italic is outermost,
            // then underline, then bold, then the colored span.
            if (IsBold)
            {
                SB.Insert(0, "<b>");
                SB.Append("</b>");
            }
            if (IsUnderLine)
            {
                SB.Insert(0, "<u>");
                SB.Append("</u>");
            }
            if (IsItail)
            {
                SB.Insert(0, "<i>");
                SB.Append("</i>");
            }
            Content.Append(SB.ToString());
            return this;
        }

        /// <summary>
        /// 添加格式化文字行
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="FontColor"></param>
        /// <param name="IsBold"></param>
        /// <param name="IsUnderLine"></param>
        /// <param name="IsItail"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendFormatTextLine(string Text, Color FontColor,
            bool IsBold = false, bool IsUnderLine = false, bool IsItail = false)
        {
            StringBuilder SB = new StringBuilder();
            // Same fragment as AppendFormatText, followed by a line break.
            SB.AppendFormat("<span style='color :{1};'>{0}</span>", Text, ColorTranslator.ToHtml(FontColor));
            if (IsBold)
            {
                SB.Insert(0, "<b>");
                SB.Append("</b>");
            }
            if (IsUnderLine)
            {
                SB.Insert(0, "<u>");
                SB.Append("</u>");
            }
            if (IsItail)
            {
                SB.Insert(0, "<i>");
                SB.Append("</i>");
            }
            Content.Append(SB.ToString());
            AppendBreakLine();
            return this;
        }

        /// <summary>
        /// 添加空格
        /// </summary>
        /// <param name="Count"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendSpace(int Count)
        {
            // A Count of zero or less appends nothing.
            for (int tIndex = 0; tIndex < Count; tIndex++)
            {
                Content.Append("&nbsp;");
            }
            return this;
        }

        /// <summary>
        /// 添加连接
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="DisplayText"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendLinker(string Url, string DisplayText)
        {
            // Url fills placeholder 1 and DisplayText fills placeholder 0, so the argument order
            // differs from the parameter order.
            Content.AppendFormat("<a target=\"_blank\" href=\"{1}\">{0}</a>", DisplayText, Url);
            return this;
        }

        /// <summary>
        /// 添加链接按钮(会插入">ButtonLinker"样式)
        /// </summary>
        /// <param name="LinkText"></param>
        /// <param name="URL"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendButtonLinker(string LinkText, string URL)
        {
            Content.Append("<a target=\"_blank\" href=\"" + URL + "\" class=\"ButtonLinker\">" + LinkText + "</a>");
            // Adds the ButtonLinker rule once, however many buttons are appended.
            InitButtonStyle();
            return this;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="LinkedImage"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendImage(Image LinkedImage)
        {
            // A null image is skipped without using up a Content-ID number.
            if (null != LinkedImage)
            {
                // The counter is raised before use, so the first image is PIC1 and the second
                // PIC2. The same string goes into both the cid reference and the ContentId, and
                // the two must stay equal for the client to resolve the image.
                LinkedResourceIndex++;
                Content.AppendFormat("<img src=\"cid:PIC{0}\">", LinkedResourceIndex);
                //将图片存储起来
                LinkedResource img = new LinkedResource(ImageToStream(LinkedImage), "image/png");
                img.ContentId = "PIC" + LinkedResourceIndex;
                LinkedResourceList.Add(img);
            }
            return this;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="ImageFileName"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendImage(string ImageFileName)
        {
            // A path that does not exist is skipped silently, and no image reference is written.
            if (File.Exists(ImageFileName))
            {
                // Image.FromFile keeps the file open until the image is disposed; AppendImage has
                // copied it into a stream by then.
                using (Image LinkedImage = Image.FromFile(ImageFileName))
                {
                    AppendImage(LinkedImage);
                }
            }
            return this;
        }

        /// <summary>
        /// 添加分隔线
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj AppendRowLine()
        {
            Content.AppendLine("<hr />");
            return this;
        }

        /// <summary>
        /// 添加表格
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj BeginTable()
        {
            // Every table is full width with collapsed borders. Cell borders come from the TableTD
            // rule that InitTableStyle adds.
            Content.AppendLine("<table style=\"width:100%; border-collapse:collapse;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
            InitTableStyle();
            return this;
        }

        /// <summary>
        /// 表格结束
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj EndTable()
        {
            Content.AppendLine("</table>");
            return this;
        }

        /// <summary>
        /// 添加表格行
        /// </summary>
        /// <param name="IsHead"></param>
        /// <returns></returns>
        public EMailContentBuilderObj BeginTableRow(bool IsHead = false)
        {
            // Head rows get the TableHead class for the grey, bold, 25px-high look, while other
            // rows carry no class.
            if (IsHead)
            {
                Content.AppendLine("  <tr class=\"TableHead\">");
            }
            else
            {
                Content.AppendLine("  <tr>");
            }
            return this;
        }

        /// <summary>
        /// 表格行结束
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj EndTableRow()
        {
            Content.AppendLine("  </tr>");
            return this;
        }

        /// <summary>
        /// 表格单元开始
        /// </summary>
        /// <param name="TextAlign"></param>
        /// <returns></returns>
        public EMailContentBuilderObj BeginTableCell(StringAlignment TextAlign = StringAlignment.Near,
            int ColSpan = 0, int RowSpan = 0)
        {
            // Every cell gets the TableTD class for its border, padding and top alignment.
            Content.Append("    <td class=\"TableTD\"");
            // Zero leaves colspan and rowspan out, so the HTML default of one applies. For
            // example, ColSpan 2 with Far produces a cell with colspan 2 and right-aligned text.
            if (ColSpan != 0)
            {
                Content.Append(" colspan=\"" + ColSpan + "\"");
            }
            if (RowSpan != 0)
            {
                Content.Append(" rowspan=\"" + RowSpan + "\"");
            }
            // Near, the default, writes no style and leaves horizontal alignment to the client.
            switch (TextAlign)
            {
                case StringAlignment.Center:
                    Content.Append(" style=\"text-align:center;\"");
                    break;

                case StringAlignment.Far:
                    Content.Append(" style=\"text-align:right;\"");
                    break;
            }
            Content.AppendLine(">");
            return this;
        }

        /// <summary>
        /// 表格单元结束
        /// </summary>
        /// <returns></returns>
        public EMailContentBuilderObj EndTableCell()
        {
            Content.AppendLine("    </td>");
            return this;
        }

        /// <summary>
        /// 初始化表格样式
        /// </summary>
        private void InitTableStyle()
        {
            // The flag makes repeated BeginTable calls add the TableHead and TableTD rules only
            // once.
            if (!TableStyleInted)
            {
                TableStyleInted = true;
                //TableHead
                StyleConent.AppendLine(".TableHead");
                StyleConent.AppendLine("{");
                StyleConent.AppendLine("    background:#EEEEEE;");
                StyleConent.AppendLine("    font-weight:bold;");
                StyleConent.AppendLine("    height:25px;");
                StyleConent.AppendLine("    line-height:25px;");
                StyleConent.AppendLine("}");

                //TableTD
                StyleConent.AppendLine(".TableTD");
                StyleConent.AppendLine("{");
                StyleConent.AppendLine("    border:1px solid #CCCCCC;");
                StyleConent.AppendLine("    padding:2px;");
                StyleConent.AppendLine("    vertical-align:text-top;");
                StyleConent.AppendLine("}");
            }
        }

        /// <summary>
        /// 初始化按钮样式
        /// </summary>
        private void InitButtonStyle()
        {
            // Same once-only guard as the table style, here for the ButtonLinker rule.
            if (!ButtonStyleInted)
            {
                ButtonStyleInted = true;
                //ButtonLinker样式基于ZUI的Button定制
                //如果邮件客户端没有加载.Css的功能,此样式将不会生效
                //需要关闭邮件客户端直接打开.html文件才能看到
                StyleConent.AppendLine(".ButtonLinker");
                StyleConent.AppendLine("{");
                StyleConent.AppendLine("    background:#008cba;");
                StyleConent.AppendLine("    border-color:#007295;");
                StyleConent.AppendLine("    color:white;");
                StyleConent.AppendLine("    padding:10px;");
                StyleConent.AppendLine("    margin:5px 5px;");
                StyleConent.AppendLine("    width:75px;");
                StyleConent.AppendLine("}");
            }
        }

        /// <summary>
        /// 将Image转为I/O流
        /// </summary>
        /// <param name="img">图片</param>
        /// <returns></returns>
        private Stream ImageToStream(Image img)
        {
            // The stream is not disposed here, because it becomes the content of the
            // LinkedResource built from it.
            Stream outStream = new MemoryStream();
            img.Save(outStream, ImageFormat.Png);
            // Save leaves the position at the end, so rewinding lets the resource be read from the
            // first byte.
            outStream.Position = 0;
            return outStream;
        }

        /// <summary>
        /// Collects CSS rules apart from Content so they are placed ahead of the body, however late
        /// a table or button is added.
        /// </summary>
        private StringBuilder StyleConent = new StringBuilder();

        /// <summary>
        /// 获取样式内容
        /// </summary>
        /// <returns></returns>
        private string GetStyleContent()
        {
            // Empty when neither a table nor a button link was added, and then no style element is
            // written.
            if (StyleConent.Length > 0)
            {
                return "<style>\r\n" + StyleConent.ToString() + "</style>";
            }
            else
            {
                return "";
            }
        }
    }
}
