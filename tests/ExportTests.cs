/*
 * Runs each export option against two sample mailbox files, first and second, and checks the
 * files, archives, server folders and log they produce. Each test picks an option and a mode,
 * exports, then reads the result back with the matching library: MimeKit, Open XML, DotNetZip,
 * System.IO.Compression, an MSG reader or MailKit's IMAP client. Messages are named by number and
 * cleaned subject, so the first appears as 1_Report, _Q1_ and the second, whose subject is empty,
 * as 2_.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using DocumentFormat.OpenXml.Packaging;
using MimeKit;
using Xunit;

namespace SyleTro.Tests
{
    public partial class MainWindowTests
    {
        [Fact]
        public void EmlUnderStandardLogsTheRunAndWritesEachMessage()
        {
            string destination = Export(14, "Standard");
            // The log holds a start line and a line that names the recovery type.
            Assert.Contains("Start: ", Log(destination));
            Assert.Contains("Recovery type is: Export from local folder to Eml.", Log(destination));
            // The subject's quotes have become underscores, and the empty subject leaves only the
            // number and the underscore.
            Assert.Equal(new[] { "1_Report, _Q1_.eml", "2_.eml" }, Files(Path.Combine(destination, "second"), "*"));
            MimeMessage message = MimeMessage.Load(Path.Combine(destination, "first", "1_Report, _Q1_.eml"));
            // The attachment survives as a MIME part and keeps its file name.
            Assert.Equal("data.txt", message.Attachments.Cast<MimePart>().Single().FileName);
        }

        [Theory]
        [InlineData(0, "CSV Analytics")]
        [InlineData(1, "Standard")]
        public void AnOptionThatTheModeDoesNotMapStartsNothingAfterARun(int option, string mode)
        {
            // A full run comes first, so the check is made on a wizard that RunExport has reset.
            Export(14, "Standard");
            Field<System.Windows.Forms.ComboBox>("ddl_select_export_format").SelectedIndex = option;
            Field<System.Windows.Forms.ComboBox>("cMode").SelectedItem = mode;
            Click();
            // After the click no message may have been shown, and the start button's text must
            // equal the string-table lookup for index 477.
            Assert.Empty(shown);
            Assert.Equal("[477]", Field<System.Windows.Forms.Button>("btn_start").Text);
        }

        [Fact]
        public void HtmlUnderStandardHasTheHeadersAndTheEscapedText()
        {
            string html = File.ReadAllText(Path.Combine(Export(0, "Standard"), "first", "2_.html"));
            // Quotes and angle brackets in the headers are encoded, and each header line ends with
            // <br>.
            Assert.Contains("From: &quot;Ann&quot; &lt;ann@example.com&gt;<br>", html);
            // The plain-text body sits in <pre> with & and < encoded, while the braces are left as
            // they are.
            Assert.Contains("<pre>Hello {Bob} &amp; &lt;team&gt;,", html);
        }

        [Fact]
        public void DocxHoldsTheHeadersAndTheTextAsParagraphs()
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(Path.Combine(Export(1), "first", "1_Report, _Q1_.docx"), false))
            {
                string[] paragraphs = document.MainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText).ToArray();
                // The subject line and a body line each appear as a paragraph of their own, which
                // shows the split on line breaks.
                Assert.Contains("Subject: Report, \"Q1\"", paragraphs);
                Assert.Contains("see the numbers.", paragraphs);
            }
        }

        [Fact]
        public void RtfEscapesWhatRtfNeeds()
        {
            string rtf = File.ReadAllText(Path.Combine(Export(2), "first", "2_.rtf"));
            Assert.StartsWith(@"{\rtf1", rtf);
            // The braces are escaped, & and < are left alone, and the line break has become \par.
            Assert.Contains(@"Hello \{Bob\} & <team>,\par", rtf);
        }

        [Fact]
        public void TxtHasTheHeadersThenTheText()
        {
            string text = File.ReadAllText(Path.Combine(Export(3), "second", "2_.txt"));
            // Checks four CRLF header lines, the empty subject as a bare "Subject: ", a blank
            // line, and then the text.
            Assert.StartsWith("From: \"Ann\" <ann@example.com>\r\nTo: \"Bob\" <bob@example.com>\r\nDate: Tue, 02 Jan 2024 03:04:05 GMT\r\nSubject: \r\n\r\nHello {Bob} & <team>,", text);
        }

        [Fact]
        public void PdfIsWrittenFromTheHtml()
        {
            byte[] pdf = File.ReadAllBytes(Path.Combine(Export(11), "first", "1_Report, _Q1_.pdf"));
            // %PDF is the signature that a PDF file begins with.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
        }

        [Fact]
        public void MboxIsReadableAgainAsMbox()
        {
            using (FileStream stream = File.OpenRead(Path.Combine(Export(12), "first", "first.mbox")))
            {
                MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                // Reading the mbox back gives both messages in order and nothing more, which shows
                // that the From lines separate them correctly.
                Assert.Equal("Report, \"Q1\"", parser.ParseMessage().Subject);
                Assert.Equal("", parser.ParseMessage().Subject);
                Assert.True(parser.IsEndOfStream);
            }
        }

        [Fact]
        public void EmlTemplateWritesTheConvertFolderAndUnsentTemplates()
        {
            string destination = Export(15);
            // Both messages of the first mailbox are stored as .eml files in the convert folder.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(destination, "convert", "first"), "*.eml").Length);
            // The template folder lies somewhere under the destination, so it is found by
            // searching; each template must carry the X-Unsent header.
            string template = Directory.GetFiles(destination, "2_.emltpl", SearchOption.AllDirectories).Single(f => f.Contains("second"));
            Assert.Equal("1", MimeMessage.Load(template).Headers["X-Unsent"]);
        }

        [Fact]
        public void JsonHoldsTheFieldsAndTheAttachmentNames()
        {
            var json = new JavaScriptSerializer().Deserialize<System.Collections.Generic.Dictionary<string, object>>(File.ReadAllText(Path.Combine(Export(4), "first", "1_Report, _Q1_.json")));
            // The addresses keep their display form, quotes included.
            Assert.Equal("\"Ann\" <ann@example.com>", json["from"]);
            Assert.Equal("Report, \"Q1\"", json["subject"]);
            // The deserializer turns the JSON array into an ArrayList.
            Assert.Equal(new object[] { "data.txt" }, ((System.Collections.ArrayList)json["attachments"]).ToArray());
        }

        [Fact]
        public void JsonWithSourceFilesPutsTheEmlBeside()
        {
            Assert.Equal(new[] { "1_Report, _Q1_.eml", "1_Report, _Q1_.json", "2_.eml", "2_.json" }, Files(Path.Combine(Export(5), "first"), "*"));
        }

        [Fact]
        public void ZipIsEncryptedWithThePassword()
        {
            // The password has to be in the box before the run, because the ZIP writer reads it
            // once at the start.
            Field<System.Windows.Forms.TextBox>("txtbx_password").Text = "secret";
            string zip = Path.Combine(Export(16), "second", "second.zip");
            using (Ionic.Zip.ZipFile archive = Ionic.Zip.ZipFile.Read(zip))
            {
                Assert.Equal(new[] { "1_Report, _Q1_.eml", "2_.eml" }, archive.Entries.Select(e => e.FileName).OrderBy(n => n));
                // Extracting without the password fails, and extracting with it succeeds.
                Assert.Throws<Ionic.Zip.BadPasswordException>(() => archive[0].Extract(new MemoryStream()));
                archive[0].ExtractWithPassword(new MemoryStream(), "secret");
            }
        }

        [Fact]
        public void ResultFolderNeedsAPickedDestination()
        {
            // Typing a folder into the destination box does not count as picking it, and the run
            // is refused with a message.
            Field<System.Windows.Forms.TextBox>("txtStartTime").Text = dir;
            Export(17, pickDestination: false);
            Assert.Equal(new[] { "Please select the saving directory!" }, shown);
            // SetDestination is what the folder dialog calls; besides the text it also sets
            // flag_result_json.
            Call("SetDestination", dir);
            Call("AddMailboxFiles", (object)new string[0]);
            Click();
            WaitForExport();
            // Option 17 writes into a single new result_ folder inside the destination.
            string result = Directory.GetDirectories(dir, "result_*").Single();
            Assert.Equal(new[] { "1_Report, _Q1_.eml", "1_Report, _Q1_.json", "2_.eml", "2_.json" }, Files(Path.Combine(result, "second"), "*"));
        }

        [Fact]
        public void AnalyticsQuotesTheValuesThatCsvNeeds()
        {
            string[] rows = File.ReadAllLines(Path.Combine(Export(18), "first", "first.csv"));
            Assert.Equal("Date,From,To,Subject,Attachments,Size", rows[0]);
            // Both address lists contain quotes and the subject contains a comma and quotes, so
            // each is wrapped with its quotes doubled.
            Assert.StartsWith("2024-01-02 03:04:05 +00:00,\"\"\"Ann\"\" <ann@example.com>\",\"\"\"Bob\"\" <bob@example.com>\",\"Report, \"\"Q1\"\"\",1,", rows[1]);
            // The file holds the header row plus one row for each message of the first mailbox.
            Assert.Equal(3, rows.Length);
        }

        [Fact]
        public void MsgCarriesSubjectSenderAndAttachment()
        {
            using (MsgReader.Outlook.Storage.Message msg = new MsgReader.Outlook.Storage.Message(Path.Combine(Export(6), "first", "1_Report, _Q1_.msg")))
            {
                Assert.Equal("Report, \"Q1\"", msg.Subject);
                // The sender's address is carried into the MSG file.
                Assert.Equal("ann@example.com", msg.Sender.Email);
                Assert.Equal("data.txt", ((MsgReader.Outlook.Storage.Attachment)msg.Attachments.Single()).FileName);
            }
        }

        [Fact]
        public void MsgWithSourceFilesPutsTheEmlBeside()
        {
            Assert.Equal(new[] { "1_Report, _Q1_.eml", "1_Report, _Q1_.msg", "2_.eml", "2_.msg" }, Files(Path.Combine(Export(7), "second"), "*"));
        }

        [Theory]
        [InlineData(8, ".pst")]
        [InlineData(13, ".ost")]
        public void DataFileHoldsAFolderForEachMailbox(int option, string extension)
        {
            // The data file opens as a ZIP archive: one folder entry per mailbox, followed by its
            // messages numbered from 1.
            string file = Directory.GetFiles(Export(option), "*" + extension).Single();
            using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(file))
                Assert.Equal(new[] { "first/", "first/1.eml", "first/2.eml", "second/", "second/1.eml", "second/2.eml" }, archive.Entries.Select(e => e.FullName));
        }

        [Fact]
        public void EmailServerGetsAFolderForEachMailboxOverImap()
        {
            // A fresh folder name is needed because the export reuses an existing folder of that
            // name, and earlier messages would then be counted.
            string name = "m" + Guid.NewGuid().ToString("N");
            Field<System.Windows.Forms.TextBox>("txtbx_username").Text = "syletro";
            Field<System.Windows.Forms.TextBox>("txtbx_password").Text = "syletro-pass";
            Export(9, mailboxes: new[] { Mailbox(name) });
            Assert.Empty(shown);
            using (MailKit.Net.Imap.ImapClient imap = new MailKit.Net.Imap.ImapClient())
            {
                // Port 993 with true connects with TLS from the start.
                imap.Connect(ConfigurationManager.AppSettings["ImapServer"], 993, true);
                imap.Authenticate("syletro", "syletro-pass");
                MailKit.IMailFolder folder = imap.GetFolder(name);
                folder.Open(MailKit.FolderAccess.ReadOnly);
                // Both messages are present, in the order they were appended.
                Assert.Equal(new[] { "Report, \"Q1\"", "" }, Enumerable.Range(0, folder.Count).Select(i => folder.GetMessage(i).Subject));
            }
        }

        [Fact]
        public void EmailServerRefusesAWrongPasswordShownAndLogged()
        {
            Field<System.Windows.Forms.TextBox>("txtbx_username").Text = "syletro";
            Field<System.Windows.Forms.TextBox>("txtbx_password").Text = "wrong";
            string destination = Export(9);
            // RunExport catches the failed sign-in, shows it once and logs it with the Error:
            // prefix.
            Assert.Contains("Authentication failed.", shown.Single());
            Assert.Contains("Error: Authentication failed.", Log(destination));
        }

        /// <summary>
        /// Builds where the Exchange client keeps a user's folders: the program's base directory,
        /// the ExchangeServer setting, the user name and the folder name.
        /// </summary>
        string ExchangeFolder(string user, string folder) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ExchangeServer"], user, folder);

        [Fact]
        public void ExchangeGetsAFolderForEachMailbox()
        {
            // A fresh user name keeps numbered files from earlier runs out of the folder.
            string user = Guid.NewGuid().ToString("N");
            Field<System.Windows.Forms.TextBox>("txtbx_username").Text = user;
            Export(10);
            // Messages are numbered by the count of files already in the folder, so the two
            // messages of the second mailbox are 1 and 2.
            Assert.Equal(new[] { "1.eml", "2.eml" }, Files(ExchangeFolder(user, "second"), "*"));
        }

        [Fact]
        public void WorkerOptionsPutEveryMessageIntoTheStampFolder()
        {
            string user = Guid.NewGuid().ToString("N");
            Field<System.Windows.Forms.TextBox>("txtbx_username").Text = " " + user + " ";
            Export(19);
            // Two mailboxes of two messages each all go into the single stamp folder.
            Assert.Equal(4, Directory.GetFiles(ExchangeFolder(user, Field<System.Windows.Forms.TextBox>("txtStartTime").Text)).Length);
            // The completion handler has enabled the user name box again.
            Assert.True(Field<System.Windows.Forms.TextBox>("txtbx_username").Enabled);
        }
    }
}
