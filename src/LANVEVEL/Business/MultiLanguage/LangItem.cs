/*
 * Holds one entry pairing a Key with three separately settable text values.
 */
namespace LANVEVEL.Business.MultiLanguage
{
    class LangItem
    {
        public string Key { get; set; }
        public string Text_CHS { get; set; }
        public string Text_CHT { get; set; }
        public string Text_EN { get; set; }
    }
}
