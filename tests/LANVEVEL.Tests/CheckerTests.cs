/*
 * Exercises the pre-import checks that flag source tables a destination would refuse: MySQL key
 * and row byte limits, and Oracle's 30-character identifier rule. MakeSource builds a new SQLite
 * file in which each table hits one limit and "plain" passes them all. Check runs ImportCheckerObj
 * over the chosen tables and flattens each result to "table: message". One test drives the same
 * check through MainForm with ticked rows and scripted dialog answers; the others call the
 * checkers and FieldLenCalcObj directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataBaseConnections;
using LANVEVEL.Business;
using LANVEVEL.Business.Checker;
using LANVEVEL.Models;
using RalleRex.DataBase;
using Xunit;

namespace LANVEVEL.Tests
{
    public class CheckerTests
    {
        /// <summary>
        /// Both names are exactly 30 characters, a length the Oracle check already refuses.
        /// </summary>
        private const string LongTable = "t23456789012345678901234567890";
        private const string LongColumn = "c23456789012345678901234567890";

        /// <summary>A SQLite source with a long varchar key, a wide row, a plain table and two long names.</summary>
        private static string MakeSource()
        {
            string FileName = Db.NewSqliteFile();
            using (DataBaseObj DB = DataBaseConnector.CreateSqliteConnection(FileName))
            {
                // At 3 bytes a character, the UTF-8 figure the expected messages name, a
                // 300-character key is 900 bytes, which is over MySQL's 767.
                Db.CreateTable(DB, "long_key", "code varchar(300) NOT NULL PRIMARY KEY, n int");
                // Three varchar(8000) columns at 3 bytes a character come to 72000 bytes, over
                // 65535 whether or not the text column counts.
                Db.CreateTable(DB, "wide_row", "a varchar(8000), b varchar(8000), c varchar(8000), t text");
                Db.CreateTable(DB, "plain", "id int NOT NULL PRIMARY KEY, name varchar(50), t text, i blob");
                // This table is expected to be reported once, for its name, with no second line
                // for its long column.
                Db.CreateTable(DB, LongTable, LongColumn + " int");
                // A short table name holding the long column, so the column rule shows apart from
                // the table rule.
                Db.CreateTable(DB, "short", "id int, " + LongColumn + " int");
            }
            return FileName;
        }

        private static List<string> Check(string SourceFile, DataBaseObj Dest, params string[] Tables)
        {
            using (DataBaseObj Source = DataBaseConnector.CreateSqliteConnection(SourceFile))
            {
                return new ImportCheckerObj().CheckDataBase(Source, Dest, Tables.ToList()).Select(r => r.TableName + ": " + r.ErrorInfo).ToList();
            }
        }

        [Fact]
        public void CheckButtonChecksTheTickedTablesAgainstAMySQLDestination()
        {
            string SourceFile = MakeSource();
            using (Ui ui = new Ui())
            using (MainForm F = new MainForm())
            {
                F.Show();
                Ui.Connect(F, "Source", DataBaseTypes.SQLite, SourceFile);
                Ui.Find<TextBox>(F, "DestPortEdit").Text = "3306";
                Ui.Connect(F, "Dest", DataBaseTypes.MySQL, Db.Name);

                SMTListBox TableList = Ui.Find<SMTListBox>(F, "TableListBox");
                List<string> Names = TableList.Items.Cast<TableItemObj>().Select(t => t.TableName).ToList();
                // Rows are located by name. A press 8 pixels in lands on the check box and ticks
                // the row.
                Ui.MouseDown(TableList, Names.IndexOf("long_key"), 8);
                Ui.MouseDown(TableList, Names.IndexOf("plain"), 8);
                // A click beside the check box only selects the row.
                Ui.MouseDown(TableList, Names.IndexOf("wide_row"), 100);

                TextBox ResultEdit = Ui.Find<TextBox>(F, "CheckResultEdit");
                // When the dialog is answered No, the click writes nothing to the result box.
                ui.Answer = "No";
                Ui.Find<Button>(F, "BtnCheck").PerformClick();
                Assert.Equal("", ResultEdit.Text);

                ui.Answer = "Yes";
                Ui.Find<Button>(F, "BtnCheck").PerformClick();
                // Only long_key fails: plain passes, and wide_row, selected but not ticked, is not
                // checked at all.
                Assert.Equal(new[] { "long_key: 主键字段长度超过 MySQL 限制的 767 字节" }, ResultEdit.Lines);
                Assert.Equal(4, ui.Messages.Count);
            }
        }

        [Fact]
        public void MySQLAndOracleLimitsAndOtherDestinations()
        {
            string SourceFile = MakeSource();
            using (DataBaseObj MySql = Db.MySql())
            {
                // Against MySQL only the row-size limit trips; plain adds nothing.
                Assert.Equal(new[] { "wide_row: 所有字段长度累加超过了 MySQL 限制的 65535 字节长度（注意 UTF-8 下一个字符串包含 3 个字节长度）" },
                    Check(SourceFile, MySql, "wide_row", "plain"));
            }

            // This login cannot connect, as the connection tests assert, yet the name checks still
            // report. They work from the destination's kind and the source's names.
            using (DataBaseObj Oracle = DataBaseConnector.CreateOracleConnection(Db.Server, "u", "p", "orcl"))
            {
                Assert.Equal(new[]
                {
                    LongTable + ": 表名称超过 Oracle 标识符限制的少于 30 个字符长度（刚好30个字符也不行）",
                    "short: 字段“" + LongColumn + "”名称超过 Oracle 标识符限制的少于 30 个字符长度"
                }, Check(SourceFile, Oracle, LongTable, "short", "plain"));
            }

            using (DataBaseObj Postgres = Db.Postgres())
            {
                // PostgreSQL has none of these limits, so every table that fails elsewhere passes.
                Assert.Empty(Check(SourceFile, Postgres, "long_key", "wide_row", LongTable, "short"));
            }
        }

        [Fact]
        public void ProcessIndexEndsAtTheNumberOfTablesChecked()
        {
            string SourceFile = MakeSource();
            using (DataBaseObj Source = DataBaseConnector.CreateSqliteConnection(SourceFile))
            using (DataBaseObj MySql = Db.MySql())
            {
                // Each checker runs on its own, and ProcessIndex ends at the count of tables
                // given, whatever the destination is.
                foreach (IDataBaseChecker Checker in new IDataBaseChecker[] { new MySQLChecker(), new OracleChecker() })
                {
                    Checker.CheckDataBase(Source, MySql, new List<string>() { "plain", "short", "long_key" });
                    Assert.Equal(3, Checker.ProcessIndex);
                }
            }
        }

        [Fact]
        public void FieldLenCalcCountsKeysTextAndBytesPerCharacter()
        {
            List<DBTableCreateObj.FieldItemObj> Fields = new List<DBTableCreateObj.FieldItemObj>()
            {
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.String, FieldLen = 50, IsKey = true },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.AutoInc, IsKey = true },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.BigInt },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.Boolean },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.Money },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.DateTime },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.Text },
                new DBTableCreateObj.FieldItemObj() { FieldType = FieldTypeEnum.Image, IsKey = true },
            };

            // Per field, as asserted: String is FieldLen times the last argument (bytes per
            // character), AutoInc 4, BigInt 8, Boolean 1, Money 8 and DateTime 8. With the third
            // argument false, Text and Image count 0.
            Assert.Equal(50 + 4 + 8 + 1 + 8 + 8, FieldLenCalcObj.CalcFieldsTotalLen(Fields, false, false, 1));
            // With 3 bytes per character the string counts 150, and Text and Image count 65535
            // each.
            Assert.Equal(150 + 4 + 8 + 1 + 8 + 8 + 2 * 65535, FieldLenCalcObj.CalcFieldsTotalLen(Fields, false, true, 3));
            // The second argument keeps key fields only: 50 × 2 plus 4 for the AutoInc key. The
            // Image key adds nothing while text is off.
            Assert.Equal(100 + 4, FieldLenCalcObj.CalcFieldsTotalLen(Fields, true, false, 2));
            Assert.Equal(100 + 4 + 65535, FieldLenCalcObj.CalcFieldsTotalLen(Fields, true, true, 2));
            Assert.Equal(0, FieldLenCalcObj.CalcFieldsTotalLen(new List<DBTableCreateObj.FieldItemObj>(), false, true, 3));
        }
    }
}
