/*
 * Builds an Aspose.Cells workbook from a list of ExcelObj sheet descriptions and writes it to a
 * file or to a MemoryStream. Objects are collected into one private list through the constructors
 * or AddExcelObj. SaveToFile and SaveToStream each rebuild the whole workbook from that list
 * through GenWorkbook, so they can be called repeatedly and in any order. GenWorkbook turns each
 * ExcelObj into one worksheet, in list order, applying page setup, column widths, row heights,
 * cell styles, spans, comments, values and frozen panes. Dispose only empties the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Aspose.Cells;
using RalleRex;
using RalleRexObj;

namespace RalleRex.Excel
{
    public class ExcelObjToExcelFileObj : IDisposable
    {

        #region 初始化

        //表中对象集
        private readonly List<ExcelObj> _ExcelObjList = new List<ExcelObj>();

        #endregion //End Of 初始化

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelObjToExcelFileObj()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelObjToExcelFileObj(ExcelObj ExcelObj)
        {
            // List order is sheet order, so this object becomes the first worksheet.
            this._ExcelObjList.Add(ExcelObj);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelObjToExcelFileObj(List<ExcelObj> ExcelObjList)
        {
            // AddRange copies the references in order, so later changes to the caller's list do
            // not reach this one; a null list throws ArgumentNullException.
            this._ExcelObjList.AddRange(ExcelObjList);
        }

        #endregion 构造函数

        #region 以集合方式处理

        /// <summary>
        /// 增加对象
        /// </summary>
        /// <param name="ExcelObj">Excel对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddExcelObj(ExcelObj ExcelObj)
        {
            // Appended objects become sheets after those already held; nothing is checked here, so
            // the result is true in every case.
            this._ExcelObjList.Add(ExcelObj);
            return true;
        }

        /// <summary>
        /// 增加对象
        /// </summary>
        /// <param name="ExcelObj">Excel对象集</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddExcelObj(List<ExcelObj> ExcelObjList)
        {
            // A batch is appended in its own order after the objects already held, and the result
            // is likewise always true.
            this._ExcelObjList.AddRange(ExcelObjList);
            return true;
        }

        #endregion //以集合方式处理

        #region 文件处理
        /// <summary>
        /// 文件存储
        /// </summary>
        /// <param name="FileName">文件名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveToFile(string FileName)
        {
            //生成数据集
            Workbook workbook = GenWorkbook(this._ExcelObjList);

            //获取类型
            Aspose.Cells.SaveFormat st = Aspose.Cells.SaveFormat.Excel97To2003;
            // Only an xlsx extension switches to the newer format; any other or missing extension
            // saves in the 97-2003 format. GetExtension keeps the leading dot.
            if (Path.GetExtension(FileName).ToLower().IsSame(".xlsx"))
            {
                st = Aspose.Cells.SaveFormat.Xlsx;
            }


            //对文件进行存储
            workbook.Save(FileName, st);

            // Reaching this line means Save did not throw; failures surface as exceptions, never
            // as false.
            return true;
        }

        /// <summary>
        /// 获取流
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream SaveToStream()
        {
            //生成数据集
            Workbook workbook = GenWorkbook(this._ExcelObjList);

            //对文件进行存储
            return workbook.SaveToStream();
        }

        #endregion 文件处理

        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the list is cleared, so a later save builds a workbook without any of the
            // earlier sheets.
            this._ExcelObjList.Clear();
        }
        #endregion //End Of 释放资源

        #region 业务函数

        /// <summary>
        /// 生成数据集
        /// </summary>
        /// <param name="ExcelObjList">Excel对象集</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Workbook GenWorkbook(List<ExcelObj> ExcelObjList)
        {
            //创建
            Workbook workbook = new Workbook();
            // The try exists to log a failure; the catch rethrows, so callers still see the
            // exception.
            try
            {
                //创建
                for (int i = 0; i < ExcelObjList.Count; i++)
                {
                    //对象
                    ExcelObj EachObj = ExcelObjList[i];
                    //工作表
                    Worksheet worksheet;
                    // A new Workbook already contains one worksheet, so the first object renames
                    // that sheet instead of adding one; every later object appends a new sheet.
                    if (i == 0)
                    {
                        worksheet = workbook.Worksheets[i];
                        worksheet.Name = EachObj.SheetName;
                    }
                    else
                    {
                        worksheet = workbook.Worksheets.Add(EachObj.SheetName);
                    }

                    //页面设置
                    //纸张大小
                    switch (EachObj.PageSetup.PageSize)
                    {
                        // Sizes not listed in this switch keep the workbook's default paper size.
                        case ExcelPageSizes.A4:
                            worksheet.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
                            break;
                        case ExcelPageSizes.A5:
                            worksheet.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA5;
                            break;
                        case ExcelPageSizes.A3:
                            worksheet.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA3;
                            break;
                        case ExcelPageSizes.A10X11:
                            worksheet.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.Paper10x11;
                            break;
                    }
                    //横竖版
                    if (EachObj.PageSetup.IsLandscape)
                    {
                        // Orientation is always set: landscape when IsLandscape is true, portrait
                        // otherwise.
                        worksheet.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;
                    }
                    else
                    {
                        worksheet.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Portrait;
                    }
                    //页边距
                    if (EachObj.PageSetup.LeftMargin > -1)
                    {
                        // A margin of -1 or below is skipped and keeps the default; 0 and above
                        // are applied as given.
                        worksheet.PageSetup.LeftMargin = EachObj.PageSetup.LeftMargin;
                    }
                    if (EachObj.PageSetup.TopMargin > -1)
                    {
                        worksheet.PageSetup.TopMargin = EachObj.PageSetup.TopMargin;
                    }
                    if (EachObj.PageSetup.RightMargin > -1)
                    {
                        worksheet.PageSetup.RightMargin = EachObj.PageSetup.RightMargin;
                    }
                    if (EachObj.PageSetup.BottomMargin > -1)
                    {
                        worksheet.PageSetup.BottomMargin = EachObj.PageSetup.BottomMargin;
                    }
                    //对当前页进行处理以便适应一页
                    if (EachObj.PageSetup.IsFitToPage)
                    {
                        // Only the width is limited to one page; the number of pages in height is
                        // not set here.
                        worksheet.PageSetup.FitToPagesWide = 1;
                    }

                    //列
                    Aspose.Cells.Cells cells = worksheet.Cells;
                    for (int j = 0; j < EachObj.ColumnWidths.Count; j++)
                    {
                        // Widths are in pixels and apply from column 0 onward; the count of
                        // ColumnWidths also caps how many data items per row are written below.
                        cells.SetColumnWidthPixel(j, EachObj.ColumnWidths[j]);
                    }
                    //行
                    for (int j = 0; j < EachObj.RowHeights.Count; j++)
                    {
                        // Heights in pixels apply from row 0 onward; rows past the list keep the
                        // default height.
                        cells.SetRowHeightPixel(j, EachObj.RowHeights[j]);
                    }
                    //跳过的单元格
                    List<string> jumpList = new List<string>();
                    // jumpList holds the names (such as B2) of cells covered by a span, so a later
                    // data item that lands on such a cell does not replace the style the span gave
                    // it.
                    for (int j = 0; j < EachObj.Datas.Count; j++)
                    {
                        // k counts data items in row j, while realI is the sheet column; the two
                        // drift apart once a cell spans columns. The loop ends at the smaller of
                        // ColumnWidths.Count and the row's item count, so with no column widths no
                        // cell is written. The indexer below takes the item index first and the
                        // row second.
                        for (int k = 0, realI = 0; k < EachObj.ColumnWidths.Count; realI++)
                        {
                            //超出集合
                            if (k >= EachObj.Datas[j].Count) //遇到超出集合时，跳出该行
                            {
                                // A row with fewer items than columns simply leaves the remaining
                                // columns empty.
                                break;
                            }
                            //单元格对象
                            ExcelCellObj EachCell = EachObj[k, j];
                            //获取单元格
                            Aspose.Cells.Cell currentCell = cells[j, realI];
                            //样式
                            Aspose.Cells.Style style = new Style();
                            // Each cell gets a fresh Style, so no setting carries over from the
                            // previous cell; vertical centering applies to every written cell.
                            style.VerticalAlignment = TextAlignmentType.Center;

                            //字体
                            if (EachCell.FontSize > 0)
                            {
                                // A FontSize of zero or below falls back to the sheet's
                                // DefaultFontSize.
                                style.Font.DoubleSize = (double)EachCell.FontSize;
                            }
                            else
                            {
                                style.Font.DoubleSize = (double)EachObj.DefaultFontSize;
                            }
                            // The font name falls back to DefaultFontName whenever IsNotEmpty
                            // reports the cell's name as empty.
                            if (EachCell.FontName.IsNotEmpty(true))
                            {
                                style.Font.Name = EachCell.FontName;
                            }
                            else
                            {
                                style.Font.Name = EachObj.DefaultFontName;
                            }
                            // Bold, italic and underline come straight from the cell with no sheet
                            // default; underline is either single or none.
                            style.Font.IsBold = EachCell.IsBold;
                            style.Font.IsItalic = EachCell.IsItalic;
                            style.Font.Underline = EachCell.IsUnderline ? Aspose.Cells.FontUnderlineType.Single : Aspose.Cells.FontUnderlineType.None;

                            //背景颜色
                            if (EachCell.BackgroundColor != Color.Transparent)
                            {
                                // Any color other than Color.Transparent is paired with a solid
                                // pattern; Transparent leaves the cell unfilled.
                                style.BackgroundColor = EachCell.BackgroundColor;
                                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                            }
                            else
                            {
                                style.Pattern = Aspose.Cells.BackgroundType.None;
                            }

                            //边框线
                            if (EachCell.Border.LeftBorder)
                            {
                                // Each flagged side gets a thin line; unflagged sides get no
                                // border.
                                style.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                            }
                            if (EachCell.Border.TopBorder)
                            {
                                style.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                            }
                            if (EachCell.Border.RightBorder)
                            {
                                style.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                            }
                            if (EachCell.Border.BottomBorder)
                            {
                                style.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                            }

                            //单元格格式
                            //这里只处理了数字
                            if (EachCell.CellFormat == ExcelCellFormat.Number)
                            {
                                // Only the Number format sets a number style; every other
                                // ExcelCellFormat keeps the cell's default format.
                                style.Number = 4; //0.00
                            }

                            //处理跨行跨列
                            if (EachCell.ColSpan > 1 || EachCell.RowSpan > 1)
                            {
                                // Example: RowSpan 2 and ColSpan 3 at row 0, column 0 styles and
                                // records B1, C1, A2, B2 and C2, skipping the top-left A1, which
                                // is styled further down.
                                for (int rSpan = 0; rSpan < EachCell.RowSpan; rSpan++)
                                {
                                    for (int cSpan = 0; cSpan < EachCell.ColSpan; cSpan++)
                                    {
                                        if (cSpan == 0 && rSpan == 0)
                                        {
                                            continue;
                                        }
                                        cells[j + rSpan, realI + cSpan].SetStyle(style);
                                        jumpList.Add(cells[j + rSpan, realI + cSpan].Name);
                                    }
                                }
                            }

                            //对齐方式
                            switch (EachCell.Align)
                            {
                                // Left and any other value keep the default horizontal alignment.
                                case ExcelCellAligns.Center:
                                    style.HorizontalAlignment = TextAlignmentType.Center;
                                    break;
                                case ExcelCellAligns.Right:
                                    style.HorizontalAlignment = TextAlignmentType.Right;
                                    break;
                            }

                            //增加到集合
                            if (!jumpList.Contains(currentCell.Name))
                            {
                                // A cell already covered by an earlier span keeps that span's
                                // style and its own is dropped, but its comment and value are
                                // still written below.
                                currentCell.SetStyle(style);
                            }

                            //如果有批注，则加
                            if (EachCell.Comment.IsNotEmpty(true))
                            {
                                // Comments.Add returns the index of the new comment, which is then
                                // used to fetch it and set its text.
                                int commentIndex = worksheet.Comments.Add(currentCell.Row, currentCell.Column);
                                Aspose.Cells.Comment comment = worksheet.Comments[commentIndex];
                                comment.Note = EachCell.Comment;
                            }

                            //如果有跨列，则合并单元格
                            if (EachCell.RowSpan != 1 || EachCell.ColSpan != 1)
                            {
                                // Merge takes the top-left row and column, then the row and column
                                // counts, so RowSpan 2 and ColSpan 3 at (0,0) merges A1:C2; the
                                // value written next lands in A1.
                                cells.Merge(j, realI, EachCell.RowSpan, EachCell.ColSpan);
                            }

                            //增加值
                            currentCell.PutValue(EachCell.Value);

                            // k advances once per data item, independently of realI.
                            k++; //循环中自加，避免 foreach 不能改变枚举值的问题

                            // Together with realI++ in the loop header, this moves realI past the
                            // spanned columns: a ColSpan 2 item at column 0 gives 0+2-1=1, then 2,
                            // so the next item starts in column C. A ColSpan of 1 gives plain
                            // one-column steps.
                            realI = realI + EachCell.ColSpan - 1; //增加后面的跨列
                        }
                    }

                    //如果设置了冻结行
                    if (EachObj.FreezeRowCount != 0 || EachObj.FreezeColumnCount != 0)
                    {
                        // The counts are passed both as the split cell and as the frozen row and
                        // column counts, so FreezeRowCount 1 with FreezeColumnCount 0 keeps the
                        // top row fixed while scrolling.
                        worksheet.FreezePanes(EachObj.FreezeRowCount, EachObj.FreezeColumnCount, EachObj.FreezeRowCount, EachObj.FreezeColumnCount);
                    }
                }

                // With an empty list the loop never runs, and the workbook keeps only the sheet it
                // was created with.
                return workbook;

            }
            catch (Exception ex)
            {
                // The message is logged first, then the plain throw rethrows the exception with
                // its original stack trace to callers of SaveToFile and SaveToStream.
                LogObj.AddDataBaseLog("报表", "错误", "生成 Excel 时发生错误：" + ex.Message);
                throw;
            }
        }

        #endregion //End 业务函数
    }
}
