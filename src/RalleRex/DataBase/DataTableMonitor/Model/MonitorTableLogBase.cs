using System;
using RalleRex.DataBase.DataTableMonitor.Types;
using RalleRex.CommonEventArg;

namespace RalleRex.DataBase.DataTableMonitor.Model
{

    /// <summary>
    /// 数据表操作基类
    /// </summary>
    public class MonitorTableLogBase : ORMBase
    {

        /// <summary>
        /// 获取或设置 操作类型
        /// </summary>
        [FieldDescription("操作类型")]
        public MonitorTableOperationTypes OperationType { get; set; }

        /// <summary>
        /// 获取或设置 操作日期
        /// </summary>
        [FieldDescription("操作日期")]
        public DateTime OperationDate { get; set; }
        /// <summary>
        /// 获取或设置 操作时间
        /// </summary>
        [FieldLen(8)]
        [FieldDescription("操作时间")]
        public string OperationTime { get; set; }
        /// <summary>
        /// 获取或设置 记录字段
        /// </summary>
        [FieldLen(50)]
        [FieldDescription("记录字段名")]
        public string FieldName { get; set; }

        /// <summary>
        /// 获取或设置 字段值
        /// </summary>
        [FieldLen(50)]
        [FieldDescription("字段值")]
        public string FieldValue { get; set; }

    }
}
