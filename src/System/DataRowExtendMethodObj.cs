using System;
using System.Data;
using System.Linq;

namespace System
{
    /// <summary>
    /// DataRowExtendMethodObj
    /// </summary>
    public static class DataRowExtendMethodObj
    {
        /// <summary>
        /// 与object对比，优势 :如果空则返回default 如果转换失败返回default
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static decimal AsDecimal(this DataRow Row, string FieldName)
        {
            // Columns.Contains checks the row's table schema by name, so a missing column returns
            // 0 instead of throwing; a present column is converted by ToDecimal.
            if (Row.Table.Columns.Contains(FieldName))
            {
                return Row[FieldName].ToDecimal();
            }
            return 0;
        }
        /// <summary>
        /// 转换为整形
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static int AsInteger(this DataRow Row, string FieldName)
        {
            // A field absent from the table yields 0, the same value a stored zero gives, so
            // callers cannot tell the two apart.
            if (Row.Table.Columns.Contains(FieldName))
            {
                return Row[FieldName].ToInt();
            }
            return 0;
        }
        /// <summary>
        /// 转换为文本
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static string AsString(this DataRow Row, string FieldName)
        {
            // A missing column returns an empty string rather than null, so callers can
            // concatenate or compare without a null check.
            if (Row.Table.Columns.Contains(FieldName))
            {
                return Row[FieldName].ToText();
            }
            return "";
        }
        /// <summary>
        /// 转换为时间
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static DateTime AsDateTime(this DataRow Row, string FieldName)
        {
            // A missing column returns DateTime.MinValue; callers treat that value as "no date"
            // rather than a real timestamp.
            if (Row.Table.Columns.Contains(FieldName))
            {
                return Row[FieldName].ToDateTime();
            }
            return DateTime.MinValue;
        }
        /// <summary>
        /// 转换为布尔值
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static Boolean AsBoolean(this DataRow Row, string FieldName)
        {
            if (Row.Table.Columns.Contains(FieldName))
            {
                return Row[FieldName].ToBoolean();
            }
            // A missing column reads as false, identical to a stored false value.
            return false;
        }
    }//class
}
