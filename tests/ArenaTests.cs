/*
 * Checks whole arena matches end to end: each test builds a new Play, runs one of the start
 * command's input scripts through Run, and hands the output to InOrder with the lines the run
 * should print, in the order they occur. A time in front of an expected line pins that event to
 * its moment. No state is shared, since every test starts from its own Play. Two tests also use
 * DoesNotContain, over the whole output or over the part after a marker.
 */
using Xunit;
using static Play;

/// <summary>
/// Arena matches and the results, from the start command's input scripts (menu, arena
/// options, Go, rounds, results, back); and the two slips of TimeWar and the one of CanBePickedUp.
/// </summary>
public class ArenaTests
{
	[Fact]
	public void AMatchPlaysRoundsWithGhostsToAWinnerThenTheResultsGoBackToTheMenu()
	{
		// Round 2 brings round 1's fighters back as ghosts #2 and #3 beside the new picks #4 and
		// #5, so fighter numbers keep counting up across rounds.
		InOrder(new Play().Run(Script("match.txt"), 40), "scene 3 Courtyard", "scores: Blue 0, Purple 0", "round: 1 SelectClass", "Round: 1",
			"Clock: 7", "Clock: 0", "abilities: Knight cooling/cooling, Mage cooling/cooling", "fighter Knight Blue #0: spawned", "Clock: 19",
			"abilities: Knight ready/ready, Mage ready/ready", "abilities: Knight cooling/ready", "scores: Blue 1, Purple 0", "fighter Mage Purple #1: killed",
			"fighter Knight Blue #0: scored", "scores: Blue 2, Purple 0", "round: 2 SelectClass", "fighter Knight Blue #2 (ghost): spawned",
			"fighter Mage Purple #3 (ghost): spawned", "fighter Mage Blue #4: spawned", "fighter Builder Purple #5: spawned", "scores: Blue 3, Purple 0",
			"fighter Mage Purple #3 (ghost): killed", "fighter Knight Blue #2 (ghost): scored", "fighter Builder Purple #5: killed", "scores: Blue 6, Purple 0",
			"round: 2 End", "scene 2 ResultsARoni", "winner: Woarn Blue", "graph: drawing", "table: round 1: Knight 2/4 Mage 0/0; round 2: Mage 4/2 Builder 0/0",
			"TTLRND: 4", "graph: drawn", "press Act1: shown", "39.00 scene 1 OptionsReggie", "menu: Lobby");
	}

	[Fact]
	public void OpenBlindAlternateAndRandomPicksAndPausingOrExitingBetweenRounds()
	{
		// Three matches run in turn, each set up from OptionsReggie with another selection mode;
		// the first is paused and resumed, the second is left through the pause menu's Exit.
		string output = new Play().Run(Script("match-picks.txt"), 62);
		InOrder(output, "picks shown: FlagBlue Mage, FlagPurple Mage", "picks shown: FlagBlue Mage, FlagPurple Knight", "pause icon: PauseOn",
			"round: 1 Pause", "pause menu: shown", "pause choice: Resume", "15.02 pause menu: hidden", "fighter Mage Blue #0: spawned",
			"fighter Knight Purple #1: spawned", "19.02 round: 1 End", "winner: no contest", "press Act1: shown", "scene 1 OptionsReggie",
			"selection: AlternatePick", "scene 3", "fighter Mage Blue #2: spawned", "fighter Knight Purple #3: spawned", "round: 2 SelectClass",
			"pause icon: PauseOn", "round: 2 Pause", "pause choice: Exit", "49.52 round: 2 End", "winner: no contest", "scene 1 OptionsReggie",
			"selection: AllRandom", "scene 3", "round: 1 SelectClass", "Clock: 3", "60.65 selection: hidden", "fighter Mage Blue #4: spawned");
		// No picks may show in the AlternatePick match or the AllRandom one after it. InOrder has
		// already required "selection: AlternatePick", so IndexOf can't give -1 and make Substring
		// throw.
		Assert.DoesNotContain("picks shown", output.Substring(output.IndexOf("AlternatePick")));
	}

	/// <summary>TimeWar.TeamLostPoint: a lost point is taken off the round's total, not added.</summary>
	[Fact]
	public void DeathMatchScoresKillsAndSurvivorsAndATrapKillCostsTheVictimsTeam()
	{
		// The drop from Blue 2 to Blue 1 when Blue's mage #4 dies is the trap kill charged to the
		// victim's team, which is also why round 2's Mage entry in the table holds a negative
		// figure.
		InOrder(new Play().Run(Script("match-deathmatch.txt"), 36), "scene 5 Crypt", "scores: Blue 1, Purple 0", "fighter Mage Purple #1: killed",
			"fighter Knight Blue #0: scored", "scores: Blue 2, Purple 0", "fighter Mage Blue #4: killed", "scores: Blue 1, Purple 0", "scores: Blue 2, Purple 0",
			"fighter Mage Purple #3 (ghost): killed", "fighter Knight Blue #2 (ghost): scored", "scores: Blue 3, Purple 0", "fighter Builder Purple #5: scored",
			"scores: Blue 3, Purple 1", "round: 2 End", "winner: Woarn Blue", "table: round 1: Knight 2/4 Mage 0/0; round 2: Mage 1/-1 Builder 1/1");
	}

	/// <summary>
	/// Scores here count lives, one per team at the start; the last scores line checked leaves only
	/// Red above 0, and Red wins.
	/// </summary>
	[Fact]
	public void StockCountsLivesDownAndWhoHasNoneSitsOutTillTheLastTeamWithLivesWins()
	{
		// Seat two has no new fighter in round 2: seat one's is #6 and seat three's #7.
		InOrder(new Play().Run(Script("match-stock.txt"), 49), "scores: Blue 1, Purple 1, Red 1", "scores: Blue 1, Purple 0, Red 1", "fighter Mage Purple #1: killed", "round: 1 Reset",
			"fighter Knight Red #5 (ghost): spawned", "fighter Knight Blue #6: spawned", "fighter Knight Red #7: spawned", "scores: Blue 0, Purple 0, Red 1",
			"fighter Knight Blue #6: killed", "round: 2 End", "winner: Shree Red");
	}

	/// <summary>CanBePickedUp: the crown the killed mage drops is held three seconds from the knight's pickup.</summary>
	[Fact]
	public void CaptureTheFlagKingOfTheHillAndTheCrownEachScoreAndWin()
	{
		// One match per scoring mode, each back to OptionsReggie before the next. The knight takes
		// the crown at 56.68 and Blue scores at 59.70, 3.02 later.
		InOrder(new Play().Run(Script("match-objectives.txt"), 63), "scoring: CTF", "held: FlagPurple by Blue", "scores: Blue 1, Purple 0", "held: nothing",
			"winner: Woarn Blue", "scene 1 OptionsReggie", "scoring: KoH", "fighter Knight Blue #2: spawned", "scores: Blue 1, Purple 0", "winner: Woarn Blue",
			"scene 1 OptionsReggie", "scoring: Crown", "fighter Knight Blue #4: spawned", "held: Crown by Purple", "fighter Mage Purple #5: killed",
			"56.68 held: Crown by Blue", "59.70 scores: Blue 1, Purple 0", "winner: Woarn Blue");
	}

	/// <summary>TimeWar.MasterTime: a shortened selection (here sudden death's) is not counted into the battle.</summary>
	[Fact]
	public void ATieAtTheRoundLimitGoesToSuddenDeathWithoutTheGhosts()
	{
		string output = new Play().Run(Script("match-sudden.txt"), 38);
		// Selection ends at 30.52 and the clock reads 19 at 30.55 and 18 at 31.52, so its seconds
		// count from the battle, not from the shortened selection.
		InOrder(output, "Rounds: 1", "round: 1 CountPoints", "scores: Blue 1, Purple 1", "round: 1 Reset", "sudden death: shown", "round: 2 SelectClass",
			"Clock: 3", "30.52 selection: hidden", "sudden death: hidden", "30.53 round: 2 Battle", "fighter Knight Blue #4: spawned",
			"fighter Mage Purple #5: spawned", "30.55 Clock: 19", "31.52 Clock: 18", "fighter Mage Purple #5: killed", "scores: Blue 3, Purple 1",
			"round: 2 End", "winner: Woarn Blue", "table: round 1: Builder? 1/1 Mage? 1/1; round 2");
		// Checked over the whole output: sudden death spawns only the new fighters #4 and #5.
		Assert.DoesNotContain("(ghost)", output);
	}
}
