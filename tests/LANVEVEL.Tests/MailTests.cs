/*
 * Runs each mail test against two sender and content-builder implementations, chosen by the Kind
 * string, and checks what actually reaches a local SmtpListener. NewMail, NewContent and NewServer
 * pick the matching sender, builder and listener port, so one theory body covers both kinds. Sent
 * messages are read only after SmtpListener.Decode has turned encoded headers and base64 or
 * quoted-printable parts into plain text, which lets the asserts compare readable strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace LANVEVEL.Tests
{
    /// <summary>
    /// Both versions of the sender and the content builder: "Common" is LANVEVEL.Common (its port
    /// is a setting), "DalraRix" is DalraRix.EMailService (fixed at port 25, so its listener is there).
    /// </summary>
    public class MailTests
    {
        private static dynamic NewMail(string Kind, int Port)
        {
            if (Kind == "Common")
            {
                return new LANVEVEL.Common.EMailObj("127.0.0.1", "sender@example.com", "发件人", "secret", false, Port);
            }
            return new DalraRix.EMailService.EMailObj("127.0.0.1", "sender@example.com", "发件人", "secret", false);
        }

        private static dynamic NewContent(string Kind)
        {
            // The cast to object lets the conditional operator choose between two unrelated
            // builder types; callers use the result through dynamic.
            return Kind == "Common" ? (object)new LANVEVEL.Common.EMailContentBuilderObj() : new DalraRix.EMailService.EMailContentBuilderObj();
        }

        private static SmtpListener NewServer(string Kind)
        {
            // Port 0 lets the system pick a free port for "Common"; the DalraRix listener must
            // bind 25, and TcpListener.Start throws if that port is already in use.
            return new SmtpListener(Kind == "Common" ? 0 : 25);
        }

        private static string NewFile(string Extension)
        {
            // A GUID in the name keeps files from separate tests and runs apart.
            return Path.Combine(Path.GetTempPath(), "lanvevel_" + Guid.NewGuid().ToString("N") + Extension);
        }

        [Theory]
        [InlineData("Common")]
        [InlineData("DalraRix")]
        public void PlainMailArrivesAtEachRecipientWithExistingAttachmentsOnly(string Kind)
        {
            string Attachment = NewFile(".txt");
            // The attachment holds real text so that its content can be found in the decoded
            // message.
            File.WriteAllText(Attachment, "attached text");
            using (SmtpListener Server = NewServer(Kind))
            {
                dynamic Mail = NewMail(Kind, Server.Port);
                // The second attachment path does not exist; the send still returns "" (success),
                // and the assert on attachment parts below shows the missing file was left out.
                Assert.Equal("", Mail.SendMail("one@example.com", "主题 Subject", "plain body", new List<string>() { Attachment, Attachment + ".missing" }));
                // The list overload sends one message to both addresses, so the two sends make
                // three RCPT commands in all.
                Assert.Equal("", Mail.SendMail(new List<string>() { "two@example.com", "three@example.com" }, "second", "body two"));

                // Recipients are kept in RCPT order across both messages.
                Assert.Equal(new[] { "one@example.com", "two@example.com", "three@example.com" }, Server.Recipients);
                string First = SmtpListener.Decode(Server.Messages[0]);
                // The subject and sender name contain Chinese text, so they travel as encoded
                // words and match only after Decode.
                Assert.Contains("Subject: 主题 Subject\r\n", First);
                Assert.Contains("From: \"发件人\" <sender@example.com>", First);
                Assert.Contains("plain body", First);
                Assert.Contains("attached text", First);
                // Exactly one attachment part: only the existing file was attached.
                Assert.Single(Regex.Matches(First, "Content-Disposition: attachment", RegexOptions.IgnoreCase));
                Assert.Contains("body two", SmtpListener.Decode(Server.Messages[1]));
            }
        }

        [Theory]
        [InlineData("Common")]
        [InlineData("DalraRix")]
        public void BuiltHtmlMailArrivesWithItsInlineImage(string Kind)
        {
            string ImageFile = NewFile(".png");
            // A 4x4 bitmap saved as PNG gives a real image whose bytes begin with the PNG
            // signature that Decode recognizes.
            using (Bitmap Picture = new Bitmap(4, 4))
            {
                Picture.Save(ImageFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            dynamic Content = NewContent(Kind);
            // Each builder method returns the builder, so the whole body is one chain; the last
            // AppendImage names a missing file.
            Content.AppendTextLine("Report").AppendFormatText("late", Color.Red, IsBold: true)
                .BeginTable().BeginTableRow(true).BeginTableCell(StringAlignment.Near, 2).AppendText("head").EndTableCell().EndTableRow().EndTable()
                .AppendButtonLinker("Open", "http://localhost/report").AppendImage(ImageFile).AppendImage(ImageFile + ".missing");

            using (SmtpListener Server = NewServer(Kind))
            {
                dynamic Mail = NewMail(Kind, Server.Port);
                Assert.Equal("", Mail.SendHTMLMail("one@example.com", "html", Content));
                string Message = SmtpListener.Decode(Server.Messages[0]);
                Assert.Contains("text/html", Message);
                Assert.Contains("<b><span style='color :Red;'>late</span></b>", Message);
                Assert.Contains("class=\"ButtonLinker\">Open</a>", Message);
                // Images are numbered from PIC1; the missing file adds no cid:PIC2 reference.
                Assert.Contains("<img src=\"cid:PIC1\">", Message);
                Assert.DoesNotContain("cid:PIC2", Message);
                // The image part must carry both image/png and Content-ID PIC1, which ties the
                // part to the cid in the HTML.
                Assert.Matches("(?i)content-type: image/png[^\r]*\r\n(.+\r\n)*content-id: <PIC1>", Message);
                // Decode shows a PNG part as "[PNG n bytes]", so this proves the image bytes were
                // attached.
                Assert.Contains("[PNG ", Message);

                // A second built mail through the same sender carries its own image alone.
                dynamic Second = NewContent(Kind);
                Second.AppendText("again").AppendImage(ImageFile);
                Assert.Equal("", Mail.SendHTMLMail(new List<string>() { "two@example.com" }, "again", Second));
                // Exactly one PIC1 part in the second message: images from the first content are
                // not carried over by the sender.
                Assert.Single(Regex.Matches(SmtpListener.Decode(Server.Messages[1]), "(?i)content-id: <PIC1>"));
            }
        }

        [Theory]
        [InlineData("Common")]
        [InlineData("DalraRix")]
        public void RefusedSendReturnsTheErrorAndABadAddressThrows(string Kind)
        {
            int ClosedPort;
            // Opening and closing a listener yields a port that is free and now refuses
            // connections.
            using (SmtpListener Server = new SmtpListener())
            {
                ClosedPort = Server.Port;
            }
            // With no listener the send is refused; DalraRix's fixed port 25 is closed here too.
            Assert.NotEqual("", NewMail(Kind, ClosedPort).SendMail("one@example.com", "s", "b"));
            // An address that cannot be parsed throws FormatException rather than returning an
            // error string.
            Assert.Throws<FormatException>(() => NewMail(Kind, ClosedPort).SendMail("not an address", "s", "b"));
        }

        [Theory]
        [InlineData("Common")]
        [InlineData("DalraRix")]
        public void ContentBuilderWritesStylesOnceAndFormatsCellsAndText(string Kind)
        {
            // GetContentText wraps the body in this div in every case checked below.
            const string DivStart = "<div style=\"font-size:14px;\">\r\n";
            dynamic Plain = NewContent(Kind);
            // AppendSpace(0) and a null image add nothing: the expected text has just two &nbsp;
            // and no img tag.
            Plain.AppendText("a").AppendSpace(2).AppendSpace(0).AppendLinker("http://x", "X").AppendBreakLine().AppendImage((Image)null);
            Assert.Equal(DivStart + "a&nbsp;&nbsp;<a target=\"_blank\" href=\"http://x\">X</a><br></div>\r\n", Plain.GetContentText());

            dynamic Formatted = NewContent(Kind);
            // Italic, underline and bold nest as i, u, b around a colour span; a named colour is
            // written by name, any other as hex, so (1, 2, 3) becomes #010203.
            Formatted.AppendFormatText("t", Color.Red, true, true, true).AppendFormatTextLine("u", Color.FromArgb(1, 2, 3), IsUnderLine: true);
            Assert.Equal(DivStart + "<i><u><b><span style='color :Red;'>t</span></b></u></i><u><span style='color :#010203;'>u</span></u><br></div>\r\n",
                Formatted.GetContentText());

            dynamic Table = NewContent(Kind);
            // Center maps to text-align:center and Far to right; a span of 0 writes no colspan or
            // rowspan, and a default cell writes no attributes.
            Table.BeginTable().BeginTableRow(true).BeginTableCell(StringAlignment.Center, 2).EndTableCell().EndTableRow()
                .BeginTableRow().BeginTableCell(StringAlignment.Far, 0, 3).EndTableCell().BeginTableCell().EndTableCell().EndTableRow().EndTable()
                .BeginTable().EndTable().AppendRowLine();
            string Html = Table.GetContentText();
            // Table styles go into a style block placed before the div.
            Assert.StartsWith("<style>\r\n.TableHead", Html);
            // The TableTD style is written once although two tables were built.
            Assert.Single(Regex.Matches(Html, @"\.TableTD"));
            // A style is written only for elements in use; there is no button yet.
            Assert.DoesNotContain(".ButtonLinker", Html);
            Assert.Contains("<tr class=\"TableHead\">", Html);
            Assert.Contains("<td class=\"TableTD\" colspan=\"2\" style=\"text-align:center;\">", Html);
            Assert.Contains("<td class=\"TableTD\" rowspan=\"3\" style=\"text-align:right;\">", Html);
            Assert.Contains("<td class=\"TableTD\">" + Environment.NewLine, Html);

            // Buttons are added after GetContentText was already called once.
            Table.AppendButtonLinker("Go", "http://go").AppendButtonLinker("Again", "http://again");
            Html = Table.GetContentText();
            // Two buttons still give one ButtonLinker style, kept in the same single style block
            // ahead of the div.
            Assert.Single(Regex.Matches(Html, @"\.ButtonLinker"));
            Assert.Single(Regex.Matches(Html, "<style>"));
            Assert.True(Html.IndexOf("</style>") < Html.IndexOf(DivStart));
        }
    }
}
