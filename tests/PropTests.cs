using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The stage props in the arenas, from the start command's input scripts (the
/// courtyard's and the crypt's also catch the slips of StoneDoor, FloorButton, RotateActivate and
/// SpinedEye.FixedUpdate); the calls no script makes, and the slips of PathDrawrer.
/// </summary>
public class PropTests
{
	/// <summary>
	/// The courtyard's props; (StoneDoor.GoAwayNow) back on the button before the door returns, it
	/// stays open till two seconds after the next step off; the wall is whole again in round 2;
	/// (FloorButton) one of two on the button steps off, and it stays down.
	/// </summary>
	[Fact]
	public void AWallBreaksTheFloorButtonWorksTheDoorStatuesAndPoolAndARedirectedShotWakesTheKnightStatues()
	{
		string output = new Play().Run(Script("props-courtyard.txt"), 35);
		InOrder(output, "scene 3 Courtyard", "wall: health 8", "stone door: shut", "vanishing statue: there",
			"statue shot: none", "stone shield: hidden", "pool: water", "knight statues: still", "fighter Mage Purple #1: spawned", "11.32 stone door: open",
			"11.32 statue shot: flying", "11.32 pool: bridge", "11.62 vanishing statue: gone", "11.93 stone shield: shown", "11.95 statue shot: none",
			"12.07 wall: health 4", "13.13 knight statues: striking", "13.33 pool: water", "13.37 wall: health 0", "13.62 knight statues: still",
			"13.93 wall: broken", "13.95 stone shield: hidden", "14.02 vanishing statue: there", "14.88 statue shot: flying", "17.02 vanishing statue: there",
			"18.73 stone door: shut", "27.65 wall: health 8", "round: 2 Battle", "28.22 stone door: open", "28.52 vanishing statue: gone");
		Assert.DoesNotContain("vanishing statue: there", output.Substring(output.IndexOf("round: 2 Battle")));
	}

	/// <summary>
	/// The moat's gates, panel and flying spike; gates and panel are back in round 2, where the
	/// ghosts do it all again.
	/// </summary>
	[Fact]
	public void TheHammerSwapsTheGatesAPanelFallsABridgeDrownsWhoStaysOnItAndTheSpikeKills()
	{
		InOrder(new Play().Run(Script("props-moat.txt"), 27), "scene 4 Moat", "gates: first up", "panel: up", "moat: water", "spike: left",
			"fighter Knight Purple #1: spawned", "12.10 gates: second up", "13.25 panel: fallen", "13.82 moat: bridge", "15.10 spike: right",
			"15.85 moat: water", "15.85 fighter Knight Purple #1: killed", "17.07 fighter Builder Blue #0: killed", "20.63 gates: first up", "20.63 panel: up",
			"round: 2 Battle", "21.97 gates: second up", "23.13 panel: fallen", "23.70 moat: bridge", "25.73 moat: water",
			"25.73 fighter Knight Purple #3 (ghost): killed", "26.93 fighter Builder Blue #2 (ghost): killed");
	}

	/// <summary>The moat's hit orb, warp and shell; orb, warp, shell and spike are as they were in round 2.</summary>
	[Fact]
	public void AShotOrbOpensTheWarpForItsTeamAndAKnockedShellKills()
	{
		InOrder(new Play().Run(Script("props-orb.txt"), 28), "shell: resting at 0.55", "orb: None, warp shut", "moat warps: 0",
			"fighter Mage Blue #0: spawned", "12.28 orb: Blue, warp open to Blue", "13.00 moat warps: 1", "13.57 shell: sliding", "13.68 shell: resting at 0.43",
			"13.68 fighter Mage Blue #0: killed", "27.30 spike: left", "27.30 shell: resting at 0.55", "27.30 orb: None, warp shut", "round: 2 Battle");
	}

	/// <summary>
	/// The crypt's mine, spined eye and chandelier; in round 2 all three are made anew and the
	/// ghosts meet the same ends.
	/// </summary>
	[Fact]
	public void AMineTripsTheEyeGoesRoundItsWallsAndTheChandelierFallsOnItsCarrier()
	{
		InOrder(new Play().Run(Script("props-crypt.txt"), 23), "scene 5 Crypt", "mine: gone", "eye: gone", "10.77 mine: primed", "10.77 eye: right",
			"10.77 chandelier: hovering", "11.97 eye: up", "12.22 mine: flying", "12.23 mine: gone", "12.23 mine hit: MineHitMage",
			"12.23 fighter Mage Purple #1: killed", "12.55 eye: left", "12.63 chandelier: chasing", "14.07 eye: down", "14.15 chandelier: falling",
			"14.63 chandelier: hovering", "14.63 fighter Knight Blue #0: killed", "15.57 eye: right", "18.22 mine: primed", "18.22 eye: right",
			"19.67 mine: flying", "19.68 fighter Mage Purple #3 (ghost): killed", "20.08 chandelier: chasing", "21.63 chandelier: falling",
			"22.12 fighter Knight Blue #2 (ghost): killed");
	}

	/// <summary>
	/// In the moat, the calls no script makes: the sign's font writes a text in pages of two
	/// lines, and the path preview traced South from the top lane crosses the moat and turns back
	/// at its bank with a flashing marker, as it is over water; (PathDrawrer.TracePath) a new trace
	/// hides the old markers.
	/// </summary>
	[Fact]
	public void TheSignWritesPagedTextAndThePathPreviewTurnsBackAtTheBankOverWater()
	{
		new Play().Run(Script("props-orb.txt"), 12);
		GameObject[] pages = Find<SpriteText>().CreateText("MIND THE MOAT!", new Vector3(-0.4f, -0.8f, 0), Color.white, TextFlags.Left, 0.5f, 0.24f);
		Assert.Equal(new[] { "MIND/THE", "MOAT!" }, Array.ConvertAll(pages, Lines));

		GameObject preview = Array.Find(Host.Objects, g => g.name == "PathPreview");
		preview.SetActive(true);
		PathDrawrer path = preview.GetComponent<PathDrawrer>();
		path.TracePath(new Vector3(-0.2f, 0.4f, 0), Directional.South);
		for (int i = 0; i < 45; i++) { Host.Step(); }
		Assert.True((path.MyPath[0].transform.position - new Vector3(-0.2f, -0.11f, 0)).magnitude < 0.02f);
		Assert.True(path.MyPath[0].activeSelf && path.MyPath[0].GetComponent<Flash>().enabled);
		Assert.False(path.MyPath[1].activeSelf);
		Assert.Equal(0, path.FacingDirection);

		// Traced again East, where nothing turns it, no marker of the first trace is left.
		path.TracePath(new Vector3(-0.2f, 0.4f, 0), Directional.East);
		for (int i = 0; i < 45; i++) { Host.Step(); }
		Assert.False(path.MyPath[0].activeSelf);
	}

	/// <summary>A page's letters, line by line.</summary>
	static string Lines(GameObject page)
	{
		string s = string.Empty;
		float y = float.NaN;
		foreach (Transform t in Array.FindAll(Array.ConvertAll(Host.Objects, g => g.transform), t => t.parent == page.transform))
		{
			s += (!float.IsNaN(y) && t.position.y < y ? "/" : "") + t.GetComponent<SpriteRenderer>().sprite.name;
			y = t.position.y;
		}
		return s;
	}

	static T Find<T>() where T : Component
	{
		return Array.Find(Host.Objects, g => g.GetComponent<T>() != null).GetComponent<T>();
	}
}
