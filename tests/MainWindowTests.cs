/*
 * Tests that build a MainWindow, reach its private fields and handlers through reflection, and
 * call those handlers as clicks would. A Windows Forms timer started in the constructor ticks on
 * the UI thread, also inside the message loop of a modal box, and answers every box that has a
 * msgbox_text field, recording its text in shown. Mailbox writes mbox files into a temporary
 * folder for each instance, and Export chains picking files, picking a destination, clicking
 * through the stages and waiting for the run. Dispose stops the timer, disposes the window and
 * then deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace SyleTro.Tests
{
    // Drives MainWindow as Program creates it: its handlers are called as the clicks would call
    // them, and every message box is answered by a timer, its text kept in shown.
    public partial class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Covers private and public instance members, so the helpers reach designer fields and
        /// private handlers alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// A fresh GUID keeps each test instance in its own folder, which Dispose deletes
        /// recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "syletro-" + Guid.NewGuid().ToString("N"));
        readonly MainWindow window = new MainWindow();
        readonly List<string> shown = new List<string>();
        readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Every answered box gets this result; no test here changes it from Yes.
        /// </summary>
        DialogResult answer = DialogResult.Yes;

        public MainWindowTests()
        {
            Directory.CreateDirectory(dir);
            answering.Tick += (s, e) =>
            {
                // ToList takes a snapshot because answering a box closes it and changes OpenForms
                // while the loop runs.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only forms with a msgbox_text field count as message boxes; for any other
                    // form this is null and the form is skipped.
                    FieldInfo text = box.GetType().GetField("msgbox_text", Any);
                    // A box already answered but not yet closed still has a DialogResult set, so a
                    // later tick does not record it twice.
                    if (text != null && box.DialogResult == DialogResult.None)
                    {
                        shown.Add((string)text.GetValue(box));
                        // Setting DialogResult on a modal form closes it and returns control to
                        // the handler that showed it.
                        box.DialogResult = answer;
                    }
                }
            };
            answering.Start();
        }

        public void Dispose()
        {
            answering.Dispose();
            window.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled field fails here with a
        /// NullReferenceException.
        /// </summary>
        T Field<T>(string name) => (T)typeof(MainWindow).GetField(name, Any).GetValue(window);

        object Call(string name, params object[] args) => typeof(MainWindow).GetMethod(name, Any).Invoke(window, args);

        /// <summary>
        /// Passes a null sender and empty arguments as an EventHandler would get them; the default
        /// handler is the stage button.
        /// </summary>
        void Click(string handler = "btnStart_Click") => Call(handler, null, EventArgs.Empty);

        int Stage => Field<int>("tabIndex");

        // A mailbox file of two messages: one with an attachment and a comma and a quote in its
        // subject, one with no subject; then as many plain ones as asked.
        string Mailbox(string name, int more = 0)
        {
            // Message 0 has an attachment and a subject with a comma and quotes, message 1 has no
            // subject, and the rest are "Plain i"; with more = 3000 the file holds 3002 messages.
            string path = Path.Combine(dir, name + ".mbox");
            using (FileStream stream = File.Create(path))
                for (int i = 0; i < 2 + more; i++)
                {
                    BodyBuilder body = new BodyBuilder { TextBody = "Hello {Bob} & <team>,\nsee the numbers." };
                    if (i == 0)
                        body.Attachments.Add("data.txt", Encoding.ASCII.GetBytes("1,2"));
                    MimeMessage message = new MimeMessage { Body = body.ToMessageBody(), Date = new DateTimeOffset(2024, 1, 2, 3, 4, 5, TimeSpan.Zero) };
                    if (i != 1)
                        message.Subject = i == 0 ? "Report, \"Q1\"" : "Plain " + i;
                    message.From.Add(new MailboxAddress("Ann", "ann@example.com"));
                    message.To.Add(new MailboxAddress("Bob", "bob@example.com"));
                    // Each message must start with an mbox "From " line, since mbox readers split
                    // the file at these lines.
                    byte[] from = Encoding.ASCII.GetBytes("From ann@example.com Tue Jan  2 03:04:05 2024\n");
                    stream.Write(from, 0, from.Length);
                    message.WriteTo(new FormatOptions { NewLineFormat = NewLineFormat.Unix }, stream);
                    // The blank line ends the message before the next separator line.
                    stream.WriteByte((byte)'\n');
                }
            return path;
        }

        // Picks the mailboxes (two made here unless given), walks to the export stage, and
        // starts the option, then waits for its end.
        string Export(int option, string mode = "CSV Analytics", string[] mailboxes = null, bool pickDestination = true)
        {
            // The cast to object passes the array as one argument instead of spreading it over
            // Invoke's params.
            Call("AddMailboxFiles", (object)(mailboxes ?? new[] { Mailbox("first"), Mailbox("second") }));
            string destination = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            if (pickDestination)
                Call("SetDestination", destination);
            // Four clicks reach stage 4, the export stage, as the grid test below shows.
            for (int i = 0; i < 4; i++)
                Click();
            Field<ComboBox>("ddl_select_export_format").SelectedIndex = option;
            Field<ComboBox>("cMode").SelectedItem = mode;
            // This fifth click starts the export with the chosen format and mode.
            Click();
            WaitForExport();
            return destination;
        }

        void WaitForExport()
        {
            Thread thread = Field<Thread>("bgThread");
            Stopwatch watch = Stopwatch.StartNew();
            // The loop goes on while the thread lives, the worker is busy or the username box is
            // disabled, and stops after 60 seconds at most; DoEvents pumps messages so completion
            // events and the answering timer still run.
            while ((thread != null && thread.IsAlive || Field<BackgroundWorker>("backgroundWorker").IsBusy || Field<TextBox>("txtbx_username").Enabled == false) && watch.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(watch.Elapsed.TotalSeconds < 60, "the export did not end");
        }

        string Log(string destination) => File.ReadAllText(Path.Combine(destination, "log.txt"));

        /// <summary>
        /// Sorting the names makes comparisons independent of the order the file system lists them
        /// in.
        /// </summary>
        static string[] Files(string folder, string pattern) => Directory.GetFiles(folder, pattern).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        [Fact]
        public void StartsAsTheUnregisteredEdition()
        {
            Assert.Equal("[113]", window.Text);
            Assert.Equal("[78]", Field<Label>("label29").Text);
            Assert.True(Field<ToolStripSplitButton>("toolStripSplitButton2").Available);
            Assert.True(Field<ToolStripMenuItem>("toolStripMenuItem41").Available);
            Assert.Equal(3, Field<ComboBox>("ddl_select_export_format").SelectedIndex);
        }

        [Fact]
        public void PickedMailboxesFillTheGridAndTheTreeOnTheWayToTheExportStage()
        {
            Call("AddMailboxFiles", (object)new[] { Mailbox("first"), Mailbox("second") });
            // Two picked files give two grid rows.
            Assert.Equal(2, Field<DataGridView>("dataGridView1").Rows.Count);
            for (int i = 0; i < 3; i++)
                Click();
            Assert.Equal(3, Stage);
            Assert.Equal(new[] { "first.mbox", "second.mbox" }, Field<TreeView>("tree").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Click();
            Assert.Equal(4, Stage);
            Assert.Equal("[477]", Field<Button>("btn_start").Text);
            Assert.Empty(shown);
        }

        [Fact]
        public void RemoveButtonDropsTheFileFromTheGridAndTheSelection()
        {
            Call("AddMailboxFiles", (object)new[] { Mailbox("first"), Mailbox("second") });
            // Column 2 of row 0 is the remove button, so the first file goes and only the second
            // stays selected.
            Call("dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(2, 0));
            Assert.Equal(new[] { Path.Combine(dir, "second.mbox") }, Field<System.Collections.ArrayList>("srcMboxFiles").Cast<string>());
            Assert.Equal(1, Field<DataGridView>("dataGridView1").Rows.Count);
        }

        [Fact]
        public void TheExtractionStageRefusesAnEmptyTree()
        {
            // With no files picked, the fourth click is refused and the stage stays at 3 with one
            // message shown.
            for (int i = 0; i < 4; i++)
                Click();
            Assert.Equal(3, Stage);
            Assert.Equal(new[] { "درخت هیچ یک از پرونده‌های منبع را نشان نمی‌دهد!" }, shown);
        }

        [Fact]
        public void StartWithoutFilesOrDestinationShowsTheCodesMessages()
        {
            Call("AddMailboxFiles", (object)new[] { Mailbox("first") });
            for (int i = 0; i < 4; i++)
                Click();
            // At stage 4 without a destination, the first start click shows the destination
            // message.
            Click();
            Call("dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(2, 0));
            // The only file was just removed, so this click shows the file message and starts no
            // thread.
            Click();
            Assert.Equal(new[] { "Please select the destination folder!", "Please select the mailbox file to convert!" }, shown);
            Assert.Null(Field<Thread>("bgThread"));
        }

        [Fact]
        public void EndGoesBackOneStage()
        {
            Click();
            Click();
            // Two clicks reach stage 2, and the end handler steps back to 1 after one box is
            // answered.
            Click("btn_end_Click");
            Assert.Equal(1, Stage);
            Assert.Single(shown);
        }

        [Fact]
        public void ClickingWhileRunningAsksToCancelAndStops()
        {
            // 3002 messages make the export long enough to be interrupted by the next click.
            Call("AddMailboxFiles", (object)new[] { Mailbox("big", 3000) });
            string destination = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            Call("SetDestination", destination);
            for (int i = 0; i < 4; i++)
                Click();
            Field<ComboBox>("ddl_select_export_format").SelectedIndex = 14;
            Field<ComboBox>("cMode").SelectedItem = "Standard";
            Click();
            Assert.Equal("Start", Field<Button>("btn_start").Text);
            // A click during the run shows the cancel question, which the timer answers Yes.
            Click();
            WaitForExport();
            Assert.Equal("لغو عملیات استخراج پرونده‌های صندوق پستی؟", shown.Single());
            Assert.Contains("Stopped by the user.", Log(destination));
            // Fewer than 3002 files in the mailbox's folder show the run ended before every
            // message was written.
            Assert.True(Directory.GetFiles(Path.Combine(destination, "big")).Length < 3002);
            Assert.Equal("[477]", Field<Button>("btn_start").Text);
        }
    }
}
