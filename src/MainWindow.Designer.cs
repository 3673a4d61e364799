namespace SyleTro
{
    public partial class MainWindow
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem41 = new System.Windows.Forms.ToolStripMenuItem();
            this.myTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.button10 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.tree = new System.Windows.Forms.TreeView();
            this.label18 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.ddl_select_export_format = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cMode = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtbx_username = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtbx_password = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btn_start = new System.Windows.Forms.Button();
            this.btn_end = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            // toolStrip1: the purchase entries, hidden by LoadRegistrySettings once registered
            this.toolStripSplitButton2.Text = "Purchase";
            this.toolStripMenuItem41.Text = "Buy a licence";
            this.toolStripSplitButton2.DropDownItems.Add(this.toolStripMenuItem41);
            this.toolStrip1.Items.Add(this.toolStripSplitButton2);
            // myTab: the wizard page first, the info page second
            this.myTab.Location = new System.Drawing.Point(8, 32);
            this.myTab.Size = new System.Drawing.Size(616, 330);
            this.myTab.TabPages.Add(this.tabPage2);
            this.myTab.TabPages.Add(this.tabPage1);
            this.tabPage1.Text = "Info";
            this.tabPage2.Text = "Wizard";
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.ReadOnly = true;
            this.tabPage1.Controls.Add(this.richTextBox1);
            // stage 0: welcome
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Text = "Converts mailbox (mbox) files into other formats and to mail servers. Click Next to select the mailbox files.";
            this.panel1.Controls.Add(this.label1);
            // stage 1: the source mailbox files
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridViewTextBoxColumn1.HeaderText = "Mailbox file";
            this.dataGridViewTextBoxColumn1.Width = 200;
            this.dataGridViewTextBoxColumn2.HeaderText = "Folder";
            this.dataGridViewTextBoxColumn2.Width = 260;
            this.dataGridViewButtonColumn1.Text = "Remove";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            this.button10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button10.Text = "Add mailbox files...";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Controls.Add(this.button10);
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "Mailbox files (*.mbox;*.mbx)|*.mbox;*.mbx|All files (*.*)|*.*";
            // stage 2: before the extraction
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Text = "Click Next to read the selected mailbox files into the folder tree.";
            this.panel3.Controls.Add(this.label2);
            // stage 3: the folder tree
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Dock = System.Windows.Forms.DockStyle.Top;
            this.label18.Text = "Folders";
            // stage 4: the export options
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Text = "Export type:";
            this.label6.Location = new System.Drawing.Point(10, 12);
            this.ddl_select_export_format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddl_select_export_format.Items.AddRange(new object[] { "HTML", "DOCX", "RTF", "TXT", "JSON", "JSON + source files", "Outlook MSG", "Outlook MSG + source files", "Outlook PST", "Email server", "Exchange mailbox", "PDF", "MBOX", "Outlook OST", "EML", "EML template", "ZIP (compressed and encrypted)", "Result folder", "Analytics" });
            for (int i = 19; i <= 28; i++)
                this.ddl_select_export_format.Items.Add("Option " + i);
            this.ddl_select_export_format.SetBounds(130, 8, 300, 21);
            this.label12.Text = "Mode:";
            this.label12.Location = new System.Drawing.Point(10, 42);
            this.cMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cMode.Items.AddRange(new object[] { "Standard", "CSV Analytics" });
            this.cMode.SelectedIndex = 0;
            this.cMode.SetBounds(130, 38, 300, 21);
            this.ddl_select_export_format.SelectedIndexChanged += new System.EventHandler(this.ddl_select_export_format_SelectedIndexChanged);
            this.cMode.SelectedIndexChanged += new System.EventHandler(this.ddl_select_export_format_SelectedIndexChanged);
            this.label13.Text = "Destination:";
            this.label13.Location = new System.Drawing.Point(10, 72);
            this.txtStartTime.SetBounds(130, 68, 300, 21);
            this.button4.Text = "Browse...";
            this.button4.SetBounds(440, 67, 90, 23);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.label14.Text = "User name:";
            this.label14.Location = new System.Drawing.Point(10, 102);
            this.txtbx_username.SetBounds(130, 98, 300, 21);
            this.label15.Text = "Password:";
            this.label15.Location = new System.Drawing.Point(10, 132);
            this.txtbx_password.PasswordChar = '*';
            this.txtbx_password.SetBounds(130, 128, 300, 21);
            this.checkBox1.Text = "Alternative run (options 22 to 24)";
            this.checkBox1.SetBounds(130, 156, 300, 24);
            this.progressBar1.Step = 1;
            this.progressBar1.SetBounds(10, 200, 580, 23);
            this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] { this.label6, this.ddl_select_export_format, this.label12, this.cMode, this.label13, this.txtStartTime, this.button4, this.label14, this.txtbx_username, this.label15, this.txtbx_password, this.checkBox1, this.progressBar1 });
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.panel1, this.panel2, this.panel3, this.tree, this.label18, this.panel7 });
            // the wizard's buttons
            this.btn_start.Text = "Next";
            this.btn_start.SetBounds(534, 372, 90, 27);
            this.btn_start.Click += new System.EventHandler(this.btnStart_Click);
            this.btn_end.Text = "End";
            this.btn_end.SetBounds(438, 372, 90, 27);
            this.btn_end.Click += new System.EventHandler(this.btn_end_Click);
            this.button2.Text = "Support";
            this.button2.SetBounds(8, 372, 90, 27);
            this.button2.Click += new System.EventHandler(this.btn_support_service_Click);
            this.label29.SetBounds(110, 378, 300, 20);
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // MainWindow
            this.ClientSize = new System.Drawing.Size(632, 408);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.toolStrip1, this.myTab, this.btn_start, this.btn_end, this.button2, this.label29 });
        }

        private void GetImageTagPrefixes(
            ref string cidImagePrefix, 
            ref string fileUrlImagePrefix, 
            ref string drivePathImagePrefix, 
            ref string relativeImagePrefix, 
            ref string unquotedFileImagePrefix, 
            ref string selfClosingFileImagePrefix, 
            ref string selfClosingDriveImagePrefix
        ){
            if (
                 this.imageTagPrefixSet == 0
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26353);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26388);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26409);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26432);
                unquotedFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26451);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26482);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26495);
            }  else 
            if (
                 this.imageTagPrefixSet == 1
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26526);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26563);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26600);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26627);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26648);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26669);
            }  else 
            if (
                 this.imageTagPrefixSet == 2
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26686);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26721);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26744);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26767);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26801);
            }  else 
            if (
                 this.imageTagPrefixSet == 3
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26818);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26859);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26896);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26931);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26948);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26969);
            }  else 
            if (
                 this.imageTagPrefixSet == 4
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26988);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27011);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27024);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27037);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27050);
            }  else 
            if (
                 this.imageTagPrefixSet == 5
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27069);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27106);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27121);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27134);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27050);
            }  else 
            if (
                 this.imageTagPrefixSet == 6
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27145);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27160);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27191);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27222);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26948);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27233);
            }
        }
    }
}
