using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataBaseConnections;
using RalleRex.DataBase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANVEVEL.Tests
{
    /// <summary>
    /// The local servers that scripts/setup-env.sh starts, and small helpers for test data.
    /// </summary>
    internal static class Db
    {
        public const string Server = "127.0.0.1";
        public const string User = "lanvevel";
        public const string Password = "lanvevel";
        public const string Name = "lanvevel_test";

        public static DataBaseObj MySql() => DataBaseConnector.CreateMySqlConnection(Server, User, Password, Name);
        public static DataBaseObj Postgres() => DataBaseConnector.CreatePostgresConnection(Server, User, Password, Name);

        /// <summary>A new SQLite file in the temp folder.</summary>
        public static string NewSqliteFile()
        {
            return Path.Combine(Path.GetTempPath(), "lanvevel_" + Guid.NewGuid().ToString("N") + ".db");
        }

        public static void Exec(DataBaseObj DB, string SQL)
        {
            DB.GetSQLValue(SQL, null);
        }

        /// <summary>Drops the table when it is there and creates it with the given column list.</summary>
        public static void CreateTable(DataBaseObj DB, string TableName, string Columns)
        {
            Exec(DB, "DROP TABLE IF EXISTS " + DB.GetConvertTableName("", TableName));
            Exec(DB, "CREATE TABLE " + DB.GetConvertTableName("", TableName) + " (" + Columns + ")");
        }
    }

    /// <summary>
    /// Drives forms on the test's own thread: a WinForms timer answers each message box (recording
    /// its text) and acts on dialogs as they open, while the test's code runs.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Timer mTimer = new Timer() { Interval = 50 };
        private readonly Dictionary<Type, Action<Form>> mDialogActions = new Dictionary<Type, Action<Form>>();
        private Exception mError;

        public List<string> Messages { get; } = new List<string>();
        /// <summary>The button that answers a message box: "OK", "Yes" or "No".</summary>
        public string Answer { get; set; } = "OK";

        public Ui()
        {
            mTimer.Tick += Tick;
            mTimer.Start();
        }

        /// <summary>Acts once on the next dialog of type T that opens; the action should close it.</summary>
        public void OnDialog<T>(Action<T> Action) where T : Form
        {
            mDialogActions[typeof(T)] = f => Action((T)f);
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo TextField = F.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (TextField != null)
                {
                    Messages.Add((string)TextField.GetValue(F));
                    F.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == Answer).PerformClick();
                }
                else if (mDialogActions.ContainsKey(F.GetType()) && F.Visible)
                {
                    Action<Form> DialogAction = mDialogActions[F.GetType()];
                    mDialogActions.Remove(F.GetType());
                    try
                    {
                        DialogAction(F);
                    }
                    catch (Exception ex)
                    {
                        mError = ex;
                        F.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Fills one side ("Source" or "Dest") of the main window and clicks its Connect button;
        /// a server type gets the local server's login.
        /// </summary>
        public static void Connect(MainForm F, string Side, DataBaseTypes Type, string DataBase)
        {
            Find<ComboBox>(F, Side + "TypeEdit").SelectedItem = Type;
            if (Type == DataBaseTypes.MySQL || Type == DataBaseTypes.PostgresSQL)
            {
                Find<TextBox>(F, Side + "ServerEdit").Text = Db.Server;
                Find<TextBox>(F, Side + "UserEdit").Text = Db.User;
                Find<TextBox>(F, Side + "PasswordEdit").Text = Db.Password;
            }
            Find<TextBox>(F, Side + "DataBaseEdit").Text = DataBase;
            Find<Button>(F, "Btn" + Side + "Connect").PerformClick();
        }

        public static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        /// <summary>Raises a protected On… method of a control, as a user's mouse would.</summary>
        public static void Raise(Control Target, string Method, EventArgs Args)
        {
            typeof(Control).GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, new object[] { Args });
        }

        public static void Click(Control Target)
        {
            Raise(Target, "OnClick", EventArgs.Empty);
        }

        /// <summary>A left click in a list's row, X pixels from its left edge (from its right edge when negative).</summary>
        public static void MouseDown(ListBox List, int Index, int X)
        {
            System.Drawing.Rectangle Rect = List.GetItemRectangle(Index);
            Raise(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, X < 0 ? Rect.Right + X : Rect.Left + X, Rect.Top + 5, 0));
        }

        /// <summary>A private field of a form, for parts that are no child control (menus).</summary>
        public static T Field<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
            if (mError != null)
            {
                throw new Exception("A dialog action failed: " + mError.Message, mError);
            }
        }
    }
}
