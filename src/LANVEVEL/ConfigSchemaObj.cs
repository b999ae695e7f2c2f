using System;
using System.Collections.Generic;

namespace LANVEVEL
{
    /// <summary>
    /// 方案设置：宏变量与定时任务的时间模式（IntervalMode 0 分钟、1 小时、2 每天、3 每周、4 每月）
    /// </summary>
    [Serializable]
    public class ConfigSchemaObj
    {
        /// <summary>
        /// Starts as an empty list rather than null, so macros can be added right after
        /// construction.
        /// </summary>
        public List<MacroObj> MacroList { get; set; } = new List<MacroObj>();

        /// <summary>
        /// Defaults to 0, the minute mode, which pairs with MinStartTime and MinInterval.
        /// </summary>
        public int IntervalMode { get; set; }
        /// <summary>
        /// Times are kept as "HH:mm" strings, as in the "00:00" default.
        /// </summary>
        public string MinStartTime { get; set; } = "00:00";
        /// <summary>
        /// 间隔必须大于 0，否则时间不会移动，IntervalTaskCheckObj 的循环无法结束
        /// </summary>
        public int MinInterval { get; set; } = 30;
        public string HourStartTime { get; set; } = "00:00";
        public int HourInterval { get; set; } = 1;
        /// <summary>
        /// Up to four daily run times. They default to empty strings, not null.
        /// </summary>
        public string DayRunTime1 { get; set; } = "";
        public string DayRunTime2 { get; set; } = "";
        public string DayRunTime3 { get; set; } = "";
        public string DayRunTime4 { get; set; } = "";
        /// <summary>
        /// Seven separate weekday flags. WeekRunTime is the one time shared by every checked day.
        /// </summary>
        public bool Week1 { get; set; }
        public bool Week2 { get; set; }
        public bool Week3 { get; set; }
        public bool Week4 { get; set; }
        public bool Week5 { get; set; }
        public bool Week6 { get; set; }
        public bool Week7 { get; set; }
        public string WeekRunTime { get; set; } = "";
        /// <summary>
        /// Month1 to Month31 flag days of the month. MonthRunTime is the one time shared by every
        /// checked day.
        /// </summary>
        public bool Month1 { get; set; }
        public bool Month2 { get; set; }
        public bool Month3 { get; set; }
        public bool Month4 { get; set; }
        public bool Month5 { get; set; }
        public bool Month6 { get; set; }
        public bool Month7 { get; set; }
        public bool Month8 { get; set; }
        public bool Month9 { get; set; }
        public bool Month10 { get; set; }
        public bool Month11 { get; set; }
        public bool Month12 { get; set; }
        public bool Month13 { get; set; }
        public bool Month14 { get; set; }
        public bool Month15 { get; set; }
        public bool Month16 { get; set; }
        public bool Month17 { get; set; }
        public bool Month18 { get; set; }
        public bool Month19 { get; set; }
        public bool Month20 { get; set; }
        public bool Month21 { get; set; }
        public bool Month22 { get; set; }
        public bool Month23 { get; set; }
        public bool Month24 { get; set; }
        public bool Month25 { get; set; }
        public bool Month26 { get; set; }
        public bool Month27 { get; set; }
        public bool Month28 { get; set; }
        public bool Month29 { get; set; }
        public bool Month30 { get; set; }
        public bool Month31 { get; set; }
        public string MonthRunTime { get; set; } = "";
    }
}
