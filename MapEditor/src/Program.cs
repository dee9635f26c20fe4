using System;
using System.IO;
using System.Windows.Forms;

using MapEditor.Forms;

namespace MapEditor
{
	static class Program
	{
		/// <summary>
		/// Runs the main window on the texture folder named by the first argument, or the
		/// current folder when there is none.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory()));
		}
	}
}
