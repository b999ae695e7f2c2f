using DataBaseConnections;
using LANVEVEL.Business;
using LANVEVEL.Business.MultiLanguage;
using LANVEVEL.Models;
using RalleRex.DataBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LANVEVEL
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 当前软件版本。程序从未注册版开始，程序本身不会提升它。
        /// </summary>
        public static RegVersions RegVer = RegVersions.UnRegistered;

        /// <summary>
        /// Both stay null until a connect succeeds. The form owns them and disposes them on
        /// reconnect and on close.
        /// </summary>
        DataBaseObj mSourceDB;
        DataBaseObj mDestDB;
        /// <summary>
        /// 所有数据表设置对话框共用的方案（宏变量）
        /// </summary>
        ConfigSchemaObj mSchema = new ConfigSchemaObj();

        public MainForm()
        {
            InitializeComponent();

            // Both boxes hold the same boxed enum values. The connect handlers unbox SelectedItem
            // back to DataBaseTypes.
            object[] TypeList = Enum.GetValues(typeof(DataBaseTypes)).Cast<object>().ToArray();
            SourceTypeEdit.Items.AddRange(TypeList);
            DestTypeEdit.Items.AddRange(TypeList);
            // An item must be selected before any connect click, because a null SelectedItem would
            // fail the unboxing cast.
            SourceTypeEdit.SelectedIndex = 0;
            DestTypeEdit.SelectedIndex = 0;
        }

        private void BtnSourceConnect_Click(object sender, EventArgs e)
        {
            // The old connection is disposed first. If the new one fails the field becomes null
            // and Check is disabled.
            mSourceDB?.Dispose();
            // Cleared before connecting, so tables of the previous source never remain after a
            // failed connect.
            TableListBox.Items.Clear();
            mSourceDB = ConnectDataBase((DataBaseTypes)SourceTypeEdit.SelectedItem, SourceServerEdit.Text, SourcePortEdit.Text,
                SourceUserEdit.Text, SourcePasswordEdit.Text, SourceDataBaseEdit.Text);
            if (mSourceDB != null)
            {
                LoadTableList();
            }
            // Check needs both connections. A failed reconnect on either side turns it off.
            BtnCheck.Enabled = mSourceDB != null && mDestDB != null;
        }

        private void BtnDestConnect_Click(object sender, EventArgs e)
        {
            mDestDB?.Dispose();
            mDestDB = ConnectDataBase((DataBaseTypes)DestTypeEdit.SelectedItem, DestServerEdit.Text, DestPortEdit.Text,
                DestUserEdit.Text, DestPasswordEdit.Text, DestDataBaseEdit.Text);
            BtnCheck.Enabled = mSourceDB != null && mDestDB != null;
        }

        /// <summary>
        /// 创建并测试连接，显示连接结果。失败时返回 null。
        /// </summary>
        private DataBaseObj ConnectDataBase(DataBaseTypes Type, string Server, string Port, string User, string Password, string DataBase)
        {
            DataBaseObj objDB = null;
            try
            {
                // Password is not trimmed, so leading or trailing spaces stay part of it. A port
                // that converts to 0 selects the default-port overload.
                objDB = CreateDataBase(Type, Server.Trim(), Port.ToInt(0), User.Trim(), Password, DataBase.Trim());
                objDB.TryConnectionDataBase(true);
                MessageBox.Show(LanguageDataObj.Instance.GetText("ConnOK"), LanguageDataObj.Instance.GetText("DialogInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return objDB;
            }
            catch (Exception ex)
            {
                // Disposes a connection that was created but failed its test. Callers only get a
                // tested connection or null.
                objDB?.Dispose();
                MessageBox.Show(LanguageDataObj.Instance.FormatText("ConnError", ex.Message), LanguageDataObj.Instance.GetText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// 按数据库类型调用 DataBaseConnector 的创建方法；端口为空时使用方法的默认端口。
        /// </summary>
        private DataBaseObj CreateDataBase(DataBaseTypes Type, string Server, int Port, string User, string Password, string DataBase)
        {
            switch (Type)
            {
                case DataBaseTypes.SQLServer:
                    // An empty user name selects integrated authentication. Only SQL Server has
                    // that path.
                    if (User.IsEmpty())
                    {
                        // Any port of 0 or below falls back to the overload without a port.
                        return Port > 0 ? DataBaseConnector.CreateSqlServerIntegratedConnection(Server, DataBase, Port)
                            : DataBaseConnector.CreateSqlServerIntegratedConnection(Server, DataBase);
                    }
                    return Port > 0 ? DataBaseConnector.CreateSqlServerConnection(Server, User, Password, DataBase, Port)
                        : DataBaseConnector.CreateSqlServerConnection(Server, User, Password, DataBase);
                case DataBaseTypes.MySQL:
                    return Port > 0 ? DataBaseConnector.CreateMySqlConnection(Server, User, Password, DataBase, Port)
                        : DataBaseConnector.CreateMySqlConnection(Server, User, Password, DataBase);
                case DataBaseTypes.PostgresSQL:
                    return Port > 0 ? DataBaseConnector.CreatePostgresConnection(Server, User, Password, DataBase, Port)
                        : DataBaseConnector.CreatePostgresConnection(Server, User, Password, DataBase);
                case DataBaseTypes.Oracle:
                    return Port > 0 ? DataBaseConnector.CreateOracleConnection(Server, User, Password, DataBase, Port)
                        : DataBaseConnector.CreateOracleConnection(Server, User, Password, DataBase);
                // File-based types use only the DataBase text as a path. Server, port and user are
                // ignored, and only Access also takes Password.
                case DataBaseTypes.SQLServerCE:
                    return DataBaseConnector.CreateSqlServerCeConnection(DataBase);
                case DataBaseTypes.SQLite:
                    return DataBaseConnector.CreateSqliteConnection(DataBase);
                case DataBaseTypes.Access:
                    // 路径为空时 CreateAccessConnection 返回 null
                    return DataBaseConnector.CreateAccessConnection(DataBase, Password) ?? throw new ArgumentException("Path is empty");
                // Every other type is treated as Excel. The extension test ignores case, so
                // ".XLSX" also picks the xlsx connection.
                default:
                    return Path.GetExtension(DataBase).Equals(".xlsx", StringComparison.OrdinalIgnoreCase)
                        ? DataBaseConnector.CreateExcelXlsxConnection(DataBase)
                        : DataBaseConnector.CreateExcelConnection(DataBase);
            }
        }

        private void LoadTableList()
        {
            try
            {
                // If GetTableList throws, the list stays empty and only the error message is
                // shown.
                foreach (string TableName in mSourceDB.GetTableList())
                {
                    TableListBox.Items.Add(new TableItemObj() { TableName = TableName });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageDataObj.Instance.GetText("CantGetTableList") + ex.Message, LanguageDataObj.Instance.GetText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TableListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value when the click is below the last row.
            int iIndex = TableListBox.IndexFromPoint(e.X, e.Y);
            if (iIndex >= 0)
            {
                // 只有行左边绘制复选框的区域切换选中状态
                if (e.X <= TableListBox.GetItemRectangle(iIndex).Left + 22)
                {
                    TableItemObj objTable = (TableItemObj)TableListBox.Items[iIndex];
                    objTable.IsChecked = !objTable.IsChecked;
                    TableListBox.Invalidate();
                }
            }
        }

        private void TableListBox_DoubleClick(object sender, EventArgs e)
        {
            // 数据表设置需要源与目标两个数据库，与“检查”按钮同一条件
            TableItemObj objTable = TableListBox.SelectedItem as TableItemObj;
            if (objTable != null && mSourceDB != null && mDestDB != null)
            {
                using (SetFilterForm objF = new SetFilterForm())
                {
                    objF.SetTableInfo(objTable, mSchema, mSourceDB, mDestDB);
                    objF.ShowDialog(this);
                }
            }
        }

        private void BtnCheck_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageDataObj.Instance.GetText("WarnCheck"), LanguageDataObj.Instance.GetText("DialogAsk"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Only checked rows are sent. With none checked the list is empty.
            List<string> TableList = TableListBox.Items.Cast<TableItemObj>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();
            try
            {
                List<DataBaseCheckResult> ResultList = new ImportCheckerObj().CheckDataBase(mSourceDB, mDestDB, TableList);
                // One line per failure as "table: message", replacing the previous results.
                CheckResultEdit.Lines = ResultList.Select(r => r.TableName + ": " + r.ErrorInfo).ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LanguageDataObj.Instance.GetText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Either field is null if it never connected, hence the null-conditional calls.
            mSourceDB?.Dispose();
            mDestDB?.Dispose();
        }
    }
}
