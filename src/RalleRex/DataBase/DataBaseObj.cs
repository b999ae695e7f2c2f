/*
 * Wraps one lazily opened DbConnection per instance, whose class is chosen by the database type in
 * a ConnectionParamObj. Every query obtains that shared connection from GetOpenConnection, which
 * creates it on first use and reopens it when it is not open. SetConnectionParam and Dispose
 * dispose it through CloseConnection, so the next query builds a fresh one from the current
 * parameters. TryConnectionDataBase instead opens a separate throwaway connection and leaves the
 * shared one alone. QuoteName supplies the per-database identifier quoting used by
 * GetConvertTableName, which callers use to build their own SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace RalleRex.DataBase
{
    /// <summary>
    /// 数据库访问对象：按数据库类型创建连接，连接在第一次使用时打开，Dispose 时关闭
    /// </summary>
    public class DataBaseObj : IDisposable
    {
        /// <summary>
        /// This starts as an empty parameter set, so DataBaseType reads SQLServer until
        /// SetConnectionParam is called.
        /// </summary>
        private ConnectionParamObj mParam = new ConnectionParamObj();
        /// <summary>
        /// This is null until the first query and again after CloseConnection, and
        /// GetOpenConnection is the only place that assigns a new one.
        /// </summary>
        private DbConnection mConnection;

        public DataBaseTypes DataBaseType
        {
            get { return mParam.DataBaseType; }
        }

        /// <summary>
        /// 设置连接参数，已打开的连接会被关闭
        /// </summary>
        public void SetConnectionParam(ConnectionParamObj Param)
        {
            // Closing comes first because the old connection was built from the previous
            // connection string, and GetOpenConnection would otherwise keep reusing it.
            CloseConnection();
            mParam = Param;
        }

        /// <summary>
        /// 替换连接字符串、提供程序与类型，架构名称保持不变
        /// </summary>
        public void SetNewDataBaseConnectionString(string ConnectionString, string ProviderName, DataBaseTypes Type)
        {
            SetConnectionParam(new ConnectionParamObj()
            {
                ConnectionString = ConnectionString,
                DataBaseProviderName = ProviderName,
                DataBaseType = Type,
                SchemaName = mParam.SchemaName
            });
        }

        /// <summary>
        /// 打开并关闭一个新连接以测试连接参数
        /// </summary>
        /// <param name="IsThrowError">true 时连接失败抛出提供程序的异常，false 时返回 false</param>
        public bool TryConnectionDataBase(bool IsThrowError)
        {
            try
            {
                // This is a separate connection from CreateConnection, disposed right after it
                // opens, so a test never touches mConnection. Any exception is caught, including
                // the PlatformNotSupportedException for Access and Excel on Mono.
                using (DbConnection Conn = CreateConnection())
                {
                    Conn.Open();
                }
                return true;
            }
            catch (Exception)
            {
                if (IsThrowError)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// 第一行第一列的值，没有行或值为 NULL 时返回 Default
        /// </summary>
        public object GetSQLValue(string SQL, object Default)
        {
            using (DbCommand Cmd = CreateCommand(SQL))
            {
                // ExecuteScalar gives null when there are no rows and DBNull.Value for a SQL NULL,
                // and both map to Default; for example, GetSQLValue(sql, 0) on an empty result
                // returns 0.
                object Value = Cmd.ExecuteScalar();
                return Value == null || Value == DBNull.Value ? Default : Value;
            }
        }

        /// <summary>
        /// 按数据库类型加上引号的表名，Owner 为空时不加前缀（PostgreSQL 使用参数中的架构名称）
        /// </summary>
        public string GetConvertTableName(string Owner, string TableName)
        {
            // For PostgreSQL an empty Owner is replaced by the configured schema, so SchemaName
            // sales and table Orders give "sales"."Orders"; if SchemaName is also empty, the name
            // stays unqualified.
            if (DataBaseType == DataBaseTypes.PostgresSQL && Owner.IsEmpty(true))
            {
                Owner = mParam.SchemaName;
            }

            // Each part is quoted on its own, so owner dbo and table T on MySQL give `dbo`.`T`
            // rather than `dbo.T`.
            string Result = QuoteName(TableName);
            return Owner.IsEmpty(true) ? Result : QuoteName(Owner) + "." + Result;
        }

        /// <summary>
        /// 用户数据表清单
        /// </summary>
        public List<string> GetTableList()
        {
            string SQL;
            string SchemaName = null;
            // Each database type has its own catalog query, and only PostgreSQL binds a parameter:
            // the schema name, which defaults to public when none is set.
            switch (DataBaseType)
            {
                case DataBaseTypes.SQLServer:
                    SQL = "SELECT name FROM sys.tables WHERE is_ms_shipped = 0 ORDER BY name";
                    break;
                case DataBaseTypes.MySQL:
                    SQL = "SELECT table_name FROM information_schema.tables WHERE table_schema = DATABASE() AND table_type = 'BASE TABLE' ORDER BY table_name";
                    break;
                case DataBaseTypes.PostgresSQL:
                    SQL = "SELECT table_name FROM information_schema.tables WHERE table_schema = @SchemaName AND table_type = 'BASE TABLE' ORDER BY table_name";
                    SchemaName = mParam.SchemaName.IsEmpty(true) ? "public" : mParam.SchemaName;
                    break;
                case DataBaseTypes.Oracle:
                    SQL = "SELECT table_name FROM user_tables ORDER BY table_name";
                    break;
                case DataBaseTypes.SQLite:
                    // The escaped underscore makes only names that literally start with sqlite_ be
                    // skipped; an unescaped _ would also skip names such as sqliteX.
                    SQL = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY name";
                    break;
                case DataBaseTypes.SQLServerCE:
                    SQL = "SELECT table_name FROM information_schema.tables WHERE table_type = 'TABLE' ORDER BY table_name";
                    break;
                default:
                    // Access 与 Excel 通过 OLE DB 架构信息读取（Excel 的工作表也是 TABLE）
                    List<string> SchemaList = new List<string>();
                    foreach (DataRow Row in GetOpenConnection().GetSchema("Tables").Rows)
                    {
                        if (Row["TABLE_TYPE"].ToText() == "TABLE")
                        {
                            SchemaList.Add(Row["TABLE_NAME"].ToText());
                        }
                    }
                    return SchemaList;
            }

            List<string> Result = new List<string>();
            using (DbCommand Cmd = CreateCommand(SQL))
            {
                // SchemaName is set only in the PostgreSQL branch, so the other queries run
                // without parameters.
                if (SchemaName != null)
                {
                    DbParameter Param = Cmd.CreateParameter();
                    Param.ParameterName = "@SchemaName";
                    Param.Value = SchemaName;
                    Cmd.Parameters.Add(Param);
                }
                using (DbDataReader Reader = Cmd.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // Only the first column is read, and the list keeps the catalog query's
                        // ORDER BY.
                        Result.Add(Reader.GetValue(0).ToText());
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// 只读取查询的列结构（含主键信息），不读取数据
        /// </summary>
        internal DataTable GetSchemaTable(string SQL)
        {
            // SchemaOnly returns column metadata without reading rows, and KeyInfo asks the
            // provider to fill the key columns that GetCurrentDataBaseFieldList reads as IsKey.
            using (DbCommand Cmd = CreateCommand(SQL))
            using (DbDataReader Reader = Cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
            {
                return Reader.GetSchemaTable();
            }
        }

        public void Dispose()
        {
            CloseConnection();
        }

        private void CloseConnection()
        {
            // This does nothing when no connection exists, so SetConnectionParam and Dispose can
            // each call it any number of times.
            if (mConnection != null)
            {
                mConnection.Dispose();
                mConnection = null;
            }
        }

        private string QuoteName(string Name)
        {
            // Doubling the closing quote character escapes it inside a name; for example, a]b
            // becomes [a]]b]. SQL Server, SQL Server Compact, Access and Excel all take the
            // bracket branch.
            switch (DataBaseType)
            {
                case DataBaseTypes.MySQL:
                    return "`" + Name.Replace("`", "``") + "`";
                case DataBaseTypes.PostgresSQL:
                case DataBaseTypes.Oracle:
                case DataBaseTypes.SQLite:
                    return "\"" + Name.Replace("\"", "\"\"") + "\"";
                default:
                    return "[" + Name.Replace("]", "]]") + "]";
            }
        }

        private DbCommand CreateCommand(string SQL)
        {
            DbCommand Cmd = GetOpenConnection().CreateCommand();
            Cmd.CommandText = SQL;
            return Cmd;
        }

        private DbConnection GetOpenConnection()
        {
            if (mConnection == null)
            {
                mConnection = CreateConnection();
            }
            // The same object is reopened whenever its state is not Open, rather than a new one
            // being created.
            if (mConnection.State != ConnectionState.Open)
            {
                mConnection.Open();
            }
            return mConnection;
        }

        /// <summary>
        /// 连接类按数据库类型选择；SQL Server Compact 没有可用的程序包，按提供程序名称从 DbProviderFactories 取得
        /// </summary>
        private DbConnection CreateConnection()
        {
            DbConnection Conn;
            switch (DataBaseType)
            {
                case DataBaseTypes.SQLServer:
                    Conn = new System.Data.SqlClient.SqlConnection();
                    break;
                case DataBaseTypes.MySQL:
                    Conn = new MySql.Data.MySqlClient.MySqlConnection();
                    break;
                case DataBaseTypes.PostgresSQL:
                    Conn = new Npgsql.NpgsqlConnection();
                    break;
                case DataBaseTypes.Oracle:
#pragma warning disable CS0618
                    Conn = new System.Data.OracleClient.OracleConnection();
#pragma warning restore CS0618
                    break;
                case DataBaseTypes.SQLite:
                    Conn = new Mono.Data.Sqlite.SqliteConnection();
                    break;
                case DataBaseTypes.Access:
                case DataBaseTypes.Excel:
                    // Mono 没有 OLE DB：其 OleDbConnection 构造时抛出异常，未构造完的对象在终结线程上再次抛出并结束进程
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        throw new PlatformNotSupportedException("OLE DB is not implemented on this runtime.");
                    }
                    Conn = new System.Data.OleDb.OleDbConnection();
                    break;
                default:
                    // SQL Server Compact has no case above, so it lands here, as does any value
                    // outside the enum. GetFactory throws when the provider name is not
                    // registered.
                    Conn = DbProviderFactories.GetFactory(mParam.DataBaseProviderName).CreateConnection();
                    break;
            }
            // The connection string is applied after the switch so that every branch shares it,
            // and the connection is returned unopened.
            Conn.ConnectionString = mParam.ConnectionString;
            return Conn;
        }
    }
}
