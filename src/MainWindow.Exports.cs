/*
 * Turns each selected mailbox file into the chosen export format. RunExport parses every message
 * and hands it to a writer delegate that each option supplies, so the options differ only in that
 * delegate and, for data-file and server targets, in a per-mailbox callback that opens the target
 * folder. The helpers build the text, HTML, JSON and raw bytes that the writers share. Writers
 * that produce one file per mailbox (mbox, ZIP, CSV) find that file through MailboxFile. The
 * per-mailbox callback runs before that mailbox's first message, so fields such as pstFolder,
 * exchangeFolderInfo and the IMAP folder can be set there and then used by the writer.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Storage.Pst;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Ionic.Zip;
using MailKit;
using MailKit.Security;
using MimeKit;
using NReco.PdfGenerator;

namespace SyleTro
{
    public partial class MainWindow
    {
        /// <summary>
        /// The one loop that every export runs. It reads each selected mailbox file and hands
        /// each of its messages to write, with the path, less the extension, of the message's
        /// file in the mailbox's subfolder of the destination. With beginMailbox, that is called
        /// with the mailbox's name first and no subfolder is made. It stops between messages once
        /// StopConvert is set, and at its end gives the wizard back for another run.
        /// </summary>
        private void RunExport(Action<MimeMessage, string> write, Action<string> beginMailbox = null)
        {
            // The destination is read once, when the run starts; each mailbox gets a subfolder
            // named after its file, so a source named first.mbox goes to <destination>\first.
            string root = txtStartTime.Text;
            try
            {
                OnUi(() => progressBar1.Value = 0);
                // Iterates a copy of the list, so removing a row from the grid during the run
                // cannot break the enumeration; the progress bar steps once per file, after that
                // file's messages.
                foreach (string file in srcMboxFiles.ToArray())
                {
                    string mailbox = Path.GetFileNameWithoutExtension(file);
                    string folder = Path.Combine(root, mailbox);
                    // Targets that keep their own folders (data file, IMAP, Exchange) pass
                    // beginMailbox to open that folder instead; the local subfolder is then never
                    // created, and their writers ignore the path.
                    if (beginMailbox != null)
                        beginMailbox(mailbox);
                    else
                        Directory.CreateDirectory(folder);
                    int count = 0;
                    using (FileStream stream = File.OpenRead(file))
                    {
                        MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                        // StopConvert is checked before each message, so a stop takes effect once
                        // the current message has been written.
                        while (!StopConvert && !parser.IsEndOfStream)
                        {
                            MimeMessage message = parser.ParseMessage();
                            // The name is the running number, an underscore and the subject, with
                            // characters that Windows forbids in file names and control characters
                            // replaced by '_', then trimmed. Message 1 with subject Report, "Q1"
                            // gives 1_Report, _Q1_, and a message with no subject gives 2_. The
                            // number keeps names unique when subjects repeat.
                            write(message, Path.Combine(folder, Regex.Replace(++count + "_" + message.Subject, @"[\\/:*?""<>|\x00-\x1f]", "_").Trim()));
                        }
                    }
                    OnUi(() => progressBar1.PerformStep());
                    LogMessage(file + ": " + count + " messages.");
                    // A stop ends the run after the current mailbox has been counted and logged;
                    // the remaining files are skipped.
                    if (StopConvert)
                        break;
                }
                LogMessage(StopConvert ? "Stopped by the user." : "Done.");
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run and skips the remaining mailboxes; it is logged
                // and shown on the interface thread, and the reset below still runs.
                LogMessage("Error: " + ex.Message);
                OnUi(() => MessageBox.Show(ex.Message, windowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            // Clears the stop flag and the thread reference and re-enables the controls whether
            // the run finished, stopped or failed, so the wizard can start another export.
            OnUi(() =>
            {
                StopConvert = false;
                bgThread = null;
                btn_end.Enabled = cMode.Enabled = true;
                ddl_select_export_format.Visible = ddl_select_export_format.Enabled = label6.Visible = true;
            });
            SwitchView(4);
        }

        // The file of a mailbox's own, in its subfolder, beside the files of its messages.
        private static string MailboxFile(string path, string extension)
        {
            // path is a message's path without its extension, so its directory is the mailbox's
            // subfolder: <destination>\first\1_x gives <destination>\first\first plus the
            // extension.
            string folder = Path.GetDirectoryName(path);
            return Path.Combine(folder, Path.GetFileName(folder) + extension);
        }

        private static string TextBody(MimeMessage message)
        {
            // Prefers the plain-text part; otherwise it strips the tags from the HTML part and
            // decodes its entities, so <p>a &amp; b</p> gives a & b. With neither part the result
            // is empty.
            return message.TextBody ?? WebUtility.HtmlDecode(Regex.Replace(message.HtmlBody ?? "", "<[^>]*>", ""));
        }

        private static string Headers(MimeMessage message)
        {
            // Writes four lines, each ending in CRLF; the date uses the RFC 1123 pattern, which
            // converts it to GMT.
            return "From: " + message.From + "\r\nTo: " + message.To + "\r\nDate: " + message.Date.ToString("R") + "\r\nSubject: " + message.Subject + "\r\n";
        }

        private static string Html(MimeMessage message)
        {
            // The subject and the header block are HTML-encoded and the header lines are joined by
            // <br>. An HTML body is inserted as it is, while a plain-text body is encoded inside
            // <pre> so its line breaks survive.
            return "<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(message.Subject) + "</title></head><body><p>"
                + WebUtility.HtmlEncode(Headers(message)).Replace("\r\n", "<br>\r\n") + "</p><hr>\r\n"
                + (message.HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(message.TextBody) + "</pre>") + "\r\n</body></html>";
        }

        private static string Json(MimeMessage message)
        {
            // Address lists are written in their ToString form, and the date uses the round-trip
            // pattern with its offset. An attachment that is a MIME part is named by its file
            // name; any other kind, such as an attached message, is named by the name parameter of
            // its content type.
            return new JavaScriptSerializer().Serialize(new
            {
                from = message.From.ToString(),
                to = message.To.ToString(),
                cc = message.Cc.ToString(),
                date = message.Date.ToString("o"),
                subject = message.Subject,
                text = TextBody(message),
                attachments = message.Attachments.Select(a => a is MimePart ? ((MimePart)a).FileName : a.ContentType.Name).ToArray()
            });
        }

        private static byte[] Bytes(MimeMessage message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Produces the whole message as it would be stored, with its headers and all
                // parts. The ZIP, MSG and mbox writers and the CSV size column all use these
                // bytes.
                message.WriteTo(FormatOptions.Default, stream);
                return stream.ToArray();
            }
        }

        // Option 0, "Standard".
        private void convertMboxToHtmlResultThread()
        {
            RunExport((message, path) => File.WriteAllText(path + ".html", Html(message)));
        }

        // Option 14, "Standard".
        private void convertMboxToEmlResultThread()
        {
            RunExport((message, path) => message.WriteTo(path + ".eml"));
        }

        // Option 1.
        private void convertMboxPST2DOCXThread()
        {
            RunExport((message, path) =>
            {
                using (WordprocessingDocument document = WordprocessingDocument.Create(path + ".docx", DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    Body body = new Body();
                    // Writes the headers, a blank line, then the text, one paragraph per line once
                    // CR is removed; Space = Preserve keeps leading and trailing spaces that would
                    // otherwise be dropped.
                    foreach (string line in (Headers(message) + "\r\n" + TextBody(message)).Replace("\r", "").Split('\n'))
                        body.Append(new Paragraph(new Run(new Text(line) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                    document.AddMainDocumentPart().Document = new Document(body);
                }
            });
        }

        // Options 2 (RTF), 3 (TXT) and 11 (PDF).
        private void convertMboxToHtmlThread()
        {
            RunExport((message, path) =>
            {
                string text = Headers(message) + "\r\n" + TextBody(message);
                // choice_recovery picks the format: 11 gives a PDF made from the HTML form, 3
                // gives plain text, and any other value gives RTF.
                if (choice_recovery == 11)
                    File.WriteAllBytes(path + ".pdf", new HtmlToPdfConverter().GeneratePdf(Html(message)));
                else if (choice_recovery == 3)
                    File.WriteAllText(path + ".txt", text);
                else
                {
                    // \fs20 is measured in half-points, so the text is 10 pt Arial.
                    StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
                    foreach (char c in text.Replace("\r", ""))
                    {
                        // Backslash and braces are RTF control characters, so each one gets a
                        // preceding backslash; a newline becomes \par.
                        if (c == '\\' || c == '{' || c == '}')
                            rtf.Append('\\').Append(c);
                        else if (c == '\n')
                            rtf.Append("\\par\n");
                        else if (c > 127)
                            rtf.Append("\\u" + (short)c + "?");
                        else
                            rtf.Append(c);
                    }
                    // ASCII is enough here, because every character above 127 has already been
                    // escaped.
                    File.WriteAllText(path + ".rtf", rtf.Append('}').ToString(), Encoding.ASCII);
                }
            });
        }

        // Option 12: one mbox file for each mailbox, its lines that begin with "From " quoted
        // with '>' as mboxrd does.
        private void convertMboxToMBOXResultThread()
        {
            // Latin-1 maps each byte to exactly one character and back, so the message's bytes
            // pass through the string handling unchanged.
            Encoding latin1 = Encoding.GetEncoding(28591);
            RunExport((message, path) =>
            {
                // Applies mboxrd quoting: a line made of any number of '>' followed by "From "
                // gets one more '>'. For example, From here becomes >From here and >From x becomes
                // >>From x, so a reader can undo the quoting.
                string text = Regex.Replace(latin1.GetString(Bytes(message)), "^(>*From )", ">$1", RegexOptions.Multiline);
                // Builds the separator line that starts each mbox message, with its date in UTC;
                // the invariant culture keeps the day and month names in English.
                string from = "From MAILER-DAEMON " + message.Date.UtcDateTime.ToString("ddd MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n";
                // Lines end in LF, trailing newlines are trimmed and one blank line is added, so
                // each message ends with exactly one empty line before the next From line. Because
                // the file is appended to, a later run into the same folder adds to it.
                File.AppendAllText(MailboxFile(path, ".mbox"), from + text.Replace("\r\n", "\n").TrimEnd('\n') + "\n\n", latin1);
            });
        }

        // Option 15: btnStart_Click has pointed the destination at "<folder>\convert" and
        // templateFolderPath at a time-stamped folder.
        private void convertMboxToEmailTemplateResultThread()
        {
            RunExport((message, path) =>
            {
                // The plain .eml is written before the X-Unsent header is added below, so only the
                // template carries that header.
                message.WriteTo(path + ".eml");
                // The template folder repeats the mailbox's subfolder name under
                // templateFolderPath.
                string folder = Path.Combine(templateFolderPath, Path.GetFileName(Path.GetDirectoryName(path)));
                Directory.CreateDirectory(folder);
                // X-Unsent: 1 is the header that makes a mail client open the message as an unsent
                // draft.
                message.Headers.Add("X-Unsent", "1");
                message.WriteTo(Path.Combine(folder, Path.GetFileName(path) + ".emltpl"));
            });
        }

        // Option 4.
        private void convertMboxToJSONResultThread()
        {
            RunExport((message, path) => File.WriteAllText(path + ".json", Json(message)));
        }

        // Option 5: the JSON and, beside it, the message's own file.
        private void convertMboxToSelectedResultThread()
        {
            RunExport((message, path) =>
            {
                File.WriteAllText(path + ".json", Json(message));
                message.WriteTo(path + ".eml");
            });
        }

        // Option 17: the same as option 5, into the result folder that btnStart_Click made.
        private void convertMboxToAllResultThread()
        {
            convertMboxToSelectedResultThread();
        }

        // Option 16: one ZIP file for each mailbox, encrypted when a password is given.
        private void convertMboxToZipResultThread()
        {
            // The password is read once, before the run, and not from the box for each message.
            string password = txtbx_password.Text;
            RunExport((message, path) =>
            {
                string zipPath = MailboxFile(path, ".zip");
                // The mailbox's archive is opened again for each message and saved after every
                // entry, so entries build up across the mailbox's messages.
                using (ZipFile zip = File.Exists(zipPath) ? ZipFile.Read(zipPath) : new ZipFile())
                {
                    // Encryption is set before AddEntry, so the new entry is written with AES-256
                    // under the password; an empty box leaves the entries unencrypted.
                    if (password != "")
                    {
                        zip.Password = password;
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    }
                    zip.AddEntry(Path.GetFileName(path) + ".eml", Bytes(message));
                    zip.Save(zipPath);
                }
            });
        }

        // Option 18: one CSV file for each mailbox, a row for each message.
        private void convertMboxToAnalyticsResultThread()
        {
            RunExport((message, path) =>
            {
                string csvPath = MailboxFile(path, ".csv");
                // The header row is written only while the file does not exist yet, so the
                // mailbox's later messages just add rows.
                if (!File.Exists(csvPath))
                    File.WriteAllText(csvPath, "Date,From,To,Subject,Attachments,Size\r\n");
                string[] values = { message.Date.ToString("yyyy-MM-dd HH:mm:ss zzz"), message.From.ToString(), message.To.ToString(), message.Subject ?? "", message.Attachments.Count().ToString(), Bytes(message).Length.ToString() };
                // A value that holds a comma, quote, CR or LF is wrapped in quotes with its own
                // quotes doubled, so Report, "Q1" becomes "Report, ""Q1""". The size column is the
                // length of the serialized message in bytes.
                File.AppendAllText(csvPath, string.Join(",", values.Select(v => Regex.IsMatch(v, "[,\"\r\n]") ? "\"" + v.Replace("\"", "\"\"") + "\"" : v)) + "\r\n");
            });
        }

        // Options 6 (MSG) and 7 (MSG and, beside it, the message's own file).
        private void convertMboxToEmailResultThread()
        {
            RunExport((message, path) =>
            {
                using (MemoryStream eml = new MemoryStream(Bytes(message)))
                using (FileStream msg = File.Create(path + ".msg"))
                    MsgKit.Converter.ConvertEmlToMsg(eml, msg);
                // Option 7 also keeps the message as an .eml file beside its MSG.
                if (choice_recovery == 7)
                    message.WriteTo(path + ".eml");
            });
        }

        // Option 8.
        private void convertMboxToPSTResultThread()
        {
            ExportToDataFile(".pst");
        }

        // Option 13.
        private void convertMboxToOSTResultThread()
        {
            ExportToDataFile(".ost");
        }

        // One data file for the run, a folder in it for each mailbox.
        private void ExportToDataFile(string extension)
        {
            // The file is named by the current local time down to the minute, with the month
            // spelled out.
            string path = Path.Combine(txtStartTime.Text, DateTime.Now.ToString("yyyy_MMMM_dd-HH_mm") + extension);
            // The storage stays open for the whole run and is disposed once RunExport returns. The
            // mailbox callback adds a subfolder and points pstFolder at it, so each message lands
            // in its own mailbox's folder.
            using (personalStorage = PersonalStorage.Create(path))
                RunExport((message, name) => pstFolder.AddMessage(message), mailbox => pstFolder = personalStorage.RootFolder.AddSubFolder(mailbox));
        }

        // Option 9: appends the messages over IMAP into a folder for each mailbox.
        private void convertMboxToHtmlToEmailServerResultThread()
        {
            using (MailKit.Net.Imap.ImapClient imap = new MailKit.Net.Imap.ImapClient())
            {
                IMailFolder folder = null;
                // folder is set by the mailbox callback before that mailbox's messages arrive, so
                // each Append goes to the current mailbox's folder; messages are stored flagged as
                // already read.
                RunExport((message, path) => folder.Append(message, MessageFlags.Seen), mailbox =>
                {
                    // Connecting and signing in happen once, on the first mailbox. A failure there
                    // throws into RunExport, which logs it, shows it and ends the run.
                    if (!imap.IsAuthenticated)
                    {
                        imap.ServerCertificateValidationCallback = certificateValidationCallback = ValidateServerCertificate;
                        imap.Connect(ConfigurationManager.AppSettings["ImapServer"], imapPort, SecureSocketOptions.SslOnConnect);
                        imap.Authenticate(txtbx_username.Text, txtbx_password.Text);
                    }
                    // The first personal namespace is the account's root. An existing subfolder
                    // with the mailbox's name is reused; otherwise a folder that can hold messages
                    // is created.
                    IMailFolder personal = imap.GetFolder(imap.PersonalNamespaces[0]);
                    folder = personal.GetSubfolders().FirstOrDefault(f => f.Name == mailbox) ?? personal.Create(mailbox, true);
                });
                // Disconnects and sends LOGOUT only when a connection was actually made.
                if (imap.IsConnected)
                    imap.Disconnect(true);
            }
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server only when its certificate has no policy errors; otherwise it logs
            // which errors were found, and the connection is refused.
            if (errors != SslPolicyErrors.None)
                LogMessage("The server's certificate is refused: " + errors);
            return errors == SslPolicyErrors.None;
        }

        // Client, connected with the Exchange address setting and the user's name and password
        // unless it is already set.
        private IEWSClient ExchangeClient()
        {
            // The client is created on first use and kept in Client, so later mailboxes and later
            // runs reuse it with the credentials it was first given.
            return Client ?? (Client = EWSClient.GetEWSClient(ConfigurationManager.AppSettings["ExchangeServer"], txtbx_username.Text, txtbx_password.Text));
        }

        // Option 10: a folder for each mailbox.
        private void convertMboxToExchangeResultThread()
        {
            // The callback runs before each mailbox's messages, so ExchangeClient has already set
            // Client before the first AppendMessage, and exchangeFolderInfo names the current
            // mailbox's folder.
            RunExport((message, path) => Client.AppendMessage(exchangeFolderInfo.Uri, message), mailbox => exchangeFolderInfo = ExchangeClient().CreateFolder(mailbox));
        }

        // Options 19 to 28: one folder named by the time stamp that btnStart_Click put in the
        // destination box.
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The stamp is read once, and CreateFolder gets that same name for every mailbox, so
            // all the messages go into one folder.
            string stamp = txtStartTime.Text;
            RunExport((message, path) => Client.AppendMessage(exchangeFolderInfo.Uri, message), mailbox => exchangeFolderInfo = ExchangeClient().CreateFolder(stamp));
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hands the sign-in boxes back once the worker has finished.
            txtbx_username.Enabled = txtbx_password.Enabled = true;
        }
    }
}
