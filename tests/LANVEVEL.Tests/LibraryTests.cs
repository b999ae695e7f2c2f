/*
 * Unit tests for the library pieces that need no database: translated texts, schedule matching,
 * time arithmetic, DataRow readers and the FieldLookupAttribute filter. The language is switched
 * by writing LanguageDataObj's private static field through reflection. That field and the UI
 * culture are put back afterwards, because both outlive this test. Schedule checks build a fresh
 * ConfigSchemaObj from the current time through CheckNow, which retries across a minute boundary
 * so the expected answer and IsMatchTime see the same minute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using LANVEVEL.Business;
using LANVEVEL.Business.MultiLanguage;
using RalleRex.DataBase;
using RalleRex.Time;
using Xunit;

namespace LANVEVEL.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// The field is static, so it is read and written with a null instance.
        /// </summary>
        private static readonly FieldInfo LanguageField = typeof(LanguageDataObj).GetField("type", BindingFlags.NonPublic | BindingFlags.Static);

        [Fact]
        public void TextsFollowTheChosenLanguage()
        {
            object Saved = LanguageField.GetValue(null);
            CultureInfo SavedCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                LanguageDataObj Texts = LanguageDataObj.Instance;
                LanguageField.SetValue(null, LanguageTypes.CHS);
                // Lowercase "connok" finds the same text as "ConnOK", so keys are matched without
                // regard to case.
                Assert.Equal("连接成功！", Texts.GetText("connok"));
                LanguageField.SetValue(null, LanguageTypes.CHT);
                Assert.Equal("連接成功！", Texts.GetText("ConnOK"));
                // An unknown key throws instead of falling back to other text.
                Assert.Throws<KeyNotFoundException>(() => Texts.GetText("NoSuchText"));

                // This machine's installed culture is not Chinese, so English is chosen.
                Assert.False(CultureInfo.InstalledUICulture.Name.StartsWith("zh"));
                Texts.AutoSetLanguage();
                Assert.Equal("Connection Success !", Texts.GetText("ConnOK"));
                // The arguments fill the text's placeholders in order: table name, source count,
                // target count.
                Assert.Equal("orders：Source Records：10    Target Records：8", Texts.FormatText("RecordDifferentText", "orders", 10, 8));
                Assert.Equal("Error occurred when connecting to the data, error message is: \r\n\r\nrefused", Texts.FormatText("ConnError", "refused"));
            }
            finally
            {
                // Restored even on failure: the field is process-wide and the culture belongs to
                // the test thread.
                LanguageField.SetValue(null, Saved);
                Thread.CurrentThread.CurrentUICulture = SavedCulture;
            }
        }

        /// <summary>
        /// Runs the check with the current time, again when the minute turned meanwhile, so that
        /// the answer belongs to the minute the schema was built for.
        /// </summary>
        private static bool CheckNow(Action<ConfigSchemaObj, DateTime> Setup)
        {
            while (true)
            {
                DateTime Now = DateTime.Now;
                // A new schema each round, built from the same Now that the minute check compares.
                ConfigSchemaObj Schema = new ConfigSchemaObj();
                Setup(Schema, Now);
                bool Result = IntervalTaskCheckObj.IsMatchTime(Schema);
                // Only hour and minute are compared; a change at midnight also differs, so it
                // retries too.
                if (DateTime.Now.ToString("HH:mm") == Now.ToString("HH:mm"))
                {
                    return Result;
                }
            }
        }

        private static void SetFlag(ConfigSchemaObj Schema, string Name, bool Value)
        {
            // Lets a test pick a WeekN or MonthN flag from the date at run time. An unknown name
            // makes GetProperty return null, and SetValue then throws.
            typeof(ConfigSchemaObj).GetProperty(Name).SetValue(Schema, Value);
        }

        [Fact]
        public void ScheduleModesMatchOnlyTheirMinute()
        {
            // 0: minutes from a start time
            Assert.True(CheckNow((s, n) => { s.IntervalMode = 0; s.MinStartTime = "00:00"; s.MinInterval = 1; }));
            // One minute after a start, with interval 2, falls off the interval.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 0; s.MinStartTime = n.AddMinutes(-1).ToString("HH:mm"); s.MinInterval = 2; }));
            // 1: hours from a start time
            Assert.True(CheckNow((s, n) => { s.IntervalMode = 1; s.HourStartTime = "00:" + n.ToString("mm"); s.HourInterval = 1; }));
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 1; s.HourStartTime = n.AddMinutes(-1).ToString("HH:mm"); s.HourInterval = 1; }));
            // A badly formed start time never matches.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 0; s.MinStartTime = "24:00"; }));
            // "0:00" is refused here, although TimeItemObj reads a single-digit hour.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 1; s.HourStartTime = "0:00"; }));
            // 2: four daily times
            Assert.True(CheckNow((s, n) => { s.IntervalMode = 2; s.DayRunTime3 = n.ToString("HH:mm"); }));
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 2; s.DayRunTime1 = n.AddMinutes(1).ToString("HH:mm"); }));
            // 3: weekdays, Week1 is Monday and Week7 Sunday
            Func<DateTime, string> Week = n => "Week" + ((int)n.DayOfWeek == 0 ? 7 : (int)n.DayOfWeek);
            Assert.True(CheckNow((s, n) => { s.IntervalMode = 3; SetFlag(s, Week(n), true); s.WeekRunTime = n.ToString("HH:mm"); }));
            // The right time with the next day's flag gives no match.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 3; SetFlag(s, Week(n.AddDays(1)), true); s.WeekRunTime = n.ToString("HH:mm"); }));
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 3; SetFlag(s, Week(n), true); s.WeekRunTime = n.AddMinutes(1).ToString("HH:mm"); }));
            // 4: days of the month
            Assert.True(CheckNow((s, n) => { s.IntervalMode = 4; SetFlag(s, "Month" + n.Day, true); s.MonthRunTime = n.ToString("HH:mm"); }));
            // n.Day % 28 + 1 is never today and always 1 to 28: day 5 gives 6, day 28 gives 1 and
            // day 31 gives 4.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 4; SetFlag(s, "Month" + (n.Day % 28 + 1), true); s.MonthRunTime = n.ToString("HH:mm"); }));
            // An unknown mode never matches.
            Assert.False(CheckNow((s, n) => { s.IntervalMode = 5; s.DayRunTime1 = n.ToString("HH:mm"); }));
        }

        [Fact]
        public void TimeItemMovesAndCompares()
        {
            // Twenty minutes past 08:50 carries into the hour: 09:10.
            Assert.Equal("09:10", new TimeItemObj("08:50").Move(20).GetTimeStr());
            // Nothing wraps at midnight.
            Assert.Equal("24:10", new TimeItemObj("23:50").Move(20).GetTimeStr());
            Assert.Equal("00:-10", new TimeItemObj("00:00").Move(-10).GetTimeStr());
            // A single-digit hour is read up to the colon.
            Assert.Equal("09:00", new TimeItemObj("8:30").Move(30).GetTimeStr());

            TimeItemObj Time = new TimeItemObj("08:30");
            // -1 when this time is earlier, 1 when it is later, 0 when equal.
            Assert.Equal(-1, Time.CompareTime("09:00"));
            Assert.Equal(1, Time.CompareTime(new TimeItemObj("08:29")));
            Assert.Equal(0, Time.CompareTime("08:30"));
            Assert.Equal(0, Time.Move(30).CompareTime(new TimeItemObj("09:00")));
        }

        [Fact]
        public void RowReadersConvertValuesAndDefaultMissingOnes()
        {
            DataTable Table = new DataTable();
            Table.Columns.Add("Amount", typeof(decimal));
            Table.Columns.Add("Count", typeof(string));
            Table.Columns.Add("Name", typeof(string));
            Table.Columns.Add("When", typeof(DateTime));
            Table.Columns.Add("Flag", typeof(string));
            DataRow Row = Table.Rows.Add(12.5m, "42", "abc", new DateTime(2024, 5, 6), "true");
            // A row in which every cell is DBNull.
            DataRow Empty = Table.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);

            Assert.Equal(12.5m, Row.AsDecimal("Amount"));
            Assert.Equal(42, Row.AsInteger("Count"));
            Assert.Equal("abc", Row.AsString("Name"));
            Assert.Equal(new DateTime(2024, 5, 6), Row.AsDateTime("When"));
            Assert.True(Row.AsBoolean("Flag"));

            // A missing column and a DBNull value both give the reader's default.
            foreach (DataRow Target in new[] { Row, Empty })
            {
                // Row is read through missing column names and Empty through its own DBNull cells,
                // so one loop covers both cases.
                string Suffix = Target == Row ? "_missing" : "";
                Assert.Equal(0m, Target.AsDecimal("Amount" + Suffix));
                Assert.Equal(0, Target.AsInteger("Count" + Suffix));
                Assert.Equal("", Target.AsString("Name" + Suffix));
                Assert.Equal(DateTime.MinValue, Target.AsDateTime("When" + Suffix));
                Assert.False(Target.AsBoolean("Flag" + Suffix));
            }
        }

        [Fact]
        public void FieldLookupParsesTrimmedPairs()
        {
            FieldLookupAttribute Lookup = new FieldLookupAttribute(typeof(string), "Name", "State=1; Type = A");
            // Pairs are split on ';' and '=' and trimmed, so " Type = A" gives the key "Type" and
            // the value "A".
            Assert.Equal(2, Lookup.WhereDict.Count);
            Assert.Equal("1", Lookup.WhereDict["State"]);
            Assert.Equal("A", Lookup.WhereDict["Type"]);
            Assert.Empty(new FieldLookupAttribute(typeof(string), "Name", "").WhereDict);
            // A repeated key throws, as a second Add of the same dictionary key does.
            Assert.Throws<ArgumentException>(() => new FieldLookupAttribute(typeof(string), "Name", "State=1;State=2"));
        }
    }
}
