/*
 * These database kinds choose the connection class, the identifier quoting and the column type
 * names.
 */
namespace RalleRex.DataBase
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DataBaseTypes
    {
        SQLServer,
        MySQL,
        SQLServerCE,
        PostgresSQL,
        Oracle,
        SQLite,
        Access,
        Excel,
    }
}
