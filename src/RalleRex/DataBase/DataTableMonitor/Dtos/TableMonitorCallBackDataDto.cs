using RalleRex.DataBase.DataTableMonitor.Types;

namespace RalleRex.DataBase.DataTableMonitor.Dtos {
    /// <summary>
    /// 数据表监控回调数据传输对象
    /// </summary>
    public class TableMonitorCallBackDataDto {
		/// <summary>
		/// 数据库名称
		/// </summary>
		public string DataBaseName { get; set; }

		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName { get; set; }

        /// <summary>
        /// 日志表名称
        /// </summary>
        public string LogTableName { get; set; }

        /// <summary>
        /// 回调函数
        /// </summary>
        public TableMonitorCallBackDelegate CallBack { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public MonitorTableOperationTypes MonitorOperationType { get; set; }

        /// <summary>
        /// 数据库连接参数
        /// </summary>
        public ConnectionParamObj ConnectionParam { get; set; }

        /// <summary>
        /// 获取唯一键
        /// </summary>
        /// <returns></returns>
        public string GetKey() {
            // The key is database plus table, so a table can hold only one watch at a time;
            // registering the same pair again replaces the entry, as it replaces the trigger.
            return DataBaseName + "." + TableName;
        }
    }
}
