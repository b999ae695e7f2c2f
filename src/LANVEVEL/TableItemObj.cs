/*
 * Holds one source table's sync settings as a serializable object, and expands %Name% macros in
 * SQL text by plain string replacement, one macro at a time.
 */
using System;
using System.Collections.Generic;

namespace LANVEVEL
{
    /// <summary>
    /// 一个源数据表的设置：是否选中、数据过滤条件与字段对应
    /// </summary>
    [Serializable]
    public class TableItemObj
    {
        public string TableName { get; set; } = "";
        public bool IsChecked { get; set; }
        public bool IsFilter { get; set; }
        public string FilterWhere { get; set; } = "";
        public bool IsUseMapping { get; set; }
        public string DestTableName { get; set; } = "";
        /// <summary>
        /// Unlike the string properties, this has no initializer, so it is null until assigned.
        /// </summary>
        public List<FieldMappingItem> FieldMappingList { get; set; }

        /// <summary>
        /// 将 SQL 中的每个 %MacroName% 替换为宏变量的值
        /// </summary>
        public string ExpendMacro(string SQL, List<MacroObj> MacroList)
        {
            foreach (MacroObj Macro in MacroList)
            {
                // Replacement runs in list order and is case-sensitive, so a macro value that
                // contains a later macro's %Name% is expanded too; an empty list returns SQL
                // unchanged.
                SQL = SQL.Replace("%" + Macro.MacroName + "%", Macro.MacroValue);
            }
            return SQL;
        }
    }
}
