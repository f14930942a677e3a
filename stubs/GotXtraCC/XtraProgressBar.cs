// Stand-in for the GotXtraCC XtraProgressBar control, which no package registry serves.
// A progress bar filled with a gradient from BarColor1 to BarColor2; only the members the
// forms and LSATF.ProgressBar use are here.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GotXtraCC
{
	/// <summary>
	/// A progress bar drawn with a two colour gradient
	/// </summary>
	public class XtraProgressBar : Control
	{
		/// <summary>
		/// What text is shown on the bar
		/// </summary>
		public enum TextShown
		{
			NoText
		}
		public Color BarColor1 = Color.LightBlue;
		public Color BarColor2 = Color.DarkBlue;
		public string TextBegin = "";
		public TextShown TextContentShown;
		int val;

		/// <summary>
		/// Constructs an empty bar
		/// </summary>
		public XtraProgressBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}
		/// <summary>
		/// Filled part of the bar, 0 to 100
		/// </summary>
		public int Value
		{
			get{return val;}
			set
			{
				val = value;
				Invalidate();
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
			int w = (Width - 2) * val / 100;
			if (w > 0)
			{
				Rectangle r = new Rectangle(1, 1, w, Height - 2);
				using (LinearGradientBrush b = new LinearGradientBrush(r, BarColor1, BarColor2, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(b, r);
				}
			}
		}
	}
}
