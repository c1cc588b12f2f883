using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each fighter's actions in an arena, from the start command's input scripts; and
/// the two slips of CharacterMovement and those of KnightCode and Bomb.
/// </summary>
public class FighterTests
{
	/// <summary>
	/// Also quick pick: the selection lasts 3.5 seconds; and (KnightCode) a second full
	/// charge in the round lasts as the first did.
	/// </summary>
	[Fact]
	public void TheKnightBlocksShotsForChargesDashesThroughABoulderAndKnocksAShotBack()
	{
		InOrder(new Play().Run(Script("match-knight.txt"), 19), "quick pick: on", "scene 5 Crypt", "boulder: whole", "round: 1 SelectClass", "Clock: 3",
			"10.75 selection: hidden", "fighter Knight Blue #0: spawned",
			"fighter Mage Purple #1: spawned", "16.83 boulder: broken", "18.85 fighter Mage Purple #1: killed");

		// No slash: the knight blocks three more shots and dashes again at 21.5.
		new Play().Run(Script("match-knight.txt").Replace("18.15 PlayerOneAct1 tap", "18.7 PlayerTwoAct1 tap\n20.0 PlayerTwoAct1 tap\n21.5 PlayerOneAct2 tap"), 21.7f);
		Assert.True(Fighter(CharacterClass.Knight, Teams.Blue).GetComponent<KnightCode>().Charged);
	}

	/// <summary>
	/// In round 2 the ghosts do it again; and (CharacterMovement) the second action's ready sound
	/// plays, at its next use.
	/// </summary>
	[Fact]
	public void TheMageKillsWithAChargedShotBlinksWarpsAndDrowns()
	{
		InOrder(new Play().Run(Script("match-mage.txt"), 28.1f), "warps: 0", "fighter Mage Blue #0: spawned", "14.03 fighter Builder Purple #1: killed",
			"16.10 warps: 1", "17.60 fighter Mage Blue #0: killed", "round: 2 Battle", "24.47 fighter Builder Purple #3 (ghost): killed", "26.53 warps: 2",
			"28.03 fighter Mage Blue #2 (ghost): killed");
		Assert.Equal("Act2Cooled", Fighter(CharacterClass.Mage, Teams.Blue).GetComponent<AudioSource>().Playing.name);
	}

	/// <summary>(Bomb.ExplodeCheck) the bomb's dust rises where it lay.</summary>
	[Fact]
	public void TheBuilderBridgesWaterHammersTripsTheSpikesAndBombs()
	{
		InOrder(new Play().Run(Script("match-builder.txt"), 21), "friendly fire: on", "water: water", "fighter Builder Blue #0: spawned",
			"12.32 water: bridge", "14.17 fighter Knight Purple #1: killed", "14.35 water: water", "15.80 spikes: up", "16.40 spikes: down",
			"20.12 fighter Builder Blue #0: killed");
		Assert.True((Array.Find(Host.Objects, g => g.name == "ExplodeDust(Clone)").transform.position - new Vector3(-0.74f, 0.34f, 0)).magnitude < 0.01f);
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
}
