/*
 * Connection parameters that DataBaseObj reads: the connection string, the provider name used for
 * the factory fallback, the database type and the schema name.
 */
namespace RalleRex.DataBase
{
    /// <summary>
    /// 数据库连接参数：连接字符串、提供程序名称、数据库类型与架构名称
    /// </summary>
    public class ConnectionParamObj
    {
        public string ConnectionString { get; set; } = "";
        public string DataBaseProviderName { get; set; } = "";
        public DataBaseTypes DataBaseType { get; set; }
        /// <summary>
        /// 架构名称（PostgreSQL 使用）
        /// </summary>
        public string SchemaName { get; set; } = "";
    }
}
