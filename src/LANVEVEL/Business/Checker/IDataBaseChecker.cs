using System.Collections.Generic;
using RalleRex.DataBase;
using LANVEVEL.Models;

namespace LANVEVEL.Business.Checker
{
    /// <summary>
    /// 导入前按目标数据库的限制检查源数据表
    /// </summary>
    public interface IDataBaseChecker
    {
        /// <summary>
        /// 当前处理进度（已检查的表数）
        /// </summary>
        object ProcessIndex { get; set; }

        /// <summary>
        /// Implementations return failures only. In MySQLChecker an empty TableList yields an empty
        /// list.
        /// </summary>
        List<DataBaseCheckResult> CheckDataBase(DataBaseObj SourceDB, DataBaseObj DestDB, List<string> TableList);
    }
}
