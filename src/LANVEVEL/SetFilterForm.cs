/*
 * Lets the user edit one table's settings in a dialog: an optional SQL filter with named macros,
 * and a mapping of source fields to destination fields and a destination table name. SetTableInfo
 * must be called before the form is shown, because every handler reads the mTable, mSchema,
 * mSourceDB and mDestDB fields that it stores. The macro and field lists are owner-drawn, and
 * their mouse handlers hit-test the same pixel columns the draw handlers use for their inline
 * links. Macro and mapping edits change the shared schema and table objects at once. BtnOK only
 * writes back the filter flag and text, the mapping flag and the destination table name.
 */
using RalleRex;
using RalleRex.DataBase;
using LANVEVEL.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace LANVEVEL
{
    public partial class SetFilterForm : Form
    {
        /// <summary>
        /// The table being edited. Its FieldMappingList holds the same objects as
        /// FieldMapList.Items, index for index.
        /// </summary>
        TableItemObj mTable;
        /// <summary>
        /// Holds MacroList, which MacroListBox mirrors index for index. Macro deletions depend on
        /// that alignment.
        /// </summary>
        ConfigSchemaObj mSchema;
        DataBaseObj mSourceDB;
        DataBaseObj mDestDB;

        public SetFilterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the table's current settings into the controls and fills the macro and
        /// field-mapping lists. When the table has no mappings yet, one is built per source column.
        /// </summary>
        public void SetTableInfo(TableItemObj Table, ConfigSchemaObj Schema, DataBaseObj SourceDB, DataBaseObj DestODB)
        {
            // Suspends FieldMapList repainting while many items are added; the finally block
            // always resumes it, even after an exception.
            FieldMapList.BeginUpdate();
            try
            {
                // The fields are assigned first because the handlers called below, and the
                // TextChanged handler fired by setting DestTableNameEdit.Text, read them.
                mTable = Table;
                mSchema = Schema;
                mSourceDB = SourceDB;
                mDestDB = DestODB;

                IsFilterCheck.Checked = Table.IsFilter;
                SQLEdit.Text = Table.FilterWhere;
                // Called directly because assigning Checked the value it already has raises no
                // CheckedChanged event, so the dependent controls would keep their designer state.
                IsFilterCheck_CheckedChanged(null, null);
                MacroListBox.Items.AddRange(Schema.MacroList.ToArray());

                // Outside the enterprise registration, the filter checkbox and the mapping option
                // are locked. The destination table list is then never loaded.
                if (MainForm.RegVer != RegVersions.Enterprise)
                {
                    IsFilterCheck.Enabled = false;
                    radioFieldMapping2.Enabled = false;
                }
                else
                {
                    GetTablesFromDB();
                }
                radioFieldMapping2.Checked = Table.IsUseMapping;
                // Called directly for the same reason as the filter handler above. The radio's
                // value may not change from its designer default.
                RadioFieldMapping_CheckedChanged(null, null);

                // Falls back to the source table name when no destination name is stored.
                DestTableNameEdit.Text = Table.DestTableName.IsNotEmpty() ? Table.DestTableName : Table.TableName;

                // Reuses the stored mappings when there is at least one. Otherwise it builds
                // defaults and stores them on the table.
                if (mTable.FieldMappingList != null && mTable.FieldMappingList.Any())
                {
                    FieldMapList.Items.AddRange(mTable.FieldMappingList.ToArray());
                }
                else
                {
                    if (mTable.FieldMappingList == null)
                    {
                        mTable.FieldMappingList = new List<FieldMappingItem>();
                    }

                    DBTableCreateObj objTableSchema = new DBTableCreateObj(Table.TableName);
                    // Each source column maps to a destination column of the same name. Its
                    // destination type is the column definition produced for the destination
                    // database, and it starts out selected for sync. The same object goes into the
                    // list box and the table's list, so later toggles edit the table directly.
                    foreach (DBTableCreateObj.FieldItemObj objFieldItem in objTableSchema.GetCurrentDataBaseFieldList(SourceDB))
                    {
                        FieldMappingItem objItem = new FieldMappingItem();
                        objItem.SourceFieldName = objFieldItem.FieldName;
                        objItem.DestFieldName = objFieldItem.FieldName;
                        objItem.DestFieldType = objFieldItem.GetFieldSQL(mDestDB);
                        objItem.IsSynchron = true;

                        FieldMapList.Items.Add(objItem);
                        mTable.FieldMappingList.Add(objItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                FieldMapList.EndUpdate();
            }
        }

        /// <summary>
        /// Enables all filter-editing controls together, following the checkbox.
        /// </summary>
        private void IsFilterCheck_CheckedChanged(object sender, EventArgs e)
        {
            SQLEdit.SetEnabled(IsFilterCheck.Checked);
            MacroListBox.SetEnabled(IsFilterCheck.Checked);
            BtnInsertMacro.Enabled = IsFilterCheck.Checked;
            BtnTest.Enabled = IsFilterCheck.Checked;
            BtnAddMacro.Enabled = IsFilterCheck.Checked;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // An enabled filter needs non-blank SQL. Whitespace-only text is rejected here.
            if (IsFilterCheck.Checked && SQLEdit.Text.Trim().IsEmpty())
            {
                MessageBox.Show("请输入数据过滤 SQL 语句 !");
                return;
            }

            if (IsFilterCheck.Checked)
            {
                // The filter must also run against the source database before anything is saved.
                if (!TestFilterSQL())
                {
                    return;
                }
            }

            // Only these four values are written back here. Mapping and macro changes were already
            // applied to the shared objects as they were made.
            mTable.IsFilter = IsFilterCheck.Checked;
            mTable.FilterWhere = SQLEdit.Text;
            mTable.IsUseMapping = radioFieldMapping2.Checked;
            mTable.DestTableName = DestTableNameEdit.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// A new macro is added only if the edit dialog returns OK. It is appended to both lists,
        /// which keeps their indexes aligned.
        /// </summary>
        private void BtnAddMacro_Click(object sender, EventArgs e)
        {
            using (MacroEditForm objF = new MacroEditForm())
            {
                MacroObj objMacro = new MacroObj();
                objF.SetMacro(objMacro);
                if (objF.ShowDialog() == DialogResult.OK)
                {
                    MacroListBox.Items.Add(objMacro);
                    mSchema.MacroList.Add(objMacro);
                }
            }
        }

        /// <summary>
        /// Draws each macro row in pixel columns. The name with an icon takes the first 195 px,
        /// then a divider. The value runs from 200 px to the right edge. Two link labels, drawn in
        /// the highlight text colour when the row is selected, sit after a divider at Right-85.
        /// </summary>
        private void MacroListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // A negative index occurs when there is no item to draw. Only the background and focus
            // rectangle are painted then.
            if (e.Index >= 0)
            {
                MacroObj m = MacroListBox.Items[e.Index] as MacroObj;
                
                //绘制文本
                e.Graphics.DrawTextAndImage(Resources.script, $"%{m.MacroName}%", e.Font, e.Graphics.GetBrush(e.ForeColor), e.Bounds, StringAlignment.Near);
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.X + 195, e.Bounds.Y, e.Bounds.X + 195, e.Bounds.Bottom);
                
                Rectangle rect = new Rectangle(e.Bounds.X + 200, e.Bounds.Y, e.Bounds.Width - 200, e.Bounds.Height);
                e.Graphics.DrawText(m.MacroValue, e.Font, e.Graphics.GetBrush(e.ForeColor), rect, StringAlignment.Near);

                //绘制 编辑 链接
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Right - 85, e.Bounds.Y, e.Bounds.Right - 85, e.Bounds.Bottom);

                // The first link occupies Right-80 to Right-45. The second occupies the last 35
                // px. For a 611 px row starting at 0, that is 531 to 566 and 576 to 611.
                rect = new Rectangle(e.Bounds.Right - 80, e.Bounds.Y, 35, e.Bounds.Height);
                e.Graphics.DrawText("编辑", e.Font, e.Graphics.GetBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : Color.DodgerBlue), rect, StringAlignment.Far);

                //绘制 删除 链接
                rect = new Rectangle(e.Bounds.Right - 35, e.Bounds.Y, 35, e.Bounds.Height);
                e.Graphics.DrawText("删除", e.Font, e.Graphics.GetBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : Color.DodgerBlue), rect, StringAlignment.Far);
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Shows a hand cursor over the link areas. These are X in Right-80 to Right-50, and X at
        /// or beyond Right-35.
        /// </summary>
        private void MacroListBox_MouseMove(object sender, MouseEventArgs e)
        {
            int iIndex = MacroListBox.IndexFromPoint(e.X, e.Y);
            if (iIndex >= 0)
            {
                //获得鼠标指针下的列表项对象
                Rectangle rect = MacroListBox.GetItemRectangle(iIndex);
                // IndexFromPoint can return the last item for points below it, so the Y check
                // limits hits to the item's rectangle.
                if (e.Y <= rect.Bottom)
                {
                    if ((e.X >= rect.Right - 80 && e.X <= rect.Right - 50) || (e.X >= rect.Right - 35))
                    {
                        this.Cursor = Cursors.Hand;
                        return;
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A click in the Right-80 to Right-50 band edits the macro in place and repaints. A click
        /// in the last 35 px asks for confirmation and then deletes it.
        /// </summary>
        private void MacroListBox_MouseDown(object sender, MouseEventArgs e)
        {
            int iIndex = MacroListBox.IndexFromPoint(e.X, e.Y);
            if (iIndex >= 0)
            {
                //获得鼠标指针下的列表项对象
                Rectangle rect = MacroListBox.GetItemRectangle(iIndex);
                MacroObj objMacro = MacroListBox.Items[iIndex] as MacroObj;

                if (e.Y <= rect.Bottom)
                {
                    if (e.X >= rect.Right - 80 && e.X <= rect.Right - 50)
                    {
                        using (MacroEditForm objF = new MacroEditForm())
                        {
                            objF.SetMacro(objMacro);
                            // The dialog edits objMacro directly, so the row is repainted whatever
                            // the dialog result.
                            objF.ShowDialog();
                            MacroListBox.Invalidate();
                        }
                    }
                    else if (e.X >= rect.Right - 35)
                    {
                        if (MessageBox.Show("确定要删除“" + objMacro.MacroName + "”宏变量吗？", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The same index is removed from both lists, relying on their
                            // alignment.
                            MacroListBox.Items.RemoveAt(iIndex);
                            mSchema.MacroList.RemoveAt(iIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the popup from the current schema macros each time, so macros just added or
        /// deleted are reflected. Clear prevents stale entries.
        /// </summary>
        private void BtnInsertMacro_Click(object sender, EventArgs e)
        {
            MacroMenu.Items.Clear();
            foreach (MacroObj objMacro in mSchema.MacroList)
            {
                ToolStripMenuItem objItem = new ToolStripMenuItem();
                objItem.Text = $"%{objMacro.MacroName}%";
                objItem.Tag = objMacro;
                objItem.Click += objItem_Click;

                MacroMenu.Items.Add(objItem);
            }

            // Anchored at the label's bottom-right corner and opening down and to the left.
            MacroMenu.Show(BtnInsertMacro, new Point(BtnInsertMacro.Width, BtnInsertMacro.Height), ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Replaces the current selection in SQLEdit with the %name% token, or inserts it at the
        /// caret when nothing is selected.
        /// </summary>
        private void objItem_Click(object sender, EventArgs e)
        {
            MacroObj objMacro = ((ToolStripMenuItem)sender).Tag as MacroObj;
            SQLEdit.SelectedText = $"%{objMacro.MacroName}%";
        }

        private void BtnTest_Click(object sender, EventArgs e)
        {
            // This check does not trim, so whitespace-only text still reaches the database test.
            if (SQLEdit.Text.IsNotEmpty())
            {
                if (TestFilterSQL())
                {
                    MessageBox.Show("过滤条件测试通过 !", "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("测试前请输入过滤条件语句 !", "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds SELECT 1 FROM the converted table name, WHERE 1 = 0, AND the filter, on three
        /// lines. Macro tokens are expanded afterwards. 1 = 0 makes the query return no rows while
        /// the database still has to parse the user's condition. Any exception is reported along
        /// with the expanded statement, and the result is false.
        /// </summary>
        private bool TestFilterSQL()
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("SELECT 1 FROM " + mSourceDB.GetConvertTableName("", mTable.TableName));
            sbSQL.AppendLine("WHERE 1 = 0");
            sbSQL.AppendLine("AND " + SQLEdit.Text);

            string strSQL = sbSQL.ToString();
            strSQL = mTable.ExpendMacro(strSQL, mSchema.MacroList);
            try
            {
                mSourceDB.GetSQLValue(strSQL, 0);

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("过滤条件存在语法错误：" + ex.Message + "\r\n\r\n测试语句：" + strSQL, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Fills the destination-name combo with the destination database's table names.
        /// </summary>
        private void GetTablesFromDB()
        {
            List<string> lstTable = mDestDB.GetTableList();

            DestTableNameEdit.Items.AddRange(lstTable.ToArray());
        }

        /// <summary>
        /// Wired only to radioFieldMapping2. Because the two radios share a group, selecting either
        /// one changes radioFieldMapping2.Checked, and that raises this event.
        /// </summary>
        private void RadioFieldMapping_CheckedChanged(object sender, EventArgs e)
        {
            DestTableNameEdit.Enabled = radioFieldMapping2.Checked;
            FieldMapList.SetEnabled(radioFieldMapping2.Checked);
            BtnSelectAll.Enabled = radioFieldMapping2.Checked;
            BtnIntervalSelAll.Enabled = radioFieldMapping2.Checked;
            BtnUnSelectAll.Enabled = radioFieldMapping2.Checked;
        }


        /// <summary>
        /// Reads the row from mTable.FieldMappingList by index, not from Items, and is guarded
        /// against a short or null list. The content rectangle is inset 4 px on each side and then
        /// shifted 2 px right, so text starts 6 px in. For a selected field, the arrow and
        /// destination name start 200 px further right, and a link is drawn in the last 40 px.
        /// </summary>
        private void FieldMapList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0 && mTable.FieldMappingList.Count > e.Index && mTable.FieldMappingList[e.Index] != null)
            {
                FieldMappingItem objItem = mTable.FieldMappingList[e.Index];

                e.DrawBackground();

                Rectangle rectEdit = e.Bounds;
                rectEdit.Inflate(-4, 0);
                rectEdit.Offset(2, 0);
                if (objItem.IsSynchron)
                {
                    e.Graphics.DrawTextAndImage(Resources.CheckBox_Checked, objItem.SourceFieldName, e.Graphics.GetDefaultFont(), e.Graphics.GetBrush(e.ForeColor), rectEdit, StringAlignment.Near);
                }
                else
                {
                    e.Graphics.DrawTextAndImage(Resources.CheckBox_UnChecked, objItem.SourceFieldName, e.Graphics.GetDefaultFont(), e.Graphics.GetBrush(e.ForeColor), rectEdit, StringAlignment.Near);
                }

                if (objItem.IsSynchron)
                {
                    rectEdit.Offset(200, 0);
                    e.Graphics.DrawTextAndImage(Resources.ToArrow, objItem.DestFieldName ?? "", e.Graphics.GetDefaultFont(), e.Graphics.GetBrush(e.ForeColor), rectEdit, StringAlignment.Near);

                    rectEdit = new Rectangle(e.Bounds.Right - 40, e.Bounds.Y, 40, e.Bounds.Height);
                    e.Graphics.DrawText("设置", e.Graphics.GetDefaultFont(), e.Graphics.GetBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : Color.DodgerBlue), rectEdit, StringAlignment.Near);
                }

                e.Graphics.DrawLine(Pens.Silver, e.Bounds.Right - 1, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom);

                e.DrawFocusRectangle();
            }
        }


        /// <summary>
        /// The hand cursor covers the last 90 px of a row, a wider band than the 40 px link.
        /// </summary>
        private void FieldMapList_MouseMove(object sender, MouseEventArgs e)
        {
            int iIndex = FieldMapList.IndexFromPoint(e.X, e.Y);
            if (iIndex >= 0)
            {
                Rectangle rectItem = FieldMapList.GetItemRectangle(iIndex);
                if (e.X >= rectItem.Right - 90)
                {
                    Cursor = Cursors.Hand;
                    return;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A click within 20 px of the row's left and top edges toggles sync. A click in the last
        /// 90 px opens the mapping dialog for that field, and the list repaints only when it
        /// returns OK.
        /// </summary>
        private void FieldMapList_MouseDown(object sender, MouseEventArgs e)
        {
            int iIndex = FieldMapList.IndexFromPoint(e.X, e.Y);
            if (iIndex >= 0)
            {
                FieldMappingItem objItem = FieldMapList.Items[iIndex] as FieldMappingItem;
                Rectangle rectItem = FieldMapList.GetItemRectangle(iIndex);

                if (e.X <= rectItem.Left + 20 && e.Y <= rectItem.Top + 20)
                {
                    if (objItem != null)
                    {
                        objItem.IsSynchron = !objItem.IsSynchron;
                    }
                    FieldMapList.Invalidate();
                    return;
                }
                else if (e.X >= rectItem.Right - 90)
                {
                    using (SetFieldMapForm objF = new SetFieldMapForm())
                    {
                        objF.SetFieldMap(objItem, mTable, mSourceDB);
                        if (objF.ShowDialog() == DialogResult.OK)
                        {
                            FieldMapList.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Space sets every selected row to the opposite of the first selected row's state. For
        /// example, if the first is checked and the others are mixed, all become unchecked. Handled
        /// is set so the list box does not also process the key.
        /// </summary>
        private void FieldMapList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                e.Handled = true;
                if (FieldMapList.SelectedItems.Count > 0)
                {
                    bool bCheck = !((FieldMappingItem)FieldMapList.SelectedItems[0]).IsSynchron;
                    for (int i = 0; i < FieldMapList.SelectedItems.Count; i++)
                    {
                        ((FieldMappingItem)FieldMapList.SelectedItems[i]).IsSynchron = bCheck;
                    }
                    FieldMapList.Invalidate();
                }
            }
        }

        private void FieldMapList_DoubleClick(object sender, EventArgs e)
        {
            if (FieldMapList.SelectedItem != null)
            {
                FieldMappingItem objField = FieldMapList.SelectedItem as FieldMappingItem;
                if (objField != null)
                {
                    objField.IsSynchron = !objField.IsSynchron;
                }
                FieldMapList.Invalidate();
            }
        }

        /// <summary>
        /// The icon shows when the text differs from the source table name and no combo item is
        /// selected. Typing a new name such as T2 for source table T shows it.
        /// </summary>
        private void DestTableNameEdit_TextChanged(object sender, EventArgs e)
        {
            TableNotExistsIcon.Visible = DestTableNameEdit.Text != mTable.TableName && DestTableNameEdit.SelectedIndex == -1;
        }

        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (object item in FieldMapList.Items)
            {
                ((FieldMappingItem)item).IsSynchron = true;
            }
            FieldMapList.Invalidate();
        }

        /// <summary>
        /// Inverts each row's sync flag individually rather than setting one value for all.
        /// </summary>
        private void BtnIntervalSelAll_Click(object sender, EventArgs e)
        {
            foreach (FieldMappingItem item in FieldMapList.Items)
            {
                item.IsSynchron = !item.IsSynchron;
            }
            FieldMapList.Invalidate();
        }

        private void BtnUnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (object item in FieldMapList.Items)
            {
                ((FieldMappingItem)item).IsSynchron = false;
            }
            FieldMapList.Invalidate();
        }
    }
}
