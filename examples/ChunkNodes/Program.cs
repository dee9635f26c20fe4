using System;
using System.IO;

using FUSE.CLI;

namespace ChunkNodes
{
	/// <summary>
	/// Counts the nodes of the chunk file named on the command line.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: ChunkNodes FILE");
				return 1;
			}

			using (ChunkReader reader = new ChunkReader(File.OpenRead(args[0])))
			{
				int count = 0;
				while (reader.OpenNode())
				{
					count++;
				}
				Console.WriteLine(count);
			}
			return 0;
		}
	}
}
