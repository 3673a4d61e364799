using System;
using System.IO;
using System.Windows.Forms;

namespace SyleTro
{
    public partial class MainWindow
    {
        private delegate void SwitchViewHandler(int mode);

        private int imageTagPrefixSet;

        /// <summary>
        /// Shows the wizard's stage: 0 the welcome, 1 the source mailbox files, 2 the step before
        /// the extraction, 3 the folder tree and 4 the export options. Below 0 the wizard closes.
        /// </summary>
        private void changeTab(int index)
        {
            if (index < 0)
            {
                Close();
                return;
            }
            panel1.Visible = index == 0;
            panel2.Visible = index == 1;
            panel3.Visible = index == 2;
            // SwitchView(3) hides these inside their panels, so going back shows them again.
            label1.Visible = dataGridView1.Visible = label2.Visible = true;
            tree.Visible = label18.Visible = panel7.Visible = false;
            btn_start.Visible = true;
            btn_start.Text = "Next";
            if (index >= 3)
                SwitchView(index);
        }

        /// <summary>
        /// Fills the folder tree with one node for each selected mailbox file and shows the main
        /// button again. Returns whether the tree holds any node.
        /// </summary>
        private bool FillFolderTree()
        {
            tree.Nodes.Clear();
            foreach (string file in srcMboxFiles)
                tree.Nodes.Add(file, Path.GetFileName(file));
            btn_start.Visible = true;
            return tree.Nodes.Count > 0;
        }

        private void ApplyStartupOption(int option)
        {
            selectExportType(option);
        }

        /// <summary>
        /// With -1 reads the export option from the format list and the mode from cMode; with
        /// another value selects that option in the list first.
        /// </summary>
        private void selectExportType(int option)
        {
            if (option >= 0)
                ddl_select_export_format.SelectedIndex = option;
            choice_recovery = ddl_select_export_format.SelectedIndex;
            selectedFormat = cMode.Text;
        }

        // The export option and the mode are read as soon as the user changes them.
        private void ddl_select_export_format_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectExportType(-1);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                AddMailboxFiles(openFileDialog1.FileNames);
        }

        private void AddMailboxFiles(string[] files)
        {
            foreach (string file in files)
            {
                srcMboxFiles.Add(file);
                dataGridView1.Rows.Add(Path.GetFileName(file), Path.GetDirectoryName(file));
            }
        }

        // The button column removes its row and the file.
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dataGridView1.Columns[e.ColumnIndex] == dataGridViewButtonColumn1)
            {
                srcMboxFiles.RemoveAt(e.RowIndex);
                dataGridView1.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                SetDestination(folderBrowserDialog1.SelectedPath);
        }

        private void SetDestination(string folder)
        {
            txtStartTime.Text = destdir = resultBaseFolderPath = folder;
            flag_result_json = true;
        }

        /// <summary>
        /// Clears the destination, so that only a new pick of the folder sets it again.
        /// </summary>
        private void prepareDestination()
        {
            txtStartTime.Clear();
            flag_result_json = false;
        }

        private void LogMessage(string message)
        {
            if (!string.IsNullOrEmpty(destdir))
                File.AppendAllText(destdir + "/log.txt", message + Environment.NewLine);
        }

        // Runs the action on the interface thread once the window exists, else right here.
        private void OnUi(MethodInvoker action)
        {
            if (IsHandleCreated && InvokeRequired)
                Invoke(action);
            else
                action();
        }
    }
}
