/*
 * Tests the table dialog SetFilterForm, its macro and field lists, and the field dialog
 * SetFieldMapForm against a SQLite source table "orders" and a MySQL destination holding
 * "dest_orders". xUnit creates a new instance for each test, so the constructor rebuilds both
 * tables and Dispose closes the connections and resets the static MainForm.RegVer, which most
 * tests set to Enterprise. Dialogs are either shown modeless through ShowDialogFor or opened by
 * double-clicking in MainForm; Ui answers message boxes and acts on sub-dialogs as they open. The
 * local MySQL server must be running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataBaseConnections;
using RalleRex.DataBase;
using Xunit;

namespace LANVEVEL.Tests
{
    public class SetFilterFormTests : IDisposable
    {
        /// <summary>
        /// A new file for each test, so no SQLite data is shared between tests.
        /// </summary>
        private readonly string mSourceFile = Db.NewSqliteFile();
        private readonly DataBaseObj mSourceDB;
        /// <summary>
        /// Connects with the fixed local MySQL login from Db.
        /// </summary>
        private readonly DataBaseObj mDestDB = Db.MySql();
        private readonly TableItemObj mTable = new TableItemObj() { TableName = "orders" };
        private readonly ConfigSchemaObj mSchema = new ConfigSchemaObj();

        public SetFilterFormTests()
        {
            mSourceDB = DataBaseConnector.CreateSqliteConnection(mSourceFile);
            // Three columns whose types the default mapping translates for the MySQL side.
            Db.CreateTable(mSourceDB, "orders", "code varchar(40) NOT NULL PRIMARY KEY, qty int, note text");
            // Present so that the destination table list has a known entry.
            Db.CreateTable(mDestDB, "dest_orders", "id int");
        }

        public void Dispose()
        {
            // RegVer is static, so it is reset here to keep the next test unregistered.
            MainForm.RegVer = RegVersions.UnRegistered;
            mSourceDB.Dispose();
            mDestDB.Dispose();
        }

        /// <summary>
        /// Shows the form modeless, so the test keeps running and can click its controls directly.
        /// </summary>
        private SetFilterForm ShowDialogFor(TableItemObj Table)
        {
            SetFilterForm F = new SetFilterForm();
            F.SetTableInfo(Table, mSchema, mSourceDB, mDestDB);
            F.Show();
            return F;
        }

        [Fact]
        public void UnregisteredEditionOpenedFromMainFormDisablesFilterAndMappingAndKeepsTheRest()
        {
            using (Ui ui = new Ui())
            using (MainForm F = new MainForm())
            {
                F.Show();
                // Both sides must be connected before a double-click opens the table dialog.
                Ui.Connect(F, "Source", DataBaseTypes.SQLite, mSourceFile);
                Ui.Connect(F, "Dest", DataBaseTypes.MySQL, Db.Name);

                // Start true, so false afterwards proves the dialog action read the controls.
                bool FilterEnabled = true, MappingEnabled = true;
                List<string> Types = null;
                ui.OnDialog<SetFilterForm>(D =>
                {
                    FilterEnabled = Ui.Find<CheckBox>(D, "IsFilterCheck").Enabled;
                    MappingEnabled = Ui.Find<RadioButton>(D, "radioFieldMapping2").Enabled;
                    // Each item becomes "source name destination type" for comparison.
                    Types = Ui.Find<ListBox>(D, "FieldMapListBox").Items.Cast<FieldMappingItem>().Select(i => i.SourceFieldName + " " + i.DestFieldType).ToList();
                    Ui.Find<Button>(D, "BtnOK").PerformClick();
                });
                SMTListBox TableList = Ui.Find<SMTListBox>(F, "TableListBox");
                TableList.SelectedIndex = 0;
                Ui.Raise(TableList, "OnDoubleClick", EventArgs.Empty);

                Assert.False(FilterEnabled);
                Assert.False(MappingEnabled);
                // The default mapping: each source field with the MySQL destination's column type.
                Assert.Equal(new[] { "code varchar(40)", "qty integer", "note longtext" }, Types);
                TableItemObj Table = (TableItemObj)TableList.Items[0];
                // The destination name defaults to the source table name.
                Assert.Equal("orders", Table.DestTableName);
                Assert.False(Table.IsFilter);
                Assert.False(Table.IsUseMapping);
                // The mapping list is still built for all three fields while mapping is off.
                Assert.Equal(3, Table.FieldMappingList.Count);
                // Only the two connection messages appeared; the dialog raised none.
                Assert.Equal(2, ui.Messages.Count);
            }
        }

        [Fact]
        public void TestedFilterIsSavedAndABadOneKeepsTheDialogOpen()
        {
            // The Enterprise edition enables filtering and mapping in the dialog.
            MainForm.RegVer = RegVersions.Enterprise;
            using (Ui ui = new Ui())
            using (SetFilterForm F = ShowDialogFor(mTable))
            {
                // The destination combo lists the MySQL tables.
                Assert.Contains("dest_orders", Ui.Find<ComboBox>(F, "DestTableNameEdit").Items.Cast<string>());
                Ui.Find<CheckBox>(F, "IsFilterCheck").Checked = true;
                TextBox SQLEdit = Ui.Find<TextBox>(F, "SQLEdit");

                // An incomplete condition.
                SQLEdit.Text = "qty >";
                Ui.Find<Button>(F, "BtnOK").PerformClick();
                // OK shows the syntax error, saves nothing and leaves the dialog open.
                Assert.Contains("过滤条件存在语法错误", ui.Messages.Single());
                Assert.False(mTable.IsFilter);
                Assert.True(F.Visible);

                // A blank condition is refused too: a second message, dialog still open.
                SQLEdit.Text = "  ";
                Ui.Find<Button>(F, "BtnOK").PerformClick();
                Assert.Equal(2, ui.Messages.Count);
                Assert.True(F.Visible);

                SQLEdit.Text = "qty > 1";
                // Test runs the condition against the source and reports success.
                Ui.Find<Button>(F, "BtnTest").PerformClick();
                Assert.Equal("过滤条件测试通过 !", ui.Messages.Last());
                Ui.Find<Button>(F, "BtnOK").PerformClick();
                // OK now closes with DialogResult.OK and copies the condition into the table item.
                Assert.Equal(DialogResult.OK, F.DialogResult);
                Assert.True(mTable.IsFilter);
                Assert.Equal("qty > 1", mTable.FilterWhere);
            }
        }

        [Fact]
        public void MacrosAreAddedInsertedExpandedAndDeletedInStepWithTheSchema()
        {
            MainForm.RegVer = RegVersions.Enterprise;
            using (Ui ui = new Ui())
            using (SetFilterForm F = ShowDialogFor(mTable))
            {
                Ui.Find<CheckBox>(F, "IsFilterCheck").Checked = true;
                ui.OnDialog<MacroEditForm>(D =>
                {
                    Ui.Find<TextBox>(D, "MacroNameEdit").Text = "MinQty";
                    Ui.Find<TextBox>(D, "MacroValueEdit").Text = "1";
                    Ui.Find<Button>(D, "BtnOK").PerformClick();
                });
                // BtnAddMacro is a Label, so its OnClick is raised; the macro dialog action fills
                // name and value.
                Ui.Click(Ui.Find<Label>(F, "BtnAddMacro"));
                ListBox MacroList = Ui.Find<ListBox>(F, "MacroListBox");
                Assert.Equal("MinQty", mSchema.MacroList.Single().MacroName);
                // The list shows the schema's own macro object, not a copy.
                Assert.Same(mSchema.MacroList[0], MacroList.Items[0]);

                TextBox SQLEdit = Ui.Find<TextBox>(F, "SQLEdit");
                SQLEdit.Text = "qty > ";
                // The caret sits at the end, where the macro is inserted.
                SQLEdit.SelectionStart = SQLEdit.Text.Length;
                Ui.Click(Ui.Find<Label>(F, "BtnInsertMacro"));
                // The menu is a private field, not a child control, so it is read by reflection;
                // its first item inserts the first macro as %MinQty% at the caret.
                ContextMenuStrip Menu = Ui.Field<ContextMenuStrip>(F, "MacroMenu");
                Menu.Items[0].PerformClick();
                Menu.Close();
                Assert.Equal("qty > %MinQty%", SQLEdit.Text);

                // The macro's value makes the statement valid; unexpanded, "%MinQty%" is no SQL.
                Assert.Equal("SELECT 1 FROM x WHERE qty > 1", mTable.ExpendMacro("SELECT 1 FROM x WHERE %Col% > %MinQty%",
                    new List<MacroObj>() { mSchema.MacroList[0], new MacroObj() { MacroName = "Col", MacroValue = "qty" } }));
                // Test succeeds only because macros are expanded before the condition runs.
                Ui.Find<Button>(F, "BtnTest").PerformClick();
                Assert.Equal("过滤条件测试通过 !", ui.Messages.Single());

                // The edit link changes the macro in place, in the list and the schema alike.
                ui.OnDialog<MacroEditForm>(D =>
                {
                    Ui.Find<TextBox>(D, "MacroValueEdit").Text = "qty";
                    Ui.Find<Button>(D, "BtnOK").PerformClick();
                });
                // 60 pixels from the right edge of row 0 hits the edit link; the dialog action
                // changes the value to "qty".
                Ui.MouseDown(MacroList, 0, -60);
                Assert.Equal("qty", mSchema.MacroList[0].MacroValue);

                // The delete confirmation is answered Yes.
                ui.Answer = "Yes";
                // 10 pixels from the right edge of the row hits the delete link, which removes the
                // macro from both the schema and the list.
                Ui.MouseDown(MacroList, 0, -10);
                Assert.Empty(mSchema.MacroList);
                Assert.Empty(MacroList.Items);
            }
        }

        [Fact]
        public void FieldSelectionButtonsSpaceKeyAndFieldSettingsWork()
        {
            MainForm.RegVer = RegVersions.Enterprise;
            using (Ui ui = new Ui())
            using (SetFilterForm F = ShowDialogFor(mTable))
            {
                ListBox FieldList = Ui.Find<ListBox>(F, "FieldMapListBox");
                // One digit per field, "1" when synchronized; "010" means only qty is.
                Func<string> Synchron = () => string.Concat(mTable.FieldMappingList.Select(i => i.IsSynchron ? "1" : "0"));
                // Choosing the second mapping option enables the field buttons.
                Ui.Find<RadioButton>(F, "radioFieldMapping2").Checked = true;

                Ui.Click(Ui.Find<Label>(F, "BtnUnSelectAll"));
                Assert.Equal("000", Synchron());
                // 8 pixels from the left of row 1 toggles that field's check.
                Ui.MouseDown(FieldList, 1, 8);
                Assert.Equal("010", Synchron());
                // BtnIntervalSelAll turns "010" into "101", flipping every field.
                Ui.Click(Ui.Find<Label>(F, "BtnIntervalSelAll"));
                Assert.Equal("101", Synchron());
                FieldList.SelectedIndex = 0;
                // Space toggles the selected row: "101" becomes "001".
                Ui.Raise(FieldList, "OnKeyDown", new KeyEventArgs(Keys.Space));
                Assert.Equal("001", Synchron());
                Ui.Click(Ui.Find<Label>(F, "BtnSelectAll"));
                Assert.Equal("111", Synchron());

                ui.OnDialog<SetFieldMapForm>(D =>
                {
                    Assert.Equal("qty", Ui.Find<TextBox>(D, "SourceFieldNameEdit").Text);
                    Ui.Find<TextBox>(D, "DestFieldNameEdit").Text = "quantity";
                    Ui.Find<TextBox>(D, "DestFieldTypeEdit").Text = "bigint";
                    Ui.Find<RadioButton>(D, "radioCustomSQL").Checked = true;
                    Ui.Find<TextBox>(D, "FieldValueEdit").Text = "qty * 2";
                    Ui.Find<Button>(D, "BtnOK").PerformClick();
                });
                // 20 pixels from the right edge of row 1 opens the settings for qty.
                Ui.MouseDown(FieldList, 1, -20);
                FieldMappingItem Item = mTable.FieldMappingList[1];
                Assert.Equal("quantity", Item.DestFieldName);
                Assert.Equal("bigint", Item.DestFieldType);
                Assert.Equal(FieldValueSyncroModes.CustomSQL, Item.FieldValueSyncroMode);
                Assert.Equal("qty * 2", Item.FieldValue);

                // OK with the mapping option saves IsUseMapping and shows no message.
                Ui.Find<Button>(F, "BtnOK").PerformClick();
                Assert.True(mTable.IsUseMapping);
                Assert.Empty(ui.Messages);
            }

            // A saved mapping is shown as it is, not built again.
            using (new Ui())
            using (SetFilterForm F = ShowDialogFor(mTable))
            {
                // The stored item object itself is listed.
                Assert.Same(mTable.FieldMappingList[1], Ui.Find<ListBox>(F, "FieldMapListBox").Items[1]);
            }
        }

        [Fact]
        public void FieldMapFormRefusesEmptyOrBadSQLAndCancelChangesNothing()
        {
            // A lone item; the dialog edits it without it being in mTable's list.
            FieldMappingItem Item = new FieldMappingItem() { SourceFieldName = "qty", DestFieldName = "qty", DestFieldType = "integer" };
            using (Ui ui = new Ui())
            {
                using (SetFieldMapForm F = new SetFieldMapForm())
                {
                    F.SetFieldMap(Item, mTable, mSourceDB);
                    F.Show();
                    // The value box stays disabled until custom SQL is chosen.
                    Assert.False(Ui.Find<TextBox>(F, "FieldValueEdit").Enabled);
                    Ui.Find<TextBox>(F, "DestFieldNameEdit").Text = "changed";
                    Ui.Find<RadioButton>(F, "radioCustomSQL").Checked = true;
                    // Custom SQL with an empty value is refused with a message.
                    Ui.Find<Button>(F, "BtnOK").PerformClick();
                    Assert.Equal("请输入字段值 SQL 语句 !", ui.Messages.Single());

                    // A value naming an unknown column fails its SQL check, and the dialog stays
                    // open.
                    Ui.Find<TextBox>(F, "FieldValueEdit").Text = "no_such_column + 1";
                    Ui.Find<Button>(F, "BtnOK").PerformClick();
                    Assert.Contains("字段值 SQL 存在语法错误", ui.Messages.Last());
                    Assert.True(F.Visible);
                    // Nothing is copied into the item while the dialog refuses OK.
                    Assert.Equal("qty", Item.DestFieldName);

                    Ui.Find<Button>(F, "BtnCancel").PerformClick();
                }
                // Cancel leaves the item as it was, still in Direct mode.
                Assert.Equal("qty", Item.DestFieldName);
                Assert.Equal(FieldValueSyncroModes.Direct, Item.FieldValueSyncroMode);
            }
        }
    }
}
