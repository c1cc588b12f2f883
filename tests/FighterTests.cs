using System;
using UnityEngine;
using Xunit;
using static IntroTests;

/// <summary>
/// Jobs 19 to 21, each fighter's actions in an arena, from the start command's input scripts; and
/// the two slips of CharacterMovement.
/// </summary>
public class FighterTests
{
	/// <summary>Also quick pick (job 10): the selection lasts 3.5 seconds.</summary>
	[Fact]
	public void TheKnightBlocksShotsForChargesDashesThroughABoulderAndKnocksAShotBack()
	{
		InOrder(new Play().Run(Script("match-knight.txt"), 19), "quick pick: on", "scene 5 Crypt", "boulder: whole", "round: 1 SelectClass", "Clock: 3",
			"10.75 selection: hidden", "fighter Knight Blue #0: spawned",
			"fighter Mage Purple #1: spawned", "16.85 boulder: broken", "18.80 fighter Mage Purple #1: killed");
	}

	[Fact]
	public void TheMageKillsWithAChargedShotBlinksWarpsAndDrowns()
	{
		InOrder(new Play().Run(Script("match-mage.txt"), 18), "warps: 0", "fighter Mage Blue #0: spawned", "14.03 fighter Builder Purple #1: killed",
			"16.12 warps: 1", "17.62 fighter Mage Blue #0: killed");
	}

	[Fact]
	public void TheBuilderBridgesWaterHammersTripsTheSpikesAndBombs()
	{
		InOrder(new Play().Run(Script("match-builder.txt"), 21), "friendly fire: on", "water: water", "fighter Builder Blue #0: spawned",
			"12.33 water: bridge", "14.18 fighter Knight Purple #1: killed", "14.37 water: water", "15.82 spikes: up", "16.42 spikes: down",
			"20.13 fighter Builder Blue #0: killed");
	}

	/// <summary>The fighter of the given class and team in the scene.</summary>
	static GameObject Fighter(CharacterClass c, Teams t)
	{
		return Array.Find(Host.Objects, g => g.GetComponent<CharacterStats>() != null && g.GetComponent<CharacterStats>().MahClass == c && g.GetComponent<CharacterStats>().MahTeam == t);
	}

	/// <summary>CharacterMovement: Up, then Down, are capped at the fighter's speed as Right and Left are.</summary>
	[Fact]
	public void UpAndDownAreCappedLikeLeftAndRight()
	{
		string match = Script("match.txt");
		new Play().Run(match.Substring(0, match.IndexOf("14.6 ")) + "14.6 PlayerOneRight down\n14.6 PlayerTwoUp down\n15.6 PlayerOneRight up\n15.6 PlayerTwoUp up\n"
			+ "15.6 PlayerOneLeft down\n15.6 PlayerTwoDown down\n", 17);
		Vector3 knight = Fighter(CharacterClass.Knight, Teams.Blue).transform.position, mage = Fighter(CharacterClass.Mage, Teams.Purple).transform.position;
		Assert.Equal(knight.x + 0.8f, mage.y - 0.4f, 4);
	}

	/// <summary>CharacterMovement: the second action's ready sound plays, at its next use.</summary>
	[Fact]
	public void TheSecondActionsReadySoundPlays()
	{
		new Play().Run(Script("match-mage.txt"), 17);
		Assert.Equal("Act2Cooled", Fighter(CharacterClass.Mage, Teams.Blue).GetComponent<AudioSource>().Playing.name);
	}
}
