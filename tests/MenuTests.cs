/*
 * Each test drives a Play with lines of a time, a key and "tap", then uses InOrder to check that
 * the expected output lines appear in that order. A Play reused across Run calls keeps its saved
 * files, so later runs see the profiles, arena options or erased records left by earlier ones.
 */
using System.IO;
using Xunit;
using static Play;

/// <summary>The menu, from the start command's input scripts; and its four slips.</summary>
public class MenuTests
{
	/// <summary>(TeamChooser.RelinquishColorChoice) a seat that leaves and joins again on a colour taken meanwhile moves off it.</summary>
	[Fact]
	public void SeatsJoinPickFreeColoursStepBackAndGoOnWhenAllAreReady()
	{
		// Three seats join on different colours. One moves onto Purple, Three leaves, and when One
		// readies on Purple, Two is moved off it to Yellow.
		InOrder(new Play().Run(Script("lobby.txt"), 8), "menu: Lobby", "seat One: Choosing TeamBlue", "seat Two: Choosing TeamPurple",
			"seat Three: Choosing TeamRed", "seat One: Choosing TeamPurple", "seat Three: NotIn", "seat One: Pending TeamPurple Ready",
			"seat Two: Choosing TeamYellow", "seat Two: Pending TeamYellow Ready", "seat One: Waiting TeamPurple", "seat Two: Choosing TeamYellow",
			"seat Two: Waiting TeamYellow", "menu: ModeChoice");

		// Seat One readies on Purple. Two then leaves with Act2 and joins again, and must land on
		// Yellow rather than on Purple.
		InOrder(new Play().Run("0.1 Return tap\n2.0 PlayerOneAct1 tap\n2.5 PlayerTwoAct1 tap\n3.0 PlayerOneRight tap\n3.5 PlayerOneAct1 tap\n"
			+ "4.0 PlayerTwoAct2 tap\n4.5 PlayerTwoAct1 tap\n5.0 PlayerTwoAct1 tap\n", 6), "seat One: Pending TeamPurple Ready", "seat Two: NotIn",
			"seat Two: Choosing TeamYellow", "seat Two: Pending TeamYellow Ready");
	}

	[Fact]
	public void ANewProfileIsSavedAndOfferedAtTheNextStartUnlessSignedInElsewhere()
	{
		Play p = new Play();
		InOrder(p.Run(Script("menu-profiles.txt"), 6), "NameOne: \"NEW\"", "NameOne: \"AAAA\"", "seat One: Waiting TeamBlue AAAA",
			"wrote PDN.cdn (28 bytes)", "NameTwo: \"NEW\"");
		// This Play still has the PDN.cdn written by the first run, so seat One is offered AAAA
		// and is Waiting by 3.02. Seat Two, with AAAA signed in on One, is still offered NEW.
		InOrder(p.Run(Script("menu-profiles.txt"), 6), "NameOne: \"AAAA\"", "3.02 seat One: Waiting TeamBlue AAAA", "NameTwo: \"NEW\"");
	}

	[Fact]
	public void ModeChoiceOpensTheChallengeGridAndRecordsAndQuits()
	{
		InOrder(new Play().Run(Script("menu-modes.txt"), 20), "menu: ModeChoice", "mode: Challenges", "menu: Challenges", "stub 6: open",
			"stub 13: locked", "challenge: 6", "menu: ModeChoice", "mode: Records", "menu: Records", "record: Back", "menu: ModeChoice",
			"mode: Quit", "10.82 quit");
	}

	[Fact]
	public void ArenaOptionsAreSavedShownAgainAndGoLoadsTheArena()
	{
		Play p = new Play();
		InOrder(p.Run(Script("menu-arena.txt"), 9), "scoring: DeathMatch", "VictoryPoints: 10", "RoundLength: 45", "VictoryPoints: 11",
			"RoundLength: 55", "arena: Arena4", "quick pick: on", "scene 4");
		// The first two bytes match the VictoryPoints and RoundLength set above, and the whole
		// file must match.
		Assert.Equal(new byte[] { 11, 55, 99, 2, 4, 1, 0, 0 }, File.ReadAllBytes(Path.Combine(p.Data, "ADN.cdn")));
		string toOptions = Script("menu-arena.txt");
		// The script is replayed only up to the tap at 4.0, so the arena screen must show the
		// saved options again.
		InOrder(p.Run(toOptions.Substring(0, toOptions.IndexOf("4.0 ")), 5),
			"arena: Arena4", "scoring: DeathMatch", "quick pick: on", "VictoryPoints: 11", "RoundLength: 55");
	}

	[Fact]
	public void HoldingAct1InRecordsErasesChallengeResultsThenTheIntroFighters()
	{
		Play p = new Play();
		// CDN.cdn is emptied at 12.52 and OPN.cdn at 17.52, and the menu returns to ModeChoice
		// after each erase.
		InOrder(p.Run(Script("menu-records.txt"), 19), "wrote OPN.cdn (166 bytes)", "menu: Records", "hold to delete: shown",
			"12.52 wrote CDN.cdn (0 bytes)", "menu: ModeChoice", "record: EraseIntroFighters", "17.52 wrote OPN.cdn (0 bytes)", "menu: ModeChoice");
		// With OPN.cdn emptied, a later run must spawn no ghost.
		Assert.DoesNotContain("(ghost)", p.Run("", 1));
	}

	[Fact]
	public void AboutGoesBackOnAnActionTheIdleHintFadesInAndHoldingAct2StepsBack()
	{
		// The timestamps check when About opens and closes, and when the idle hint fades in and
		// out.
		InOrder(new Play().Run(Script("menu-about.txt"), 15), "mode: About", "4.30 menu: About", "5.50 menu: ModeChoice",
			"9.03 idle hint: shown", "10.02 idle hint: hidden", "14.02 seat One: Choosing TeamBlue", "menu: Lobby");
	}

	[Fact]
	public void MouseOverANumberDisplayTypesDigitsBackspacesAndEnters()
	{
		string output = new Play().Run(Script("menu-number.txt"), 6);
		// Typing over 45 first clears it to 0. The digits then give 3 and 30, a backspace at 4.52
		// gives 3, and the next digit makes 35.
		InOrder(output, "RoundLength: 45", "4.12 RoundLength: 0", "RoundLength: 3", "RoundLength: 30", "4.52 RoundLength: 3", "RoundLength: 35");
		Assert.DoesNotContain("RoundLength: 359", output);
	}

	[Fact]
	public void ANewNameIsSignedInEvenWhenAProfileWasSavedBefore()
	{
		Play p = new Play();
		p.Run(Script("menu-profiles.txt"), 5);
		// Seat Two joins first, and seat One then starts a new name.
		string bbbb = "0.1 Return tap\n2.0 PlayerTwoAct1 tap\n2.2 PlayerOneAct1 tap\n2.4 PlayerOneAct1 tap\n2.6 PlayerOneUp tap\n2.8 PlayerOneAct1 tap\n"
			+ "3.0 PlayerOneRight tap\n3.2 PlayerOneAct1 tap\n";
		// Each pass taps Up twice and Act1 once, at i.2, i.4 and i.6 for i from 4 to 7: four
		// rounds for the four letters of BBBB.
		for (int i = 4; i < 8; i++) { bbbb += string.Format("{0}.2 PlayerOneUp tap\n{0}.4 PlayerOneUp tap\n{0}.6 PlayerOneAct1 tap\n", i); }
		// The new name is signed in even though AAAA was saved by the earlier run.
		InOrder(p.Run(bbbb, 8), "NameOne: \"BBBB\"", "seat One: Waiting TeamBlue BBBB");
	}

	/// <summary>NameSignIn.Accept: a new name of blanks only is not saved or signed in.</summary>
	[Fact]
	public void ANameOfBlanksIsRefused()
	{
		string output = new Play().Run("0.1 Return tap\n2.0 PlayerTwoAct1 tap\n2.2 PlayerOneAct1 tap\n2.4 PlayerOneAct1 tap\n2.6 PlayerOneUp tap\n2.8 PlayerOneAct1 tap\n"
			+ "3.0 PlayerOneAct1 tap\n3.2 PlayerOneAct1 tap\n3.4 PlayerOneAct1 tap\n3.6 PlayerOneAct1 tap\n3.8 PlayerOneAct1 tap\n", 5);
		InOrder(output, "seat One: Naming TeamBlue", "NameOne: \"    \"");
		// Accept refuses the blank name, so the seat never reaches Waiting and no 28-byte profile
		// is written.
		Assert.DoesNotContain("seat One: Waiting", output);
		Assert.DoesNotContain("wrote PDN.cdn (28 bytes)", output);
	}

	[Fact]
	public void SteppingBackFromReadyGivesTheColourBack()
	{
		// One readies on Blue and then steps back with Act2. That frees Blue, so Two can move Left
		// onto it.
		InOrder(new Play().Run("0.1 Return tap\n2.0 PlayerOneAct1 tap\n2.2 PlayerTwoAct1 tap\n2.4 PlayerOneAct1 tap\n2.6 PlayerOneAct1 tap\n"
			+ "2.8 PlayerOneAct2 tap\n3.0 PlayerTwoLeft tap", 4), "seat One: Waiting TeamBlue", "seat One: Choosing TeamBlue", "seat Two: Choosing TeamBlue");
	}
}
