/*
 * Drives the running main form through its event handlers by name, as the user would, and checks
 * controls, the status bar and message boxes. Every test here shares one FormRunner through
 * xUnit's IClassFixture, so rules, colours and zoom left by one test stay for the next. grow
 * therefore clears the tab first, and tests that change the background or zoom step set them back
 * at the end. Handlers that open a modal box or file dialog start through Begin, are answered
 * through Answer, Type or Press, and are finished with End, so the box text can be asserted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LSATF.Tests
{
	/// <summary>
	/// The Welcome, L-Systems and Help tabs, driven through the main form's own handlers
	/// </summary>
	public class MainFormTests : IClassFixture<FormRunner>
	{
		private FormRunner run;

		public MainFormTests(FormRunner run)
		{
			this.run = run;
		}
		private void text(string control, string value)
		{
			Control c = run.Get<Control>(control);
			run.Ui(delegate { c.Text = value; });
		}
		private void addRule(string rule)
		{
			text("tbaddrule", rule);
			// The text box is filled first because the Add handler reads the rule from it.
			run.Click("LSbtnAddRule_Click");
		}
		/// <summary>
		/// Clears the tab, enters rules, axiom and loops, and rewrites with algorithm algo (-1 for none chosen)
		/// </summary>
		private void grow(int algo, string axiom, int loops, params string[] rules)
		{
			run.Click("btnStartLS_Click");
			// Clear drops rules left by earlier tests on the shared form.
			run.Click("LSbtnClear_Click");
			foreach (string r in rules)
			{
				addRule(r);
			}
			text("tbStartSymbol", axiom);
			NumericUpDown n = run.Get<NumericUpDown>("numLoops");
			DomainUpDown d = run.Get<DomainUpDown>("LSalgo");
			run.Ui(delegate { n.Value = loops; d.SelectedIndex = algo; });
			// Loop counts here stay under 10, which avoids the question that 10 and 15 loops bring
			// up in later tests.
			run.Click("LSbtnStart_Click");
			run.WaitStatus("Rewriting Finished");
			// a short rewrite may report before Start's handler ends; Start is still enabled again
			Assert.True(run.Get<Button>("LSbtnStart").Enabled);
			Assert.False(run.Get<Button>("LSbtnStop").Enabled);
		}
		private void draw(string handler, params object[] args)
		{
			// Button handlers get the form and an empty EventArgs; the mouse handler is passed its
			// own MouseEventArgs.
			run.Call(handler, args.Length == 0 ? new object[] { run.form, EventArgs.Empty } : args);
			run.WaitStatus("Drawing Finished");
		}
		private Bitmap picture()
		{
			// A copy is made on the form's thread, so later pixel reads work on a snapshot rather
			// than the form's bitmap.
			return (Bitmap)run.Ui(delegate { return new Bitmap(run.Get<Bitmap>("picFracBitmap")); });
		}
		private string rules()
		{
			ListView l = run.Get<ListView>("ruleslist");
			return (string)run.Ui(delegate
			{
				// Item texts are joined with a trailing ';', so one rule gives "G=GG;" and an
				// empty list gives "".
				string s = "";
				foreach (ListViewItem i in l.Items)
				{
					s += i.Text + ";";
				}
				return s;
			});
		}

		[Fact]
		public void WelcomeTab_PanelsFollowTheMouseAndButtonsSwitchTabs()
		{
			Panel ls = run.Get<Panel>("panelLSstart");
			Panel ifs = run.Get<Panel>("panelStartIFS");
			Label title = run.Get<Label>("lbTitle");
			TabControl tabs = run.Get<TabControl>("tabs");
			// Tab 0 is selected first, since another test may have left a different tab showing.
			run.Ui(delegate { tabs.SelectedIndex = 0; });
			run.Click("btnStartLS_MouseEnter");
			Assert.True((bool)run.Ui(delegate { return ls.Visible; }));
			run.Click("btnStartLS_MouseLeave");
			// Each panel shows on MouseEnter of its button and hides on MouseLeave; after leaving
			// LS and entering IFS, only the IFS panel shows.
			run.Click("btnStartIFS_MouseEnter");
			Assert.False((bool)run.Ui(delegate { return ls.Visible; }));
			Assert.True((bool)run.Ui(delegate { return ifs.Visible; }));
			run.Click("btnStartIFS_MouseLeave");
			Assert.False((bool)run.Ui(delegate { return ifs.Visible; }));

			run.Click("btnStartLS_Click");
			Assert.Equal("L-Systems", run.Ui(delegate { return title.Text; }));
			run.Click("btnStartIFS_Click");
			Assert.Equal("Iterated Function Systems", run.Ui(delegate { return title.Text; }));
			run.Click("btnStartHelp_Click");
			Assert.Equal("LSATF Help", run.Ui(delegate { return title.Text; }));
			Assert.Equal(run.Get<TabPage>("tabHelp"), run.Ui(delegate { return tabs.SelectedTab; }));
		}

		[Fact]
		public void Help_HandsTheHelpPageToTheBrowser()
		{
			// The URL is built from the startup folder with a backslash path, and the help file
			// must exist under the working folder.
			Assert.Equal(Application.StartupPath + @"\help\index.html", run.Get<myBrowser>("myBrowser1").URL);
			Assert.True(File.Exists(Path.Combine("help", "index.html")));
		}

		[Fact]
		public void Rules_AreListedChecked_AndRemovedAfterAsking()
		{
			run.Click("btnStartLS_Click");
			run.Click("LSbtnClear_Click");
			text("tbaddrule", "");
			// The click runs through Begin because the box blocks it; Answer presses OK and its
			// result is compared to the box text, and End waits for the click to return.
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnAddRule_Click"); return null; });
			Assert.Equal("Please Enter a Rule First", run.Answer("OK"));
			run.End(r);
			text("tbaddrule", "F=F[+F");
			r = run.Begin(delegate { run.Click("LSbtnAddRule_Click"); return null; });
			Assert.Equal("Incorrect [ or ] brackets", run.Answer("OK"));
			run.End(r);
			text("tbaddrule", "F=F300+F");
			r = run.Begin(delegate { run.Click("LSbtnAddRule_Click"); return null; });
			// 300 is refused where 30 passes in LSystemTests, because a sign's number must not
			// exceed 255.
			Assert.Equal("Numeric value over 255", run.Answer("OK"));
			run.End(r);

			// A lowercase, tail-first rule is listed upper-cased and head first, so "f+f-f-f+f=f"
			// shows as "F=F+F-F-F+F".
			addRule("f+f-f-f+f=f");
			addRule("G=GG");
			Assert.Equal("F=F+F-F-F+F;G=GG;", rules());
			Assert.Equal("", run.Get<TextBox>("tbaddrule").Text);
			text("tbaddrule", "F=F+F-F-F+F");
			r = run.Begin(delegate { run.Click("LSbtnAddRule_Click"); return null; });
			Assert.Equal("Duplicate Rule", run.Answer("OK"));
			run.End(r);

			ListView l = run.Get<ListView>("ruleslist");
			// Remove works on the selected item and asks first; Yes removes it.
			run.Ui(delegate { l.Items[0].Selected = true; });
			r = run.Begin(delegate { run.Click("LSbtnRemRule_Click"); return null; });
			Assert.Equal("Sure To Remove?", run.Answer("Yes"));
			run.End(r);
			Assert.Equal("G=GG;", rules());
			// A re-added rule goes to the end of the list, after G=GG.
			addRule("F=F+F-F-F+F");
			Assert.Equal("G=GG;F=F+F-F-F+F;", rules());
		}

		[Fact]
		public void Rewrite_UnsafeByDefaultAndFastGiveTheSameResult()
		{
			// By the test's name, no choice means unsafe and index 1 means fast; both must give
			// the same stamped string.
			grow(-1, "F", 3, "F=F+F-F-F+F", "G=GG");
			string unsafeResult = LSystemTests.text(run.Get<ArrayList>("str"));
			Assert.Equal(100, run.Get<GotXtraCC.XtraProgressBar>("xtraPBar").Value);
			grow(1, "F", 3, "F=F+F-F-F+F", "G=GG");
			Assert.Equal(unsafeResult, LSystemTests.text(run.Get<ArrayList>("str")));
			// F=F+F-F-F+F has five Fs, so three iterations give 5^3 = 125 Fs; G=GG never applies,
			// since the axiom has no G.
			Assert.Equal(125, unsafeResult.Split('F').Length - 1);

			NumericUpDown n = run.Get<NumericUpDown>("numLoops");
			run.Ui(delegate { n.Value = 10; });
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnStart_Click"); return null; });
			// With 10 loops Start asks first; No cancels, and the status bar still shows the
			// previous run's "Rewriting Finished".
			Assert.StartsWith("More than 10 Iterations Detected", run.Answer("No"));
			run.End(r);
			Assert.Equal("Rewriting Finished", run.Ui(delegate { return run.Get<StatusBar>("statusBar").Panels[1].Text; }));
		}

		[Fact]
		public void Stop_EndsALongRewrite()
		{
			run.Click("LSbtnClear_Click");
			addRule("F=F+F-F-F+F");
			text("tbStartSymbol", "F");
			NumericUpDown n = run.Get<NumericUpDown>("numLoops");
			// Fifteen loops of the five-F rule would make 5^15, about 30.5 billion, Fs, so the
			// rewrite is still going after 300 ms; Yes accepts the question.
			run.Ui(delegate { n.Value = 15; });
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnStart_Click"); return null; });
			run.Answer("Yes");
			run.End(r);
			Thread.Sleep(300);
			r = run.Begin(delegate { run.Click("LSbtnStop_Click"); return null; });
			Assert.Equal("Rewriting Stopped!!", run.Answer("OK"));
			run.End(r);
			// The worker is read from LSystem's rewriteThread field so the test can wait for it to
			// end, not just for the button state.
			Thread rewrite = FormRunner.Field<Thread>(run.Get<LSystem>("lsystem"), "rewriteThread");
			Assert.True(rewrite.Join(10000), "the rewrite goes on");
			Assert.True(run.Get<Button>("LSbtnStart").Enabled);
		}

		[Fact]
		public void Draw_FitsAndCentresAGradientOnTheBackgroundColour()
		{
			grow(-1, "F", 3, "F=F[+F]|F");
			PJLControls.ColorPicker back = run.Get<PJLControls.ColorPicker>("LScolorPickBack");
			run.Ui(delegate { back.Color = Color.Navy; });
			// Changing the background colour repaints the picture before any Draw.
			Assert.Equal(Color.Navy.ToArgb(), picture().GetPixel(0, 0).ToArgb());
			draw("LSbtnDraw_Click");
			Bitmap b = picture();
			LSystemTests.fittedAndCentred(LSystemTests.drawn(b, Color.Navy), b.Width, b.Height);
			// The pickers' start and end colours here, Black and Firebrick, must each match at
			// least one pixel exactly.
			bool first = false, second = false;
			for (int x=0;x<b.Width;x++)
			{
				for (int y=0;y<b.Height;y++)
				{
					first |= b.GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
					second |= b.GetPixel(x, y).ToArgb() == Color.Firebrick.ToArgb();
				}
			}
			Assert.True(first && second, "not a gradient from Black to Firebrick");
			// White is restored because later tests on the shared form look for the drawing
			// against white.
			run.Ui(delegate { back.Color = Color.White; });
		}

		[Fact]
		public void Zoom_ButtonsAndClicksScaleByTheZoomFactor()
		{
			grow(-1, "F", 2, "F=F+F-F-F+F");
			draw("LSbtnDraw_Click");
			Assert.Equal(0, run.Get<int>("magnify"));
			int width = LSystemTests.drawn(picture(), Color.White).Width;
			draw("LSbtnMag_Click");
			int scale = run.Get<int>("magnify");
			// '+' raises magnify; the check asks only for more than 10, and '-' then lowers it by
			// exactly 10, the step in force.
			Assert.True(scale > 10, "+ did not zoom");
			Assert.True(LSystemTests.drawn(picture(), Color.White).Width > width);
			draw("LSbtnMin_Click");
			Assert.Equal(scale - 10, run.Get<int>("magnify"));
			NumericUpDown zoom = run.Get<NumericUpDown>("LSupDown");
			// With the step at 20, a left click adds 20 and a right click takes 20 away: from
			// scale - 10 to scale + 10 and back.
			run.Ui(delegate { zoom.Value = 20; });
			draw("picbxFrac_MouseDown", run.form, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			Assert.Equal(scale + 10, run.Get<int>("magnify"));
			draw("picbxFrac_MouseDown", run.form, new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
			Assert.Equal(scale - 10, run.Get<int>("magnify"));
			// A middle click keeps magnify at scale - 10 and moves the drawing instead.
			draw("picbxFrac_MouseDown", run.form, new MouseEventArgs(MouseButtons.Middle, 1, 30, 40, 0));
			Assert.Equal(scale - 10, run.Get<int>("magnify"));
			// the start, the lowest point of the figure, is re-placed at the click
			Rectangle d = LSystemTests.drawn(picture(), Color.White);
			// The click was at (30, 40); Bottom is exclusive, so a last row at 40 gives 41, the
			// centre of 39..43.
			Assert.InRange(d.Left, 28, 32);
			Assert.InRange(d.Bottom, 39, 43);
			// The step goes back to 10 for the next test on the shared form.
			run.Ui(delegate { zoom.Value = 10; });
		}

		[Fact]
		public void Clear_GoesBackToDefaultsAndEmptiesThePicture()
		{
			grow(1, "F", 3, "F=F+F-F-F+F");
			draw("LSbtnDraw_Click");
			run.Click("LSbtnClear_Click");
			Assert.Equal("", rules());
			Assert.Equal("", run.Get<TextBox>("tbStartSymbol").Text);
			// Clear restores 2 loops, a 90 degree angle and size 0.6, and disables Draw.
			Assert.Equal(2m, run.Get<NumericUpDown>("numLoops").Value);
			Assert.Equal(90m, run.Get<NumericUpDown>("numDA").Value);
			Assert.Equal(0.6m, run.Get<NumericUpDown>("numDS").Value);
			Assert.False(run.Get<Button>("LSbtnDraw").Enabled);
			// An empty picture gives drawn's inverted box, FromLTRB(Width, Height, 0, 0).
			Assert.Equal(Rectangle.FromLTRB(picture().Width, picture().Height, 0, 0), LSystemTests.drawn(picture(), Color.White));
		}

		[Fact]
		public void SaveAndLoad_GiveBackTheLSystem()
		{
			string f = Path.Combine(Path.GetTempPath(), "koch.lsys");
			// The fixed temp name is deleted first so the Save dialog's overwrite question cannot
			// appear.
			File.Delete(f);
			run.Click("LSbtnClear_Click");
			addRule("F=F+F-F-F+F");
			addRule("G=GG");
			text("tbStartSymbol", "FG");
			NumericUpDown loops = run.Get<NumericUpDown>("numLoops");
			NumericUpDown size = run.Get<NumericUpDown>("numDS");
			NumericUpDown angle = run.Get<NumericUpDown>("numDA");
			PJLControls.ColorPicker c1 = run.Get<PJLControls.ColorPicker>("colorPick");
			PJLControls.ColorPicker c2 = run.Get<PJLControls.ColorPicker>("colorPick2");
			// Every saved field gets a value that differs from its default, so a load that drops
			// one shows up.
			run.Ui(delegate { loops.Value = 4; size.Value = 0.75m; angle.Value = 60; c1.Color = Color.Gold; c2.Color = Color.Navy; });
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnSave_Click"); return null; });
			// Type fills the dialog's file name and presses Save; the form then confirms with the
			// path.
			run.Type(f, "Save");
			Assert.Equal("File Saved " + f, run.Answer("OK"));
			run.End(r);

			run.Click("LSbtnClear_Click");
			// The pickers are set to Red so Gold and Navy can only come back from the file.
			run.Ui(delegate { c1.Color = Color.Red; c2.Color = Color.Red; });
			r = run.Begin(delegate { run.Click("LSbtnLoad_Click"); return null; });
			run.Type(f, "Open");
			run.End(r);
			Assert.Equal("F=F+F-F-F+F;G=GG;", rules());
			Assert.Equal("FG", run.Get<TextBox>("tbStartSymbol").Text);
			Assert.Equal(4m, loops.Value);
			Assert.Equal(0.75m, size.Value);
			Assert.Equal(60m, angle.Value);
			Assert.Equal(Color.Gold, c1.Color);
			Assert.Equal(Color.Navy, c2.Color);

			// Text that is not an L-system file makes Load show an error box.
			File.WriteAllText(f, "not an L-system");
			r = run.Begin(delegate { run.Click("LSbtnLoad_Click"); return null; });
			run.Type(f, "Open");
			Assert.Equal("Error reading Saved File", run.Answer("OK"));
			run.End(r);
			File.Delete(f);
		}

		[Fact]
		public void ImageSave_PreviewsThenWritesAJpegOrAGif()
		{
			grow(-1, "F", 2, "F=F+F-F-F+F");
			draw("LSbtnDraw_Click");
			SaveFileDialog dialog = run.Get<SaveFileDialog>("saveLsys");
			string[] files = { Path.Combine(Path.GetTempPath(), "koch.jpg"), Path.Combine(Path.GetTempPath(), "koch.gif") };
			// Filter index 1 must give a JPEG and index 2 a GIF.
			saveImage(dialog, 1, files[0], System.Drawing.Imaging.ImageFormat.Jpeg);
			saveImage(dialog, 2, files[1], System.Drawing.Imaging.ImageFormat.Gif);

			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnImgSave_Click"); return null; });
			Form preview = run.Dialog("SaveBmp");
			// the picture and the OK and Cancel buttons lie wholly in the window
			foreach (Control c in preview.Controls)
			{
				// Each control of the preview is checked on the form's thread against the
				// preview's client area.
				Assert.True((bool)run.Ui(delegate { return preview.ClientRectangle.Contains(c.Bounds); }), c.GetType().Name + " " + c.Text + " lies outside the window");
			}
			// Cancel closes the preview so the click can return.
			run.Press(preview, "Cancel");
			run.End(r);
		}
		private void saveImage(SaveFileDialog dialog, int filter, string f, System.Drawing.Imaging.ImageFormat format)
		{
			File.Delete(f);
			run.Ui(delegate { dialog.FilterIndex = filter; });
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnImgSave_Click"); return null; });
			// OK in the preview leads on to the file dialog, where Type enters the path and
			// presses Save.
			run.Press(run.Dialog("SaveBmp"), "OK");
			run.Type(f, "Save");
			Assert.Equal("Image saved to " + f, run.Answer("OK"));
			run.End(r);
			using (Image i = Image.FromFile(f))
			{
				// The file's format is checked by its GUID rather than its extension, and its size
				// must match the picture's.
				Assert.Equal(format.Guid, i.RawFormat.Guid);
				Assert.Equal(picture().Size, i.Size);
			}
			File.Delete(f);
		}
	}
}
