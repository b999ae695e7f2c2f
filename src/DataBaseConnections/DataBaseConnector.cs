/*
 * Builds provider-specific connection strings for SQL Server, MySQL, PostgreSQL, Oracle, SQL
 * Server CE, SQLite, Access and Excel. It either tests them as the process-wide current connection
 * or hands them out as standalone DataBaseObj instances. Each private Build*Params method formats
 * a ConnectionParamObj. The Connect* methods pass it to ApplyConnectionParams, which copies it
 * into shared static fields, then record the inputs in ConnectionOptions and test them through a
 * short-lived DataBaseObj from CreateCurrentConnection. The Create* methods leave the shared state
 * alone and return an unopened DataBaseObj that the caller owns. Some builders create the database
 * file when it is missing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using RalleRex.DataBase;
using RalleRex.Stream;
using RalleRex.Log;
using RalleRex.WindowSystem;
using RalleRex.Algorithm;
using RalleRex.Web;
using RalleRex.Other;

namespace DataBaseConnections
{
	/// <summary>
	/// Every member is static, so all callers in the process share one current connection, and the
	/// most recent Connect* call that gets past its file checks replaces it.
	/// </summary>
	internal class DataBaseConnector
	{
		/// <summary>
		/// Each helper is null until its matching Get* method is first called; that call creates it
		/// and later calls return the same instance.
		/// </summary>
		private static StreamObj streamObj;
		private static SystemObj systemObj;
		private static GUIDObj guidObj;
		private static WebObj webObj;
		private static LogObj logObj;
		private static EnumObj enumObj;
		/// <summary>
		/// Parameters from the last ApplyConnectionParams call, handed to every DataBaseObj that
		/// CreateCurrentConnection builds; null until a Connect* method has applied parameters.
		/// </summary>
		internal static ConnectionParamObj ConnectionParams;

		#region 初始化操作类
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static StreamObj GetStream()
		{
			if (streamObj == null)
				streamObj = new StreamObj();
			return streamObj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SystemObj GetSystem()
		{
			if (systemObj == null)
				systemObj = new SystemObj();
			return systemObj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GUIDObj GetGuid()
		{
			if (guidObj == null)
				guidObj = new GUIDObj();
			return guidObj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static WebObj GetWeb()
		{
			if (webObj == null)
				webObj = new WebObj();
			return webObj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LogObj GetLog()
		{
			if (logObj == null)
				logObj = new LogObj();
			return logObj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EnumObj GetEnum()
		{
			if (enumObj == null)
				enumObj = new EnumObj();
			return enumObj;
		}
		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectSqlServer(string server, string userId, string password, string dataBaseName, int port = 1433)
        {
            // ApplyConnectionParams must run before CreateCurrentConnection, because that method
            // reads the statics set here; ConnectionOptions only records the inputs and is not
            // read by CreateCurrentConnection.
            ApplyConnectionParams(BuildSqlServerParams(server, userId, password, dataBaseName, port));

            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServer;
            ConnectionOptions.ServerIP = server;
            ConnectionOptions.UserID = userId;
            ConnectionOptions.PassWord = password;
            // Cleared so that a file name left by an earlier file-based connection does not remain
            // beside the server settings.
            ConnectionOptions.DataBaseFileName = "";
            ConnectionOptions.DataBaseName = dataBaseName;
            ConnectionOptions.Port = port;

            // The test connection is disposed on return and only the static settings persist, so a
            // false result still leaves these settings as the current connection.
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectSqlServerIntegrated(string server, string dataBaseName, int port = 1433)
        {
            // Integrated (SSPI) login: user and password in ConnectionOptions are blanked rather
            // than keeping values from a previous login.
            ApplyConnectionParams(BuildSqlServerIntegratedParams(server, dataBaseName, port));
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServer;
            ConnectionOptions.ServerIP = server;
            ConnectionOptions.UserID = "";
            ConnectionOptions.PassWord = "";
            ConnectionOptions.DataBaseFileName = "";
            ConnectionOptions.DataBaseName = dataBaseName;
            ConnectionOptions.Port = port;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectMySql(string server, string userId, string password, string dataBaseName, int port)
        {
            // The port has no default here, unlike the 3306 default in CreateMySqlConnection; the
            // builder's default charset utf8 is used.
            ApplyConnectionParams(BuildMySqlParams(server, userId, password, dataBaseName, port));
            ConnectionOptions.DataBaseType = DataBaseTypes.MySQL;
            ConnectionOptions.ServerIP = server;
            ConnectionOptions.UserID = userId;
            ConnectionOptions.PassWord = password;
            ConnectionOptions.DataBaseFileName = "";
            ConnectionOptions.DataBaseName = dataBaseName;
            ConnectionOptions.Port = port;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectSqlServerCe(string path)
        {
            ApplyConnectionParams(BuildSqlServerCeParams(path));
            // Only the type and file name are updated; ServerIP, UserID, PassWord, DataBaseName
            // and Port keep whatever an earlier Connect* call stored.
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServerCE;
            ConnectionOptions.DataBaseFileName = path;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectSqlServerCeCreate(string path)
        {
            ApplyConnectionParams(BuildSqliteParams(path));
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServerCE;
            ConnectionOptions.DataBaseFileName = path;
            // Makes sure a file exists at path before the test connection opens.
            if (!File.Exists(path))
                File.Create(path).Close();
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectAccess(string path, string password = "")
        {
            // A missing file returns false before any shared state is touched, so the previous
            // current connection stays in effect.
            if (!File.Exists(path))
                return false;
            ApplyConnectionParams(BuildAccessParams(path, password));
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServerCE;
            ConnectionOptions.DataBaseFileName = path;
            bool result;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                result = dataBase.TryConnectionDataBase(false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectPostgres(string server, string userId, string password, string dataBaseName, int port = 5432, string schemaName = "public")
        {
            ApplyConnectionParams(BuildPostgresParams(server, userId, password, dataBaseName, port, schemaName));
            ConnectionOptions.DataBaseType = DataBaseTypes.PostgresSQL;
            ConnectionOptions.ServerIP = server;
            ConnectionOptions.UserID = userId;
            ConnectionOptions.PassWord = password;
            ConnectionOptions.DataBaseFileName = "";
            ConnectionOptions.DataBaseName = dataBaseName;
            ConnectionOptions.Port = port;
            ConnectionOptions.SchemaName = schemaName;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                return dataBase.TryConnectionDataBase(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectExistingExcelXls(string path)
        {
            // Same early return as ConnectAccess: without the file the shared state is left
            // unchanged.
            if (!File.Exists(path))
                return false;
            ApplyConnectionParams(BuildExcelParams(path));
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServerCE;
            ConnectionOptions.DataBaseFileName = path;
            bool result;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                result = dataBase.TryConnectionDataBase(false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectExistingExcelXlsx(string path)
        {
            if (!File.Exists(path))
                return false;
            // The .xlsx variant uses the ACE 12.0 provider in place of the Jet 4.0 provider used
            // for .xls.
            ApplyConnectionParams(BuildExcelXlsxParams(path));
            ConnectionOptions.DataBaseType = DataBaseTypes.SQLServerCE;
            ConnectionOptions.DataBaseFileName = path;
            bool result;
            using (DataBaseObj dataBase = CreateCurrentConnection())
            {
                result = dataBase.TryConnectionDataBase(false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateCurrentConnection()
        {
            // Reads the statics set by ApplyConnectionParams; if no Connect* method has applied
            // parameters yet, ConnectionParams is null and the field defaults are passed on.
            DataBaseObj constructorDataBase = new DataBaseObj();
            constructorDataBase.SetConnectionParam(ConnectionParams);
            // The full parameter object and its three copied fields are both handed to the new
            // object.
            constructorDataBase.SetNewDataBaseConnectionString(ConnectionString, ProviderName, DataBaseKind);
            return constructorDataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateSqlServerConnection(string server, string userId, string password, string dataBaseName, int port = 1433)
        {
            // Standalone factory: the shared statics and ConnectionOptions are untouched, no
            // connection is opened, and the caller owns and disposes the result.
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildSqlServerParams(server, userId, password, dataBaseName, port);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateSqlServerIntegratedConnection(string server, string dataBaseName, int port = 1433)
        {
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildSqlServerIntegratedParams(server, dataBaseName, port);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateMySqlConnection(string server, string userId, string password, string dataBaseName, int port = 3306, string charset = "utf8")
        {
            DataBaseObj dataBase = new DataBaseObj();
            // The charset is lowercased before formatting, so "UTF8MB4" becomes "utf8mb4"; a null
            // charset throws a NullReferenceException here.
            var param = BuildMySqlParams(server, userId, password, dataBaseName, port, charset.ToLower());
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateOracleConnection(string server, string userId, string password, string dataBaseName, int port = 1521)
        {
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildOracleParams(server, userId, password, dataBaseName, port);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateSqlServerCeConnection(string path)
        {
            DataBaseObj dataBase = new DataBaseObj();
            // Building these parameters creates the database file when it is missing, so this
            // factory writes to disk.
            var param = BuildSqlServerCeParams(path);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateSqliteConnection(string path)
        {
            DataBaseObj dataBase = new DataBaseObj();
            // BuildSqliteParams creates an empty file when path does not exist.
            var param = BuildSqliteParams(path);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateAccessConnection(string path, string password = "")
        {
            // When path fails IsNotEmpty(true) the method returns null instead of an object; none
            // of the other factories make this check.
            if (path.IsNotEmpty(true))
            {
                DataBaseObj dataBase = new DataBaseObj();
                var param = BuildAccessParams(path, password);
                dataBase.SetConnectionParam(param);
                return dataBase;
            }
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreatePostgresConnection(string server, string userId, string password, string dataBaseName, int port = 5432, string schemaName = "public")
        {
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildPostgresParams(server, userId, password, dataBaseName, port, schemaName);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateExcelConnection(string path)
        {
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildExcelParams(path);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBaseObj CreateExcelXlsxConnection(string path)
        {
            DataBaseObj dataBase = new DataBaseObj();
            var param = BuildExcelXlsxParams(path);
            dataBase.SetConnectionParam(param);
            return dataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildSqlServerParams(string server, string userId, string password, string dataBaseName, int port)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj();
            // Port 1433 is left implicit and any other port is appended after a comma; for
            // example, server sql01 with port 1500 gives Data Source=sql01,1500.
            connectionParam.ConnectionString = "Data Source={0};Initial Catalog={1};User ID={2};Password={3};";
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString,
                port == 1433 ? server : (server + "," + port), dataBaseName, userId, password);
            connectionParam.DataBaseProviderName = "System.Data.SqlClient";
            connectionParam.DataBaseType = DataBaseTypes.SQLServer;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildSqlServerIntegratedParams(string server, string dataBaseName, int port)
        {
            // Same port rule as BuildSqlServerParams; no user or password goes into the string
            // because SSPI requests Windows authentication.
            ConnectionParamObj connectionParam = new ConnectionParamObj()
            {
                ConnectionString = "Data Source={0};Initial Catalog={1};Integrated Security=SSPI;"
            };
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString,
                port == 1433 ? server : (server + "," + port), dataBaseName);
            connectionParam.DataBaseProviderName = "System.Data.SqlClient";
            connectionParam.DataBaseType = DataBaseTypes.SQLServer;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildMySqlParams(string server, string userId, string password, string dataBaseName, int port, string charset = "utf8")
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj();
            // The placeholders appear out of numeric order: {5} takes the charset and {4} the
            // port, matching the argument order below. Zero dates are converted and allowed, and
            // SSL is turned off.
            connectionParam.ConnectionString =
                "Server={0};Database={1};Uid={2};Pwd={3};charset={5};Port={4};Convert Zero Datetime=True;Allow Zero Datetime=True;SslMode=None;";
            connectionParam.ConnectionString =
                string.Format(
                    connectionParam.ConnectionString,
                    server,
                    dataBaseName,
                    userId,
                    password,
                    port,
                    charset);
            connectionParam.DataBaseProviderName = "MySQL.Data";
            connectionParam.DataBaseType = DataBaseTypes.MySQL;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildPostgresParams(string server, string userId, string password, string dataBaseName, int port, string schemaName)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj();
            connectionParam.ConnectionString = "HOST={0};DATABASE={1};USER ID={2};PASSWORD={3};PORT={4};";
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString,
                server,
                dataBaseName,
                userId,
                password,
                port);
            connectionParam.DataBaseProviderName = "";
            connectionParam.DataBaseType = DataBaseTypes.PostgresSQL;
            // The schema is not part of the connection string; it travels separately in
            // SchemaName.
            connectionParam.SchemaName = schemaName;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildOracleParams(string server, string userId, string password, string dataBaseName, int port)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj();
            // Arguments go in as server, port, name; for example, server db1, port 1521 and name
            // ORCL give Data Source=//db1:1521/ORCL.
            connectionParam.ConnectionString =
                "Data Source=//{0}:{1}/{2};Persist Security Info=True;User ID={3};Password={4};";
            connectionParam.ConnectionString =
                string.Format(
                    connectionParam.ConnectionString,
                    server,
                    port,
                    dataBaseName,
                    userId,
                    password);
            connectionParam.DataBaseProviderName = "MySQL.Data";
            connectionParam.DataBaseType = DataBaseTypes.Oracle;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildSqlServerCeParams(string path)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj()
            {
                ConnectionString = "Data Source={0};"
            };
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path);
            connectionParam.DataBaseProviderName = "System.Data.SqlServerCe.4.0";
            connectionParam.DataBaseType = DataBaseTypes.SQLServerCE;
            // Creating the file here is a side effect of building the parameters. The engine is
            // given the path directly and disposed afterwards, also when creating the file fails.
            if (!File.Exists(path))
            {
                using (System.Data.SqlServerCe.SqlCeEngine engine = new System.Data.SqlServerCe.SqlCeEngine(
                    "Data Source =" + path))
                {
                    engine.CreateDatabase();
                }
            }

            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildSqliteParams(string path)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj()
            {
                ConnectionString = "Data Source={0};Synchronous=Off;Pooling=True;Journal Mode=WAL;Cache Size=5000;"
            };
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path);
            connectionParam.DataBaseProviderName = "System.Data.SQLite";
            connectionParam.DataBaseType = DataBaseTypes.SQLite;
            // A missing file is created empty; SQLite treats a zero-length file as an empty
            // database.
            if (!File.Exists(path))
                File.Create(path).Close();
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildAccessParams(string path, string password = "")
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj();
            // Without a password, Jet 4.0 is used unless GetOperationSystemVersionInfo returns
            // exactly "Win10", in which case ACE 12.0 is used; with a password, Jet 4.0 is always
            // used.
            if (password.IsEmpty(true))
            {
                connectionParam.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};";
                if (GetSystem().GetOperationSystemVersionInfo() == "Win10")
                    connectionParam.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0};";
                connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path);
            }
            else
            {
                connectionParam.ConnectionString =
                    "Provider = Microsoft.Jet.OLEDB.4.0; Data Source = {0}; Persist Security Info = True; Jet OLEDB:Database Password = {1}";
                connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path, password);
            }
            connectionParam.DataBaseProviderName = "System.Data.OleDb";
            connectionParam.DataBaseType = DataBaseTypes.Access;
            return connectionParam;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildExcelParams(string path)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj()
            {
                ConnectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=YES;\""
            };
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path);
            connectionParam.DataBaseProviderName = "System.Data.OleDb";
            connectionParam.DataBaseType = DataBaseTypes.Excel;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ConnectionParamObj BuildExcelXlsxParams(string path)
        {
            ConnectionParamObj connectionParam = new ConnectionParamObj()
            {
                ConnectionString =
                    "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0;HDR=YES;\""
            };
            connectionParam.ConnectionString = string.Format(connectionParam.ConnectionString, path);
            connectionParam.DataBaseProviderName = "System.Data.OleDb";
            connectionParam.DataBaseType = DataBaseTypes.Excel;
            return connectionParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyConnectionParams(ConnectionParamObj connectionParam)
        {
            // Replaces the shared current-connection state read by CreateCurrentConnection,
            // without checking that the new settings work.
            ConnectionParams = connectionParam;
            ConnectionString = connectionParam.ConnectionString;
            ProviderName = connectionParam.DataBaseProviderName;
            DataBaseKind = connectionParam.DataBaseType;
        }

        /// <summary>
        /// These defaults hold until the first ApplyConnectionParams: an empty connection string,
        /// the SQL Server CE 3.5 provider name and the SQLite kind.
        /// </summary>
        internal static string ConnectionString = "";
		internal static string ProviderName = "System.Data.SqlServerCe.3.5";
		internal static DataBaseTypes DataBaseKind = DataBaseTypes.SQLite;
		internal static string SpareText = "";
		internal static string SpareNote = "";
		internal static int MongoPort = 27017;

		/// <summary>
		/// Settings of the current connection filled in by the Connect* methods; each method sets
		/// only the fields it names, so fields it skips keep older values.
		/// </summary>
		internal static ConnectionParamDataObj ConnectionOptions = new ConnectionParamDataObj();
	}
}
