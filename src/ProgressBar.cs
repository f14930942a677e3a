using System;
using System.Windows.Forms;

namespace LSATF
{
	/// <summary>
	/// Drives the progress bar while a rewriting or drawing of unknown length runs
	/// </summary>
	public class ProgressBar
	{
		GotXtraCC.XtraProgressBar bar;
		Timer timer = new Timer();

		/// <summary>
		/// Wraps a progress bar control
		/// </summary>
		/// <param name="bar">The bar to drive</param>
		public ProgressBar(GotXtraCC.XtraProgressBar bar)
		{
			this.bar = bar;
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
		}
		/// <summary>
		/// Sets the bar moving round and round
		/// </summary>
		public void start()
		{
			bar.Value = 0;
			timer.Start();
		}
		/// <summary>
		/// Halts the bar and shows it full (safe from any thread)
		/// </summary>
		public void stop()
		{
			onBar(new MethodInvoker(full));
		}
		/// <summary>
		/// Halts the bar and empties it (safe from any thread)
		/// </summary>
		public void reset()
		{
			onBar(new MethodInvoker(empty));
		}
		// runs m on the thread that owns the bar
		private void onBar(MethodInvoker m)
		{
			if (bar.InvokeRequired)
			{
				bar.BeginInvoke(m);
			}
			else
			{
				m();
			}
		}
		private void full()
		{
			timer.Stop();
			bar.Value = 100;
		}
		private void empty()
		{
			timer.Stop();
			bar.Value = 0;
		}
		private void timer_Tick(object sender, EventArgs e)
		{
			bar.Value = (bar.Value + 10) % 110;
		}
	}
}
