using System.Runtime;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SyleTro
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Switches the screen by stage: 3 shows the folder tree, 4 shows the export options; any
		/// other value changes nothing.
		/// </summary>
		private void SwitchView(int mode)
		{
			// Any exception, including one raised on the interface thread through Invoke, is
			// swallowed here.
			try
			{
				if (!c22c5c4bff7e2ec454cff46570c5e81ef.InvokeRequired)
				{
					if (mode == 3)
					{
						c22c5c4bff7e2ec454cff46570c5e81ef.TabPages[0].Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(419);
						// The removed tab page is not put back by mode 4, so after mode 3 it stays
						// gone.
						c22c5c4bff7e2ec454cff46570c5e81ef.TabPages.Remove(this.cb24efba0bd3ed738b1ecfa690fdc0307);

						c0d742fbbbd8f79e7ca9b7b0ccbfaeebe.Visible = true;
						ce72a1bb4c6757076fe48490559783c35.Visible = true;
						cc50cbfc8695a9877c74124130d697efe.Visible = false;
						cbf9464cf99fa04db62f0c1f489a65fd3.Visible = false;
						c6267ae090551815b4b1ffdd72b643ae4.Visible = false;
						c4a2b40112d8a208927f67f1cd586ba67.Visible = false;
						c2624f45372fb87af90cb13a4d0ad4719.Visible = false;
						cfbdf7c18d3c73d3ef7d4a839342dbd53.Visible = false;
						c98c697d24efffee0a66ba483f72a8d22.Visible = false;
						ca1d9e962178046e93f369e18777dc330.Visible = false;
						bool flag = this.c1c0fa582dc68538bc631c434bdd8f0a2();
						return;
					}
					else
					{
						if (mode == 4)
						{
							c22c5c4bff7e2ec454cff46570c5e81ef.TabPages[0].Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(448);
							c98c697d24efffee0a66ba483f72a8d22.Visible = true;
							c0d742fbbbd8f79e7ca9b7b0ccbfaeebe.Visible = false;
							cfe8302962d93aa7f8ebc815a6ca5662f.Visible = false;
							ca1d9e962178046e93f369e18777dc330.Visible = true;
							ca1d9e962178046e93f369e18777dc330.Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(477);
							// Only output formats 22, 23 and 24 let the checkbox change the button
							// caption; for others it keeps the text set just above.
							bool flag2 = this.c37f3a2c741a8f73440b4b14bea29acc5 == 22 || this.c37f3a2c741a8f73440b4b14bea29acc5 == 23 || this.c37f3a2c741a8f73440b4b14bea29acc5 == 24;
							if (flag2)
							{
								bool @checked = this.c2b82f535f08fd80bfb63b9dd3dc0b96a.Checked;
								if (@checked)
								{
									ca1d9e962178046e93f369e18777dc330.Text = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(494);
								}
							}
						}
					}
				}
				else
				{
					// Called from a background thread, the same method is queued onto the
					// interface thread with the same mode, and Invoke blocks until it has run
					// there.
					MainWindow.c629a71753d5b2fe368b296e2fb4e2f56 method = new MainWindow.c629a71753d5b2fe368b296e2fb4e2f56(this.SwitchView);
					object[] args = new object[]
					{
						mode
					};
					object[] array = args;
					base.Invoke(method, array);
				}
			}
			catch
			{
			}
		}
	}
}
