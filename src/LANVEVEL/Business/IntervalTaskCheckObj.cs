/*
 * Decides whether the current wall-clock minute falls on a schedule held in a ConfigSchemaObj, to
 * time reloading of the schema. IsMatchTime picks one checker by IntervalMode. The minute and hour
 * checkers expand a start time into the day's slots, while the day, week and month checkers
 * compare against fixed run times. Every checker formats now as zero-padded 24-hour "HH:mm" and
 * matches by string equality, so a match holds for the whole minute and schema times must use that
 * exact form.
 */
using RalleRex.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANVEVEL.Business
{
    public class IntervalTaskCheckObj
    {
        /// <summary>
        /// 檢查當前時間是否符合設定時間模式，以進行重新載入Schema(Interval)
        /// </summary>
        public static bool IsMatchTime(ConfigSchemaObj Schema)
        {
            // Modes 0 to 4 select minute, hour, day, week and month schedules; any other value
            // never matches.
            switch (Schema.IntervalMode)
            {
                case 0:
                    return checkIntervalMinute(Schema);
                case 1:
                    return checkIntervalHour(Schema);
                case 2:
                    return checkIntervalDay(Schema);
                case 3:
                    return checkIntervalWeek(Schema);
                case 4:
                    return checkIntervalMonth(Schema);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Matches when the current minute is one of the slots that start at MinStartTime and step
        /// by MinInterval; a malformed start time yields false before any slot is built.
        /// </summary>
        private static bool checkIntervalMinute(ConfigSchemaObj Schema)
        {            
            #region - Function / Procedure -
            if (!checkTimeFormat(Schema.MinStartTime))
            {
                return false;
            }
            List<string> TimeList = new List<string>();
            TimeItemObj Time = new TimeItemObj(Schema.MinStartTime);
            // The bound is a string comparison, which orders times correctly only because the
            // slots are zero-padded "HH:mm"; generation stops at the first slot that is not below
            // "24:00".
            while (Time.GetTimeStr().CompareTo("24:00") < 0)
            {
                TimeList.Add(Time.GetTimeStr());
                Time = Time.Move(Schema.MinInterval);
            }
            // Same "HH:mm" pattern as the slots, so Contains is an exact text match: any second of
            // 08:30 matches a slot "08:30".
            string CurrentTime = DateTime.Now.ToString("HH:mm");
            return TimeList.Contains(CurrentTime);
            #endregion
        }

        /// <summary>
        /// Same slot expansion as the minute mode, starting at HourStartTime.
        /// </summary>
        private static bool checkIntervalHour(ConfigSchemaObj Schema)
        {
            #region - Function / Procedure -
            if (!checkTimeFormat(Schema.HourStartTime))
            {
                return false;
            }
            List<string> TimeList = new List<string>();
            TimeItemObj Time = new TimeItemObj(Schema.HourStartTime);
            while (Time.GetTimeStr().CompareTo("24:00") < 0)
            {
                TimeList.Add(Time.GetTimeStr());
                // HourInterval counts hours and is multiplied by 60 to get the same unit the
                // minute mode passes directly, so an interval of 2 steps by 120.
                Time = Time.Move(Schema.HourInterval*60);
            }
            string CurrentTime = DateTime.Now.ToString("HH:mm");
            return TimeList.Contains(CurrentTime);
            #endregion
        }

        /// <summary>
        /// Matches when the current minute equals any of the four daily run times. No format check
        /// runs here, so a value that is not exactly "HH:mm", such as "8:30", never matches.
        /// </summary>
        private static bool checkIntervalDay(ConfigSchemaObj Schema)
        {
            #region - Function / Procedure -
            string CurrentTime = DateTime.Now.ToString("HH:mm");
            return Schema.DayRunTime1 == CurrentTime ||
                Schema.DayRunTime2 == CurrentTime ||
                Schema.DayRunTime3 == CurrentTime ||
                Schema.DayRunTime4 == CurrentTime;
            #endregion
        }

        /// <summary>
        /// Runs only on ticked weekdays and only at WeekRunTime.
        /// </summary>
        private static bool checkIntervalWeek(ConfigSchemaObj Schema)
        {
            #region - Function / Procedure -
            string CurrentTime = DateTime.Now.ToString("HH:mm");
            DayOfWeek Today = DateTime.Today.DayOfWeek;
            bool IsTodayCheck = false;

            // Week1 to Week7 count from Monday to Sunday, so Sunday, which DayOfWeek places first,
            // maps to Week7.
            switch (Today)
            {
                case DayOfWeek.Monday:
                    IsTodayCheck = Schema.Week1;
                    break;
                case DayOfWeek.Tuesday:
                    IsTodayCheck = Schema.Week2;
                    break;
                case DayOfWeek.Wednesday:
                    IsTodayCheck = Schema.Week3;
                    break;
                case DayOfWeek.Thursday:
                    IsTodayCheck = Schema.Week4;
                    break;
                case DayOfWeek.Friday:
                    IsTodayCheck = Schema.Week5;
                    break;
                case DayOfWeek.Saturday:
                    IsTodayCheck = Schema.Week6;
                    break;
                case DayOfWeek.Sunday:
                    IsTodayCheck = Schema.Week7;
                    break;
            }
            return IsTodayCheck && CurrentTime == Schema.WeekRunTime;
            #endregion
        }

        /// <summary>
        /// Runs only on ticked days of the month and only at MonthRunTime.
        /// </summary>
        private static bool checkIntervalMonth(ConfigSchemaObj Schema)
        {
            #region - Function / Procedure -
            string CurrentTime = DateTime.Now.ToString("HH:mm");
            int Today = DateTime.Today.Day;
            bool IsTodayCheck = false;


            // Day numbers map directly to Month1 through Month31. A day that a month lacks, such
            // as 31 in a 30-day month, never comes up, so its flag has no effect in that month.
            switch (Today)
            {
                case 1:
                    IsTodayCheck = Schema.Month1;
                    break;
                case 2:
                    IsTodayCheck = Schema.Month2;
                    break;
                case 3:
                    IsTodayCheck = Schema.Month3;
                    break;
                case 4:
                    IsTodayCheck = Schema.Month4;
                    break;
                case 5:
                    IsTodayCheck = Schema.Month5;
                    break;
                case 6:
                    IsTodayCheck = Schema.Month6;
                    break;
                case 7:
                    IsTodayCheck = Schema.Month7;
                    break;
                case 8:
                    IsTodayCheck = Schema.Month8;
                    break;
                case 9:
                    IsTodayCheck = Schema.Month9;
                    break;
                case 10:
                    IsTodayCheck = Schema.Month10;
                    break;
                case 11:
                    IsTodayCheck = Schema.Month11;
                    break;
                case 12:
                    IsTodayCheck = Schema.Month12;
                    break;
                case 13:
                    IsTodayCheck = Schema.Month13;
                    break;
                case 14:
                    IsTodayCheck = Schema.Month14;
                    break;
                case 15:
                    IsTodayCheck = Schema.Month15;
                    break;
                case 16:
                    IsTodayCheck = Schema.Month16;
                    break;
                case 17:
                    IsTodayCheck = Schema.Month17;
                    break;
                case 18:
                    IsTodayCheck = Schema.Month18;
                    break;
                case 19:
                    IsTodayCheck = Schema.Month19;
                    break;
                case 20:
                    IsTodayCheck = Schema.Month20;
                    break;
                case 21:
                    IsTodayCheck = Schema.Month21;
                    break;
                case 22:
                    IsTodayCheck = Schema.Month22;
                    break;
                case 23:
                    IsTodayCheck = Schema.Month23;
                    break;
                case 24:
                    IsTodayCheck = Schema.Month24;
                    break;
                case 25:
                    IsTodayCheck = Schema.Month25;
                    break;
                case 26:
                    IsTodayCheck = Schema.Month26;
                    break;
                case 27:
                    IsTodayCheck = Schema.Month27;
                    break;
                case 28:
                    IsTodayCheck = Schema.Month28;
                    break;
                case 29:
                    IsTodayCheck = Schema.Month29;
                    break;
                case 30:
                    IsTodayCheck = Schema.Month30;
                    break;
                case 31:
                    IsTodayCheck = Schema.Month31;
                    break;
            }
            return IsTodayCheck && CurrentTime == Schema.MonthRunTime;
            #endregion
        }
        /// <summary>
        /// Accepts a five-character time whose first two characters read as an hour from 0 to 23
        /// and whose last two read as a minute from 0 to 59; "7:05" fails on length and "24:00"
        /// fails on the hour.
        /// </summary>
        private static bool checkTimeFormat(string TimeFormat)
        {
            TimeFormat = TimeFormat.ToText();
            // The -1 passed to ToInt lies below both ranges, so a part that yields it fails the
            // check.
            return TimeFormat.Length == 5 &&
                TimeFormat.LeftStr(2).ToInt(-1) >= 0 && TimeFormat.LeftStr(2).ToInt(-1) <= 23 &&
                TimeFormat.RightStr(2).ToInt(-1) >= 0 && TimeFormat.RightStr(2).ToInt(-1) <= 59;
        }
    }
}
