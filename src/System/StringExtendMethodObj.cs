/*
 * String helpers that treat null as "" and return a value instead of throwing on short or odd
 * input. The length-based helpers clamp their lengths, and the separator helpers match ordinally
 * on the first occurrence.
 */
using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// 字符串扩展方法，null 按空字符串处理
    /// </summary>
    public static class StringExtendMethodObj
    {
        /// <summary>
        /// 左边 Length 个字符，字符串较短时返回整个字符串
        /// </summary>
        public static string LeftStr(this string Text, int Length)
        {
            Text = Text ?? "";
            // A negative Length is clamped to 0, so "abc".LeftStr(-1) gives "".
            return Text.Length <= Length ? Text : Text.Substring(0, Math.Max(Length, 0));
        }

        /// <summary>
        /// 右边 Length 个字符，字符串较短时返回整个字符串
        /// </summary>
        public static string RightStr(this string Text, int Length)
        {
            Text = Text ?? "";
            // "abc".RightStr(2) takes Substring(1), giving "bc"; a negative Length gives "".
            return Text.Length <= Length ? Text : Text.Substring(Text.Length - Math.Max(Length, 0));
        }

        public static bool IsEmpty(this string Text, bool IsTrim = false)
        {
            // With IsTrim set, "  " counts as empty; without it, it does not.
            return string.IsNullOrEmpty(IsTrim && Text != null ? Text.Trim() : Text);
        }

        public static bool IsNotEmpty(this string Text, bool IsTrim = false)
        {
            return !Text.IsEmpty(IsTrim);
        }

        /// <summary>
        /// 按分隔符拆分为列表，空项不计入
        /// </summary>
        public static List<string> StrToList(this string Text, string Separator)
        {
            // Separator "," on "a,,b," gives ["a", "b"]; null text gives an empty list.
            return (Text ?? "").Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// 第一个分隔符之前的文本，没有分隔符时返回整个字符串
        /// </summary>
        public static string CharLeft(this string Text, string Separator)
        {
            Text = Text ?? "";
            // The match is ordinal, so it does not depend on culture. An empty Separator is found
            // at index 0, so CharLeft gives "" and CharRight gives the whole text.
            int Index = Text.IndexOf(Separator, StringComparison.Ordinal);
            return Index < 0 ? Text : Text.Substring(0, Index);
        }

        /// <summary>
        /// 第一个分隔符之后的文本，没有分隔符时返回空字符串
        /// </summary>
        public static string CharRight(this string Text, string Separator)
        {
            Text = Text ?? "";
            int Index = Text.IndexOf(Separator, StringComparison.Ordinal);
            // "k=v=x".CharRight("=") gives "v=x": only the first separator splits, and a
            // multi-character separator is skipped by its full length.
            return Index < 0 ? "" : Text.Substring(Index + Separator.Length);
        }
    }
}
