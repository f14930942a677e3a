/*
 * Drives the main form's IFS tab end to end through one shared FormRunner, which puts every action
 * on the form's UI thread. Any handler that opens a modal dialog is started with Begin. The test
 * then finds the dialog by class name, fills its private fields, presses its buttons and calls
 * End. The helpers set up the Sierpinski transformations, draw with a chosen colouring algorithm,
 * and check the resulting bitmap pixel by pixel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LSATF.Tests
{
	/// <summary>
	/// The IFS tab, driven through the main form's own handlers and dialogs
	/// </summary>
	public class IfsTabTests : IClassFixture<FormRunner>
	{
		/// <summary>
		/// One form serves every test in the class, so any setting a test changes stays in place
		/// for the tests after it.
		/// </summary>
		private FormRunner run;

		public IfsTabTests(FormRunner run)
		{
			this.run = run;
			// Runs before each test, because xUnit builds a new instance of the class for every
			// test.
			run.Click("btnStartIFS_Click");
		}
		private void text(Form dialog, string box, string value)
		{
			run.Ui(delegate { FormRunner.Field<TextBox>(dialog, box).Text = value; });
		}
		/// <summary>
		/// Types a transformation and presses ADD; End waits for it
		/// </summary>
		private IAsyncResult addRow(Form pref, params string[] abcdef)
		{
			for (int i=0;i<6;i++)
			{
				// (char)('A' + i) walks txtBoxA to txtBoxF, so i=4 fills txtBoxE with the shift e.
				text(pref, "txtBox" + (char)('A' + i), abcdef[i]);
			}
			// Pressing is not awaited here, so a caller can first answer a message box that ADD
			// raises and then call End.
			return run.Press(pref, "ADD");
		}
		private int rows(Form pref)
		{
			return (int)run.Ui(delegate { return FormRunner.Field<ListView>(pref, "listView").Items.Count; });
		}
		/// <summary>
		/// Sets the Sierpinski triangle's three transformations in the Set dialog
		/// </summary>
		private void sierpinski(string iterations)
		{
			// Begin rather than Ui, since AFbtnSet_Click stays inside the modal IfsPref dialog
			// until OK.
			IAsyncResult r = run.Begin(delegate { run.Click("AFbtnSet_Click"); return null; });
			Form pref = run.Dialog("IfsPref");
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0", "0"));
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0.5", "0"));
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0.25", "0.5"));
			text(pref, "txtBoxIter", iterations);
			// Not awaited: OK closes the dialog, and End(r) then waits for the Set handler to
			// return.
			run.Press(pref, "OK");
			run.End(r);
		}
		/// <summary>
		/// Draws with colouring algorithm algo, picking colours for the fixed sequence ones, and
		/// waits for the drawing to end
		/// </summary>
		private Bitmap draw(int algo, params Color[] list)
		{
			ComboBox cb = run.Get<ComboBox>("cbAFSalgo");
			run.Ui(delegate { cb.SelectedIndex = algo; });
			IAsyncResult r = run.Begin(delegate { run.Click("AFbtnDraw_Click"); return null; });
			if (list.Length > 0)
			{
				Form cl = run.Dialog("ColorList");
				foreach (Color c in list)
				{
					// The colour goes through the picker's Color setter, which selects the
					// matching list entry, and Add then appends that colour.
					run.Ui(delegate { FormRunner.Field<PJLControls.ColorPicker>(cl, "colorPicker").Color = c; });
					run.End(run.Press(cl, "Add"));
				}
				run.Press(cl, "OK");
			}
			run.End(r);
			// The picture is drawn on ifsThread, so AFbtnDraw_Click returns before the drawing
			// ends.
			Assert.True(run.Get<Thread>("ifsThread").Join(120000), "the drawing did not end");
			// Copied on the UI thread so that a later drawing into ifsBmp does not change the
			// bitmap being checked.
			return (Bitmap)run.Ui(delegate { return new Bitmap(run.Get<Bitmap>("ifsBmp")); });
		}
		/// <summary>
		/// Asserts that the picture holds a Sierpinski triangle whose colours pass ok
		/// </summary>
		private void triangle(Bitmap b, Predicate<Color> ok)
		{
			int scale = run.Get<int>("scalex");
			int x0 = run.Get<int>("shiftx");
			// The y axis is flipped, so the origin row is counted shifty pixels up from the
			// bottom.
			int y0 = b.Height - run.Get<int>("shifty");
			int n = 0;
			for (int x=0;x<b.Width;x++)
			{
				for (int y=0;y<b.Height;y++)
				{
					Color c = b.GetPixel(x, y);
					if (c.ToArgb() != Color.Black.ToArgb())
					{
						n++;
						Assert.True(ok(c), "colour " + c + " at " + x + "," + y);
					}
				}
			}
			Assert.True(n > 2000, "only " + n + " points");
			// the middle of the central hole is empty
			for (int x=-3;x<=3;x++)
			{
				// The maps put the triangle's corners at (0,0), (1,0) and (0.5,1). The hole's
				// centroid is therefore (0.5, 1/3). With scale 100 it falls at x0+50 and y0-33.
				Assert.Equal(Color.Black.ToArgb(), b.GetPixel(x0 + scale / 2 + x, y0 - scale / 3).ToArgb());
			}
		}
		private static bool eq(Color a, Color b)
		{
			// Compares ARGB, because Color equality also compares the colour's name, and a picked
			// known colour would not equal the same pixel read back.
			return a.ToArgb() == b.ToArgb();
		}

		[Fact]
		public void AflineTS_AppliesAUniformlyPickedTransformation()
		{
			ArrayList mat = new ArrayList();
			mat.Add(new double[] { 1, 0.5, 0.1, 0.2, 0.5, 1, 2 });
			PointAF p = new AflineTS(mat).doIFS(new Random(1), new PointAF(2, 4));
			// The single row is always picked. X = 0.5*2 + 0.1*4 + 1 = 2.4 and Y = 0.2*2 + 0.5*4 +
			// 2 = 4.4.
			Assert.Equal(2.4f, p.X, 4);
			Assert.Equal(4.4f, p.Y, 4);

			mat.Add(new double[] { 2, 0, 0, 0, 0, -1, -1 });
			AflineTS ts = new AflineTS(mat);
			Random r = new Random(7);
			int second = 0;
			for (int i=0;i<1000;i++)
			{
				second += ts.doIFS(r, new PointAF(0, 0)).X < 0 ? 1 : 0;
			}
			// The second row sends every point to (-1,-1), so a negative X counts its picks. The
			// expected count is about 500 out of 1000.
			Assert.InRange(second, 400, 600);
		}

		[Fact]
		public void Set_AddsReplacesEditsRemovesSavesAndLoadsTransformations()
		{
			string f = Path.Combine(Path.GetTempPath(), "triangle.ifs");
			File.Delete(f);
			IAsyncResult r = run.Begin(delegate { run.Click("AFbtnSet_Click"); return null; });
			Form pref = run.Dialog("IfsPref");
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0", "0"));
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0.5", "0"));
			IAsyncResult a = addRow(pref, "0.5", "0", "0", "0.5", "0.5", "0");
			// The duplicate is refused, and so is the non-numeric row below, which leaves 3 rows.
			Assert.Equal("Duplicate Inserting at index position 2", run.Answer("OK"));
			run.End(a);
			run.End(addRow(pref, "0.5", "0", "0", "0.5", "0.25", "0.5"));
			a = addRow(pref, "x", "0", "0", "0.5", "0.25", "0.5");
			Assert.Equal("Incorrect Numeric Value", run.Answer("OK"));
			run.End(a);
			Assert.Equal(3, rows(pref));

			ListView list = FormRunner.Field<ListView>(pref, "listView");
			run.Ui(delegate { list.Items[2].Selected = true; });
			// Selecting a row loads its values back into the text boxes.
			Assert.Equal("0.25", run.Ui(delegate { return FormRunner.Field<TextBox>(pref, "txtBoxE").Text; }));
			run.End(addRow(pref, "0.1", "0", "0", "0.1", "0", "0"));
			run.Ui(delegate { list.Items[2].Selected = false; list.Items[3].Selected = true; });
			a = run.Press(pref, "Remove");
			Assert.Equal("Sure To Remove?", run.Answer("Yes"));
			run.End(a);
			// The row added while row 2 was selected is the fourth one. Removing it after the Yes
			// confirmation brings the count back to 3.
			Assert.Equal(3, rows(pref));

			TextBox iter = FormRunner.Field<TextBox>(pref, "txtBoxIter");
			// Begin, because the invalid text raises a modal message box as soon as it is set.
			IAsyncResult t = run.Begin(delegate { iter.Text = "many"; return null; });
			Assert.Equal("Please enter correct numeric value for iterations...", run.Answer("OK"));
			run.End(t);
			run.Ui(delegate { iter.Text = "100000"; FormRunner.Field<PJLControls.ColorPicker>(pref, "colorPicker2").Color = Color.DeepSkyBlue; });
			a = run.Press(pref, "Save");
			run.Type(f, "Save");
			run.End(a);
			// a cancelled Save writes nothing
			run.Ui(delegate { iter.Text = "5"; });
			a = run.Press(pref, "Save");
			run.Type(f, "Cancel");
			run.End(a);
			run.Ui(delegate { iter.Text = "100000"; });
			run.Press(pref, "OK");
			run.End(r);
			// disposed, so that the collector never finalizes it with the boxes and file dialogs it
			// owns, which lays it out again with freed fonts and ends the program
			Assert.True(pref.IsDisposed);
			Hashtable prefs = run.Get<Hashtable>("ifsPreferences");
			// Iterations are stored as a long, and color1 keeps its default because the test never
			// sets it.
			Assert.Equal(100000L, prefs["iterations"]);
			Assert.Equal("Firebrick", prefs["color1"]);
			Assert.Equal("DeepSkyBlue", prefs["color2"]);
			// The first element is the row's index, counted from 1.
			Assert.Equal(new double[] { 3, 0.5, 0, 0, 0.5, 0.25, 0.5 }, (double[])((ArrayList)prefs["matrix"])[2]);

			r = run.Begin(delegate { run.Click("AFbtnSet_Click"); return null; });
			pref = run.Dialog("IfsPref");
			a = run.Press(pref, "Load");
			run.Type(f, "Open");
			run.End(a);
			Assert.Equal(3, rows(pref));
			Assert.Equal("100000", run.Ui(delegate { return FormRunner.Field<TextBox>(pref, "txtBoxIter").Text; }));
			Assert.Equal(Color.DeepSkyBlue, run.Ui(delegate { return FormRunner.Field<PJLControls.ColorPicker>(pref, "colorPicker2").Color; }));
			// Sub-item 5 is the e column, after the index and a to d.
			Assert.Equal("0.25", run.Ui(delegate { return FormRunner.Field<ListView>(pref, "listView").Items[2].SubItems[5].Text; }));
			// a cancelled Load keeps the rows as they are
			run.End(addRow(pref, "0.1", "0", "0", "0.1", "0", "0"));
			a = run.Press(pref, "Load");
			run.Type(f, "Cancel");
			run.End(a);
			Assert.Equal(4, rows(pref));
			string bad = Path.Combine(Path.GetTempPath(), "bad.ifs");
			File.WriteAllText(bad, "<ifs><matrix><t>1</t></matrix></ifs>");
			a = run.Press(pref, "Load");
			run.Type(bad, "Open");
			Assert.Equal("Error reading Saved File", run.Answer("OK"));
			run.End(a);
			// The malformed file leaves the four rows unchanged.
			Assert.Equal(4, rows(pref));
			File.Delete(bad);
			run.Press(pref, "Cancel");
			run.End(r);
			Assert.True(pref.IsDisposed);
			// After Cancel the preferences are null, which is why the Draw below reports that IFS
			// must be set first.
			Assert.Null(run.Get<Hashtable>("ifsPreferences"));
			File.Delete(f);

			r = run.Begin(delegate { run.Click("AFbtnDraw_Click"); return null; });
			Assert.Equal("Please Set IFS first", run.Answer("OK"));
			run.End(r);
		}

		[Fact]
		public void Draw_EachAlgorithmDrawsTheTriangleInItsColours()
		{
			sierpinski("20000");
			ComboBox cb = run.Get<ComboBox>("cbAFSalgo");
			run.Ui(delegate { cb.SelectedIndex = -1; });
			IAsyncResult r = run.Begin(delegate { run.Click("AFbtnDraw_Click"); return null; });
			Assert.Equal("Please Select IFS Colouring Algorithm", run.Answer("OK"));
			run.End(r);

			// Algorithm 0 yields reddish colours whose green and blue are equal.
			triangle(draw(0), delegate(Color c) { return c.R > c.G && c.G == c.B; });
			bool red = false, blue = false;
			triangle(draw(1, Color.Red, Color.Blue), delegate(Color c) { red |= eq(c, Color.Red); blue |= eq(c, Color.Blue); return eq(c, Color.Red) || eq(c, Color.Blue); });
			Assert.True(red && blue, "not both colours of the list");
			ColorBlend cb2 = LSystem.blend(Color.Firebrick, Color.LimeGreen, 80);
			// Every pixel must be one of the 80 steps of the blend between the two colours.
			triangle(draw(2), delegate(Color c) { return Array.Exists(cb2.Colors, delegate(Color b) { return eq(b, c); }); });
			triangle(draw(3, Color.Red, Color.Blue), delegate(Color c) { return eq(c, Color.Red) || eq(c, Color.Blue); });
		}

		[Fact]
		public void StopScaleAndStartPosition_TakeEffect()
		{
			sierpinski("10000000");
			ComboBox cb = run.Get<ComboBox>("cbAFSalgo");
			run.Ui(delegate { cb.SelectedIndex = 0; });
			// Clicked directly: algorithm 0 opens no colour list, and the 10 million iterations
			// keep ifsThread busy until Stop.
			run.Click("AFbtnDraw_Click");
			Thread.Sleep(500);
			run.Click("AFbtnStop_Click");
			Assert.True(run.Get<Thread>("ifsThread").Join(10000), "the drawing goes on");

			sierpinski("20000");
			NumericUpDown scale = run.Get<NumericUpDown>("AFscale");
			run.Ui(delegate { scale.Value = 50; });
			PictureBox pic = run.Get<PictureBox>("picBoxAF");
			Point at = (Point)run.Ui(delegate
			{
				Control tabs = run.Get<Control>("tabs"), tab = run.Get<Control>("aflineTab");
				return new Point(pic.Left + tabs.Left + tab.Left + 100, pic.Top + tabs.Top + tab.Top + pic.Height - 60);
			});
			run.Ui(delegate { Cursor.Position = at; });
			run.Click("picBoxAF_DoubleClick");
			// The double-click places the start position at 100 pixels right of the picture's left
			// edge and 60 above its bottom.
			Assert.Equal("Start Position: X100, Y60", run.Get<Label>("AFlbPosition").Text);
			Rectangle d = LSystemTests.drawn(draw(0), Color.Black);
			Assert.InRange(d.Width, 245, 252);
			Assert.InRange(d.Left, 100, 102);
			Assert.InRange(d.Bottom, pic.Height - 62, pic.Height - 58);
			// Restores the scale, since the other tests on the shared form read scalex.
			run.Ui(delegate { scale.Value = 100; });
		}

		[Fact]
		public void SaveImage_WritesTheDrawingAsAJpeg()
		{
			sierpinski("20000");
			Bitmap b = draw(0);
			string f = Path.Combine(Path.GetTempPath(), "triangle.jpg");
			File.Delete(f);
			IAsyncResult r = run.Begin(delegate { run.Click("AFbtnSave_Click"); return null; });
			// OK on the preview leads on to the file dialog, which is handled by Type.
			run.Press(run.Dialog("SaveBmp"), "OK");
			run.Type(f, "Save");
			Assert.Equal("Image saved to " + f, run.Answer("OK"));
			run.End(r);
			using (Image i = Image.FromFile(f))
			{
				// The saved image keeps the size of the drawing.
				Assert.Equal(b.Size, i.Size);
			}
			File.Delete(f);
		}
	}
}
