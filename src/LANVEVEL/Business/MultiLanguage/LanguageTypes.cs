namespace LANVEVEL.Business.MultiLanguage
{
    /// <summary>
    /// 界面语言：简体中文、繁体中文、英文
    /// </summary>
    public enum LanguageTypes
    {
        /// <summary>
        /// CHS has value 0, so an unset LanguageTypes field means CHS.
        /// </summary>
        CHS,
        CHT,
        EN,
    }
}
