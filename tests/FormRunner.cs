using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LSATF.Tests
{
	/// <summary>
	/// Runs a mainForm on a UI thread of its own, as Main does, and acts on it there
	/// </summary>
	public class FormRunner : IDisposable
	{
		public mainForm form;
		private Thread ui;

		/// <summary>
		/// Creates and shows the main form; fails if its Load stops at an error box
		/// </summary>
		public FormRunner()
		{
			ManualResetEvent shown = new ManualResetEvent(false);
			ui = new Thread(delegate()
			{
				form = new mainForm();
				form.Shown += delegate { shown.Set(); };
				Application.Run(form);
			});
			ui.IsBackground = true;
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(shown.WaitOne(60000), "the main window was not shown");
		}
		/// <summary>
		/// Runs f on the UI thread; fails when it is held up, as by a modal box
		/// </summary>
		public object Ui(Func<object> f)
		{
			if (!form.InvokeRequired)
			{
				return f();
			}
			IAsyncResult r = form.BeginInvoke(f);
			Assert.True(r.AsyncWaitHandle.WaitOne(30000), "the UI thread is held up");
			return form.EndInvoke(r);
		}
		public void Ui(Action a)
		{
			Ui(delegate { a(); return null; });
		}
		/// <summary>
		/// A private field of the form
		/// </summary>
		public T Get<T>(string name)
		{
			return (T)Ui(delegate { return Field<T>(form, name); });
		}
		/// <summary>
		/// Calls a private method of the form, such as an event handler, on the UI thread
		/// </summary>
		public object Call(string name, params object[] args)
		{
			return Ui(delegate { return typeof(mainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args); });
		}
		public void Click(string handler)
		{
			Call(handler, form, EventArgs.Empty);
		}
		/// <summary>
		/// Waits until the status bar's message is text
		/// </summary>
		public void WaitStatus(string text)
		{
			StatusBar bar = Get<StatusBar>("statusBar");
			for (int i=0;i<600;i++)
			{
				if ((string)Ui(delegate { return bar.Panels[1].Text; }) == text)
				{
					return;
				}
				Thread.Sleep(50);
			}
			Assert.Equal(text, (string)Ui(delegate { return bar.Panels[1].Text; }));
		}
		/// <summary>
		/// Starts f on the UI thread without waiting, for a call that opens a modal dialog
		/// </summary>
		public IAsyncResult Begin(Func<object> f)
		{
			return form.BeginInvoke(f);
		}
		/// <summary>
		/// Waits for the started call to return, and returns what it returned
		/// </summary>
		public object End(IAsyncResult r)
		{
			Assert.True(r.AsyncWaitHandle.WaitOne(30000), "a dialog is still open");
			return form.EndInvoke(r);
		}
		/// <summary>
		/// Waits for an open dialog whose class is named type (another than the main form)
		/// </summary>
		public Form Dialog(string type)
		{
			for (int i=0;i<400;i++)
			{
				Form found = (Form)Ui(delegate
				{
					foreach (Form f in Application.OpenForms)
					{
						if (f.GetType().Name == type && f != form && f.Visible)
						{
							return f;
						}
					}
					return null;
				});
				if (found != null)
				{
					return found;
				}
				Thread.Sleep(50);
			}
			throw new Exception("no " + type + " opened");
		}
		/// <summary>
		/// Presses the button with the given text on a dialog, without waiting for what it opens;
		/// End waits for its handler
		/// </summary>
		public IAsyncResult Press(Control dialog, string text)
		{
			Button b = (Button)Ui(delegate { return find(dialog, text); });
			Assert.True(b != null, "no button " + text);
			return form.BeginInvoke(new MethodInvoker(b.PerformClick));
		}
		private static Button find(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && c.Text.Replace("&", "") == text)
				{
					return (Button)c;
				}
				Button b = find(c, text);
				if (b != null)
				{
					return b;
				}
			}
			return null;
		}
		/// <summary>
		/// A private field of an object
		/// </summary>
		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}
		/// <summary>
		/// Waits for a message box, presses its button, and returns its message
		/// </summary>
		public string Answer(string button)
		{
			Form box = Dialog("MessageBoxForm");
			string msg = (string)Ui(delegate { return Field<string>(box, "msgbox_text"); });
			End(Press(box, button));
			return msg;
		}
		/// <summary>
		/// Waits for a file dialog, types the path as its file name and presses button
		/// </summary>
		public void Type(string path, string button)
		{
			Form dialog = Dialog("DialogForm");
			// a dialog pressed at once, before it has settled, can stay open for good when it
			// remembers recent file names from an earlier run
			Thread.Sleep(1000);
			Ui(delegate
			{
				foreach (Control c in dialog.Controls)
				{
					if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
					{
						c.Text = path;
					}
				}
			});
			End(Press(dialog, button));
		}
		/// <summary>
		/// Waits for the main form's message loop to end
		/// </summary>
		public bool Closed()
		{
			return ui.Join(10000);
		}
		public void Dispose()
		{
			if (ui.IsAlive)
			{
				form.BeginInvoke(new MethodInvoker(form.Close));
				ui.Join(10000);
			}
		}
	}
}
