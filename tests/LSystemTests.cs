/*
 * Exercises LSystem directly, without the main form: rule checking and normal form, rewriting on
 * its worker thread, colour blending, fitting a drawing into a frame, and the save file. make and
 * rewrite are the entry points most tests share. rewrite waits on a ManualResetEvent that the
 * FHand handler sets, and keeps the status string the event carried. text turns a result into
 * symbol and stamp pairs so whole results compare as one string. drawn and fittedAndCentred are
 * reused by MainFormTests on the form's own picture.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace LSATF.Tests
{
	/// <summary>
	/// The rules, rewriting, gradient, fitting and files behind the L-Systems tab
	/// </summary>
	public class LSystemTests
	{
		/// <summary>
		/// An L-system with an axiom and rules added as the main form adds them
		/// </summary>
		public static LSystem make(string axiom, params string[] rules)
		{
			LSystem ls = new LSystem();
			foreach (string r in rules)
			{
				// A refused rule fails at once with errorMsg as the message, so later asserts
				// never run on a partial rule set.
				Assert.True(ls.addRule(ls.standardRule(ls.formatRule2(ls.formatRule1(r)))), ls.errorMsg);
			}
			Assert.True(ls.setStart(axiom), ls.errorMsg);
			return ls;
		}
		/// <summary>
		/// Rewrites on the L-system's own thread and waits for its event
		/// </summary>
		public static string rewrite(LSystem ls, bool notsafe, int loops)
		{
			string status = null;
			ManualResetEvent done = new ManualResetEvent(false);
			// The handler is attached before rewriting starts, so a short rewrite cannot raise
			// FHand before anyone listens; status is what the event carried, "rewriting" on
			// success.
			ls.FHand += delegate(object s, FHandArgs e) { status = e.status; done.Set(); };
			ls.rewriting(notsafe, loops);
			// Waits at most 30 seconds, so a rewrite that never signals fails here instead of
			// hanging the run.
			Assert.True(done.WaitOne(30000), "rewriting did not end");
			return status;
		}
		/// <summary>
		/// Symbols and iteration stamps of a rewriting result, as text
		/// </summary>
		public static string text(ArrayList str)
		{
			StringBuilder sb = new StringBuilder();
			foreach (rterm t in str)
			{
				// Each term prints as its symbol character and then its stamp n, so F from the
				// third iteration prints "F3" and a plain '+' prints "+1".
				sb.Append((char)t.a).Append(t.n);
			}
			return sb.ToString();
		}

		[Fact]
		public void checkRule_RefusesMalformedRules()
		{
			LSystem ls = new LSystem();
			// Each malformed rule is paired with its own errorMsg text; the form shows these same
			// texts in its boxes.
			Assert.False(ls.checkRule(true, "FF+F"));
			Assert.Equal("Missing = sign", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F=F=F"));
			Assert.Equal("Only one = is allowed", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F+F=FG"));
			Assert.Equal("Only one terminal is allowed", ls.errorMsg);
			Assert.False(ls.checkRule(true, "+=F"));
			Assert.Equal("Rule Start Symbol is not a terminal", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F=F[+F"));
			Assert.Equal("Incorrect [ or ] brackets", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F=F]+F["));
			Assert.Equal("Incorrect [ or ] brackets", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F=F30F"));
			Assert.Equal("Missing +/- after numeric value", ls.errorMsg);
			Assert.False(ls.checkRule(true, "F=FX"));
			Assert.Equal("Symbol not in alphabeth", ls.errorMsg);
			// A number before a sign, brackets and '|' all pass, so this is the accepted form of
			// the pieces refused above.
			Assert.True(ls.checkRule(true, "F=F[30+F]|G"));
			// An axiom of signs only is refused, as it holds no symbol for a rule to rewrite.
			Assert.False(ls.setStart("+-"));
			Assert.Equal("Axiom should contain at least 1 non terminal", ls.errorMsg);
		}

		[Fact]
		public void standardRule_FoldsNumbersIntoTheFollowingSign()
		{
			LSystem ls = new LSystem();
			// formatRule2 turns the tail-first "F+F=G" into head-first "G=F+F"; the expected text
			// stamps '=' and F with 0 and a bare '+' with 1.
			Assert.Equal("G0=0F0+1F0", text(new ArrayList(ls.standardRule(ls.formatRule2("F+F=G")))));
			// A number before a sign becomes that sign's stamp: "30+" gives "+30" and "2-" gives
			// "-2", with no term left for the digits.
			Assert.Equal("F0=0F0+30-2", text(new ArrayList(ls.standardRule("F=F30+2-"))));
		}

		[Fact]
		public void addRule_RefusesOnlyARuleEqualToOneStoredRule()
		{
			LSystem ls = make("F", "F=F+F", "F=F-F");
			Assert.False(ls.addRule(ls.standardRule("F=F+F")));
			Assert.Equal("Duplicate Rule", ls.errorMsg);

			ls = make("F", "F=F-F", "G=G+F");
			// Only an exact copy is a duplicate: the same head with another body, "F=G+G" beside
			// "F=F-F", is accepted.
			Assert.True(ls.addRule(ls.standardRule("F=G+G")));

			ls = make("F", "F=F+F", "G=GG");
			// Once remRule(0) has removed the rule, it no longer counts, so it can be added again.
			ls.remRule(0);
			Assert.True(ls.addRule(ls.standardRule("F=F+F")));
		}

		[Fact]
		public void rewriting_UnsafeAndFastGiveTheSameResult()
		{
			// Two rules share the head F, so the results match only if both algorithms make the
			// same choice each time.
			string[] rules = { "F=F[+F]G-F", "G=GG", "F=FF" };
			LSystem ls = make("F-G", rules);
			Assert.Equal("rewriting", rewrite(ls, true, 3));
			string unsafeResult = text(ls.getRewritingResult());
			ls = make("F-G", rules);
			Assert.Equal("rewriting", rewrite(ls, false, 3));
			Assert.Equal(text(ls.getRewritingResult()), unsafeResult);
			// a second rewriting starts again from the axiom
			Assert.Equal("rewriting", rewrite(ls, false, 3));
			Assert.Equal(unsafeResult, text(ls.getRewritingResult()));
			// The prefix shows F expanded by F=F[+F]G-F, with every F and G stamped 3 after three
			// iterations, brackets 0 and signs 1.
			Assert.StartsWith("F3[0+1F3]0G3-1F3[0+1F3[0+1F3]0G3-1F3]0G3G", unsafeResult);
		}

		[Fact]
		public void rewriting_KeepsATerminalThatNoRuleHeads()
		{
			foreach (bool notsafe in new bool[] { true, false })
			{
				LSystem ls = make("GF", "F=F+F");
				Assert.Equal("rewriting", rewrite(ls, notsafe, 2));
				// G heads no rule and keeps stamp 0; F=F+F twice gives F, then F+F, then F+F+F+F,
				// each F stamped 2.
				Assert.Equal("G0F2+1F2+1F2+1F2", text(ls.getRewritingResult()));
			}
		}

		[Fact]
		public void stopRewriting_EndsALongRewriteWithoutAnErrorBox()
		{
			LSystem ls = make("F", "F=FF");
			string status = null;
			ManualResetEvent done = new ManualResetEvent(false);
			ls.FHand += delegate(object s, FHandArgs e) { status = e.status; done.Set(); };
			// Forty iterations of F=FF would make 2^40, about 1.1 trillion, symbols, so the
			// rewrite is far from done when stopRewriting comes 300 ms later.
			ls.rewriting(true, 40);
			Thread.Sleep(300);
			ls.stopRewriting();
			Assert.True(done.WaitOne(10000), "the rewrite did not stop");
			// A stopped rewrite reports "rewfailed" through the same event and leaves no partial
			// result.
			Assert.Equal("rewfailed", status);
			Assert.Empty(ls.getRewritingResult());
		}

		[Fact]
		public void blend_RunsFromTheStartColourToTheEndColour()
		{
			ColorBlend cb = LSystem.blend(Color.Black, Color.White, 4);
			// Only the red channel is checked here; four stops give 0, 127, 191 and 255, a first
			// step of 127 and then two of 64.
			Assert.Equal(new int[] { 0, 127, 191, 255 }, Array.ConvertAll(cb.Colors, delegate(Color c) { return (int)c.R; }));
			cb = LSystem.blend(Color.Red, Color.Blue, 3);
			Assert.Equal(Color.Red.ToArgb(), cb.Colors[0].ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), cb.Colors[2].ToArgb());
			// Reversing the pair checks that the ends follow the argument order.
			cb = LSystem.blend(Color.Blue, Color.Red, 3);
			Assert.Equal(Color.Blue.ToArgb(), cb.Colors[0].ToArgb());
			Assert.Equal(Color.Red.ToArgb(), cb.Colors[2].ToArgb());
		}

		/// <summary>
		/// Box around the pixels that differ from the background
		/// </summary>
		internal static Rectangle drawn(Bitmap b, Color back)
		{
			// Bounds start inverted, with left and top at the far edges and right and bottom at
			// -1, so any differing pixel pulls them in; with none, the result is FromLTRB(Width,
			// Height, 0, 0), which the Clear test expects.
			int l = b.Width, t = b.Height, r = -1, bt = -1;
			for (int x=0;x<b.Width;x++)
			{
				for (int y=0;y<b.Height;y++)
				{
					if (b.GetPixel(x, y).ToArgb() != back.ToArgb())
					{
						l = Math.Min(l, x); r = Math.Max(r, x); t = Math.Min(t, y); bt = Math.Max(bt, y);
					}
				}
			}
			// One is added to the last differing column and row so Width counts both end pixels:
			// columns 10 through 12 give width 3.
			return Rectangle.FromLTRB(l, t, r + 1, bt + 1);
		}
		/// <summary>
		/// Asserts that the drawing fills most of the frame one way and is centred both ways
		/// </summary>
		internal static void fittedAndCentred(Rectangle d, int w, int h)
		{
			Assert.True(d.Left >= 0 && d.Top >= 0 && d.Right <= w && d.Bottom <= h, "outside the frame: " + d);
			// In a 600 by 400 frame the drawing must be wider than 300 or taller than 200, and its
			// centre must lie within a twentieth: x in 270..330, y in 180..220.
			Assert.True(d.Width > w / 2 || d.Height > h / 2, "too small: " + d);
			Assert.InRange(d.Left + d.Width / 2, w / 2 - w / 20, w / 2 + w / 20);
			Assert.InRange(d.Top + d.Height / 2, h / 2 - h / 20, h / 2 + h / 20);
		}

		[Fact]
		public void simdrawAndPaint_FitAndCentreAFigureAwayFromTheStart()
		{
			// Each axiom puts something before F, six Gs or a turn, so the fit has to follow the
			// figure rather than the start point.
			foreach (string axiom in new string[] { "GGGGGGF", "-F", "+F" })
			{
				LSystem ls = make(axiom, "F=F+F-F-F+F");
				Assert.Equal("rewriting", rewrite(ls, true, 2));
				ArrayList str = ls.getRewritingResult();
				float angle = (float)(Math.PI / 2);
				// simdraw gives three numbers; Paint takes fit[1] and fit[2] before the size and
				// angle, and fit[0] after them.
				float[] fit = ls.simdraw(str, 0.6f, angle, 600, 400);
				Bitmap b = new Bitmap(600, 400);
				Graphics g = Graphics.FromImage(b);
				g.Clear(Color.White);
				ManualResetEvent done = new ManualResetEvent(false);
				// Each pass adds its handler to a new LSystem, so the wait sees only this Paint's
				// event.
				ls.FHand += delegate(object s, FHandArgs e) { done.Set(); };
				ls.Paint(g, str, fit[1], fit[2], 0.6f, angle, fit[0], Color.Black, Color.Red);
				Assert.True(done.WaitOne(10000));
				fittedAndCentred(drawn(b, Color.White), 600, 400);
			}
			// a rewriting of no iterations is drawn in the start colour
			LSystem one = make("F", "F=FF");
			Assert.Equal("rewriting", rewrite(one, true, 0));
			Bitmap b1 = new Bitmap(100, 100);
			Graphics g1 = Graphics.FromImage(b1);
			g1.Clear(Color.White);
			string status = null;
			ManualResetEvent drawn1 = new ManualResetEvent(false);
			one.FHand += delegate(object s, FHandArgs e) { status = e.status; drawn1.Set(); };
			// Zero iterations leave the axiom F alone; it is painted from a red start to a blue
			// end.
			one.Paint(g1, one.getRewritingResult(), 50, 10, 0.6f, 0, 50, Color.Red, Color.Blue);
			Assert.True(drawn1.WaitOne(10000));
			Assert.Equal("drawing", status);
			Rectangle d1 = drawn(b1, Color.White);
			// The box's left column at mid-height must be pure red, the start colour.
			Assert.Equal(Color.Red.ToArgb(), b1.GetPixel(d1.Left, d1.Top + d1.Height / 2).ToArgb());
		}

		[Fact]
		public void LSystemSave_GivesBackWhatItSaved()
		{
			string f = Path.GetTempFileName();
			// Colours are saved as ARGB integers and Load gives them back as decimal strings; the
			// other values come back as the strings given.
			new LSystemSave().Save(f, new string[] { "F=F+F-F-F+F", "G=GG" }, "F", "3", "0.6", "90", Color.Black.ToArgb(), Color.Firebrick.ToArgb());
			Hashtable h = new LSystemSave().Load(f);
			Assert.Equal(new ArrayList { "F=F+F-F-F+F", "G=GG" }, (ArrayList)h["rules"]);
			Assert.Equal("F", h["start"]);
			Assert.Equal("3", h["iterations"]);
			Assert.Equal("0.6", h["size"]);
			Assert.Equal("90", h["angle"]);
			Assert.Equal(Color.Black.ToArgb().ToString(), h["color"]);
			Assert.Equal(Color.Firebrick.ToArgb().ToString(), h["ecolor"]);

			// A file cut off inside its tags makes Load return null rather than a partial table.
			File.WriteAllText(f, "<lsystem><rules>");
			Assert.Null(new LSystemSave().Load(f));
			File.Delete(f);
		}
	}
}
