using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

/// <summary>Job 1, the intro, from the start command's input scripts.</summary>
public class IntroTests
{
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

	[Fact]
	public void PickedFighterWalksOutIsSavedAndComesBackAsAGhost()
	{
		Play p = new Play();
		InOrder(p.Run(Script("intro.txt"), 7), "crystal: shown", "exit zone: shown", "3.52 fighter Mage None #0: spawned",
			"wrote OPN.cdn (106 bytes)", "scene 1 OptionsReggie");
		string next = p.Run("6 Return tap", 8);
		InOrder(next, "fighter Mage None #0 (ghost): spawned", "exit zone: a ghost went in", "7.00 scene 1 OptionsReggie");
		Assert.DoesNotContain("wrote OPN.cdn", next);
	}
}
