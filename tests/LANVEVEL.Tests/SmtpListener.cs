/*
 * Serves one SMTP client at a time on a background thread: it greets, answers each command with
 * success, and records RCPT addresses and DATA bodies until QUIT or until the client closes, then
 * accepts the next client. Recipients and Messages are written under a lock; tests read them once
 * a send has returned. Decode is static and turns a recorded raw message into readable text.
 * Dispose stops the listener, which makes the pending accept throw and ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LANVEVEL.Tests
{
    /// <summary>
    /// A small SMTP listener on 127.0.0.1 for the mail tests: it accepts every command, keeps each
    /// message's recipients and data, and stops when disposed.
    /// </summary>
    internal sealed class SmtpListener : IDisposable
    {
        private readonly TcpListener mListener;
        private readonly Thread mThread;

        public List<string> Recipients { get; } = new List<string>();
        public List<string> Messages { get; } = new List<string>();
        /// <summary>
        /// Reads the bound endpoint, so with port 0 it reports the port the system chose.
        /// </summary>
        public int Port => ((IPEndPoint)mListener.LocalEndpoint).Port;

        public SmtpListener(int Port = 0)
        {
            mListener = new TcpListener(IPAddress.Loopback, Port);
            mListener.Start();
            // A background thread does not keep the process alive.
            mThread = new Thread(Serve) { IsBackground = true };
            mThread.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient Client = mListener.AcceptTcpClient())
                    using (NetworkStream Stream = Client.GetStream())
                    {
                        StreamReader Reader = new StreamReader(Stream, Encoding.ASCII);
                        // SMTP replies end in CRLF; AutoFlush sends each reply at once, before the
                        // next read.
                        StreamWriter Writer = new StreamWriter(Stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        Writer.WriteLine("220 localhost ready");
                        string Line;
                        while ((Line = Reader.ReadLine()) != null)
                        {
                            // An upper-cased copy is used for matching; the original line keeps
                            // the address's case.
                            string Command = Line.ToUpperInvariant();
                            if (Command.StartsWith("RCPT TO:"))
                            {
                                // "RCPT TO:" is 8 characters, so "RCPT TO:<a@b>" leaves "<a@b>",
                                // trimmed to "a@b"; this if is separate from the chain below, so
                                // RCPT also gets "250 ok".
                                lock (Recipients) Recipients.Add(Line.Substring(8).Trim(' ', '<', '>'));
                            }
                            if (Command == "DATA")
                            {
                                Writer.WriteLine("354 go on");
                                StringBuilder Data = new StringBuilder();
                                // The body ends at a line holding only "."; a dot-stuffed "..x" is
                                // stored as ".x".
                                while ((Line = Reader.ReadLine()) != null && Line != ".")
                                {
                                    Data.Append(Line.StartsWith("..") ? Line.Substring(1) : Line).Append("\r\n");
                                }
                                // Each stored line, the last one included, ends in CRLF, which
                                // Decode's lookahead uses.
                                lock (Messages) Messages.Add(Data.ToString());
                                Writer.WriteLine("250 queued");
                            }
                            else if (Command == "QUIT")
                            {
                                Writer.WriteLine("221 bye");
                                break;
                            }
                            else
                            {
                                Writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// The message with encoded words in its headers and every base64 or quoted-printable part
        /// decoded, so that a test can read it as text.
        /// </summary>
        public static string Decode(string Raw)
        {
            // Decodes =?utf-8?B?…?= and =?utf-8?Q?…?= words; whitespace after a word is dropped so
            // adjacent words join, and Q uses "_" for a space.
            string Text = Regex.Replace(Raw, @"=\?utf-8\?([BQ])\?([^?]*)\?=[ \t]*", m => m.Groups[1].Value == "B"
                ? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value))
                : DecodeQuoted(m.Groups[2].Value.Replace('_', ' ')), RegexOptions.IgnoreCase);
            // Keeps each part's headers and decodes its body up to the next "--" boundary line or
            // the final CRLF; quoted-printable soft breaks "=\r\n" are removed first.
            return Regex.Replace(Text, @"(Content-Transfer-Encoding: *(base64|quoted-printable)\r\n(?:[^\r\n]+\r\n)*\r\n)(.*?)(?=\r\n--|\r\n$)", m =>
                m.Groups[1].Value + (m.Groups[2].Value.ToLower() == "base64"
                    ? DecodeBase64(m.Groups[3].Value)
                    : DecodeQuoted(Regex.Replace(m.Groups[3].Value, "=\r\n", ""))), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static string DecodeBase64(string Text)
        {
            // Base64 bodies are wrapped over lines, so whitespace is removed before decoding.
            byte[] Bytes = Convert.FromBase64String(Regex.Replace(Text, @"\s", ""));
            // Images stay as they are; text parts are read as UTF-8.
            return Bytes.Take(4).SequenceEqual(new byte[] { 0x89, 0x50, 0x4E, 0x47 }) ? "[PNG " + Bytes.Length + " bytes]" : Encoding.UTF8.GetString(Bytes);
        }

        private static string DecodeQuoted(string Text)
        {
            List<byte> Bytes = new List<byte>();
            for (int i = 0; i < Text.Length; i++)
            {
                // "=" with two hex digits after it is one byte, so "=41" becomes 0x41; any other
                // "=" stays literal.
                if (Text[i] == '=' && i + 2 < Text.Length && Uri.IsHexDigit(Text[i + 1]) && Uri.IsHexDigit(Text[i + 2]))
                {
                    Bytes.Add(Convert.ToByte(Text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    // Other characters are added as UTF-8 bytes so they mix with the escaped
                    // bytes.
                    Bytes.AddRange(Encoding.UTF8.GetBytes(Text[i].ToString()));
                }
            }
            // Decoding all bytes together joins multi-byte characters split over escapes, as
            // "=E4=B8=BB" giving one character.
            return Encoding.UTF8.GetString(Bytes.ToArray());
        }

        public void Dispose()
        {
            // Stop makes the pending AcceptTcpClient throw, which ends Serve; the join waits at
            // most two seconds.
            mListener.Stop();
            mThread.Join(2000);
        }
    }
}
