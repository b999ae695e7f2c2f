using System;

namespace RalleRex.Time {
    /// <summary>
    /// 时间对象
    /// </summary>
    public class TimeItemObj {
        /// <summary>
        /// 时间(需要规格化)
        /// </summary>
        private string m_TimeStr = "";
        /// <summary>
        /// 是否需要规格化
        /// </summary>
        private bool m_NeedNormalize = true;
        /// <summary>
        /// 规格化时间
        /// </summary>
        private int m_NormalizeTime = -1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Time">时间</param>
        public TimeItemObj(string Time) {
            m_TimeStr = Time;
        }

        /// <summary>
        /// 取得时间值
        /// </summary>
        /// <returns>时间值</returns>
        public string GetTimeStr() {
            return m_TimeStr;
        }

        /// <summary>
        /// 移动时间
        /// </summary>
        /// <param name="Minutes">需要移动的分钟数</param>
        /// <returns>自身对象</returns>
        public TimeItemObj Move(int Minutes) {
            //判定是否需要规格化
            int NormalizeTime = GetNormalizeTime();

            //目标时间
            NormalizeTime += Minutes;

            //返回
            UpdateByNormalizeTime(NormalizeTime);
            return this;
        }

        /// <summary>
        /// 判定时间
        /// </summary>
        /// <param name="TimeStr">时间(规格化时间)</param>
        /// <returns>-1:当前时间比参数要早  0:当前时间等于参数  1:当前时间比参数要晚</returns>
        public int CompareTime(string TimeStr) {
            int TimeNormalized = GetNormalizeTime(TimeStr);

            if (GetNormalizeTime() == TimeNormalized) {
                return 0;
            } else if (GetNormalizeTime() > TimeNormalized) {
                return 1;
            } else {
                return -1;
            }
        }

        /// <summary>
        /// 判定时间
        /// </summary>
        /// <param name="TimeItem">时间对象</param>
        /// <returns>-1:当前时间比参数要早  0:当前时间等于参数  1:当前时间比参数要晚</returns>
        public int CompareTime(TimeItemObj TimeItem) {
            if (GetNormalizeTime() == TimeItem.GetNormalizeTime()) {
                return 0;
            } else if (GetNormalizeTime() > TimeItem.GetNormalizeTime()) {
                return 1;
            } else {
                return -1;
            }
        }

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private TimeItemObj() { }

        /// <summary>
        /// 取得规格化时间
        /// </summary>
        /// <returns>规格化时间</returns>
        private int GetNormalizeTime() {
            //规格化
            Normalize();

            //返回
            return m_NormalizeTime;
        }

        /// <summary>
        /// 规格化
        /// </summary>
        private void Normalize() {
            // The string is parsed once and cached. Move refreshes the cache together with the
            // string, so the cached value stays in step with it.
            if (m_NeedNormalize) {
                m_NeedNormalize = false;
                m_NormalizeTime = GetNormalizeTime(m_TimeStr);
            }
        }

        /// <summary>
        /// 通过规格化后的时间更新
        /// </summary>
        /// <param name="NormalizeTime">已经规格化后的时间</param>
        private void UpdateByNormalizeTime(int NormalizeTime) {
            //更新
            m_NormalizeTime = NormalizeTime;
            // Nothing wraps at midnight or below zero. For example 23:50 moved by 20 minutes is
            // 1450, which prints "24:10", and -10 prints "00:-10".
            m_TimeStr = String.Format("{0:00}:{1:00}", m_NormalizeTime / 60, m_NormalizeTime % 60);
        }

        /// <summary>
        /// 规格化时间值
        /// </summary>
        /// <param name="TimeStr">时间值</param>
        /// <returns>规格化时间值</returns>
        private int GetNormalizeTime(string TimeStr) {
            // The hour is read up to the colon (two characters at most) and the minutes from the
            // last two characters. "08:30" and "8:30" give 8*60+30 = 510. A part that will not
            // parse counts as 0.
            int NormalizeTime = TimeStr.CharLeft(":").LeftStr(2).ToInt(0) * 60 + TimeStr.RightStr(2).ToInt(0);

            //返回规格化后的时间
            return NormalizeTime;
        }
    }
}
