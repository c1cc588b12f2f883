/*
 * Checks the challenges and training end to end by running input scripts, whole, cut short or
 * written inline, through Play.Run and matching the printed lines with InOrder. Passed writes the
 * results file before Run, so a start loads those challenges as succeeded and the grid opens the
 * ones they unlock. An expected line ending in Environment.NewLine must end right there, so a
 * laurel after "open" fails it.
 */
using System;
using System.IO;
using Xunit;
using static Play;

/// <summary>The challenges and training, from the start command's input scripts; and five slips.</summary>
public class ChallengeTests
{
	/// <summary>A game whose earlier starts succeeded at these challenges, saved as the game saves them.</summary>
	static Play Passed(params int[] ids)
	{
		Play p = new Play();
		// File.Create replaces any CDN.cdn in the Play's Data folder; the using block closes the
		// writer before Run reads it. With no ids the file is empty.
		using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(p.Data, "CDN.cdn"))))
		{
			// One record per id, each marked Succeeded; a repeated id writes a second record.
			foreach (int id in ids) { new ChallengeResults(id) { Status = (int)ChallengeStates.Succeeded }.ToBinary(w); }
		}
		return p;
	}

	[Fact]
	public void TheGridLaunchesTargetsExceededWithTheGhostsHelpThenShowsTheLaurelUnlocksAndRelaunches()
	{
		string output = new Play().Run(Script("challenge-targets.txt"), 35);
		InOrder(output, "stub 11: locked", "challenge: 6", "scene 6 Targets", "camera on: Target1", "camera on: Target4", "stage: SelectClass",
			"picks shown: FlagBlue Knight", "fighter Knight Blue #0: spawned", "TargetCounter: 2", "stage: SelectClass", "fighter Knight Blue #1 (ghost): spawned",
			"TargetCounter: 0", "banner: EXCEEDED", "wrote CDN.cdn (60 bytes)", "menu: Challenges", "stub 6: exceeded ExceededLaurel", "stub 11: open",
			"Conditions: \"DONE FASTER THAN ASKED\"", "challenge: 11", "34.02 scene 6 Targets");
		// The relaunch goes to challenge 11, the one just unlocked, never on to 12.
		Assert.DoesNotContain("challenge: 12", output);
	}

	/// <summary>(GlobalChallenge.LoadChallengeStates) signed out again, the grid shows no result of the profile.</summary>
	[Fact]
	public void ShardsInAFixedOrderAreGatheredWithTheGhostAndTheSuccessIsSavedToTheProfile()
	{
		// Used twice: whole, then cut at its first "33.0 " with new lobby input appended; without
		// that timestamp Substring(0, -1) would throw.
		string shards = Script("challenge-shards.txt");
		string output = new Play().Run(shards, 34);
		InOrder(output, "PlayerOneName: \"AAAA\"", "scene 10 Shards", "camera on: Shard4", "next: Knight", "BetweenRounds: 1",
			"fighter Knight Blue #0: spawned", "ShardCounter: 2", "next: Mage", "BetweenRounds: 2", "fighter Knight Blue #1 (ghost): spawned",
			"fighter Mage Blue #2: spawned", "banner: SUCCESS", "wrote PDN.cdn (88 bytes)", "stub 10: open SuccessLaurel", "stub 12: open");
		// With AAAA signed in, the success goes to PDN.cdn only.
		Assert.DoesNotContain("wrote CDN.cdn", output);

		// Back in the lobby seat one leaves, which signs AAAA out, joins again and is ready.
		InOrder(new Play().Run(shards.Substring(0, shards.IndexOf("33.0 ")) + "33.0 PlayerOneAct2 tap\n33.2 PlayerOneAct1 tap\n33.4 PlayerOneAct1 tap\n"
			+ "33.6 PlayerOneAct1 tap\n", 35), "33.02 seat One: NotIn", "PlayerOneName: \"\"", "stub 10: open" + Environment.NewLine, "stub 12: locked");
	}

	[Fact]
	public void StatuesUnlockedByTargetsAreBrokenByTwoMages()
	{
		// Passed(6) opens stub 11 at start.
		InOrder(Passed(6).Run(Script("challenge-statues.txt"), 31), "stub 11: open", "scene 11 Statues", "camera on: Statue2", "next: Mage",
			"Statue1: Hitz 1", "Statue1: broken", "fighter Mage Blue #1 (ghost): spawned", "Statue2: broken", "StatueCounter: 0", "banner: SUCCESS",
			"stub 11: open SuccessLaurel", "stub 13: locked");
	}

	/// <summary>ZoneManager.Reset: the zone the knight was removed from is shut at round 2, till its ghost walks in.</summary>
	[Fact]
	public void TheGhostHoldsOneZoneWhileTheKnightTurnsTheSpinedEyeThroughTheOther()
	{
		// Passed(10) opens stub 12. EyeZone1 shuts at 17.87 and opens again at 18.57, 0.70 later.
		InOrder(Passed(10).Run(Script("challenge-zones.txt"), 30), "scene 12 EyeZones", "EyeZone1: shut", "EyeZone2: shut", "fighter Knight Blue #0: spawned",
			"EyeZone1: open", "17.87 EyeZone1: shut", "fighter Knight Blue #1 (ghost): spawned", "18.57 EyeZone1: open", "eye: up", "eye: left",
			"EyeZone2: open", "banner: SUCCESS", "stub 12: open SuccessLaurel");
	}

	/// <summary>SpinedEye.Reset: the eye, frozen at round 1's end, patrols again in round 2 (nobody moves).</summary>
	[Fact]
	public void TheSpinedEyeFrozenAtTheRoundsEndPatrolsAgainInTheNext()
	{
		string zones = Script("challenge-zones.txt");
		// The cut drops all input from the first "9.2 " on, so the round plays out untouched and
		// ends in FAILURE.
		InOrder(Passed(10).Run(zones.Substring(0, zones.IndexOf("9.2 ")), 25), "eye: left", "(ghost): spawned", "eye: up", "eye: left", "banner: FAILURE");
	}

	[Fact]
	public void RisingLettersBurstAndCountAndTheRoundPlayedOutSucceeds()
	{
		InOrder(Passed(6, 10, 11, 12).Run(Script("challenge-letters.txt"), 28), "stub 13: open", "scene 13 Letters", "camera on: NameSpawner",
			"fighter Mage Blue #0: spawned", "SplodeCounter: 1", "SplodeCounter: 8", "banner: SUCCESS", "stub 13: open SuccessLaurel");
	}

	[Fact]
	public void SpawnEndsTheRoundF5RestartsAsAFailureTheCheatAndPauseExitGoUnrecorded()
	{
		string output = new Play().Run(Script("challenge-keys.txt"), 24);
		InOrder(output, "stage: Battle", "fighter Knight Blue #0: spawned", "stage: Reset", "stage: SelectClass", "stage: Begin", "wrote CDN.cdn (60 bytes)",
			"stage: SelectClass", "cheat code: entered", "fighter Builder Blue #1: spawned", "pause menu: shown",
			"pause menu: hidden", "pause menu: shown", "pause choice: Exit", "banner: FAILURE", "scene 1 OptionsReggie", "stub 6: open", "Fails6: 1");
		// Fails6 stays at 1: the F5 restart is counted, the later FAILURE through Exit is not.
		Assert.DoesNotContain("Fails6: 2", output);
	}

	[Fact]
	public void TrainingFromTheModeMenuCountsTargetsRestartsAndIsNeverRecorded()
	{
		string output = new Play().Run(Script("training.txt"), 40);
		InOrder(output, "wrote CDN.cdn (0 bytes)", "mode: Training", "scene 19 Training", "TargetCounter: 1", "stage: Begin", "TargetCounter: 2",
			"fighter Knight Blue #2 (ghost): spawned", "banner: SUCCESS", "scene 1 OptionsReggie", "menu: ModeChoice");
		// The empty write at start comes before scene 19, so the cut leaves it out and any write
		// during training fails the check.
		Assert.DoesNotContain("wrote CDN.cdn", output.Substring(output.IndexOf("scene 19")));
	}

	[Fact]
	public void TheShardCounterShowsNoneLeftOnceTheLastIsTaken()
	{
		string shards = Script("challenge-shards.txt");
		// Kept up to the first "11.1 ", then four held moves, up, right, down and left, take the
		// last shards.
		string alone = shards.Substring(0, shards.IndexOf("11.1 ")) + "11.1 PlayerOneUp down\n11.5 PlayerOneUp up\n11.5 PlayerOneRight down\n12.6 PlayerOneRight up\n"
			+ "12.6 PlayerOneDown down\n13.4 PlayerOneDown up\n13.4 PlayerOneLeft down\n14.1 PlayerOneLeft up\n";
		InOrder(new Play().Run(alone, 16), "fighter Knight Blue #0: spawned", "ShardCounter: 1", "ShardCounter: 0", "banner: SUCCESS");
	}

	[Fact]
	public void ErasedChallengeResultsAreGoneFromTheGrid()
	{
		Play p = Passed(6);
		// Stub 6 first shows its laurel; after the erase the file is rewritten empty, stub 6 shows
		// plain "open" and stub 11 is locked again.
		InOrder(p.Run("0.1 Return tap\n2.0 PlayerOneAct1 tap\n2.2 PlayerOneAct1 tap\n2.4 PlayerOneAct1 tap\n3.0 PlayerOneDown tap\n3.2 PlayerOneAct1 tap\n"
			+ "4.0 PlayerOneAct2 down\n7.5 PlayerOneAct2 up\n8.0 PlayerOneDown tap\n8.2 PlayerOneDown tap\n8.4 PlayerOneAct1 tap\n9.5 PlayerOneAct1 down\n"
			+ "12.51 PlayerOneAct1 up\n13.5 PlayerOneUp tap\n13.7 PlayerOneUp tap\n13.9 PlayerOneAct1 tap\n", 15),
			"stub 6: open SuccessLaurel", "wrote CDN.cdn (0 bytes)", "stub 6: open" + Environment.NewLine, "stub 11: locked");
	}
}
