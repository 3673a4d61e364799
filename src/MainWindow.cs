/*
 * Main form of a mail-storage tool that keeps handles for Aspose PST, MBOX, Exchange and IMAP,
 * Domino, Chilkat, MailBee and SautinSoft in fields, and at construction sets its title and
 * toolbar from registry values. The constructor builds the designer controls, loads RTF into
 * richTextBox1, calls LoadRegistrySettings, then ApplyStartupOption with startupOption, adds the
 * grid columns and switches tab. LoadRegistrySettings passes a stored string through GetBytes to
 * get a subkey path under HKEY_CLASSES_ROOT. It reads values from that key into isDefaultMode,
 * editionFlag1 and editionFlag2, then uses those flags to pick the window title and hide two
 * toolbar items. Because the registry read comes before ApplyStartupOption, the flags and title
 * are already settled when that call runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;


namespace SyleTro
{
    public partial class MainWindow : Form
    {
        private int intValue1 = 0;
        private bool stateFlag1 = true;
        private Random random = new Random();
        private bool stateFlag2 = false;
        /// <summary>
        /// Holds the text of the first registry value read by LoadRegistrySettings when that value
        /// is present and non-empty, and stays empty otherwise.
        /// </summary>
        private string registryModeValue = string.Empty;
        private bool stateFlag3 = false;
        private bool stateFlag4 = false;
        private int intValue2;
        private string stringValue1 = null;
        private string stringValue2 = string.Empty;
        private TreeNode treeNode1;
        private List<FolderInfoClass> folderInfoList = new List<FolderInfoClass>();
        private bool stateFlag5 = false;
        private bool stateFlag6 = false;
        private int intValue3 = 0;
        private Aspose.Email.PersonalInfo.Contact[] contacts;
        private List<string> stringList1 = new List<string>();
        private List<string> stringList2 = new List<string>();
        private bool stateFlag7 = false;
        private string stringValue3 = string.Empty;
        /// <summary>
        /// Starts at 993, the standard port for IMAP over TLS.
        /// </summary>
        private int imapPort = 993;
        private string stringValue4 = string.Empty;
        private string stringValue5 = string.Empty;
        private string stringValue6 = string.Empty;
        private string stringValue7 = string.Empty;
        private string stringValue8 = string.Empty;
        private SautinSoft.PdfVision pdfVision = null;
        private int intValue4 = 0;
        private PersonalStorage personalStorage = null;
        private Aspose.Email.Storage.Mbox.MboxrdStorageWriter mboxWriter = null;
        private string stringValue9 = string.Empty;
        /// <summary>
        /// An untyped ArrayList, so entries have to be cast back to their real type when read.
        /// </summary>
        public ArrayList srcMboxFiles = new ArrayList();
        public ArrayList srcMboxSourceDirPath = new ArrayList();
        public bool blNsfURL = false;
        private bool stateFlag8 = false;
        private Domino.NotesSession notesSession;
        private Domino.NotesDatabase notesDatabase1;
        private Domino.NotesDatabase notesDatabase2;
        private Domino.NotesDatabase notesDatabase3;
        private string stringValue10 = string.Empty;
        private string stringValue11 = string.Empty;
        private Chilkat.Imap chilkatImap;
        private Aspose.Email.Clients.Imap.ImapClient asposeImapClient;
        private MailBee.ImapMail.Imap mailBeeImap;
        private int intValue5;
        private Aspose.Email.Storage.Pst.FolderInfo pstFolder;
        private bool stateFlag9;
        private string stringValue12;
        private string stringValue13;
        private string stringValue14;
        private string stringValue15;
        private string stringValue16;
        private string stringValue17;
        private string stringValue18;
        private ExchangeMailboxInfo mailboxInfo1;
        private ExchangeMailboxInfo mailboxInfo2;
        private ExchangeFolderInfo exchangeFolderInfo;
        public List<string> ListSelectedPath;
        private string stringValue19 = string.Empty;
        private string stringValue20 = string.Empty;
        private int intValue6;
        private int intValue7;
        public string strSourceDirectory;
        private bool stateFlag10;
        private Thread workerThread1;
        private string stringValue21;
        private Thread workerThread2;
        private TreeNode treeNode2;
        private SautinSoft.UseOffice useOffice = null;
        private string stringValue22 = string.Empty;
        /// <summary>
        /// True unless the registry key holds a non-empty second value, and LoadRegistrySettings
        /// uses it to choose between its two title branches.
        /// </summary>
        private bool isDefaultMode;
        /// <summary>
        /// Together with editionFlag2, picks one of three titles in the non-default branch. Both
        /// are set to true at the top of LoadRegistrySettings and then reset from registry values.
        /// </summary>
        private bool editionFlag1;
        private static System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback;
        private bool editionFlag2 = false;
        private bool stateFlag11 = false;
        private string windowTitle = string.Empty;
        /// <summary>
        /// Subkey path under HKEY_CLASSES_ROOT, built at run time in LoadRegistrySettings by XORing
        /// a stored string's bytes with 10.
        /// </summary>
        private string registryKeyPath = string.Empty;
        private string versionText = string.Empty;
        /// <summary>
        /// The constructor passes this to ApplyStartupOption, and LoadRegistrySettings doesn't
        /// touch it, so at that call it still holds the initializer value 3.
        /// </summary>
        private int startupOption = 3;
        private Stopwatch stopwatch = new Stopwatch();
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Button button1;
        private ImageList imageList1;
        private RichTextBox richTextBox1;
        private Button button2;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private Panel panel3;
        private Label label2;
        private Panel panel4;
        private Label label3;
        private Panel panel5;
        private Label label4;
        private Button button3;
        private Label label5;
        private Panel panel6;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ContextMenuStrip contextMenuStrip1;
        private TabPage tabPage2;
        private Label label6;
        private LinkLabel linkLabel1;
        private Label label7;
        private LinkLabel linkLabel2;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private LinkLabel linkLabel3;
        private FolderBrowserDialog folderBrowserDialog1;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private BackgroundWorker backgroundWorker1;
        private Panel panel7;
        private ComboBox comboBox1;
        private Label label12;
        private Label label13;
        private TextBox textBox1;
        private Label label14;
        private TextBox textBox2;
        private Button button4;
        private Label label15;
        private Label label16;
        private ComboBox comboBox2;
        private TextBox textBox3;
        private Label label17;
        private ProgressBar progressBar1;
        private Panel panel8;
        private Panel panel9;
        private TextBox textBox4;
        private TreeView treeView1;
        private Label label18;
        private Label label19;
        private Label label20;
        private CheckBox checkBox1;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Label label21;
        private GroupBox groupBox1;
        private Button button9;
        private Label label22;
        private ProgressBar progressBar2;
        private OpenFileDialog openFileDialog2;
        private BackgroundWorker backgroundWorker2;
        private ImageList imageList2;
        private TextBox textBox5;
        private Label label23;
        private TextBox textBox6;
        private Label label24;
        private CheckBox checkBox2;
        private TabPage tabPage3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private ContextMenuStrip contextMenuStrip2;
        private Panel panel10;
        private Panel panel11;
        private Button button10;
        private Button button11;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private CheckBox checkBox3;
        private Label label25;
        private CheckBox checkBox4;
        private ComboBox comboBox3;
        private CheckBox checkBox5;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStrip toolStrip1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripSplitButton toolStripSplitButton3;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripSplitButton toolStripSplitButton4;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private Label label26;
        private CheckBox checkBox6;
        private ComboBox comboBox4;
        private CheckBox checkBox7;
        private Label label27;
        private Panel panel12;
        private ImageList imageList3;
        private CheckBox checkBox8;
        private CheckBox checkBox9;
        private Label label28;
        private Label label29;
        private IEWSClient ewsClient;
        /// <summary>
        /// Plain get/set wrapper over ewsClient, with no validation and no connection logic.
        /// </summary>
        public Aspose.Email.Clients.Exchange.WebService.IEWSClient Client
        {
            get { return ewsClient; }
            set { ewsClient = value; }
        }
        public MainWindow()
        {
            // Must come first, because every later line in the constructor uses designer-created
            // controls. That includes richTextBox1 and dataGridView1, and inside
            // LoadRegistrySettings also toolStripSplitButton2, toolStripMenuItem41 and label29.
            InitializeComponent();
            // Fills the rich text box with the text A returns for index 45093. The Rtf setter
            // throws ArgumentException if that text is not valid RTF.
            richTextBox1.Rtf = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(45093);
            bool f = LoadRegistrySettings();
            // Runs after the registry read so that the edition flags are already in place.
            ApplyStartupOption(startupOption);
            // The columns are added in code here, and this order sets their display order: the two
            // text columns, then the button column.
            dataGridView1.Columns.AddRange(dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewButtonColumn1);
            changeTab(tabIndex);
        }
        /// <summary>
        /// Works out the edition from the registry and applies it to the window title, the version
        /// label and the toolbar. The flags start at their default-mode values, so a missing key, a
        /// missing value or any exception during the read leaves the default title. Every path that
        /// reaches the end returns true.
        /// </summary>
        private bool LoadRegistrySettings()
        {
            this.isDefaultMode = true;
            editionFlag1 = true;
            editionFlag2 = true;

            // GetBytes XORs the UTF-8 bytes of this text with 10. For example 'A' (65) becomes 65
            // ^ 10 = 75 ('K'), which flips bits 1 and 3, and repeating the XOR restores the byte.
            // Only ASCII text survives cleanly, because multibyte UTF-8 sequences can become
            // invalid and GetString replaces them.
            string szRegString = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(1);
            byte[] bArmourredB = System.Text.Encoding.UTF8.GetBytes(szRegString);
            byte[] b3 = GetBytes(bArmourredB, 10);
            this.registryKeyPath = System.Text.Encoding.UTF8.GetString(b3);
            RegistryKey rk;
            object outlookMode, OleConvertOLEToHTML;
            string szTempDirInReg;
            try
            {
                // OpenSubKey opens the key read-only and returns null when the subkey doesn't
                // exist, which keeps all the default-mode values.
                rk = Registry.ClassesRoot.OpenSubKey(this.registryKeyPath);
                if (rk != null)
                {
                    // The first value is read inside its own try, so a failure there still lets
                    // the second lookup run.
                    try
                    {
                        outlookMode = rk.GetValue(A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(16));
                        if (outlookMode != null && outlookMode.ToString() != String.Empty)
                        {
                            this.registryModeValue = outlookMode.ToString();
                        }
                    }
                    catch { }
                    // This value switches the mode: only a present, non-empty value moves the form
                    // out of default mode.
                    OleConvertOLEToHTML = rk.GetValue(A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(33));
                    if (OleConvertOLEToHTML == null || OleConvertOLEToHTML.ToString() == String.Empty)
                    {
                        //reg content not found
                    }
                    else
                    {
                        // All three flags drop to false first. So if the third value is absent,
                        // empty or matches none of the three compared strings, the result is the
                        // edition with both flags false.
                        this.isDefaultMode = false;
                        editionFlag1 = false;
                        editionFlag2 = false;
                        OleConvertOLEToHTML = rk.GetValue(A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(60));
                        if (OleConvertOLEToHTML != null && OleConvertOLEToHTML.ToString() != String.Empty)
                        {
                            szTempDirInReg = String.Empty;
                            szTempDirInReg = OleConvertOLEToHTML.ToString();
                            // String == makes these exact, case-sensitive matches. In order they
                            // give editionFlag1/editionFlag2 values of (false, false), (true,
                            // false) and (true, true).
                            if (szTempDirInReg == A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(69))
                                editionFlag1 = false;
                            else if (szTempDirInReg == A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(72))
                                editionFlag1 = true;
                            else if (szTempDirInReg == A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(75))
                            {
                                // This is the only assignment that sets editionFlag2 back to true
                                // in non-default mode, and it always comes with editionFlag1 true.
                                editionFlag1 = true;
                                editionFlag2 = true;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Both branches set the same version text, and only the window title differs between
            // them.
            if (this.isDefaultMode == true)
            {
                versionText = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(78);
                windowTitle = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(113);
            }
            else
            {
                versionText = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(78);
                // When both flags are true, the title comes from index 174. When only editionFlag1
                // is true, it comes from 259. Every other case uses 332, including editionFlag2
                // true on its own, which the registry path above cannot produce.
                if (editionFlag1 == true && editionFlag2 == true)
                    windowTitle = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(174);
                else if (editionFlag1 == true)
                    windowTitle = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(259);
                else
                    windowTitle = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(332);
                // These two toolbar entries are hidden only in non-default mode, and default mode
                // leaves them at their designer visibility.
                toolStripSplitButton2.Visible = false;
                toolStripMenuItem41.Visible = false;
            }

            // These are applied after both branches and outside the try, so even when a registry
            // exception was swallowed the form still gets a title and a version label.
            this.Text = windowTitle;
            label29.Text = versionText;

            return true;
        }
        /// <summary>
        /// Returns a new array of the same length in which each byte is XORed with iValue, and the
        /// input array is left unchanged. The result must fit in 0–255 or Convert.ToByte throws
        /// OverflowException; with iValue 10 a byte always stays in that range. Calling it a second
        /// time with the same iValue gives back the original bytes. A null szData throws at
        /// .Length.
        /// </summary>
        public byte[] GetBytes(byte[] szData, int iValue)
        {
            byte[] szTest = new byte[szData.Length];
            for (int i = 0; i < szData.Length; i++)
            {
                szTest[i] = Convert.ToByte(szData[i] ^ iValue);
            }
            return szTest;
        }
    }
}
