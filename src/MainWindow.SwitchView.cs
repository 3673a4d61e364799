/*
 * Reconfigures the main window for a display mode and moves the call onto the UI thread when
 * needed. Mode 3 removes tabPage1, shows the folder tree, hides the grid, panels and start button,
 * then fills the tree. Mode 4 shows panel7 and the start button and hides the tree. Other modes
 * change nothing, and any exception is swallowed.
 */
using System.Runtime;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SyleTro
{
	public partial class MainWindow : Form
	{
		private void SwitchView(int mode)
		{
			try
			{
				if (!myTab.InvokeRequired)
				{
					if (mode == 3)
					{
						myTab.TabPages[0].Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(419);
						myTab.TabPages.Remove(this.tabPage1);

						tree.Visible = true;
						label18.Visible = true;
						panel1.Visible = false;
						label1.Visible = false;
						panel2.Visible = false;
						dataGridView1.Visible = false;
						panel3.Visible = false;
						label2.Visible = false;
						panel7.Visible = false;
						btn_start.Visible = false;
						this.FillFolderTree();
						return;
					}
					else
					{
						if (mode == 4)
						{
							myTab.TabPages[0].Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(448);
							panel7.Visible = true;
							tree.Visible = false;
							label18.Visible = false;
							btn_start.Visible = true;
							btn_start.Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(477);
							// The start button's text is changed again only when choice_recovery
							// is 22, 23 or 24 and checkBox1 is checked.
							if (this.choice_recovery == 22 || this.choice_recovery == 23 || this.choice_recovery == 24)
							{
								if (this.checkBox1.Checked)
								{
									btn_start.Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(494);
								}
							}
						}
					}
				}
				else
				{
					// Invoke waits while the form's thread runs this method again with the same
					// mode, and that call takes the branch above.
					base.Invoke(new SwitchViewHandler(this.SwitchView), mode);
				}
			}
			catch
			{
			}
		}
	}
}
