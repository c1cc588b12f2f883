using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Scene 0, the intro: the title runs, the crystal rises, player one picks a fighter (Left mage,
	/// Right knight, Down builder) and walks it into the exit zone, which saves it to OPN.cdn; saved
	/// fighters come back as ghosts. Return skips; then the menu loads.
	/// </summary>
	public static class Intro
	{
		public static void Register()
		{
			Host.Scene(0, "Intro", Build);
		}

		static void Build()
		{
			GameObject seq = Make.Obj("Sequencer");
			Animator anim = seq.AddComponent<Animator>();
			seq.AddComponent<AudioSource>().clip = Make.Clip("Chime");
			BeginningSequence begin = seq.AddComponent<BeginningSequence>();
			begin.MagePos = Make.Shown("MagePos", null, -0.4f, 0);
			begin.KnightPos = Make.Shown("KnightPos", null, 0.4f, 0);
			begin.BuilderPos = Make.Shown("BuilderPos", null, 0, -0.3f);
			begin.SampleMage = Fighters.Fighter(BattleClasses.Mage, Teams.None);
			begin.SampleKnight = Fighters.Fighter(BattleClasses.Knight, Teams.None);
			begin.SampleBuilder = Fighters.Fighter(BattleClasses.Builder, Teams.None);

			GameObject zone = Make.Shown("EnterZone", null, 0, 0.7f);
			Make.Box(zone, 1.6f, 0.2f);
			EnterZone enter = zone.AddComponent<EnterZone>();
			enter.Sequencer = seq;
			enter.EnFade = Make.Prefab(Make.Shown("EnFade"));
			zone.SetActive(false);

			GameObject fractal = Make.Shown("FractalProps", null, 0, 0.2f);
			FractalProps props = fractal.AddComponent<FractalProps>();
			props.Source = true;
			GameObject sample = Make.Shown("Fractal");
			sample.AddComponent<FractalProps>();
			props.Sample = Make.Prefab(sample);

			GameObject crystal = Make.Shown("Crystal", null, 0, 0.2f);
			crystal.SetActive(false);
			GameObject skip = Make.Shown("ReturnToSkip", null, 0, -0.8f);
			skip.SetActive(false);

			// The title clip ends by letting the crystal rise; its bounce sets the fractal going and
			// its end flashes the exit zone in. Proceed fades out to the menu.
			anim.After(1.5f, g => g.GetComponent<BeginningSequence>().ZHULIDOTHETHING = true);
			anim.When("CrystalRise", 0.5f, g => { crystal.SetActive(true); props.OGOG = true; });
			anim.When("CrystalRise", 1.5f, g => g.GetComponent<BeginningSequence>().OtherThing = true);
			anim.When("FlashEnter", 0.3f, g => zone.SetActive(true));
			anim.When("Skippy", 0.3f, g => skip.SetActive(true));
			anim.When("Proceed", 1f, g => g.GetComponent<BeginningSequence>().GotoOptions());

			Watch.Panel(crystal, "crystal");
			Watch.Add(zone, "exit zone", () => !zone.activeSelf ? "hidden" : Array.Exists(Host.Objects, o => o.name == "EnFade(Clone)") ? "a ghost went in" : "shown");
			Watch.Add(fractal, "fractal", () => props.Unders.Length > 0 && props.Unders[0].GetComponent<FractalProps>().Move ? "spreading" : "still");
		}
	}
}
