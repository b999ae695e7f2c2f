/*
 * Owner-drawn list box that paints each item, read as a TableItemObj, as a checked or unchecked
 * checkbox image followed by its table name, plus a silver right-edge line and the focus
 * rectangle. The constructor turns on double buffering and fixed 20-pixel owner drawing, then
 * hooks the DrawItem handler that does all painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace LANVEVEL
{
    /// <summary>
    /// 可以上下拖拽的列表控件
    /// </summary>
    public class SMTListBox : ListBox
    {
        public SMTListBox()
        {
            // 设置绘制参数
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            ItemHeight = 20;
            BorderStyle = BorderStyle.FixedSingle;
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += new DrawItemEventHandler(DrawItemEvent);
        }
         
        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// 绘制选项
        /// </summary>
        private void DrawItemEvent(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, so the bounds test keeps painting within
            // the item list.
            if (e.Index >= 0 && Items.Count > e.Index && Items[e.Index] != null)
            {
                TableItemObj DrawItemObj = Items[e.Index] as TableItemObj;

                e.DrawBackground();

                // 偏移的位置
                Rectangle LocationRect = e.Bounds;
                // Shrinking 4 per side then shifting right 2 leaves a 6-pixel left and 2-pixel
                // right margin: bounds X=0, Width=100 become X=6, right edge 98.
                LocationRect.Inflate(-4, 0);
                LocationRect.Offset(2, 0);
                if (DrawItemObj.IsChecked)
                {
                    e.Graphics.DrawTextAndImage(Properties.Resources.CheckBox_Checked, DrawItemObj.TableName, e.Graphics.GetDefaultFont(8), e.Graphics.GetBrush(e.ForeColor), LocationRect,
                         StringAlignment.Near);
                }
                else
                {
                    e.Graphics.DrawTextAndImage(Properties.Resources.CheckBox_UnChecked, DrawItemObj.TableName, e.Graphics.GetDefaultFont(8), e.Graphics.GetBrush(e.ForeColor), LocationRect,
                         StringAlignment.Near);
                }

                // Right is one past the last pixel, so Right - 1 keeps the line inside the item.
                e.Graphics.DrawLine(Pens.Silver, e.Bounds.Right - 1, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom);
                e.DrawFocusRectangle();
            }
        }
    }
}
