/*
 * Watches SQL Server tables for inserted, updated or deleted rows and reports them through
 * callbacks. Each Monitor method switches the connection to the target database and creates a log
 * table if it is missing. It then replaces any trigger named after the table with one that copies
 * one field of each affected row into that log table, switches back, and stores a registration
 * keyed by database and table. The first registration starts a shared timer. Every three seconds
 * the timer opens a fresh connection from each stored parameter set, reads the log table, passes
 * the rows to the callback and deletes them. CancelMonitor drops the trigger and the log table and
 * removes the registration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RalleRex.DataBase.DataTableMonitor.Dtos;
using RalleRex.DataBase.DataTableMonitor.Types;
using System.Timers;
using RalleRex.DataBase.DataTableMonitor.Model;

namespace RalleRex.DataBase.DataTableMonitor {
    /// <summary>
    /// 数据表监控对象
    /// </summary>
    public class DataTableMonitorObj {
        /// <summary>
        /// 数据表监控列表
        /// </summary>
        private SortedDictionary<string, TableMonitorCallBackDataDto> m_SortedDictionary_DataTableMonitorList = new SortedDictionary<string, TableMonitorCallBackDataDto>();

        /// <summary>
        /// 定时器
        /// </summary>
        private Timer m_TimerObj;

        /// <summary>
        /// 监控表字段更新
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        /// <param name="SaveFieldName">被保存的字段名</param>
        /// <param name="WhereFieldNameUpdate">需要配置的字段(当被监控表更新时, 该字段会被改变值)</param>
        /// <param name="WhereSQL">Where条件语句</param>
        public void MonitorUpdate(DataBaseObj DB, string DataBaseName, string TableName, string SaveFieldName, string WhereFieldNameUpdate, string WhereSQL, TableMonitorCallBackDelegate CallBack) {
            // Any database type other than MSSQL2000 throws here, before any SQL has run against
            // the connection.
            CheckDataBaseType_SQLServerOnly(DB);

            ///// 保存当前数据库名
            string CurrentDataBaseName = "SELECT DB_NAME()";
            // The current database name is read first so the finally block can switch the shared
            // connection back to it.
            object CurrentDataBaseName_Result = DB.GetSQLValue(CurrentDataBaseName, "");

            ///// 跳转到目标数据库
            CurrentDataBaseName = "USE " + DataBaseName;
            // The USE runs before the try, so if it fails there is nothing to restore; once it has
            // succeeded, the finally block always switches back.
            DB.ExecSQL(CurrentDataBaseName, false);

            ///// 监听操作表名称
            string LogTableName = GetLogTableName(DataBaseName, TableName);
            try
            {
                //创建表
                CreateMonitorLogTableIfNotExists(DB, DataBaseName, TableName);

                ///// 如果存在该触发器则删除
                string TriggerName = "TRIGGER_" + TableName;
                // OBJECT_ID gives NULL when no object has that name. The trigger name depends only
                // on the table name, so update, insert and delete watches on one table share a
                // single trigger, and the later call replaces the earlier one.
                object Exists = DB.GetSQLValue("SELECT OBJECT_ID(" + TriggerName.ToSQLText() + ")", null);
                if( !Exists.IsNull() )
                {
                    // CREATE TRIGGER fails if the name already exists, so an existing trigger is
                    // dropped first.
                    CurrentDataBaseName = " DROP TRIGGER " + TriggerName;
                    DB.ExecSQL(CurrentDataBaseName, false);
                }

                ///// 创建触发器
                StringBuilder SBTriggerSql = new StringBuilder();
            
                SBTriggerSql.AppendLine("CREATE TRIGGER " + TriggerName);
                SBTriggerSql.AppendLine("ON " + TableName + " AFTER UPDATE");
                SBTriggerSql.AppendLine("AS");
                SBTriggerSql.AppendLine("  SET NOCOUNT ON;");
                // UPDATE(column) is true when the column appears in the statement's SET list, even
                // if its value did not change. WhereFieldNameUpdate is placed into the SQL as
                // written, so it must be a bare column name.
                SBTriggerSql.AppendLine("  IF (UPDATE(" + WhereFieldNameUpdate + "))");
                SBTriggerSql.AppendLine("  BEGIN");
                SBTriggerSql.AppendLine("    INSERT INTO " + LogTableName + "(ID, OperationType, OperationDate, OperationTime, FieldName, FieldValue)");
                // SaveFieldName appears twice: through ToSQLText for the FieldName column, and
                // unchanged as the column whose value is copied. Operation type 2 marks updates.
                // Style 120 cut to 10 characters gives yyyy-mm-dd, and style 114 cut to 8 gives
                // hh:mi:ss. One log row is written per row in INSERTED.
                SBTriggerSql.AppendLine("    SELECT NEWID(), 2, CONVERT(VARCHAR(10), GETDATE(), 120), CONVERT(VARCHAR(8), GETDATE(), 114), " + SaveFieldName.ToSQLText() + ", " + SaveFieldName + " FROM INSERTED");
                // For updates, WhereSQL filters the copied rows one by one, because it becomes a
                // WHERE on the SELECT from INSERTED.
                if( WhereSQL.IsNotEmpty(true) )
                    SBTriggerSql.AppendLine("    WHERE " + WhereSQL);
                SBTriggerSql.AppendLine("  END");
                // CREATE TRIGGER must be the first statement of its batch, so it is sent as its
                // own call, separate from the USE.
                DB.ExecSQL(SBTriggerSql.ToString(), false);
            }
            finally
            {
                ///// 回到当前数据库
                CurrentDataBaseName = "USE " + CurrentDataBaseName_Result;
                // Switching back matters because the same connection keeps running later statements,
                // so it runs even when a step before it throws.
                DB.ExecSQL(CurrentDataBaseName, false);
            }

            ///// 加入监控列表
            TableMonitorCallBackDataDto DTO = new TableMonitorCallBackDataDto();
            DTO.DataBaseName = DataBaseName;
            DTO.TableName = TableName;
            DTO.LogTableName = LogTableName;
            DTO.CallBack = CallBack;
            DTO.MonitorOperationType = MonitorTableOperationTypes.Update;
            // The connection parameters are stored so the timer can open its own connection later
            // instead of sharing the caller's DB object.
            DTO.ConnectionParam = DB.GetConnectionParam();
            // A second watch on the same table replaces the entry, as it has replaced the trigger.
            lock (m_SortedDictionary_DataTableMonitorList)
                m_SortedDictionary_DataTableMonitorList[DTO.GetKey()] = DTO;

            // This only starts the timer on the first registration; later calls leave the running
            // timer as it is.
            DoTimerRead();
        }

        /// <summary>
        /// 监控表插入
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        /// <param name="SaveFieldName">被保存的字段名</param>
        /// <param name="WhereSQL">Where条件语句</param>
        public void MonitorInsert(DataBaseObj DB, string DataBaseName, string TableName, string SaveFieldName, string WhereSQL, TableMonitorCallBackDelegate CallBack) {
            CheckDataBaseType_SQLServerOnly(DB);

            ///// 保存当前数据库名
            string CurrentDataBaseName = "SELECT DB_NAME()";
            object CurrentDataBaseName_Result = DB.GetSQLValue(CurrentDataBaseName, "");

            ///// 跳转到目标数据库
            CurrentDataBaseName = "USE " + DataBaseName;
            DB.ExecSQL(CurrentDataBaseName, false);

            ///// 监听操作表名称
            string LogTableName = GetLogTableName(DataBaseName, TableName);
            try
            {
                //创建表
                CreateMonitorLogTableIfNotExists(DB, DataBaseName, TableName);

                ///// 如果存在该触发器则删除
                string TriggerName = "TRIGGER_" + TableName;
                object Exists = DB.GetSQLValue("SELECT OBJECT_ID(" + TriggerName.ToSQLText() + ")", null);
                if (!Exists.IsNull())
                {
                    CurrentDataBaseName = " DROP TRIGGER " + TriggerName;
                    DB.ExecSQL(CurrentDataBaseName, false);
                }

                ///// 创建触发器
                StringBuilder SBTriggerSql = new StringBuilder();

                SBTriggerSql.AppendLine("CREATE TRIGGER " + TriggerName);
                // Apart from AFTER INSERT, the WhereSQL placement and the operation type, this
                // method follows the same steps as MonitorUpdate.
                SBTriggerSql.AppendLine("ON " + TableName + " AFTER INSERT");
                SBTriggerSql.AppendLine("AS");
                SBTriggerSql.AppendLine("  SET NOCOUNT ON;");

                // For inserts, WhereSQL becomes an IF that is evaluated once per statement. When
                // it is false, no row of that statement is logged; when it is true, every inserted
                // row is logged.
                if (WhereSQL.IsNotEmpty(true))
                    SBTriggerSql.AppendLine("  IF (" + WhereSQL + ")");

                SBTriggerSql.AppendLine("  BEGIN");
                SBTriggerSql.AppendLine("    INSERT INTO " + LogTableName + "(ID, OperationType, OperationDate, OperationTime, FieldName, FieldValue)");
                // Operation type 0 marks inserts; the values come from INSERTED.
                SBTriggerSql.AppendLine("    SELECT NEWID(), 0, CONVERT(VARCHAR(10), GETDATE(), 120), CONVERT(VARCHAR(8), GETDATE(), 114), " + SaveFieldName.ToSQLText() + ", " + SaveFieldName + " FROM INSERTED;");

                SBTriggerSql.AppendLine("  END");
                DB.ExecSQL(SBTriggerSql.ToString(), false);
            }
            finally
            {
                ///// 回到当前数据库
                CurrentDataBaseName = "USE " + CurrentDataBaseName_Result;
                DB.ExecSQL(CurrentDataBaseName, false);
            }

            ///// 加入监控列表
            TableMonitorCallBackDataDto DTO = new TableMonitorCallBackDataDto();
            DTO.DataBaseName = DataBaseName;
            DTO.TableName = TableName;
            DTO.LogTableName = LogTableName;
            DTO.CallBack = CallBack;
            DTO.MonitorOperationType = MonitorTableOperationTypes.Insert;
            DTO.ConnectionParam = DB.GetConnectionParam();
            lock (m_SortedDictionary_DataTableMonitorList)
                m_SortedDictionary_DataTableMonitorList[DTO.GetKey()] = DTO;

            DoTimerRead();
        }

        /// <summary>
        /// 监控表删除
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        /// <param name="SaveFieldName">被保存的字段名</param>
        /// <param name="WhereSQL">Where条件语句</param>
        public void MonitorDelete(DataBaseObj DB, string DataBaseName, string TableName, string SaveFieldName, string WhereSQL, TableMonitorCallBackDelegate CallBack) {
            CheckDataBaseType_SQLServerOnly(DB);

            ///// 保存当前数据库名
            string CurrentDataBaseName = "SELECT DB_NAME()";
            object CurrentDataBaseName_Result = DB.GetSQLValue(CurrentDataBaseName, "");

            ///// 跳转到目标数据库
            CurrentDataBaseName = "USE " + DataBaseName;
            DB.ExecSQL(CurrentDataBaseName, false);

            ///// 监听操作表名称
            string LogTableName = GetLogTableName(DataBaseName, TableName);
            try
            {
                //创建表
                CreateMonitorLogTableIfNotExists(DB, DataBaseName, TableName);

                ///// 如果存在该触发器则删除
                string TriggerName = "TRIGGER_" + TableName;
                object Exists = DB.GetSQLValue("SELECT OBJECT_ID(" + TriggerName.ToSQLText() + ")", null);
                if (!Exists.IsNull())
                {
                    CurrentDataBaseName = " DROP TRIGGER " + TriggerName;
                    DB.ExecSQL(CurrentDataBaseName, false);
                }

                ///// 创建触发器
                StringBuilder SBTriggerSql = new StringBuilder();

                SBTriggerSql.AppendLine("CREATE TRIGGER " + TriggerName);
                // Apart from AFTER DELETE, the operation type and the source table, this method
                // follows the same steps as MonitorInsert, including the once-per-statement IF for
                // WhereSQL.
                SBTriggerSql.AppendLine("ON " + TableName + " AFTER DELETE");
                SBTriggerSql.AppendLine("AS");
                SBTriggerSql.AppendLine("  SET NOCOUNT ON;");

                if (WhereSQL.IsNotEmpty(true))
                    SBTriggerSql.AppendLine("  IF (" + WhereSQL + ")");

                SBTriggerSql.AppendLine("  BEGIN");
                SBTriggerSql.AppendLine("    INSERT INTO " + LogTableName + "(ID, OperationType, OperationDate, OperationTime, FieldName, FieldValue)");
                // Operation type 1 marks deletes. Values are read from DELETED, because the
                // removed rows are only available there.
                SBTriggerSql.AppendLine("    SELECT NEWID(), 1, CONVERT(VARCHAR(10), GETDATE(), 120), CONVERT(VARCHAR(8), GETDATE(), 114), " + SaveFieldName.ToSQLText() + ", " + SaveFieldName + " FROM DELETED;");

                SBTriggerSql.AppendLine("  END");
                DB.ExecSQL(SBTriggerSql.ToString(), false);
            }
            finally
            {
                ///// 回到当前数据库
                CurrentDataBaseName = "USE " + CurrentDataBaseName_Result;
                DB.ExecSQL(CurrentDataBaseName, false);
            }

            ///// 加入监控列表
            TableMonitorCallBackDataDto DTO = new TableMonitorCallBackDataDto();
            DTO.DataBaseName = DataBaseName;
            DTO.TableName = TableName;
            DTO.LogTableName = LogTableName;
            DTO.CallBack = CallBack;
            DTO.MonitorOperationType = MonitorTableOperationTypes.Delete;
            DTO.ConnectionParam = DB.GetConnectionParam();
            lock (m_SortedDictionary_DataTableMonitorList)
                m_SortedDictionary_DataTableMonitorList[DTO.GetKey()] = DTO;

            DoTimerRead();
        }

        /// <summary>
        /// 取消监控
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        public void CancelMonitor(DataBaseObj DB, string DataBaseName, string TableName)
        {
            CheckDataBaseType_SQLServerOnly(DB);

            // The trigger and the log table are dropped before the registration is removed. Log
            // rows not yet polled are lost and never reach the callback.
            DropOperatorTable(DB, DataBaseName, TableName);

            // This key must match TableMonitorCallBackDataDto.GetKey. Removing a key that is not
            // present does nothing.
            string Key = DataBaseName + "." + TableName;
            lock (m_SortedDictionary_DataTableMonitorList)
                m_SortedDictionary_DataTableMonitorList.Remove(Key);
        }

        /// <summary>
        /// 定时器(记录日志)
        /// </summary>
        private void DoTimerRead()
        {
            if (m_TimerObj == null)
            {
                m_TimerObj = new Timer();
                // The interval is 3000 ms, so a new poll starts three seconds after the previous
                // one has finished.
                m_TimerObj.Interval = 3000;
                m_TimerObj.Elapsed += TimerElapsed;
                m_TimerObj.Start();
            }
        }
        /// <summary>
        /// Polls every registered log table once per tick and delivers new rows to the matching
        /// callback.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first and restarting in the finally block means ticks never overlap. A slow
            // pass delays the next tick instead of running at the same time as it.
            m_TimerObj.Stop();
            try
            {
                // The Monitor methods and CancelMonitor change the dictionary on the calling
                // thread, so the tick walks a copy taken under the same lock.
                List<KeyValuePair<string, TableMonitorCallBackDataDto>> ItemList;
                lock (m_SortedDictionary_DataTableMonitorList)
                    ItemList = m_SortedDictionary_DataTableMonitorList.ToList();
                foreach (KeyValuePair<string, TableMonitorCallBackDataDto> item in ItemList)
                {
                    // Each entry gets its own connection for each tick, built from the stored
                    // parameters and disposed in the finally block.
                    DataBaseObj DB = new DataBaseObj();
                    try
                    {
                        // This call is outside the inner try. If it throws, the exception leaves
                        // the loop, the remaining entries are skipped for this tick, and the timer
                        // is still restarted.
                        DB.SetConnectionParam(item.Value.ConnectionParam);

                        try
                        {
                            // The database..table form names the log table in the target database
                            // without a USE on the new connection.
                            string SQL = " SELECT * FROM " + item.Value.DataBaseName + ".." + item.Value.LogTableName;
                            List<MonitorTableLogBase> ResultList = DB.Query<MonitorTableLogBase>(SQL);

                            // When the log table is empty, neither the callback nor the delete
                            // runs.
                            if( ResultList.Any() )
                            {
                                // The callback runs before the delete. If it throws, the rows stay
                                // in the log table and are delivered again on the next tick.
                                item.Value.CallBack.Invoke(ResultList);

                                // Only the IDs just read are deleted, so rows the trigger adds
                                // between the read and the delete are kept for the next tick.
                                SQL = " DELETE FROM " + item.Value.DataBaseName + ".." + item.Value.LogTableName
                                    + " WHERE ID IN " + ResultList.Select(a => a.ID).ToList().ToSQLText();
                                DB.ExecSQL(SQL, false);
                            }
                        }
                        catch( Exception ErrorObj )
                        {
                            RalleRexObj.LogObj.AddFileLog("Error", ErrorObj.Message);
                            // A failing entry is logged and the tick goes on with the next one.
                            continue;
                        }
                    }
                    finally
                    {
                        DB.Dispose();
                    }
                }
            }
            finally
            {
                m_TimerObj.Start();
            }
        }

        /// <summary>
        /// 检测数据库类型只能是 SQL Server
        /// </summary>
        /// <param name="DB">数据库</param>
        private void CheckDataBaseType_SQLServerOnly(DataBaseObj DB) {
            if (DB.DataBaseType != DBTypes.MSSQL2000) {
                throw new Exception("数据表监控功能只支持 SQL Server 数据库");
            }
        }

        /// <summary>
        /// 监听操作日志表
        /// </summary>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        private string GetLogTableName(string DataBaseName, string TableName) {
            // The name depends only on TableName and is the same for all three operation types.
            // For example, a table named Orders gives Orders_UPDATE_LOG.
            return "" + TableName + "_UPDATE_LOG";
        }

        /// <summary>
        /// 创建监控表
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        private void CreateMonitorLogTableIfNotExists(DataBaseObj DB, string DataBaseName, string TableName) {
            string LogTableName = GetLogTableName(DataBaseName, TableName);

            // The existence check is made in the named database, and the table is created only
            // when it is missing, so an existing log table and its rows are kept. It is created in
            // the current database, so the callers switch to DataBaseName first.
            if( DB.IsTableExists(DataBaseName, LogTableName) == false )
            {
                ///// 创建表
                DBTableCreateObj DBTableCreateObj = new DBTableCreateObj(typeof(MonitorTableLogBase));
                // The columns come from MonitorTableLogBase, the same type the timer reads rows
                // into. The trigger's column list therefore has to match its properties.
                DBTableCreateObj.SetTableName(LogTableName);
                DBTableCreateObj.DoUpdate(DB, MySQLEngineTypes.InnoDB);
            }
        }

        /// <summary>
        /// 删除监控表
        /// </summary>
        /// <param name="DB">数据库</param>
        /// <param name="DataBaseName">数据库名</param>
        /// <param name="TableName">表名</param>
        private void DropOperatorTable(DataBaseObj DB, string DataBaseName, string TableName) {
            // This uses the same trigger naming as the Monitor methods, so it removes whichever
            // watch type was installed last.
            string TriggerName = "TRIGGER_" + TableName;
            object CurrentDataBaseName_Result = DB.GetSQLValue("SELECT DB_NAME()", "");
            DB.ExecSQL("USE " + DataBaseName, false);
            try
            {
                // The existence check and the drop run as one statement, so a missing trigger
                // causes no error.
                DB.ExecSQL("IF OBJECT_ID(" + TriggerName.ToSQLText() + ") IS NOT NULL DROP TRIGGER " + TriggerName, false);
            }
            finally
            {
                // The connection is switched back before DropTable, which takes the database name
                // explicitly and so does not need the USE.
                DB.ExecSQL("USE " + CurrentDataBaseName_Result, false);
            }
            DB.DropTable(DataBaseName, GetLogTableName(DataBaseName, TableName));
        }
    }
}
