using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace DalraRix.EMailService
{
    /// <summary>
    /// 以 .Net 4.0 SMTP 類別來發送郵件
    /// </summary>
    public class EMailObj
    {
        #region - 屬性欄位註解 -
        private string _SMTPAddress;
        private string _SenderMailAddress;
        private string _SenderName;
        private string _SenderPassword;
        private bool _IsUseSSL;
        private List<System.Net.Mail.LinkedResource> _LinkedImageList = new List<System.Net.Mail.LinkedResource>();            

        /// <summary>
        /// 郵件寄送伺服器客戶端程式
        /// </summary>
        public string SMTPAddress
        {
            get { return _SMTPAddress; }
            set { _SMTPAddress = value; }
        }
        /// <summary>
        /// 寄件人信箱帳號，網域 Mail Address
        /// </summary>
        public string SenderMailAddress
        {
            get { return _SenderMailAddress; }
            set { _SenderMailAddress = value; }
        }
        /// <summary>
        /// 寄件人紹稱，如網站的客服中心
        /// </summary>
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; }
        }
        /// <summary>
        /// 寄件人密碼
        /// </summary>
        public string SenderPassword
        {
            get { return _SenderPassword; }
            set { _SenderPassword = value; }
        }
        /// <summary>
        /// 伺服器是否需要啟用SSL
        /// </summary>
        public bool IsUseSSL
        {
            get { return _IsUseSSL; }
            set { _IsUseSSL = value; }
        }
        #endregion
        #region - Class Constructor & Destructor -
        /// <summary>
        /// 郵件寄送工具類別
        /// </summary>
        /// <param name="SMTPAddress">郵件寄送伺服器客戶端程式</param>
        /// <param name="SenderMailAddress">寄件人信箱帳號，網域 Mail Address</param>
        /// <param name="SenderName">寄件人紹稱，如網站的客服中心</param>
        /// <param name="SenderPassword">寄件人密碼</param>
        /// <param name="IsUseSSL">伺服器是否需要啟用SSL</param>
        public EMailObj(string SMTPAddress, string SenderMailAddress, string SenderName, string SenderPassword, bool IsUseSSL=true)
        {
            this.SMTPAddress = SMTPAddress;
            this.SenderMailAddress = SenderMailAddress;
            this.SenderName = SenderName;
            this.SenderPassword = SenderPassword;
            this.IsUseSSL = IsUseSSL;
        }
        #endregion
        #region - Function / Procedure -
        /// <summary>
        /// 一般純文字文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendMail(string ToMailAddress, string Subject, string Content, List<string> AttachFileList=null)
        {
            return this.SendMail(new List<string> { ToMailAddress }, Subject, Content, AttachFileList);
        }
        /// <summary>
        /// 一般純文字文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendMail(List<string> ToMailAddress, string Subject, string Content, List<string> AttachFileList = null)
        {
            // The SMTP client and the message are both disposed when this returns, which also
            // releases any open attachment file handles.
            using (var Smtp = buildSmtpClient())
            {
                // The message is built outside the try, so an invalid recipient address throws to
                // the caller instead of coming back as a returned string.
                using (var msg = buildMessage(ToMailAddress, Subject, Content, AttachFileList))
                {
                    try
                    {
                        Smtp.Send(msg);
                        // An empty string means success. Any non-empty return is the error text.
                        return "";
                    }
                    catch (Exception ex)
                    {
                        // If there is no inner exception, the text ends with a bare line break.
                        return ex.Message + "\r\n" + ex.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// 一般HTML文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendHTMLMail(string ToMailAddress, string Subject, string Content, List<string> AttachFileList = null)
        {
            return this.SendHTMLMail(new List<string> { ToMailAddress }, Subject, Content, AttachFileList);
        }
        /// <summary>
        /// 一般HTML文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendHTMLMail(List<string> ToMailAddress, string Subject, string Content, List<string> AttachFileList = null)
        {
            using (var Smtp = buildSmtpClient())
            {
                using (var msg = buildMessage(ToMailAddress, Subject, Content, AttachFileList))
                {
                    try
                    {
                        // This has to be set after the message is built, because buildMessage
                        // always sets IsBodyHtml to false.
                        msg.IsBodyHtml = true;
                        Smtp.Send(msg);
                        return "";
                    }
                    catch (Exception ex)
                    {
                        return ex.Message + "\r\n" + ex.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// 一般HTML文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendHTMLMail(string ToMailAddress, string Subject, EMailContentBuilderObj Content, List<string> AttachFileList = null)
        {
            return this.SendHTMLMail(new List<string> { ToMailAddress }, Subject, Content, AttachFileList);
        }
        /// <summary>
        /// 一般HTML文件寄送模式
        /// </summary>
        /// <param name="ToMailAddress">收件人信箱帳號，網域 Mail Address</param>
        /// <param name="Subject">郵件主旨標題</param>
        /// <param name="Content">郵件內容</param>
        /// <param name="AttachFileList">附加檔案列表</param>
        public string SendHTMLMail(List<string> ToMailAddress, string Subject, EMailContentBuilderObj Content, List<string> AttachFileList = null)
        {
            // The images belong to this send only: the message disposes them, so the list is
            // emptied afterwards and no later message carries them again.
            _LinkedImageList.AddRange(Content.LinkedImageList);
            try
            {
                return this.SendHTMLMail(ToMailAddress, Subject, Content.GetContentText(), AttachFileList);
            }
            finally
            {
                _LinkedImageList.Clear();
            }
        }

        /// <summary>
        /// 建立郵件傳輸用的SmtpClient類別
        /// </summary>
        private System.Net.Mail.SmtpClient buildSmtpClient()
        {
            System.Net.Mail.SmtpClient Client = new System.Net.Mail.SmtpClient();
            Client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;       // 藉由網路發送郵件
            Client.EnableSsl = false;
            Client.Host = this.SMTPAddress;
            // The port is fixed at 25 whatever the SSL setting is.
            Client.Port = 25;
            // Credentials must be assigned after UseDefaultCredentials. Setting
            // UseDefaultCredentials replaces Credentials, so the reverse order would lose the
            // sender account. The sender account is the credential, so default credentials stay
            // off (Mono refuses to turn them on).
            Client.UseDefaultCredentials = false;
            Client.Credentials = new System.Net.NetworkCredential(this.SenderMailAddress, this.SenderPassword);
            Client.EnableSsl = this.IsUseSSL;
            return Client;
        }
        /// <summary>
        /// 建立將要發送的郵件
        /// </summary>
        private System.Net.Mail.MailMessage buildMessage(List<string> ReceiveMailAddress, string Subject, string Content, List<string> AttachFileList = null)
        {
            System.Net.Mail.MailMessage Mail = new System.Net.Mail.MailMessage();
            // 標題、內文與格式
            Mail.Subject = Subject;
            Mail.SubjectEncoding = System.Text.Encoding.UTF8;
            Mail.Body = Content;
            Mail.IsBodyHtml = false;
            // 寄件者、收件者
            Mail.From = new System.Net.Mail.MailAddress(this.SenderMailAddress, this.SenderName);
            Mail.Sender = new System.Net.Mail.MailAddress(this.SenderMailAddress, this.SenderName);
            // 收件人列表
            foreach (string R in ReceiveMailAddress)
            {
                // Each address must parse as a mail address. Null, empty or malformed entries
                // throw here.
                Mail.To.Add(new System.Net.Mail.MailAddress(R));
            }
            // 附加檔案列表
            if (AttachFileList != null)
            {
                foreach (string F in AttachFileList)
                {
                    // Paths that do not exist are skipped without any error, so the mail is still
                    // sent without them.
                    if (File.Exists(F))
                    {
                        Mail.Attachments.Add(new System.Net.Mail.Attachment(F));
                    }
                }
            }
            // 加入 Image 物件
            if (_LinkedImageList.Any())
            {
                // Only a content-builder send registers linked images; the HTML alternate view
                // refers to them by their content IDs.
                var view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(Content, null, "text/html");
                foreach (var R in _LinkedImageList)
                {
                    view.LinkedResources.Add(R);
                }
                Mail.AlternateViews.Add(view);
            }
            return Mail;
        }
        #endregion
    }
}
