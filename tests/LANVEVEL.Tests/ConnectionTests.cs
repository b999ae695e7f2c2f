/*
 * Integration tests of DataBaseConnector against the MySQL and PostgreSQL servers at Db.Server and
 * against new SQLite files, plus the kinds that cannot run here. Each Connect call sets a current
 * connection that CreateCurrentConnection later returns, so each block reads it right after its
 * own Connect. OpenEmpty gives a test a freshly wiped database, schema or file. The theories
 * repeat the same table, value and field-type checks on each server kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataBaseConnections;
using RalleRex.DataBase;
using Xunit;

namespace LANVEVEL.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// A connection of the given kind to a database or schema that holds only what the test
        /// makes: MySQL's own database, PostgreSQL's own schema, a new SQLite file.
        /// </summary>
        private static DataBaseObj OpenEmpty(string Kind)
        {
            // Each call drops and recreates the MySQL database or PostgreSQL schema, so tables
            // from an earlier call are gone; SQLite gets a new file.
            switch (Kind)
            {
                case "MySQL":
                    // The admin connection is closed before the connection to the new database is
                    // made and returned.
                    using (DataBaseObj Main = Db.MySql())
                    {
                        Db.Exec(Main, "DROP DATABASE IF EXISTS lanvevel_conn");
                        Db.Exec(Main, "CREATE DATABASE lanvevel_conn");
                    }
                    return DataBaseConnector.CreateMySqlConnection(Db.Server, Db.User, Db.Password, "lanvevel_conn");
                case "PostgreSQL":
                    using (DataBaseObj Main = Db.Postgres())
                    {
                        // CASCADE drops the schema's tables and views with it.
                        Db.Exec(Main, "DROP SCHEMA IF EXISTS conn_test CASCADE");
                        Db.Exec(Main, "CREATE SCHEMA conn_test");
                    }
                    return DataBaseConnector.CreatePostgresConnection(Db.Server, Db.User, Db.Password, Db.Name, 5432, "conn_test");
                default:
                    return DataBaseConnector.CreateSqliteConnection(Db.NewSqliteFile());
            }
        }

        [Fact]
        public void ConnectMethodsAcceptGoodLoginsAndRefuseBadOnes()
        {
            Assert.True(DataBaseConnector.ConnectMySql(Db.Server, Db.User, Db.Password, Db.Name, 3306));
            using (DataBaseObj Current = DataBaseConnector.CreateCurrentConnection())
            {
                Assert.Equal(DataBaseTypes.MySQL, Current.DataBaseType);
                Assert.Equal(Db.Name, Current.GetSQLValue("SELECT DATABASE()", ""));
            }
            // A wrong password and an unreachable port both give false instead of an exception.
            Assert.False(DataBaseConnector.ConnectMySql(Db.Server, Db.User, "wrong", Db.Name, 3306));
            Assert.False(DataBaseConnector.ConnectMySql(Db.Server, Db.User, Db.Password, Db.Name, 1));

            Assert.True(DataBaseConnector.ConnectPostgres(Db.Server, Db.User, Db.Password, Db.Name));
            using (DataBaseObj Current = DataBaseConnector.CreateCurrentConnection())
            {
                Assert.Equal(DataBaseTypes.PostgresSQL, Current.DataBaseType);
                // An empty schema name falls back to "public", and both parts are quoted.
                Assert.Equal("\"public\".\"t\"", Current.GetConvertTableName("", "t"));
                Assert.Equal(Db.Name, Current.GetSQLValue("SELECT current_database()", ""));
            }
            Assert.False(DataBaseConnector.ConnectPostgres(Db.Server, Db.User, "wrong", Db.Name));
            Assert.False(DataBaseConnector.ConnectPostgres(Db.Server, Db.User, Db.Password, Db.Name, 1));

            string FileName = Db.NewSqliteFile();
            // Creating the file also leaves a current connection to it, which reads back as
            // SQLite.
            Assert.True(DataBaseConnector.ConnectSqlServerCeCreate(FileName));
            Assert.True(File.Exists(FileName));
            using (DataBaseObj Current = DataBaseConnector.CreateCurrentConnection())
            {
                Assert.Equal(DataBaseTypes.SQLite, Current.DataBaseType);
                Assert.Equal(7L, Current.GetSQLValue("SELECT 7", 0));
            }
        }

        [Theory]
        [InlineData("MySQL")]
        [InlineData("PostgreSQL")]
        [InlineData("SQLite")]
        public void TableListValuesAndQuotedNamesOnEachServer(string Kind)
        {
            using (DataBaseObj DB = OpenEmpty(Kind))
            {
                // This name has a space and the next one is a reserved word, so SQL built from
                // them runs only if GetConvertTableName quotes them.
                Db.CreateTable(DB, "order item", "id integer, name varchar(20)");
                // On SQLite an autoincrement key makes SQLite's own sqlite_sequence table, which stays out of the list.
                Db.CreateTable(DB, "select", Kind == "SQLite" ? "id integer primary key autoincrement" : "id integer");
                // "sqliteusers" must stay listed, so the filter for internal tables cannot drop
                // every name that starts with "sqlite".
                Db.CreateTable(DB, "sqliteusers", "id integer");
                // The view is left out of GetTableList, which lists tables only.
                Db.Exec(DB, "CREATE VIEW v_orders AS SELECT id FROM " + DB.GetConvertTableName("", "order item"));

                // The list is sorted first, since its order is not part of what is checked.
                Assert.Equal(new[] { "order item", "select", "sqliteusers" }, DB.GetTableList().OrderBy(t => t));

                string Table = DB.GetConvertTableName("", "order item");
                Db.Exec(DB, "INSERT INTO " + Table + " (id, name) VALUES (1, 'first')");
                Db.Exec(DB, "INSERT INTO " + Table + " (id, name) VALUES (2, NULL)");
                Assert.Equal("first", DB.GetSQLValue("SELECT name FROM " + Table + " ORDER BY id", "none"));
                // A NULL value and an empty result both give the default.
                Assert.Equal("none", DB.GetSQLValue("SELECT name FROM " + Table + " WHERE id = 2", "none"));
                Assert.Equal("none", DB.GetSQLValue("SELECT name FROM " + Table + " WHERE 1 = 0", "none"));
                Assert.Equal(0, DB.GetSQLValue("SELECT id FROM " + DB.GetConvertTableName("", "select"), 0));
            }
        }

        [Theory]
        [InlineData("MySQL")]
        [InlineData("PostgreSQL")]
        [InlineData("SQLite")]
        public void FieldListReadsEachColumnAndItsTypeWorksOnEveryDestination(string Kind)
        {
            // MySQL needs an auto_increment column to be a key, hence UNIQUE; PostgreSQL uses
            // serial. SQLite's plain integer column is read as Integer, not AutoInc.
            string AutoInc = Kind == "MySQL" ? "id int auto_increment UNIQUE" : Kind == "PostgreSQL" ? "id serial" : "id integer";
            // PostgreSQL has no datetime or blob types, so timestamp and bytea are used there.
            string Columns = "code varchar(40) NOT NULL PRIMARY KEY, " + AutoInc + ", n int, b bigint, f boolean, m decimal(18,2), d "
                + (Kind == "PostgreSQL" ? "timestamp" : "datetime") + ", t text, i " + (Kind == "PostgreSQL" ? "bytea" : "blob") + ", u uuid";
            List<DBTableCreateObj.FieldItemObj> FieldList;
            using (DataBaseObj DB = OpenEmpty(Kind))
            {
                Db.CreateTable(DB, "all_types", Columns);
                // The list is read and the connection closed before the loop, because OpenEmpty
                // for the same kind drops this database.
                FieldList = new DBTableCreateObj("all_types").GetCurrentDataBaseFieldList(DB);
            }

            Assert.Equal(new[] { "code", "id", "n", "b", "f", "m", "d", "t", "i", "u" }, FieldList.Select(f => f.FieldName));
            FieldTypeEnum IdType = Kind == "SQLite" ? FieldTypeEnum.Integer : FieldTypeEnum.AutoInc;
            // uuid is a type of its own: MariaDB gives it a length of 36, PostgreSQL and SQLite none.
            FieldTypeEnum UuidType = Kind == "MySQL" ? FieldTypeEnum.String : FieldTypeEnum.Text;
            Assert.Equal(new[] { FieldTypeEnum.String, IdType, FieldTypeEnum.Integer, FieldTypeEnum.BigInt, FieldTypeEnum.Boolean,
                FieldTypeEnum.Money, FieldTypeEnum.DateTime, FieldTypeEnum.Text, FieldTypeEnum.Image, UuidType }, FieldList.Select(f => f.FieldType).ToArray());
            Assert.Equal(40, FieldList[0].FieldLen);
            // UNIQUE on MySQL's id does not make it a key; only the primary key counts.
            Assert.Equal(new[] { "code" }, FieldList.Where(f => f.IsKey).Select(f => f.FieldName));

            // Every field's type, written for each destination that runs here, makes a table there.
            foreach (string DestKind in new[] { "MySQL", "PostgreSQL", "SQLite" })
            {
                using (DataBaseObj Dest = OpenEmpty(DestKind))
                {
                    // GetFieldSQL writes each field's type for the destination, so the table is
                    // created only if every written type is accepted there.
                    Db.CreateTable(Dest, "copy", string.Join(", ", FieldList.Select(f => f.FieldName + " " + f.GetFieldSQL(Dest))));
                    Assert.Equal(FieldList.Count, new DBTableCreateObj("copy").GetCurrentDataBaseFieldList(Dest).Count);
                }
            }
        }

        [Fact]
        public void SqliteAutoIncrementKeyIsReadAsAutoInc()
        {
            using (DataBaseObj DB = OpenEmpty("SQLite"))
            {
                // Unlike a plain integer column, an autoincrement primary key is read as AutoInc
                // and as the key.
                Db.CreateTable(DB, "t", "id integer primary key autoincrement, big bigint");
                List<DBTableCreateObj.FieldItemObj> FieldList = new DBTableCreateObj("t").GetCurrentDataBaseFieldList(DB);
                Assert.Equal(FieldTypeEnum.AutoInc, FieldList[0].FieldType);
                Assert.True(FieldList[0].IsKey);
                Assert.Equal(FieldTypeEnum.BigInt, FieldList[1].FieldType);
            }
        }

        [Fact]
        public void TypesThatCannotRunHereReportFailure()
        {
            // A new folder per run, so the missing files really are missing and the files made
            // here start fresh.
            string Folder = Path.Combine(Path.GetTempPath(), "lanvevel_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);

            Assert.False(DataBaseConnector.ConnectSqlServer(Db.Server, "sa", "x", "master", 1));
            // The current connection takes the SQL Server kind even though connecting failed.
            Assert.Equal(DataBaseTypes.SQLServer, DataBaseConnector.CreateCurrentConnection().DataBaseType);

            // The stand-in engine makes the file; the provider itself is not installed.
            string CeFile = Path.Combine(Folder, "a.sdf");
            Assert.False(DataBaseConnector.ConnectSqlServerCe(CeFile));
            Assert.True(File.Exists(CeFile));
            Exception CeError = Assert.ThrowsAny<Exception>(() => DataBaseConnector.CreateSqlServerCeConnection(CeFile).TryConnectionDataBase(true));
            Assert.Contains("Provider", CeError.Message);

            using (DataBaseObj Oracle = DataBaseConnector.CreateOracleConnection(Db.Server, "u", "p", "orcl"))
            {
                Assert.Equal(DataBaseTypes.Oracle, Oracle.DataBaseType);
                // The connection is built without a server. With false the attempt returns false,
                // whereas the calls with true in this test throw.
                Assert.False(Oracle.TryConnectionDataBase(false));
                // Owner and table are each wrapped in double quotes, and their case is kept.
                Assert.Equal("\"U\".\"T\"", Oracle.GetConvertTableName("U", "T"));
            }

            // Missing files give false for Access and for both Excel formats.
            Assert.False(DataBaseConnector.ConnectAccess(Path.Combine(Folder, "missing.mdb")));
            Assert.False(DataBaseConnector.ConnectExistingExcelXls(Path.Combine(Folder, "missing.xls")));
            Assert.False(DataBaseConnector.ConnectExistingExcelXlsx(Path.Combine(Folder, "missing.xlsx")));
            string Mdb = Path.Combine(Folder, "a.mdb");
            File.WriteAllText(Mdb, "");
            // An empty file is not a usable Access database either.
            Assert.False(DataBaseConnector.ConnectAccess(Mdb));
            // A blank path gives no connection object at all.
            Assert.Null(DataBaseConnector.CreateAccessConnection(" "));
            using (DataBaseObj Excel = DataBaseConnector.CreateExcelXlsxConnection(Path.Combine(Folder, "b.xlsx")))
            {
                Assert.Equal(DataBaseTypes.Excel, Excel.DataBaseType);
                Assert.False(Excel.TryConnectionDataBase(false));
                // Sheet names are bracketed, with their trailing $ kept.
                Assert.Equal("[Sheet1$]", Excel.GetConvertTableName("", "Sheet1$"));
            }
            // Without OLE DB no OleDbConnection is made: a half-built one ends the process in its finalizer.
            Assert.Throws<PlatformNotSupportedException>(() => DataBaseConnector.CreateAccessConnection(Mdb).TryConnectionDataBase(true));
            Assert.Throws<PlatformNotSupportedException>(() => DataBaseConnector.CreateExcelConnection(Mdb).TryConnectionDataBase(true));
            // Collecting and waiting runs pending finalizers while this test is still running, so
            // trouble from objects made above shows here and not in a later test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
