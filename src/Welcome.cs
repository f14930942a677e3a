using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LSATF
{
	/// <summary>
	/// Splash screen with the program's title, shown while the main form is made
	/// </summary>
	public class Welcome : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates the borderless splash form, centred on the screen
		/// </summary>
		public Welcome()
		{
			Label title = new Label();
			title.Dock = DockStyle.Fill;
			title.Font = new Font("Tahoma", 26F, FontStyle.Bold);
			title.ForeColor = Color.Lime;
			title.Text = "L-Systems/ATF";
			title.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(title);
			this.BackColor = Color.Black;
			this.ClientSize = new Size(400, 160);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}
		/// <summary>
		/// Shows the splash, fades it out within about two seconds, then closes it
		/// </summary>
		public static void showFadeOut()
		{
			Welcome w = new Welcome();
			w.Show();
			for (int i=20;i>0;i--)
			{
				w.Opacity = i/20.0;
				Application.DoEvents();
				Thread.Sleep(90);
			}
			w.Close();
		}
	}
}
