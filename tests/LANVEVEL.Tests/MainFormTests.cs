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
                Ui.Find<ComboBox>(F, "SourceTypeEdit").SelectedItem = DataBaseTypes.SQLite;
                Ui.Find<TextBox>(F, "SourceDataBaseEdit").Text = FileName;
                Ui.Find<Button>(F, "BtnSourceConnect").PerformClick();

                SMTListBox TableList = Ui.Find<SMTListBox>(F, "TableListBox");
                Assert.Equal(new[] { "Customers", "Orders" }, TableList.Items.Cast<TableItemObj>().Select(t => t.TableName));
                Assert.Equal(LanguageDataObj.Instance.GetText("ConnOK"), ui.Messages.Single());
                Assert.False(Ui.Find<Button>(F, "BtnCheck").Enabled);
            }
        }
    }
}
