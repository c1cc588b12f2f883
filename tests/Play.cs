using System;
using System.IO;
using System.Runtime.CompilerServices;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example from its start, as the program does, on an input script, in a data folder of
/// its own; a second Run in the same folder is the next start of the game.
/// </summary>
public class Play
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "timewar-test-" + Guid.NewGuid().ToString("N"));
	public Runner Runner;

	public Play()
	{
		Directory.CreateDirectory(Data);
	}

	/// <summary>The output of a run of the given seconds.</summary>
	public string Run(string script, float seconds, int seed = 1)
	{
		StringWriter output = new StringWriter();
		Runner = new Runner(output, Data, seed);
		Runner.Run(script.Split('\n'), seconds);
		Assert.True(Runner.Errors == 0, output.ToString());
		return output.ToString();
	}

	/// <summary>An input script from example/, as the start command is given it.</summary>
	public static string Script(string name, [CallerFilePath] string here = "")
	{
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "example", name));
	}

	/// <summary>Asserts the parts appear in the output in this order.</summary>
	public static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			int found = output.IndexOf(part, at);
			Assert.True(found >= 0, "missing \"" + part + "\" after position " + at + " in:\n" + output);
			at = found + part.Length;
		}
	}
}
