/*
 * Checks start-up and Exit, each on a fresh main form, since Exit closes the window and a shared
 * form could not serve later tests.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LSATF.Tests
{
	/// <summary>
	/// Start and the window buttons, each on a main form of its own
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void Start_OpensTheWelcomeTabWithItsArtAndTitle()
		{
			using (FormRunner run = new FormRunner())
			{
				Assert.Equal("Welcome to LSATF", run.Get<Label>("lbTitle").Text);
				Assert.Equal(run.Get<TabPage>("tabWelcome"), run.Get<TabControl>("tabs").SelectedTab);
				Assert.NotNull(run.Get<TabPage>("tabWelcome").BackgroundImage);
				Assert.NotNull(run.Get<PictureBox>("picBoxWel1").Image);
				Assert.NotNull(run.Get<PictureBox>("picBoxWelTitle").Image);
				Assert.NotNull(run.Get<Button>("btnExit").Image);
				Assert.NotNull(run.form.Icon);
				// the designed layout holds: buttons inside their tab page and apart
				Assert.True(run.Get<Button>("btnStartHelp").Bounds.Right <= run.Get<TabPage>("tabWelcome").Width);
				Assert.False(run.Get<Button>("LSbtnStop").Bounds.IntersectsWith(run.Get<Button>("LSbtnSave").Bounds));
			}
		}

		[Fact]
		public void Exit_StopsTheWorkersAndCloses()
		{
			FormRunner run = new FormRunner();
			run.Ui(delegate { run.Get<TextBox>("tbaddrule").Text = "F=F+F-F-F+F"; });
			run.Click("LSbtnAddRule_Click");
			run.Ui(delegate { run.Get<TextBox>("tbStartSymbol").Text = "F"; run.Get<NumericUpDown>("numLoops").Value = 15; });
			// A 15-loop rewrite, confirmed with Yes, keeps the worker busy when Exit is clicked.
			IAsyncResult r = run.Begin(delegate { run.Click("LSbtnStart_Click"); return null; });
			run.Answer("Yes");
			run.End(r);
			// The thread is taken before Exit so it can still be joined after the form closes.
			Thread rewrite = FormRunner.Field<Thread>(run.Get<LSystem>("lsystem"), "rewriteThread");
			Thread.Sleep(300);
			run.Click("btnExit_Click");
			Assert.True(run.Closed(), "the main window is still open");
			// Exit must end the worker as well as close the window.
			Assert.True(rewrite.Join(10000), "the rewrite goes on");
			// After a short wait, any form still open, such as a message box, fails the test.
			Thread.Sleep(500);
			foreach (Form f in Application.OpenForms)
			{
				Assert.Fail("a box is left open: " + f.Text);
			}
		}
	}
}
