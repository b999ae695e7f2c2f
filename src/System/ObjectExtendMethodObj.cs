/*
 * Converts loosely typed values, such as database cells, to text, numbers, times and booleans
 * without throwing. ToText is the base: strings go through it, so null and DBNull become "" and
 * then fall to each method's default. Other values go through Convert with the invariant culture,
 * and any exception there becomes the default.
 */
using System.Globalization;

namespace System
{
    /// <summary>
    /// 对象转换扩展方法：转换失败时返回默认值，不抛出异常
    /// </summary>
    public static class ObjectExtendMethodObj
    {
        /// <summary>
        /// 转换为文本，null 与 DBNull 返回空字符串
        /// </summary>
        public static string ToText(this object Value)
        {
            // DBNull is compared by reference to its single instance.
            if (Value == null || Value == DBNull.Value)
            {
                return "";
            }
            return Value.ToString();
        }

        /// <summary>
        /// 转换为整数，无法转换时返回 0
        /// </summary>
        public static int ToInt(this object Value)
        {
            return Value.ToInt(0);
        }

        /// <summary>
        /// 转换为整数，无法转换时返回 Default
        /// </summary>
        public static int ToInt(this object Value, int Default)
        {
            // Chars are parsed as text, so '7' gives 7 rather than the character code 55 that
            // Convert.ToInt32 would return.
            if (Value is string || Value is char)
            {
                int Result;
                // Integer style allows surrounding spaces and a sign but no decimal point or group
                // separator, so "12.5" and "1,000" both give Default.
                return int.TryParse(Value.ToText().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out Result) ? Result : Default;
            }
            try
            {
                // Convert.ToInt32 rounds fractions to the nearest even: 12.5 gives 12 and 13.5
                // gives 14. DBNull throws here and ends as Default.
                return Value is IConvertible ? Convert.ToInt32(Value, CultureInfo.InvariantCulture) : Default;
            }
            catch (Exception)
            {
                return Default;
            }
        }

        /// <summary>
        /// 转换为数值，无法转换时返回 0
        /// </summary>
        public static decimal ToDecimal(this object Value)
        {
            if (Value is string)
            {
                decimal Result;
                // Number style accepts a decimal point and group separators, so "1,234.5" gives
                // 1234.5.
                return decimal.TryParse(Value.ToText().Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out Result) ? Result : 0;
            }
            try
            {
                return Value is IConvertible ? Convert.ToDecimal(Value, CultureInfo.InvariantCulture) : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 转换为时间，无法转换时返回 DateTime.MinValue
        /// </summary>
        public static DateTime ToDateTime(this object Value)
        {
            if (Value is DateTime)
            {
                return (DateTime)Value;
            }
            DateTime Result;
            // Unlike the other conversions, this parse uses the current culture, so the same text
            // can give different dates on different machines.
            return DateTime.TryParse(Value.ToText(), out Result) ? Result : DateTime.MinValue;
        }

        /// <summary>
        /// 转换为布尔值："true"/"false" 按文本，数值非 0 为 true，其余为 false
        /// </summary>
        public static bool ToBoolean(this object Value)
        {
            if (Value is bool)
            {
                return (bool)Value;
            }
            bool Result;
            if (bool.TryParse(Value.ToText().Trim(), out Result))
            {
                return Result;
            }
            // Text other than "true" or "false" (in any case) counts by its number: "1" is true,
            // while "0", "abc", null and DBNull are false.
            return Value.ToDecimal() != 0;
        }
    }
}
