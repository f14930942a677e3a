using System;
using System.Windows.Forms;

namespace LSATF
{
	/// <summary>
	/// Browser of the Help tab
	/// </summary>
	public class myBrowser : WebBrowser
	{
		/// <summary>
		/// The page to show
		/// </summary>
		public string URL = "";

		/// <summary>
		/// Shows the page at URL
		/// </summary>
		public void Navigate()
		{
			Navigate(URL);
		}
	}
}
