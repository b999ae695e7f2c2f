/*
 * Drives MainForm on the test thread through Ui: it fills the connection fields, clicks Connect,
 * and reads the message boxes that the Ui timer answers. The first test connects a SQLite source
 * and checks the table list and that the table dialog stays shut while there is no destination;
 * the second checks the error texts from a failed PostgreSQL login and an empty Access path.
 * Expected texts come from LanguageDataObj, so the asserts follow the current language.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataBaseConnections;
using LANVEVEL.Business.MultiLanguage;
using RalleRex.DataBase;
using Xunit;

namespace LANVEVEL.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ConnectingTheSourceToASqliteFileListsItsTables()
        {
            // The tables are made through a separate connection that is disposed before the form
            // opens the same file.
            string FileName = Db.NewSqliteFile();
            using (DataBaseObj DB = DataBaseConnector.CreateSqliteConnection(FileName))
            {
                Db.CreateTable(DB, "Orders", "id integer");
                Db.CreateTable(DB, "Customers", "id integer");
            }

            using (Ui ui = new Ui())
            using (MainForm F = new MainForm())
            {
                F.Show();
                Ui.Connect(F, "Source", DataBaseTypes.SQLite, FileName);

                SMTListBox TableList = Ui.Find<SMTListBox>(F, "TableListBox");
                // Tables are listed by name: Customers comes first although it was created second.
                Assert.Equal(new[] { "Customers", "Orders" }, TableList.Items.Cast<TableItemObj>().Select(t => t.TableName));
                // Exactly one message box was shown, the success text.
                Assert.Equal(LanguageDataObj.Instance.GetText("ConnOK"), ui.Messages.Single());
                // Check stays disabled while only one side is connected.
                Assert.False(Ui.Find<Button>(F, "BtnCheck").Enabled);

                // The table dialog needs the destination too: without it a double-click opens nothing.
                bool Opened = false;
                // If the dialog opened, this action would record it and close it with OK.
                ui.OnDialog<SetFilterForm>(D => { Opened = true; Ui.Find<Button>(D, "BtnOK").PerformClick(); });
                TableItemObj Table = (TableItemObj)TableList.Items[0];
                // Marker values that a run of the dialog could overwrite; unchanged values show it
                // did not run.
                Table.IsUseMapping = true;
                Table.DestTableName = "kept";
                TableList.SelectedIndex = 0;
                // The protected OnDoubleClick is raised by reflection, as a user's double-click
                // would.
                Ui.Raise(TableList, "OnDoubleClick", EventArgs.Empty);
                Assert.False(Opened);
                Assert.True(Table.IsUseMapping);
                Assert.Equal("kept", Table.DestTableName);
            }
        }

        [Fact]
        public void AFailedConnectionShowsTheProviderErrorAndKeepsCheckOff()
        {
            using (Ui ui = new Ui())
            using (MainForm F = new MainForm())
            {
                F.Show();
                // A new, empty SQLite file connects fine as the source.
                Ui.Connect(F, "Source", DataBaseTypes.SQLite, Db.NewSqliteFile());
                Ui.Find<TextBox>(F, "DestPasswordEdit").Text = "wrong";
                Ui.Find<ComboBox>(F, "DestTypeEdit").SelectedItem = DataBaseTypes.PostgresSQL;
                Ui.Find<TextBox>(F, "DestServerEdit").Text = Db.Server;
                Ui.Find<TextBox>(F, "DestUserEdit").Text = Db.User;
                Ui.Find<TextBox>(F, "DestDataBaseEdit").Text = Db.Name;
                Ui.Find<Button>(F, "BtnDestConnect").PerformClick();

                // ConnError formatted with an empty detail gives the prefix; the provider's
                // message follows it.
                string Expected = LanguageDataObj.Instance.FormatText("ConnError", "");
                Assert.StartsWith(Expected, ui.Messages.Last());
                // The PostgreSQL error text names the password.
                Assert.Contains("password", ui.Messages.Last());
                Assert.False(Ui.Find<Button>(F, "BtnCheck").Enabled);

                // Access with an empty path fails before any provider call, with the detail "Path
                // is empty".
                Ui.Connect(F, "Dest", DataBaseTypes.Access, "");
                Assert.Equal(LanguageDataObj.Instance.FormatText("ConnError", "Path is empty"), ui.Messages.Last());
            }
        }
    }
}
