/*
 * Writes each log message as one line to standard error.
 */
using System;

namespace FUSE.CLI
{
	public class Logger
	{
		public void Write(string message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
