using RalleRex.DataBase;
using System;
using System.Windows.Forms;

namespace LANVEVEL
{
    public partial class SetFieldMapForm : Form
    {
        FieldMappingItem mItem;
        TableItemObj mTable;
        DataBaseObj mSourceDB;

        public SetFieldMapForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads one field's mapping into the dialog. OK writes the edits back into Item; Cancel
        /// leaves it as it was.
        /// </summary>
        public void SetFieldMap(FieldMappingItem Item, TableItemObj Table, DataBaseObj SourceDB)
        {
            mItem = Item;
            mTable = Table;
            mSourceDB = SourceDB;

            SourceFieldNameEdit.Text = Item.SourceFieldName;
            DestFieldNameEdit.Text = Item.DestFieldName;
            DestFieldTypeEdit.Text = Item.DestFieldType;
            FieldValueEdit.Text = Item.FieldValue;
            radioCustomSQL.Checked = Item.FieldValueSyncroMode == FieldValueSyncroModes.CustomSQL;
            radioDirect.Checked = !radioCustomSQL.Checked;
            RadioValueMode_CheckedChanged(null, null);
        }

        /// <summary>
        /// The value SQL can only be edited in CustomSQL mode.
        /// </summary>
        private void RadioValueMode_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueEdit.SetEnabled(radioCustomSQL.Checked);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (radioCustomSQL.Checked)
            {
                if (FieldValueEdit.Text.Trim().IsEmpty())
                {
                    MessageBox.Show("请输入字段值 SQL 语句 !");
                    return;
                }

                // The value must run against the source table, or the dialog stays open.
                if (!TestValueSQL())
                {
                    return;
                }
            }

            mItem.DestFieldName = DestFieldNameEdit.Text;
            mItem.DestFieldType = DestFieldTypeEdit.Text;
            mItem.FieldValueSyncroMode = radioCustomSQL.Checked ? FieldValueSyncroModes.CustomSQL : FieldValueSyncroModes.Direct;
            mItem.FieldValue = FieldValueEdit.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Selects the value from the source table without reading data, as SetFilterForm tests a
        /// filter. Returns false and shows the error and the statement when the query fails.
        /// </summary>
        private bool TestValueSQL()
        {
            string strSQL = "SELECT " + FieldValueEdit.Text + " FROM " + mSourceDB.GetConvertTableName("", mTable.TableName) + " WHERE 1 = 0";
            try
            {
                mSourceDB.GetSQLValue(strSQL, 0);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("字段值 SQL 存在语法错误：" + ex.Message + "\r\n\r\n测试语句：" + strSQL, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
