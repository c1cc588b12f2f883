/*
 * Runs the intro script, then gives the same Play a second input, so the fighter saved by the
 * first run comes back as a ghost.
 */
using Xunit;
using static Play;

/// <summary>The intro, from the start command's input scripts.</summary>
public class IntroTests
{
	[Fact]
	public void PickedFighterWalksOutIsSavedAndComesBackAsAGhost()
	{
		Play p = new Play();
		InOrder(p.Run(Script("intro.txt"), 7), "crystal: shown", "exit zone: shown", "3.52 fighter Mage None #0: spawned",
			"wrote OPN.cdn (166 bytes)", "scene 1 OptionsReggie");
		string next = p.Run("6 Return tap", 8);
		InOrder(next, "fighter Mage None #0 (ghost): spawned", "exit zone: a ghost went in", "7.00 scene 1 OptionsReggie");
		// The ghost's run must not write the saved file again.
		Assert.DoesNotContain("wrote OPN.cdn", next);
	}
}
