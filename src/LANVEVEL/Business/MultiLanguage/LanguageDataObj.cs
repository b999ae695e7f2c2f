/*
 * Holds a fixed table of interface strings, each in Simplified Chinese, Traditional Chinese and
 * English, behind one shared instance. AutoSetLanguage picks the active language from the
 * operating system's installed UI culture. GetText and FormatText then return the matching column
 * for a key. The table is built lazily by Init on the first GetText call, so callers need no setup
 * step. The language choice lives in a static field that every lookup reads, and without a call to
 * AutoSetLanguage every lookup returns the Simplified Chinese text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LANVEVEL.Business.MultiLanguage
{
    /// <summary>
    /// Callers reach the table through Instance. The static field is created once with the type, so
    /// everyone using Instance shares one dictionary and one language setting.
    /// </summary>
    class LanguageDataObj
    {
        // 单例模式
        private static LanguageDataObj obj = new LanguageDataObj();
        public static LanguageDataObj Instance
        {
            get
            {
                return obj;
            }
        }

        /// <summary>
        /// Starts as Simplified Chinese. It only changes if AutoSetLanguage runs, and the zh-CN,
        /// zh-SG and zh-CHS cases leave it as it is. The field is static but read through the singleton, so
        /// it is in effect one process-wide setting.
        /// </summary>
        private static LanguageTypes type = LanguageTypes.CHS;

        // 语言数据
        private Dictionary<string, LangItem> dicLang = new Dictionary<string, LangItem>(StringComparer.OrdinalIgnoreCase);

        public void AutoSetLanguage()
        {
            // InstalledUICulture is the culture of the installed operating system, not the user's
            // current preference, so a Traditional Chinese user on an English system gets English.
            // Only the calling thread's CurrentUICulture is changed, but the static type affects
            // lookups made from any thread.
            switch (CultureInfo.InstalledUICulture.Name)
            {
                // 繁体
                case "zh-HK":
                case "zh-MO":
                case "zh-TW":
                case "zh-CHT":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHT");
                    type = LanguageTypes.CHT;
                    break;
                // 简体
                case "zh-CHS":
                // These cases break without touching the thread culture or type, so if an earlier
                // call had switched to CHT or EN, that choice is not undone.
                case "zh-CN":
                case "zh-SG":
                    break;
                // 其它
                default:
                    // Any other name falls through to English, including the neutral "zh" and the
                    // empty name of the invariant culture.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                    type = LanguageTypes.EN;
                    break;
            }
        }

        /// <summary>
        /// The result comes from two steps: a dictionary lookup by key, then the column chosen by
        /// type. Keys match with ordinal ignore-case comparison, so "connok" finds the "ConnOK"
        /// entry.
        /// </summary>
        public string GetText(string Key)
        {
            Init();
            // The indexer throws KeyNotFoundException for an unknown key and ArgumentNullException
            // for a null key. There is no fallback text.
            LangItem item = dicLang[Key];

            // Any LanguageTypes value other than CHT or EN reaches the default branch and returns
            // the Simplified Chinese text.
            switch (type)
            {
                // 繁体
                case LanguageTypes.CHT:
                    return item.Text_CHT;
                case LanguageTypes.EN:
                    return item.Text_EN;
                case LanguageTypes.CHS:
                default:
                    return item.Text_CHS;
            }
        }

        // 格式化文本
        public string FormatText(string Key, params object[] Param)
        {
            // Param goes straight to string.Format, filling placeholders in the chosen column.
            // With type EN, FormatText("RecordDifferentText", "Users", 10, 8) yields "Users：Source
            // Records：10    Target Records：8". Passing fewer arguments than the highest
            // placeholder index requires throws FormatException.
            return string.Format(GetText(Key), Param);
        }

        /// <summary>
        /// Called only from Init. The key is stored both as the dictionary key and on the item
        /// itself.
        /// </summary>
        private void AddToDic(string Key, string Text_CHS, string Text_CHT, string Text_EN)
        {
            LangItem item = new LangItem();
            item.Key = Key;
            item.Text_CHS = Text_CHS;
            item.Text_CHT = Text_CHT;
            item.Text_EN = Text_EN;

            // Add throws ArgumentException on a duplicate key, and the dictionary's comparer
            // judges duplicates case-insensitively. A new entry must therefore differ from every
            // existing key by more than letter case, or the first GetText call fails.
            dicLang.Add(Key, item);
        }

        private void Init()
        {
            // This non-empty check makes the body run once per instance. After the first GetText
            // fills the table, later calls return here at once.
            if (dicLang.Any())
            {
                return;
            }

            // Entries are only ever added here. To add a string, append another AddToDic call with
            // a unique key and all three texts.
            AddToDic(
                "DialogInfo"
                , "信息"
                , "信息"
                , "Info"
                );
            AddToDic(
                "DialogAsk"
                , "提问"
                , "提問"
                , "Ask"
                );
            AddToDic(
                "Error"
                , "错误"
                , "錯誤"
                , "Error"
                );
            AddToDic(
                "BtnHelpText"
                , "关于示例软件"
                , "關于示例軟件"
                , "About Us"
                );

            AddToDic(
                "DalveTraCompany"
                , "示例软件科技有限公司"
                , "示例軟件科技有限公司"
                , "Example Software Technology Co., LTD"
                );

            // Texts ending in a colon, like this one, carry no placeholder. Any error detail has
            // to be joined on after GetText, since FormatText would have nothing to fill.
            AddToDic(
                "CantGetTableList"
                , "无法读取源数据的数据表清单，请检查源数据库连接参数设置正确，错误信息："
                , "無法讀取源數據的數據表清單，請檢查源數據庫連接參數設置正確，錯誤信息："
                , "Can't get table list from source database, Please check the connection parameters, Error info is:"
                );

            AddToDic(
                "SureStartTransformData"
                , "确定要开始转换数据吗？"
                , "確定要開始轉換數據嗎？"
                , "Are you sure start to transform data ?"
                );

            AddToDic(
                "TransformDataComplete"
                , "数据转换完成！"
                , "數據轉換完成！"
                , "Data transform is complete !"
                );

            AddToDic(
                "ConnOK"
                , "连接成功！"
                , "連接成功！"
                , "Connection Success !"
                );

            // The {0} placeholder sits after two line breaks, so this entry suits FormatText.
            // GetText alone returns the literal "{0}".
            AddToDic(
                "ConnError"
                , "连接数据时发生错误，错误信息为：\r\n\r\n{0}"
                , "連接數據時發生錯誤，錯誤信息為：\r\n\r\n{0}"
                , "Error occurred when connecting to the data, error message is: \r\n\r\n{0}"
                );

            AddToDic(
                "RegisterSuccess"
                , "软件注册成功！"
                , "軟件注冊成功！"
                , "Register Success !"
                );

            AddToDic(
                "InvalidRegCode"
                , "无效的注册码！"
                , "無效的注冊碼！"
                , "Invalid Register Code !"
                );

            AddToDic(
                "RegCodeNameNotMatch"
                , "注册码与注册名称不匹配！"
                , "注冊碼與注冊名稱不匹配！"
                , "Registered name and registration code do not match !"
                );

            AddToDic(
                "ScheduledTaskText"
                , "定时任务(专业版)，最后执行："
                , "定時任務(專業版)，最后執行："
                , "Scheduled Task(Pro), Last Executed:"
                );

            AddToDic(
                "WarnCheck"
                , "检查功能会智能分析不同数据库之间导入数据可能会存在的一些问题，这个过程需要几分钟时间，继续吗？"
                , "檢查功能會智能分析不同數據庫之間導入數據可能會存在的一些問題，這個過程需要幾分鐘時間，繼續嗎？"
                , "Check feature smart analysis of transfer data between different databases there may be some problems, this process may take several minutes, do you want to continue ?"
                );

            // A pipe separates the label from the *.DDS pattern, the label|pattern shape used by
            // file dialog filters. Only the label part varies by language.
            AddToDic(
                "SchemaFileFilter"
                , "DB2DB方案(*.DDS)|*.DDS"
                , "DB2DB方案(*.DDS)|*.DDS"
                , "DB2DB Schema(*.DDS)|*.DDS"
                );

            AddToDic(
                "SQLFileFilter"
                , "SQL文件(*.sql)|*.sql"
                , "SQL文件(*.sql)|*.sql"
                , "SQL File(*.sql)|*.sql"
                );

            AddToDic(
                "SchemaSaveSuccess"
                , "方案保存成功 !"
                , "方案保存成功 !"
                , "Schema save success !"
                );

            AddToDic(
                "SchemaLoadSuccess"
                , "方案读取成功 !"
                , "方案讀取成功 !"
                , "Schema load success !"
                );

            // The Chinese values end with a space, while the English one ends with a colon and no
            // space. Spacing therefore differs by language when this text is joined to the value
            // that follows.
            AddToDic(
                "ElapsedTime"
                , "耗时 "
                , "耗時 "
                , "Elapsed time :"
                );

            // Hours, Minutes and Seconds are bare unit words with no number placeholder, so
            // callers join them to the counts themselves.
            AddToDic(
                "Hours"
                , "小时"
                , "小時"
                , "Hours"
                );

            AddToDic(
                "Minutes"
                , "分"
                , "分"
                , "Minutes"
                );

            AddToDic(
                "Seconds"
                , "秒"
                , "秒"
                , "Seconds"
                );

            AddToDic(
                "FailCreateTable"
                , "创建失败的数据表"
                , "創建失敗的數據表"
                , "Failed to create table"
                );

            AddToDic(
                "RecordDifferent"
                , "记录数不同的数据表"
                , "記錄數不同的數據表"
                , "Record different data tables"
                );

            // The English text keeps the full-width colons of the Chinese versions, so all three
            // columns format with the same layout and the same three arguments: table name, source
            // count, target count.
            AddToDic(
                "RecordDifferentText"
                , "{0}：源表记录数：{1}    目标表记录数：{2}"
                , "{0}：源表記錄數：{1}    目標表記錄數：{2}"
                , "{0}：Source Records：{1}    Target Records：{2}"
                );

            // The {0} here takes the number of records already transformed and appears once in
            // every column.
            AddToDic(
                "TransformLimit"
                , "已经为您转换了{0}笔数据啦！如果觉得满意，请注册正式版，这样我就可以为您转换无限数据。"
                , "已經為您轉換了{0}筆數據啦！如果覺得滿意，請注冊正式版，這樣我就可以為您轉換無限數據。"
                , "Transform {0} records, please register the software for unlimited transform."
                );

            AddToDic(
                "SoftIsReged"
                , "软件已经注册！"
                , "軟件已經注冊！"
                , "DB2DB is registed!"
                );

            AddToDic(
                "RegButtonText_Reged"
                , "已注册"
                , "已注冊"
                , "Registed"
                );

            AddToDic("SoftRegMoney","欲查看软件的更高阶版本或希望了解我们更多，可"
                , "欲查看軟件的更高階版本或希望了解我們更多，可"
                , "Understand the higher order version of the software"
                );

            AddToDic(
                "RunComplete"
                , "DB2DB 执行完毕 - {0}"
                , "DB2DB 執行完畢 - {0}"
                , "DB2DB transform completed - {0}"
                );

            AddToDic(
                "RunCompleteAndHasError"
                , "已经执行完导入操作，但发生如下错误："
                , "已經執行完導入操作，但發生如下錯誤："
                , "Transform has been completed, But the following error:"
                );

            AddToDic(
                "RunCompleteAndNoError"
                , "已经成功执行完导入操作，并且没有任何问题出现。"
                , "已經成功執行完導入操作，并且沒有任何問題出現。"
                , "Successfully implement the data transform, And there is no any problem."
                );

            AddToDic(
                "TestMailTitle"
                , "DB2DB 测试邮件"
                , "DB2DB 測試郵件"
                , "DB2DB Test Mail"
                );

            AddToDic(
                "TestMailBody"
                , "这是一封通过 DB2DB 软件发送的邮件，如果您收到本邮件，说明您的邮箱配置已经正确。"
                , "這是一封通過 DB2DB 軟件發送的郵件，如果您收到本郵件，說明您的郵箱配置已經正確。"
                , "This mail send by DB2DB, if you receive this email, your email configuration is correct."
                );

            AddToDic(
                "EMailSended"
                , "测试邮件已发出 !"
                , "測試郵件已發出 !"
                , "Test mail is sended !"
                );

            // The value ends with two line breaks and has no placeholder, so any error message is
            // appended after it rather than formatted in.
            AddToDic(
                "SendEMailError"
                , "测试邮件发送失败 !\r\n\r\n"
                , "測試郵件發送失敗 !\r\n\r\n"
                , "Send mail failed !\r\n\r\n"
                );

            AddToDic(
                "PasswordIsEmpty"
                , "邮箱密码不能为空 !"
                , "郵箱密碼不能為空 !"
                , "Your mail password can't be empty !"
                );

            AddToDic(
                "AccountIsEmpty"
                , "邮箱账号不能为空 !"
                , "郵箱賬號不能為空 !"
                , "Your mail account can't be empty !"
                );

            AddToDic(
                "SMTPIsEmpty"
                , "邮件服务 SMTP 不能为空 !"
                , "郵件服務 SMTP 不能為空 !"
                , "Mail service SMTP can't be empty !"
                );

            // This is the last entry. When Init returns, the dictionary holds every key added
            // above, and the check at the top stops it from running again.
            AddToDic(
                "EmailAddressIsEmpty"
                , "邮箱地址不能为空 !"
                , "郵箱地址不能為空 !"
                , "Email address can't be empty !"
                );
        }
    }
}
