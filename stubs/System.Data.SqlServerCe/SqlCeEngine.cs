// Stand-in for SQL Server Compact's SqlCeEngine: SQL Server Compact is an embedded engine that no
// package registry serves, so this plain stand-in only does what the program calls: CreateDatabase
// makes the empty file named by "Data Source" in the connection string. It is no database engine;
// opening that file still needs the real provider, which is not installed here.
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string mConnectionString;

        public SqlCeEngine(string ConnectionString)
        {
            mConnectionString = ConnectionString;
        }

        public void CreateDatabase()
        {
            DbConnectionStringBuilder Builder = new DbConnectionStringBuilder();
            Builder.ConnectionString = mConnectionString;
            string FileName = Convert.ToString(Builder["Data Source"]).Trim();
            if (File.Exists(FileName))
            {
                throw new IOException("The database file already exists: " + FileName);
            }
            File.Create(FileName).Close();
        }

        public void Dispose()
        {
        }
    }
}
