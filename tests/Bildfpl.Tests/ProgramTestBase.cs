/*
 * Test classes derive from this base, call StartMain and then drive Main directly. A Forms timer
 * polls every 50 ms for new modal forms, records each one in Dialogs and closes it with the
 * current handler's result. Parallel runs are turned off because the tests share the environment
 * variable, the UI culture and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bildfpl.Tests
{
	/// <summary>
	/// Runs the main window as the program does, with the user's settings in a folder of its own.
	/// Modal dialogs are answered by the handler set in AnswerDialogs.
	/// </summary>
	public abstract class ProgramTestBase : IDisposable
	{
		/// <summary>
		/// Each test instance gets a fresh folder, and Dispose deletes it with all its contents.
		/// </summary>
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		protected readonly List<Form> Dialogs = new List<Form>();
		/// <summary>
		/// A Forms timer ticks on the UI thread, so it still fires while a modal dialog runs its
		/// own message loop.
		/// </summary>
		private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
		private Func<Form, DialogResult> _answer = x => DialogResult.Cancel;
		protected Main Main;

		protected ProgramTestBase()
		{
			Directory.CreateDirectory(Folder);
			// Settings stored under the XDG config home go into the test folder, so saved
			// preferences do not leak between tests.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
			Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
			_timer.Tick += (sender, e) =>
			{
				// ToList takes a snapshot first, because setting DialogResult closes a modal form
				// and changes OpenForms during the loop. Forms already in Dialogs are skipped, so
				// each form is answered only once.
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Modal && !Dialogs.Contains(x)).ToList())
				{
					Dialogs.Add(form);
					form.DialogResult = _answer(form);
				}
			};
			_timer.Start();
		}

		protected void StartMain()
		{
			Main = new Main();
			Main.Show();
			// DoEvents lets the newly shown window finish loading before the test touches it.
			Application.DoEvents();
		}

		protected void AnswerDialogs(Func<Form, DialogResult> answer)
		{
			_answer = answer;
		}

		protected DataGridView Grid
		{
			get { return (DataGridView)Main.Controls.Find("gridView", true)[0]; }
		}

		protected T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		protected ToolStripItem Menu(string name)
		{
			// Searches only the top-level items and their direct drop-down items; items in deeper
			// submenus are not found.
			return Main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>().Concat(new[] { x })).First(x => x.Name == name);
		}

		protected string WriteFile(BildfplBL.Entities.Fpl fpl)
		{
			// Every call writes the same path, so a later call overwrites the earlier file.
			string path = Path.Combine(Folder, "test.fpl");
			File.WriteAllBytes(path, FplSerializerTests.Serialize(fpl));
			return path;
		}

		public void Dispose()
		{
			_timer.Dispose();
			if (Main != null)
				Main.Dispose();
			Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
			Directory.Delete(Folder, true);
		}
	}
}
