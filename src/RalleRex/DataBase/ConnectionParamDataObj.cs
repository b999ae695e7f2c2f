/*
 * Plain settings for a connection: server, login, port, schema, and a database name or file.
 * Strings start empty, Port at 0 and DataBaseType at SQLServer.
 */
namespace RalleRex.DataBase
{
    /// <summary>
    /// 连接设置的各项数据（服务器、登录、数据库或文件）
    /// </summary>
    public class ConnectionParamDataObj
    {
        public DataBaseTypes DataBaseType { get; set; }
        public string ServerIP { get; set; } = "";
        public string UserID { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string DataBaseFileName { get; set; } = "";
        public string DataBaseName { get; set; } = "";
        public int Port { get; set; }
        public string SchemaName { get; set; } = "";
    }
}
