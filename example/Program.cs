using System;
using System.IO;

namespace Example
{
	/// <summary>
	/// The start: dotnet run --project example -- &lt;input script&gt; [--seconds N] [--data DIR]
	/// [--seed N]. Loads scene 0, runs frames, feeds the script's timed input and prints what a
	/// player would see.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: example <input script> [--seconds N] [--data DIR] [--seed N]");
				return 2;
			}
			float seconds = 60f;
			string data = Path.Combine(Path.GetTempPath(), "timewar-data");
			int seed = 1;
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--seconds": seconds = float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
					case "--data": data = args[i + 1]; break;
					case "--seed": seed = int.Parse(args[i + 1]); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			Directory.CreateDirectory(data);
			Runner run = new Runner(Console.Out, data, seed);
			run.Run(File.ReadAllLines(args[0]), seconds);
			return run.Errors == 0 ? 0 : 1;
		}
	}
}
