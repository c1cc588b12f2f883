using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// A match's screen furniture, for the arenas and the challenges alike: the score board and
	/// ability box (TimeWar copies them as prefabs), the clock, the class selection prompt and the
	/// pause menu, each built under a parent with the watch lines a player would read off it.
	/// </summary>
	public static class Hud
	{
		/// <summary>A team's score (NumberDisplay) with its flag, ability frame and player name.</summary>
		public static GameObject ScoreBoard(GameObject parent)
		{
			GameObject g = Make.Number("Score", parent, 0, 0, 3).gameObject;
			ScoreBox box = g.AddComponent<ScoreBox>();
			box.Shard = Make.Shown("Shard", g, -0.3f, 0);
			box.AbilityBox = Make.Shown("AbilityFrame", g, 0, -0.2f);
			box.ConditionText = Make.Text("PlayerName", g, -0.2f, 0.12f, 4, 1).gameObject;
			return g;
		}

		/// <summary>
		/// The two action icons of the fighter it tracks, each with a dark cooldown cover and a
		/// flash when ready; sprites per class in the order knight, mage, builder.
		/// </summary>
		public static GameObject AbilityBox(GameObject parent)
		{
			GameObject g = Make.Obj("AbilityBox", parent);
			g.AddComponent<AudioSource>().clip = Make.Clip("AbilityReady");
			AbilityBox a = g.AddComponent<AbilityBox>();
			a.ClassOrder = new[] { CharacterClass.Knight, CharacterClass.Mage, CharacterClass.Builder };
			Func<string, Sprite[]> icons = s => Make.Sprites("Knight" + s, "Mage" + s, "Builder" + s);
			a.FirstAbilities = icons("Act1");
			a.SecondAbilities = icons("Act2");
			a.FirstAbilitiesDark = icons("Act1Dark");
			a.SecondAbilitiesDark = icons("Act2Dark");
			a.FirstAbilitiesFlash = icons("Act1Flash");
			a.SecondAbilitiesFlash = icons("Act2Flash");
			a.FirstAbility = Make.Shown("FirstAbility", g, -0.1f, 0);
			a.FirstAbilityDark = Make.Shown("FirstAbilityDark", g, -0.1f, 0);
			a.FirstAbilityFlash = Make.Shown("FirstAbilityFlash", g, -0.1f, 0);
			a.SecondAbility = Make.Shown("SecondAbility", g, 0.1f, 0);
			a.SecondAbilityDark = Make.Shown("SecondAbilityDark", g, 0.1f, 0);
			a.SecondAbilityFlash = Make.Shown("SecondAbilityFlash", g, 0.1f, 0);
			return g;
		}

		/// <summary>
		/// The round clock in whole seconds (it has no point sprite), never below zero; it ticks over
		/// the last ones.
		/// </summary>
		public static GameObject Clock(GameObject parent)
		{
			NumberDisplay n = Make.Number("Clock", parent, 0, 1.2f, 3);
			n.InputString = "0123456789";
			n.Min = 0;
			GameObject g = n.gameObject;
			g.AddComponent<AudioSource>().clip = Make.Clip("Tick");
			return g;
		}

		static readonly string[] Choices = { "Knight", "Mage", "Builder", "Random" };

		/// <summary>
		/// The class selection prompt: Left knight, Up mage, Right builder, Down random; the round
		/// number, the pause icon and the sudden death sign. Prints "selection", "pause icon",
		/// "sudden death" and, in open pick, "picks shown" (each flag and the class it sits under).
		/// </summary>
		public static GameObject Selection(GameObject parent)
		{
			GameObject g = Make.Obj("Selection", parent);
			g.AddComponent<AudioSource>();
			SelectionScreenie s = g.AddComponent<SelectionScreenie>();
			s.BackFade = Make.Shown("BackFade", g);
			GameObject[] at = { s.KnightPosition = Make.Shown("KnightChoice", g, -0.8f, 0.3f), s.MagePosition = Make.Shown("MageChoice", g, 0, 0.3f),
				s.BuilderPosition = Make.Shown("BuilderChoice", g, 0.8f, 0.3f), s.RanPosition = Make.Shown("RandomChoice", g, 0, -0.5f) };
			s.RandomBar = Make.Shown("RandomBar", g, 0, -0.5f);
			s.RoundNud = Make.Number("Round", g, 0, 0.8f, 2).gameObject;
			s.SuddenDeath = Make.Shown("SuddenDeath", g, 0, 0.6f);
			s.SuddenDeath.SetActive(false);
			s.PauseIcon = Make.Shown("PauseIcon", g, 1.2f, -0.8f);
			s.PauseOff = s.PauseIcon.GetComponent<SpriteRenderer>().sprite = Make.Sprite("PauseOff");
			s.PauseOn = Make.Sprite("PauseOn");
			s.RestartPrompt = Make.Shown("RestartPrompt", g, 0, -0.8f);
			s.RestartPrompt.SetActive(false);
			s.Shooters = new[] { Make.Obj("ShooterLeft", g, -1.2f, 0), Make.Obj("ShooterRight", g, 1.2f, 0) };
			foreach (GameObject shooter in s.Shooters)
			{
				shooter.AddComponent<SpriteRenderer>();
				Fighters.Duster(shooter, "SelectionDust").SameSprite = false;
			}

			Watch.Panel(g, "selection");
			Watch.Panel(s.SuddenDeath, "sudden death");
			Watch.Add(g, "pause icon", () => g.activeInHierarchy ? s.PauseIcon.GetComponent<SpriteRenderer>().sprite.name : null);
			Watch.Add(g, "picks shown", () =>
			{
				string picks = string.Empty;
				foreach (Transform t in Array.FindAll(Array.ConvertAll(Host.Objects, o => o.transform), t => t.parent == g.transform && t.name == "Parker"))
				{
					int best = 0;
					for (int i = 1; i < at.Length; i++)
					{
						if (Off(t, at[i], i) < Off(t, at[best], best)) { best = i; }
					}
					picks += (picks.Length > 0 ? ", " : "") + t.GetComponent<SpriteRenderer>().sprite.name + " " + Choices[best];
				}
				return picks.Length > 0 ? picks : null;
			});
			return g;
		}

		/// <summary>How far a shown flag is from where it sits under a choice (random sits higher).</summary>
		static float Off(Transform flag, GameObject choice, int i)
		{
			return (flag.position - choice.transform.position - new Vector3(0, i == 3 ? -0.24f : -0.48f, 0)).magnitude;
		}

		/// <summary>
		/// The pause menu: Resume and Exit (hold Act1 on it), a selector either side and the
		/// flashing hold bar. Prints "pause menu" and "pause choice".
		/// </summary>
		public static GameObject Pause(GameObject parent)
		{
			GameObject g = Make.Obj("Pause", parent);
			g.AddComponent<AudioSource>().clip = Make.Clip("Mov");
			PauseManager p = g.AddComponent<PauseManager>();
			GameObject menu = Make.Shown("PauseMenu", g);
			p.Elements = new[] { menu };
			p.Buttons = new[] { Make.Shown("Resume", menu, 0, 0.2f), Make.Shown("Exit", menu, 0, -0.2f) };
			p.LeftSelector = Make.Shown("LeftSelector", menu, -0.6f, 0.2f);
			p.RightSelector = Make.Shown("RightSelector", menu, 0.6f, 0.2f);
			p.BackFlash = Make.Shown("BackFlash", menu, 0, -0.2f);
			p.BackFlash.AddComponent<Flash>();
			menu.SetActive(false);
			Watch.Panel(menu, "pause menu");
			Watch.Add(menu, "pause choice", () => menu.activeInHierarchy ? Array.Find(p.Buttons, b => Mathf.Abs(b.transform.position.y - p.LeftSelector.transform.position.y) < 0.01f)?.name : null);
			return g;
		}
	}
}
