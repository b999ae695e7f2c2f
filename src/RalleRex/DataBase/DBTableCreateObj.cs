/*
 * Reads a table's column list from the database's schema metadata and maps each column to a
 * portable FieldTypeEnum, then writes each field out as a type declaration for a chosen database
 * type. GetCurrentDataBaseFieldList runs an empty-result query through DataBaseObj.GetSchemaTable
 * and turns each schema row into a FieldItemObj through GetFieldType. FieldItemObj.GetFieldSQL
 * then renders that type for whichever DataBaseObj it is given, so columns can be read from one
 * database and declared in another.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RalleRex.DataBase
{
    /// <summary>
    /// 数据表结构：从数据库中的表读取字段清单
    /// </summary>
    public class DBTableCreateObj
    {
        public DBTableCreateObj(string TableName)
        {
            this.TableName = TableName;
        }

        public string TableName { get; set; }

        /// <summary>
        /// 读取表在数据库中的当前字段（名称、类型、长度、是否主键）
        /// </summary>
        public List<FieldItemObj> GetCurrentDataBaseFieldList(DataBaseObj DataBase)
        {
            // The WHERE 1 = 0 filter returns no rows, so only column metadata is read, and
            // GetConvertTableName quotes the name for the source database.
            DataTable SchemaTable = DataBase.GetSchemaTable("SELECT * FROM " + DataBase.GetConvertTableName("", TableName) + " WHERE 1 = 0");

            List<FieldItemObj> Result = new List<FieldItemObj>();
            // There is one schema row per result column, in column order, so an empty table still
            // yields all its columns.
            foreach (DataRow Row in SchemaTable.Rows)
            {
                FieldItemObj Item = new FieldItemObj();
                Item.FieldName = Row.AsString("ColumnName");
                Item.FieldLen = Row.AsInteger("ColumnSize");
                // IsKey relies on the KeyInfo flag that GetSchemaTable passes to the reader.
                Item.IsKey = Row.AsBoolean("IsKey");
                Item.FieldType = GetFieldType(Row, DataBase.DataBaseType);
                Result.Add(Item);
            }
            return Result;
        }

        /// <summary>
        /// The checks run in a fixed order: auto-increment, then the SQLite integer case, then the
        /// CLR type code, then byte[] and date-like types, and finally a length-based choice
        /// between String and Text.
        /// </summary>
        private static FieldTypeEnum GetFieldType(DataRow Row, DataBaseTypes Type)
        {
            // This is tested first, so an auto-increment column becomes AutoInc whatever its
            // storage type, and GetFieldSQL turns it back into the target's identity syntax.
            if (Row.AsBoolean("IsAutoIncrement"))
            {
                return FieldTypeEnum.AutoInc;
            }

            string TypeName = Row.AsString("DataTypeName").ToLower();
            Type DataType = Row["DataType"] as Type;
            // SQLite 的整数都是 64 位，按声明的类型名区分 int 与 bigint
            if (Type == DataBaseTypes.SQLite && (DataType == typeof(long) || DataType == typeof(int)))
            {
                return TypeName.Contains("big") ? FieldTypeEnum.BigInt : FieldTypeEnum.Integer;
            }

            // GetTypeCode gives TypeCode.Empty for a null DataType and Object for types such as
            // byte[] or Guid, so those cases fall through to the checks below.
            switch (System.Type.GetTypeCode(DataType))
            {
                case TypeCode.Boolean:
                    return FieldTypeEnum.Boolean;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                    return FieldTypeEnum.Integer;
                // UInt32 sits with the 64-bit types because its range does not fit a signed 32-bit
                // integer.
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return FieldTypeEnum.BigInt;
                // Float, double and decimal all become Money, which GetFieldSQL declares with four
                // decimal places: decimal(19,4), number(19,4) or currency.
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return FieldTypeEnum.Money;
                case TypeCode.DateTime:
                    return FieldTypeEnum.DateTime;
            }

            if (DataType == typeof(byte[]))
            {
                return FieldTypeEnum.Image;
            }
            // MySQL 允许零日期时返回 MySqlDateTime
            if (DataType == typeof(DateTimeOffset) || (DataType != null && DataType.Name.EndsWith("DateTime")))
            {
                return FieldTypeEnum.DateTime;
            }
            // 字符串与未知的类型（如 uuid、time）：没有长度或超过 8000 个字符的按大文本处理
            int Len = Row.AsInteger("ColumnSize");
            // For example, varchar with ColumnSize 100 gives String, while a size of 0 or 9000
            // gives Text, and a text column of size 100 still gives Text because of the name
            // check.
            return Len <= 0 || Len > 8000 || TypeName.Contains("text") ? FieldTypeEnum.Text : FieldTypeEnum.String;
        }

        /// <summary>
        /// 字段定义
        /// </summary>
        public class FieldItemObj
        {
            public string FieldName { get; set; } = "";
            public FieldTypeEnum FieldType { get; set; }
            public int FieldLen { get; set; }
            public bool IsKey { get; set; }

            /// <summary>
            /// 按数据库类型写出的字段类型，例如 MySQL 的 varchar(50)、SQL Server 的 nvarchar(50)
            /// </summary>
            public string GetFieldSQL(DataBaseObj DataBase)
            {
                DataBaseTypes Type = DataBase.DataBaseType;
                // SQL Server and its Compact edition share the String and AutoInc rules, and
                // Access and Excel share the Office-only types such as memo and currency.
                bool IsSQLServer = Type == DataBaseTypes.SQLServer || Type == DataBaseTypes.SQLServerCE;
                bool IsOffice = Type == DataBaseTypes.Access || Type == DataBaseTypes.Excel;
                switch (FieldType)
                {
                    case FieldTypeEnum.String:
                        // A zero or negative FieldLen becomes 1, so a String never gets an empty
                        // length; for example, FieldLen 0 on MySQL gives varchar(1).
                        int Len = Math.Max(FieldLen, 1);
                        // Above 4000 characters, SQL Server switches to nvarchar(max) and Compact
                        // to ntext; for example, Len 5000 on SQL Server gives nvarchar(max) and
                        // Len 50 gives nvarchar(50).
                        if (IsSQLServer)
                            return Len > 4000 ? (Type == DataBaseTypes.SQLServer ? "nvarchar(max)" : "ntext") : "nvarchar(" + Len + ")";
                        // Oracle switches to nclob above 2000 and Access and Excel to memo above
                        // 255, while every other type keeps varchar(Len) at any length.
                        if (Type == DataBaseTypes.Oracle)
                            return Len > 2000 ? "nclob" : "nvarchar2(" + Len + ")";
                        if (IsOffice)
                            return Len > 255 ? "memo" : "varchar(" + Len + ")";
                        return "varchar(" + Len + ")";
                    case FieldTypeEnum.Text:
                        if (Type == DataBaseTypes.SQLServer) return "nvarchar(max)";
                        if (Type == DataBaseTypes.SQLServerCE) return "ntext";
                        if (Type == DataBaseTypes.MySQL) return "longtext";
                        if (Type == DataBaseTypes.Oracle) return "nclob";
                        if (IsOffice) return "memo";
                        return "text";
                    case FieldTypeEnum.Integer:
                        return Type == DataBaseTypes.Oracle ? "number(10)" : "integer";
                    // Oracle gets number(19) and Access and Excel get decimal(19,0); all others
                    // get bigint.
                    case FieldTypeEnum.BigInt:
                        if (Type == DataBaseTypes.Oracle) return "number(19)";
                        return IsOffice ? "decimal(19,0)" : "bigint";
                    // The MySQL and SQLite forms carry primary key inside the type itself, and the
                    // remaining types, Access and Excel, fall through to counter.
                    case FieldTypeEnum.AutoInc:
                        if (IsSQLServer) return "int identity(1,1)";
                        if (Type == DataBaseTypes.MySQL) return "int auto_increment primary key";
                        if (Type == DataBaseTypes.PostgresSQL) return "serial";
                        if (Type == DataBaseTypes.Oracle) return "number(10) generated by default as identity";
                        if (Type == DataBaseTypes.SQLite) return "integer primary key autoincrement";
                        return "counter";
                    case FieldTypeEnum.Boolean:
                        if (IsSQLServer || IsOffice) return "bit";
                        if (Type == DataBaseTypes.MySQL) return "tinyint(1)";
                        if (Type == DataBaseTypes.Oracle) return "number(1)";
                        return "boolean";
                    case FieldTypeEnum.Money:
                        if (Type == DataBaseTypes.Oracle) return "number(19,4)";
                        return IsOffice ? "currency" : "decimal(19,4)";
                    // PostgreSQL gets timestamp and Oracle gets date; every other type, SQLite
                    // included, gets datetime.
                    case FieldTypeEnum.DateTime:
                        if (Type == DataBaseTypes.PostgresSQL) return "timestamp";
                        return Type == DataBaseTypes.Oracle ? "date" : "datetime";
                    // SQL Server Compact, Access and Excel fall through to image.
                    case FieldTypeEnum.Image:
                        if (Type == DataBaseTypes.SQLServer) return "varbinary(max)";
                        if (Type == DataBaseTypes.MySQL) return "longblob";
                        if (Type == DataBaseTypes.PostgresSQL) return "bytea";
                        if (Type == DataBaseTypes.Oracle || Type == DataBaseTypes.SQLite) return "blob";
                        return "image";
                    // This is reached only for a value outside the nine defined members, since
                    // each one has its own case above.
                    default:
                        return "varchar(" + Math.Max(FieldLen, 1) + ")";
                }
            }
        }
    }
}
