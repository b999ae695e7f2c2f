using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;

using System.Net;

namespace LANVEVEL.Common
{
    /// <summary>
    /// E-Mail Object
    /// </summary>
    public class EMailObj
    {
        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="SMTPAddress">SMTP服务器地址</param>
        /// <param name="SenderMailAddress">发件人信箱</param>
        /// <param name="SenderName">发件人姓名</param>
        /// <param name="SenderPassword">发件人密码</param>
        /// <param name="IsUseSSL">是否使用SSL加密连接</param>
        /// <param name="Port">端口</param>
        public EMailObj(string SMTPAddress, string SenderMailAddress, string SenderName, string SenderPassword, bool IsUseSSL = true, int Port = 25)
        {
            // The password is also used as the SMTP credential in GetNewSmtpClient.
            this.SMTPAddress = SMTPAddress;
            this.SenderMailAddress = SenderMailAddress;
            this.SenderName = SenderName;
            this.SenderPassword = SenderPassword;
            this.IsUseSSL = IsUseSSL;
            this.Port = Port;
        }

        /// <summary>
        /// SMTP服务器地址
        /// </summary>
        public string SMTPAddress { get; set; } = "";

        /// <summary>
        /// 发件人信箱
        /// </summary>
        public string SenderMailAddress { get; set; } = "";

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string SenderName { get; set; } = "";

        /// <summary>
        /// 发件人密码
        /// </summary>
        public string SenderPassword { get; set; } = "";

        /// <summary>
        /// 是否使用SSL加密连接
        /// </summary>
        public bool IsUseSSL { get; set; } = true;

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; } = 25;

        /// <summary>
        /// 内嵌资源列表
        /// </summary>
        private List<LinkedResource> LinkedResourceList = new List<LinkedResource>();

        /// <summary>
        /// 发送E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人地址</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
        public string SendMail(string ToMailAddress, string Subject, string Content,
            List<string> AttachFileList = null)
        {
            // A single recipient is wrapped in a list so one overload does all the sending.
            List<string> ToMailList = new List<string>();
            ToMailList.Add(ToMailAddress);
            return SendMail(ToMailList, Subject, Content, AttachFileList);
        }

        /// <summary>
        /// 发送E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人列表</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
        public string SendMail(List<string> ToMailAddress, string Subject, string Content,
            List<string> AttachFileList = null)
        {
            // Returns "" on success, otherwise the exception message plus the inner exception.
            // Errors raised while building the message, such as a malformed address, happen
            // outside the try and are thrown to the caller.
            using (SmtpClient Client = GetNewSmtpClient())
            {
                using (MailMessage MMSG = GetNewMailMessage(ToMailAddress, Subject, Content, AttachFileList))
                {
                    try
                    {
                        Client.Send(MMSG);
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
        /// 发送HTML格式E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人地址</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
        public string SendHTMLMail(string ToMailAddress, string Subject, string Content,
            List<string> AttachFileList = null)
        {
            // A single recipient is wrapped in a list so one overload does all the sending.
            List<string> ToMailList = new List<string>();
            ToMailList.Add(ToMailAddress);
            return SendHTMLMail(ToMailList, Subject, Content, AttachFileList);
        }

        /// <summary>
        /// 发送HTML格式E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人列表</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
		public string SendHTMLMail(List<string> ToMailAddress, string Subject, string Content,
            List<string> AttachFileList = null)
        {
            using (SmtpClient Client = GetNewSmtpClient())
            {
                using (MailMessage MMSG = GetNewMailMessage(ToMailAddress, Subject, Content, AttachFileList))
                {
                    try
                    {
                        // This must run after GetNewMailMessage, which always sets IsBodyHtml to
                        // false.
                        MMSG.IsBodyHtml = true;
                        Client.Send(MMSG);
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
        /// 发送HTML格式E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人地址</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">依EMailContentBuilderObj动态构造的内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
        public string SendHTMLMail(string ToMailAddress, string Subject,
            EMailContentBuilderObj Content, List<string> AttachFileList = null)
        {
            return SendHTMLMail(new List<string> { ToMailAddress }, Subject, Content, AttachFileList);
        }

        /// <summary>
        /// 发送HTML格式E-Mail
        /// </summary>
        /// <param name="ToMailAddress">收件人列表</param>
        /// <param name="Subject">主旨</param>
        /// <param name="Content">依EMailContentBuilderObj动态构造的内容</param>
        /// <param name="AttachFileList">附件列表</param>
        /// <returns></returns>
        public string SendHTMLMail(List<string> ToMailAddress, string Subject,
            EMailContentBuilderObj Content, List<string> AttachFileList = null)
        {
            // The images must be copied before the send, because GetNewMailMessage reads this list
            // when it builds the alternate view. The message disposes them, so the list is
            // emptied afterwards and no later message carries them again.
            LinkedResourceList.AddRange(Content.LinkedResourceList);
            try
            {
                return SendHTMLMail(ToMailAddress, Subject, Content.GetContentText(), AttachFileList);
            }
            finally
            {
                LinkedResourceList.Clear();
            }
        }

        /// <summary>
        /// 获取SmtpClient
        /// </summary>
        /// <returns></returns>
        private SmtpClient GetNewSmtpClient()
        {
            SmtpClient SC = new SmtpClient();
            SC.DeliveryMethod = SmtpDeliveryMethod.Network;
            SC.EnableSsl = IsUseSSL;
            SC.Host = SMTPAddress;
            SC.Port = Port;
            SC.UseDefaultCredentials = false;
            // The sender address doubles as the SMTP user name.
            SC.Credentials = new NetworkCredential(SenderMailAddress, SenderPassword);
            return SC;
        }

        /// <summary>
        /// 获取MailMessage对象
        /// </summary>
        /// <param name="ReceiveMailAddress"></param>
        /// <param name="Subject"></param>
        /// <param name="Content"></param>
        /// <param name="AttachFileList"></param>
        /// <returns></returns>
        private MailMessage GetNewMailMessage(List<string> ReceiveMailAddress, string Subject, string Content,
            List<string> AttachFileList = null)
        {
            MailMessage MMSG = new MailMessage();
            MMSG.Subject = Subject;
            MMSG.SubjectEncoding = Encoding.UTF8;
            MMSG.Body = Content;
            MMSG.IsBodyHtml = false;
            // From and Sender are both set to the same address and display name.
            MMSG.From = new MailAddress(SenderMailAddress, SenderName);
            MMSG.Sender = new MailAddress(SenderMailAddress, SenderName);
            foreach (string MailAddress in ReceiveMailAddress)
            {
                // The MailAddress constructor throws on a malformed address, which aborts the
                // whole send.
                MMSG.To.Add(new MailAddress(MailAddress));
            }
            if (AttachFileList != null)
            {
                foreach (string AttachFile in AttachFileList)
                {
                    // Missing attachment paths are skipped without any report.
                    if (File.Exists(AttachFile))
                    {
                        MMSG.Attachments.Add(new Attachment(AttachFile));
                    }
                }
            }
            // Whenever linked resources exist, an HTML view carrying them is added. Only a
            // content-builder send fills the list, and it empties it again afterwards.
            if (LinkedResourceList.Any())
            {
                //判断是否有内嵌附件
                //Determine whether there is an inline appendix
                AlternateView AV = AlternateView.CreateAlternateViewFromString(Content, null, "text/html");
                //添加链接图片
                //Adds a link picture
                foreach (LinkedResource LR in LinkedResourceList)
                {
                    AV.LinkedResources.Add(LR);
                }
                MMSG.AlternateViews.Add(AV);
            }
            return MMSG;
        }
    }
}
