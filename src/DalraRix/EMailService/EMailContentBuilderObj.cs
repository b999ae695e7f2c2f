/*
 * Builds the HTML body of an email through chained append calls, each returning the same instance
 * so calls can be strung together. Markup collects in ContentBuilder while CSS rules collect in
 * CSSBuilder; each style set is added at most once, the first time a table or button link is
 * appended. GetContentText joins the two, putting the style block (if any) ahead of a div that
 * wraps the body. Images become PNG linked resources whose content IDs match the cid: references
 * written into the markup, so those resources have to travel with the message for the images to
 * show.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Mail;

namespace DalraRix.EMailService
{
    public class EMailContentBuilderObj
    {
        //----------属性------------
        private StringBuilder ContentBuilder = new StringBuilder();
        /// <summary>
        /// One LinkedResource per embedded image, in append order; each ContentId equals a cid:
        /// reference already written into ContentBuilder.
        /// </summary>
        internal List<LinkedResource> LinkedImageList = new List<LinkedResource>();
        //图片列表
        private int ImageSerial;

        //------另一边的CSS文件---------

        private StringBuilder CSSBuilder = new StringBuilder();
        //---------方法-------------
        public string GetContentText()
        {
            // Nothing is cleared here, so the method can be called repeatedly, and styles added by
            // later appends show up in later results.
            string strTail = "<div style=\"font-size:14px;\">\r\n" + ContentBuilder.ToString() + "</div>\r\n";
            // Empty when no table or button link has been appended, in which case the result is
            // only the div.
            string strHead = GetCSSHeader();
            return strHead + strTail;
        }
        public EMailContentBuilderObj AppendBreakLine()
        {
            ContentBuilder.Append("<br>");
            return this;
        }
        public EMailContentBuilderObj AppendText(string Text)
        {
            ContentBuilder.Append(Text);
            return this;
        }
        public EMailContentBuilderObj AppendTextLine(string Text)
        {
            ContentBuilder.Append(Text);
            // AppendBreakLine returns this, so the chain continues.
            return AppendBreakLine();
        }
        //增加字符，可以任意设置格式
        public EMailContentBuilderObj AppendFormatText(string Text, Color FontColor, bool IsBold = false, bool IsUnderLine = false, bool IsItail = false)
        {
            StringBuilder Builder = new StringBuilder();
            // ColorTranslator.ToHtml gives a name for known colors (Color.Red gives "Red") and
            // #RRGGBB otherwise (Color.FromArgb(0,128,255) gives "#0080FF"); Text is inserted as
            // given.
            Builder.AppendFormat("<span style='color :{1};'>{0}</span>", Text, ColorTranslator.ToHtml(FontColor));
            if (IsBold)
            {
                // Each flag wraps everything built so far, so with all three set the result is
                // <i><u><b><span>…</span></b></u></i>, with bold innermost and italic outermost.
                Builder.Insert(0, "<b>");
                Builder.Append("</b>");
            }
            if (IsUnderLine)
            {
                Builder.Insert(0, "<u>");
                Builder.Append("</u>");
            }
            if (IsItail)
            {
                Builder.Insert(0, "<i>");
                Builder.Append("</i>");
            }
            this.ContentBuilder.Append(Builder.ToString());
            return this;
        }
        //增加字符，可以任意设置格式（换行）
        public EMailContentBuilderObj AppendFormatTextLine(string Text, Color FontColor, bool IsBold = false, bool IsUnderLine = false, bool IsItail = false)
        {
            StringBuilder Builder = new StringBuilder();
            // Same markup as AppendFormatText followed by a break, so a change to one should be
            // made to the other.
            Builder.AppendFormat("<span style='color :{1};'>{0}</span>", Text, ColorTranslator.ToHtml(FontColor));
            if (IsBold)
            {
                Builder.Insert(0, "<b>");
                Builder.Append("</b>");
            }
            if (IsUnderLine)
            {
                Builder.Insert(0, "<u>");
                Builder.Append("</u>");
            }
            if (IsItail)
            {
                Builder.Insert(0, "<i>");
                Builder.Append("</i>");
            }
            this.ContentBuilder.Append(Builder.ToString());
            this.AppendBreakLine();
            return this;
        }
        //指定空格数
        public EMailContentBuilderObj AppendSpace(int Count)
        {
            // A Count of zero or less appends nothing.
            for (int i = 0; i < Count; i++)
            {
                this.ContentBuilder.Append("&nbsp;");
            }
            return this;
        }

        //创建超链接
        public EMailContentBuilderObj AppendLinker(String Url, String DisplayText)
        {
            // The href is {1}, the Url, and the visible text is {0}; note that AppendButtonLinker
            // takes its text and URL in the opposite parameter order.
            this.ContentBuilder.AppendFormat("<a target=\"_blank\" href=\"{1}\">{0}</a>", DisplayText, Url);
            return this;
        }
        public EMailContentBuilderObj AppendButtonLinker(String LinkText, String URL)
        {
            this.ContentBuilder.Append("<a target=\"_blank\" href=\"" + URL + "\" class=\"ButtonLinker\">" + LinkText + "</a>");
            // Registers the ButtonLinker rule on first use; without it the class would have no
            // rule in the style block.
            this.AddButtonLinkerStyle();
            return this;
        }
        //增加图片【不建议】
        public EMailContentBuilderObj AppendImage(Image LinkedImage)
        {
            if (LinkedImage != null)
            {
                // Incrementing first keeps the src reference and the ContentId on the same number.
                this.ImageSerial++;
                this.ContentBuilder.AppendFormat("<img src=\"cid:PIC{0}\">", this.ImageSerial);
                // The image is re-encoded as PNG whatever its source format, which matches the
                // declared media type.
                LinkedResource lkr = new LinkedResource(ImageToStream(LinkedImage), "image/png");
                lkr.ContentId = "PIC" + this.ImageSerial;
                this.LinkedImageList.Add(lkr);
            }
            return this;
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        /// <param name="ImageFileName"></param>
        /// <returns></returns>
        public EMailContentBuilderObj AppendImage(string ImageFileName)
        {
            if (File.Exists(ImageFileName))
            {
                // The image is disposed once AppendImage returns, after its PNG bytes have been
                // copied into a MemoryStream; a missing file is skipped without any markup.
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(ImageFileName))
                {
                    this.AppendImage(image);
                }
            }
            return this;
        }

        //增加分割符
        public EMailContentBuilderObj AppendRowLine()
        {
            // AppendLine only adds a newline after the rule in the HTML source.
            this.ContentBuilder.AppendLine("<hr />");
            return this;
        }
        //开始表格
        public EMailContentBuilderObj BeginTable()
        {
            this.ContentBuilder.AppendLine("<table style=\"width:100%; border-collapse:collapse;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
            // The first table registers the TableHead and TableTD rules used by BeginTableRow and
            // BeginTableCell.
            this.AddTableStyle();
            return this;
        }
        //结束表格
        public EMailContentBuilderObj EndTable()
        {
            this.ContentBuilder.AppendLine("</table>");
            return this;
        }
        //开始表格行
        public EMailContentBuilderObj BeginTableRow(bool IsHead = false)
        {
            if (IsHead)
            {
                this.ContentBuilder.AppendLine("  <tr class=\"TableHead\">");
            }
            else
            {
                this.ContentBuilder.AppendLine("  <tr>");
            }
            return this;
        }
        //结束表格行
        public EMailContentBuilderObj EndTableRow()
        {
            this.ContentBuilder.AppendLine("  </tr>");
            return this;
        }
        public EMailContentBuilderObj BeginTableCell(StringAlignment TextAlign = StringAlignment.Near, int ColSpan = 0, int RowSpan = 0)
        {
            this.ContentBuilder.Append("    <td class=\"TableTD\"");
            // Zero leaves the attribute out; any other value, including a negative one, is written
            // as given.
            if (ColSpan != 0)
            {
                this.ContentBuilder.Append(" colspan=\"" + ColSpan + "\"");
            }
            if (RowSpan != 0)
            {
                this.ContentBuilder.Append(" rowspan=\"" + RowSpan + "\"");
            }
            // Near writes no style attribute, so the cell keeps its default alignment.
            switch (TextAlign)
            {
                case StringAlignment.Center:
                    this.ContentBuilder.Append(" style=\"text-align:center;\"");
                    break;
                case StringAlignment.Far:
                    this.ContentBuilder.Append(" style=\"text-align:right;\"");
                    break;
            }
            this.ContentBuilder.AppendLine(">");
            return this;
        }
        public EMailContentBuilderObj EndTableCell()
        {
            this.ContentBuilder.AppendLine("    </td>");
            return this;
        }

        /// <summary>
        /// Keeps the table CSS from being written twice when several tables are built.
        /// </summary>
        private bool IsTableStyleAdded = false;
        private void AddTableStyle()
        {
            if (!IsTableStyleAdded)
            {
                IsTableStyleAdded = true;

                CSSBuilder.AppendLine(".TableHead");
                CSSBuilder.AppendLine("{");
                CSSBuilder.AppendLine("    background:#EEEEEE;");
                CSSBuilder.AppendLine("    font-weight:bold;");
                CSSBuilder.AppendLine("    height:25px;");
                CSSBuilder.AppendLine("    line-height:25px;");
                CSSBuilder.AppendLine("}");

                CSSBuilder.AppendLine(".TableTD");
                CSSBuilder.AppendLine("{");
                CSSBuilder.AppendLine("    border:1px solid #CCCCCC;");
                CSSBuilder.AppendLine("    padding:2px;");
                CSSBuilder.AppendLine("    vertical-align:text-top;");
                CSSBuilder.AppendLine("}");
            }
        }
        private bool IsButtonLinkerStyleAdded = false;
        private void AddButtonLinkerStyle()
        {
            if (!IsButtonLinkerStyleAdded)
            {
                IsButtonLinkerStyleAdded = true;

                CSSBuilder.AppendLine(".ButtonLinker");
                CSSBuilder.AppendLine("{");
                CSSBuilder.AppendLine("    background:#008cba;");//按钮的颜色
                CSSBuilder.AppendLine("    border-color:#007295;");//边界的颜色
                CSSBuilder.AppendLine("    color:white;");//字体的颜色
                CSSBuilder.AppendLine("    padding:10px;");//按钮的边距
                CSSBuilder.AppendLine("    margin:5px 5px;");//每个按钮的间距
                CSSBuilder.AppendLine("    width:75px;");
                CSSBuilder.AppendLine("}");
            }
        }

        /// <summary>
        /// The stream is left open because the LinkedResource reads it later.
        /// </summary>
        private MemoryStream ImageToStream(Image a)
        {
            MemoryStream stream = new MemoryStream();
            a.Save(stream, ImageFormat.Png);
            // Rewinds after Save, which leaves the position at the end; otherwise reading would
            // start there and yield no data.
            stream.Position = 0;
            return stream;
        }
        private string GetCSSHeader()
        {
            // Length is zero only when neither style set was added.
            if (CSSBuilder.Length != 0)
            {
                return "<style>\r\n" + CSSBuilder.ToString() + "</style>";
            }
            else
            {
                return "";
            }
        }
    }
}
