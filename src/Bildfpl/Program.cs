using System;
using System.Windows.Forms;

namespace Bildfpl
{
	static class Program
	{
		/// <summary>
		/// Starts the main window; a path given on the command line is opened first.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var main = new Main();
			if (args.Length > 0)
				main.OpenFile(args[0]);
			Application.Run(main);
		}
	}
}
