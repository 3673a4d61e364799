/*
 * Runs the main form's wizard buttons. Below the last step, Start moves forward one tab. At the
 * last step it either launches a conversion or, if one is running, asks whether to cancel it. A
 * launch logs a timestamped header, chooses a worker from choice_recovery and selectedFormat, and
 * then starts a dedicated thread, or a BackgroundWorker for options 19–28. The fields hold state
 * that carries across clicks: the wizard step, the chosen option, the destination folders and the
 * current thread, which the Start and End handlers both suspend while a cancel prompt is open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Security;
using System.Threading;
using System.Collections;
using System.Security.AccessControl;

using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email;
using NReco.PdfGenerator;
using System.IO.MemoryMappedFiles;
using System.IO.Compression;

namespace SyleTro
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Selected export option; the log chain below gives labels for 0–28, and any other value
        /// logs no type line.
        /// </summary>
        int choice_recovery = 0;
        /// <summary>
        /// Set to true only when a cancel prompt is answered Yes; the Start prompt also resets it
        /// to false on No, while the End prompt leaves it unchanged.
        /// </summary>
        bool StopConvert = false;
        /// <summary>
        /// Worker started by the last launch; it stays assigned after the thread ends, so the null
        /// checks below test whether any thread was assigned, not whether one is running.
        /// </summary>
        Thread bgThread;
        TabControl myTab;
        Button btn_start;
        BackgroundWorker backgroundWorker;
        ComboBox ddl_select_export_format;
        System.Windows.Forms.TextBox txtbx_username;
        System.Windows.Forms.TextBox txtbx_password;
        Button btn_end;
        ComboBox cMode;
        System.Windows.Forms.TextBox txtStartTime;
        TreeView tree;
        /// <summary>
        /// destdir is the folder checked for log.txt; resultJsonFolderPath is built per run for
        /// option 17.
        /// </summary>
        String destdir, resultJsonFolderPath;
        /// <summary>
        /// Must be true for option 17 to start; otherwise the user is asked for a saving directory.
        /// </summary>
        Boolean flag_result_json;

        string resultBaseFolderPath;
        string templateFolderPath;
        /// <summary>
        /// Cleared at the start of every launch.
        /// </summary>
        string lastResultPath;
        string selectedFormat;
        /// <summary>
        /// Zero-based wizard step; Start treats 4 and above as the final step.
        /// </summary>
        int tabIndex;

        private void btnStart_Click(object sender, EventArgs e)
        {
            // On step index 3, an empty source tree blocks moving on, and the tab is relabelled
            // before the warning.
            if (tabIndex + 1 == 4 && tree != null && tree.Nodes.Count == 0)
            {
                myTab.SelectedTab.Text = "Extraction";
                string str = "درخت هیچ یک از پرونده‌های منبع را نشان نمی‌دهد!";
                MessageBoxButtons messageButton = MessageBoxButtons.OK;
                DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Exclamation);
                return;
            }
            // Example: with tabIndex 2, this test fails and the else branch increments it to 3 and
            // calls changeTab(3); with tabIndex 4 or more the click acts on the run.
            if (tabIndex + 1 >= 5)
            {
                try
                {
                    // The launch code sets the button text to "Start", so here that text means a
                    // run is already in progress and the click becomes a cancel request.
                    if (btn_start.Text == "Start")
                    {
                        // A live worker is suspended while the confirmation dialog is open, so no
                        // more files are processed until the user answers. Suspend and Resume are
                        // obsolete APIs. Every Suspend here must be followed by a Resume, or the
                        // thread stays frozen.
                        if (bgThread != null && bgThread.IsAlive)
                            bgThread.Suspend();

                        string str = "لغو عملیات استخراج پرونده‌های صندوق پستی؟";
                        MessageBoxButtons messageButton = MessageBoxButtons.YesNo;
                        DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Question);
                        if (dialogresult == DialogResult.Yes)
                            StopConvert = true;
                        else
                            StopConvert = false;

                        if (bgThread != null && bgThread.IsAlive)
                            bgThread.Resume();

                    }
                    else
                    {
                        lastResultPath = "";
                        // The bar's maximum is set before the empty check, so with zero files it
                        // is left at 0 when the warning returns.
                        progressBar1.Maximum = srcMboxFiles.Count;
                       
                        if (srcMboxFiles.Count == 0)
                        {
                            String str = "Please select the mailbox file to convert!";
                            MessageBoxButtons messageButton = MessageBoxButtons.OK;
                            DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Exclamation);
                            return;
                        }

                        try
                        {
                            string logfilepath = destdir + "/log.txt";
                            // Two empty entries are logged first when a log already exists, to
                            // separate this run from earlier ones.
                            if (File.Exists(logfilepath))
                            {
                                LogMessage("");
                                LogMessage("");
                            }
                            DateTime time = DateTime.Now;
                            // "HH" is the 24-hour clock, so runs at 3:05 and 15:05 on the same day
                            // give "2024_March_07-03_05" and "2024_March_07-15_05".
                            string format = "yyyy_MMMM_dd-HH_mm";
                            string start_date = time.ToString(format);
                            string log_start = "Start: " + start_date;
                            LogMessage("-------------------------------------------------------------------------");
                            LogMessage(log_start);
                            LogMessage("-------------------------------------------------------------------------");
                            // Logs a label for the option; the whole logging block sits in a try
                            // whose catch ignores failures, so a logging error does not stop the
                            // launch.
                            if (choice_recovery == 0)
                                LogMessage("Recovery type is: Export from local folder to HTML.");
                            else if (choice_recovery == 1)
                                LogMessage("Recovery type is: Export from local folder to DOCX.");
                            else if (choice_recovery == 2)
                                LogMessage("Recovery type is: Export from local folder to RTF.");
                            else if (choice_recovery == 3)
                                LogMessage("Recovery type is: Export from local folder to TXT.");
                            else if (choice_recovery == 4)
                                LogMessage("Recovery type is: Export from local folder to JSON.");
                            else if (choice_recovery == 5)
                                LogMessage("Recovery type is: Export from local folder to JSON + source files.");
                            else if (choice_recovery == 6)
                                LogMessage("Recovery type is: Export from local folder to Outlook MSG.");
                            else if (choice_recovery == 7)
                                LogMessage("Recovery type is: Export from local folder to Outlook MSG + source files.");
                            else if (choice_recovery == 8)
                                LogMessage("Recovery type is: Export from local folder to Outlook PST.");
                            else if (choice_recovery == 9)
                                LogMessage("Recovery type is: Export from local folder to email server.");
                            else if (choice_recovery == 10)
                                LogMessage("Recovery type is: Export from local folder to Exchange mailbox.");
                            else if (choice_recovery == 11)
                                LogMessage("Recovery type is: Export from local folder to PDF.");
                            else if (choice_recovery == 12)
                                LogMessage("Recovery type is: Export from local folder to MBOX.");
                            else if (choice_recovery == 13)
                                LogMessage("Recovery type is: Export from local folder to Outlook OST.");
                            else if (choice_recovery == 14)
                                LogMessage("Recovery type is: Export from local folder to Eml.");
                            else if (choice_recovery == 15)
                                LogMessage("Recovery type is: Export from local folder to Eml Template.");
                            else if (choice_recovery == 16)
                                LogMessage("Recovery type is: Create, Compress and Encrypt a Zip file");
                            else if (choice_recovery == 17)
                                LogMessage("Recovery type is: option 17.");
                            else if (choice_recovery == 18)
                                LogMessage("Recovery type is: option 18.");
                            else if (choice_recovery == 19)
                                LogMessage("Recovery type is: option 19.");
                            else if (choice_recovery == 20)
                                LogMessage("Recovery type is: option 20.");
                            else if (choice_recovery == 21)
                                LogMessage("Recovery type is: option 21.");
                            else if (choice_recovery == 22)
                                LogMessage("Recovery type is: option 22.");
                            else if (choice_recovery == 23)
                                LogMessage("Recovery type is: option 23.");
                            else if (choice_recovery == 24)
                                LogMessage("Recovery type is: option 24.");
                            else if (choice_recovery == 25)
                                LogMessage("Recovery type is: option 25.");
                            else if (choice_recovery == 26)
                                LogMessage("Recovery type is: option 26.");
                            else if (choice_recovery == 27)
                                LogMessage("Recovery type is: option 27.");
                            else if (choice_recovery == 28)
                                LogMessage("Recovery type is: option 28.");
                        }
                        catch
                        {
                            ;
                        }

                        selectExportType(-1);

                        // Options 19–28 bypass the thread dispatch: they stamp txtStartTime with
                        // the current time, lock the credential boxes, clear Client and run on the
                        // BackgroundWorker. RunWorkerAsync throws if the worker is still busy, and
                        // the outer catch then shows the exception.
                        if (choice_recovery == 19 || choice_recovery == 20 || choice_recovery == 21 || choice_recovery == 22 || choice_recovery == 23 || choice_recovery == 24 || choice_recovery == 25 || choice_recovery == 26 || choice_recovery == 27 || choice_recovery == 28)
                        {
                            DateTime time = DateTime.Now;
                            string format = "yyyy_MMMM_dd-HH_mm";
                            string end_date = time.ToString(format);
                            txtStartTime.Text = end_date;
                            btn_start.Text = "Start";
                            txtbx_username.Enabled = false;
                            txtbx_password.Enabled = false;
                            Client = null;
                            try
                            {
                                // Trimming is wrapped in its own try so a failure here does not
                                // prevent the worker from starting.
                                txtbx_username.Text = txtbx_username.Text.Trim();
                                txtbx_password.Text = txtbx_password.Text.Trim();
                            }
                            catch
                            {
                                ;
                            }
                            backgroundWorker.RunWorkerAsync();
                            return;
                        }

                        // txtStartTime holds the destination folder; when it is blank,
                        // prepareDestination is called and the user is asked for a folder instead.
                        if (txtStartTime.Text.Trim() != "")
                        {
                            // Only "CSV Analytics" and "Standard" lead to a launch; any other
                            // selectedFormat falls through and nothing starts.
                            if (selectedFormat == "CSV Analytics")
                            {
                                // Option 17 is excluded because it writes under
                                // resultBaseFolderPath and creates its own folder below.
                                if (!System.IO.Directory.Exists(txtStartTime.Text) && choice_recovery != 17)
                                { System.IO.Directory.CreateDirectory(txtStartTime.Text); }
                                // RTF and TXT both run convertMboxToHtmlThread, as does option 11
                                // further down.
                                if (choice_recovery == 2 || choice_recovery == 3) // for RTF Export and for TXT Export only
                                    bgThread = new Thread(convertMboxToHtmlThread);
                                else if (choice_recovery == 1) // for DOCX
                                    bgThread = new Thread(convertMboxPST2DOCXThread);
                                else if (choice_recovery == 4) // for *JSON*
                                    bgThread = new Thread(convertMboxToJSONResultThread);
                                else if (choice_recovery == 5) // for *JSON+SourceFiles*
                                    bgThread = new Thread(convertMboxToSelectedResultThread);
                                else if (choice_recovery == 6 || choice_recovery == 7) // for *Outlook MSG* and *Outlook MSG+SourceFiles*
                                    bgThread = new Thread(convertMboxToEmailResultThread);
                                else if (choice_recovery == 8) // for *Outlook PST*
                                    bgThread = new Thread(convertMboxToPSTResultThread);
                                else if (choice_recovery == 9)// for *email server*
                                    bgThread = new Thread(convertMboxToHtmlToEmailServerResultThread);
                                else if (choice_recovery == 10) // for *Exchange Server*
                                    bgThread = new Thread(convertMboxToExchangeResultThread);

                                // This chain starts a new if rather than continuing the one above.
                                // Options 0 and 14 match neither chain, so under "CSV Analytics"
                                // no thread is assigned and nothing starts.
                                if (choice_recovery == 11)
                                    bgThread = new Thread(convertMboxToHtmlThread);
                                else if (choice_recovery == 12)// for *mbox*
                                    bgThread = new Thread(convertMboxToMBOXResultThread);
                                else if (choice_recovery == 13) // for *Outlook OST*
                                    bgThread = new Thread(convertMboxToOSTResultThread);
                                else if (choice_recovery == 15)
                                {
                                    // Example: with destination D:\out at 15:05,
                                    // templateFolderPath becomes D:\out\2024_March_07-15_05\ and
                                    // the destination becomes D:\out\convert, which is created
                                    // before the thread starts.
                                    DateTime time = DateTime.Now;
                                    string format = "yyyy_MMMM_dd-HH_mm";
                                    string start_date = time.ToString(format);
                                    templateFolderPath = txtStartTime.Text;
                                    templateFolderPath = templateFolderPath + @"\" + start_date + @"\";
                                    txtStartTime.Text = txtStartTime.Text + @"\convert";
                                    System.IO.Directory.CreateDirectory(txtStartTime.Text);
                                    bgThread = new Thread(convertMboxToEmailTemplateResultThread);
                                }
                                else if (choice_recovery == 16) // for *ZIP*
                                {
                                    bgThread = new Thread(convertMboxToZipResultThread);
                                }
                                else if (choice_recovery == 17)
                                {
                                    // The format selector is hidden before the directory check, so
                                    // it stays hidden even if the check below returns without
                                    // starting.
                                    label6.Visible = false;
                                    ddl_select_export_format.Visible = false;
                                    ddl_select_export_format.Enabled = false;

                                    // Returning here leaves bgThread unchanged and starts nothing.
                                    if (flag_result_json == false)
                                    {
                                        String str = "Please select the saving directory!";
                                        MessageBoxButtons messageButton = MessageBoxButtons.OK;
                                        DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Exclamation);
                                        return;
                                    }

                                    if (!System.IO.Directory.Exists(resultBaseFolderPath))
                                    {
                                        // A failure to create the base folder is ignored; the
                                        // CreateDirectory call for the result folder below then
                                        // throws and reaches the outer catch.
                                        try
                                        {
                                            System.IO.Directory.CreateDirectory(resultBaseFolderPath);
                                        }
                                        catch
                                        {
                                            ;
                                        }
                                    }

                                    DateTime time = DateTime.Now;
                                    string format = "yyyy_MMMM_dd-HH_mm";
                                    string start_date = time.ToString(format);
                                    // Example: base D:\res at 15:05 gives
                                    // D:\res\result_2024_March_07-15_05\. Two runs in the same
                                    // minute share this folder, since CreateDirectory on an
                                    // existing folder does not fail.
                                    resultJsonFolderPath = resultBaseFolderPath + @"\" + @"result_" + start_date + @"\";
                                    System.IO.Directory.CreateDirectory(resultJsonFolderPath);

                                    // The destination box is replaced with the result folder, so
                                    // the later steps of this run use that path.
                                    txtStartTime.Text = resultJsonFolderPath;

                                    bgThread = new Thread(convertMboxToAllResultThread);
                                }
                                else if (choice_recovery == 18)
                                {
                                    bgThread = new Thread(convertMboxToAnalyticsResultThread);
                                }

                                // The controls are locked and the thread started only if a thread
                                // was assigned. Each run clears bgThread at its end, so a thread is
                                // never started twice.
                                if (bgThread != null)
                                {
                                    btn_start.Text = "Start";
                                    // Unlike the Standard branch, this branch also disables the
                                    // End button while the thread runs.
                                    btn_end.Enabled = false;

                                    ddl_select_export_format.Visible = false;
                                    ddl_select_export_format.Enabled = false;
                                    label6.Visible = false;

                                    cMode.Enabled = false;

                                    bgThread.Start();
                                }
                            }
                            else if (selectedFormat == "Standard")
                            {
                                // Standard supports only HTML (0) and Eml (14); other options
                                // leave bgThread as it was.
                                if (choice_recovery == 0)
                                    bgThread = new Thread(convertMboxToHtmlResultThread);
                                else if (choice_recovery == 14)
                                    bgThread = new Thread(convertMboxToEmlResultThread);

                                if (bgThread != null)
                                {
                                    btn_start.Text = "Start";
                                    ddl_select_export_format.Visible = false;
                                    ddl_select_export_format.Enabled = false;
                                    label6.Visible = false;

                                    cMode.Enabled = false;

                                    bgThread.Start();
                                }
                            }
                        }
                        else
                        {
                            prepareDestination();
                            String str = "Please select the destination folder!";
                            MessageBoxButtons messageButton = MessageBoxButtons.OK;
                            DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows the full exception text, including the stack trace, for any failure in
                    // the final-step handling.
                    MessageBox.Show(ex.ToString());
                }
            }
            else
                changeTab(++tabIndex);
        }

        /// <summary>
        /// With a worker thread present, confirming asks the thread to stop. The thread is
        /// suspended while the dialog is open and then resumed. The thread is resumed only if it
        /// is still alive.
        /// </summary>
        private void btn_end_Click(object sender, EventArgs e)
        {
            if (bgThread != null)
            {
                if (bgThread.IsAlive)
                    bgThread.Suspend();

                string str = "Are you sure you want to cancel, destroy and close the entire process?";
                MessageBoxButtons messageButton = MessageBoxButtons.YesNo;
                DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Question);
                // Answering No leaves StopConvert unchanged, so an earlier Yes from the Start
                // prompt still holds.
                if (dialogresult == DialogResult.Yes)
                    StopConvert = true;

                if (bgThread.IsAlive)
                    bgThread.Resume();
            }
            else
            {
                string str = "Are you sure you want to cancel, destroy and close the entire process?";
                MessageBoxButtons messageButton = MessageBoxButtons.YesNo;
                DialogResult dialogresult = MessageBox.Show(str, windowTitle, messageButton, MessageBoxIcon.Question);
                if (dialogresult == DialogResult.Yes)
                {
                    // With no thread assigned, confirming steps the wizard back one tab, for
                    // example from index 4 to 3.
                    tabIndex--;
                    changeTab(tabIndex);
                }
            }
        }

        private void btn_support_service_Click(object sender, EventArgs e)
        {
            // Process.Start hands the address to the system's default handler rather than opening
            // it inside the form.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://ixnelix.com"));
        }
    }
}
