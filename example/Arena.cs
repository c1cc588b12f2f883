using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Scenes 3 to 5, the arenas the menu's arena option lists: TimeWar with the four spawns
	/// (PlayerManagers), the screen furniture (Hud), the hill, the crown and the stage props (Props);
	/// the flags come from PlayerManager.EnableFlag. Prints "round" (number and stage), "scores"
	/// (each team's board, with its sign), "abilities" (each ability box: its fighter's actions
	/// ready or cooling) and "held" (flags or crown carried, and by which team) as the match goes.
	/// </summary>
	public static class Arena
	{
		public static void Register()
		{
			Host.Scene(3, "Courtyard", () => Build(3));
			Host.Scene(4, "Moat", () => Build(4));
			Host.Scene(5, "Crypt", () => Build(5));
		}

		static void Build(int arena)
		{
			GameObject root = Make.Obj("Stage");
			GameObject gui = Make.Obj("GUI");
			GameObject tw = Make.Obj("TimeWar");
			tw.AddComponent<AudioSource>();
			TimeWar war = tw.AddComponent<TimeWar>();
			war.GUIBOX = Make.Obj("GUIBOX", gui);
			war.BlankScoreBoard = Make.Prefab(Hud.ScoreBoard(null));
			war.BlankAbilityBox = Make.Prefab(Hud.AbilityBox(null));
			war.Clock = Hud.Clock(gui);
			war.SelectionPrompt = Hud.Selection(gui);
			war.SelectionPrompt.SetActive(false);
			war.Pause = Hud.Pause(gui);
			war.LevelMusic = Make.Clip("LevelMusic");
			war.VictoryMusic = Make.Clip("VictoryMusic");
			war.SuddenDeathSound = Make.Clip("SuddenDeathSound");
			war.SuddenDeathMusic = Make.Clip("SuddenDeathMusic");
			war.QuickRoundSound = Make.Clip("QuickRoundSound");

			// Left spawns face right (1), right ones left (3).
			war.PlayerArray = new GameObject[4];
			GameObject selectDust = Fighters.Dust("SelectDust");
			for (int i = 0; i < 4; i++)
			{
				GameObject spawn = Make.Shown("Spawn" + (i + 1), root, i % 2 == 0 ? -0.8f : 0.8f, i < 2 ? 0.4f : -0.4f);
				Make.Box(spawn, 0.2f, 0.2f);
				PlayerManager p = spawn.AddComponent<PlayerManager>();
				p.PlayerID = i;
				p.FacingDirection = i % 2 == 0 ? 1 : 3;
				p.SelectDust = selectDust;
				war.PlayerArray[i] = spawn;
			}

			war.KingOHillPts = new[] { Hill(root) };
			war.Crown = Make.Shown("Crown", root);
			Make.Circle(war.Crown, 0.06f);
			CanBePickedUp crown = war.Crown.AddComponent<CanBePickedUp>();
			crown.ScoreOnHold = true;
			crown.ScoreLength = 3f;
			crown.OffSetAmnt = new Vector3(0, 0.12f, 0);
			crown.Shado = Make.Shown("CrownShadow", war.Crown);
			Fighters.Scorer(war.Crown);
			war.Crown.SetActive(false);

			Props.Place(arena, root);
			Watch.Add(tw, "round", () => TimeWar.Round + " " + war.BattleStage);
			Watch.Add(tw, "scores", () =>
			{
				ScoreBox[] boards = All<ScoreBox>(b => true);
				return boards.Length == 0 ? null : string.Join(", ", Array.ConvertAll(boards,
					b => b.Shard.GetComponent<SpriteRenderer>().sprite.name.Substring(4) + " " + b.GetComponent<NumberDisplay>().Number));
			});
			Watch.Add(tw, "abilities", () =>
			{
				AbilityBox[] boxes = All<AbilityBox>(b => b.TrackingCharacter != null);
				return boxes.Length == 0 ? null : string.Join(", ", Array.ConvertAll(boxes,
					b => b.TrackingCharacter.GetComponent<CharacterStats>().MahClass + " " + Ready(b.FirstAbilityDark) + "/" + Ready(b.SecondAbilityDark)));
			});
			Watch.Add(tw, "held", () =>
			{
				CanBePickedUp[] held = All<CanBePickedUp>(c => c.owned);
				return held.Length == 0 ? "nothing" : string.Join(", ", Array.ConvertAll(held, c => c.name.Replace("(Clone)", "") + " by " + c.LastOwner));
			});
		}

		/// <summary>The scene's scripts of type T that pass keep.</summary>
		static T[] All<T>(Func<T, bool> keep) where T : Component
		{
			return Array.FindAll(Array.ConvertAll(Host.Objects, o => o.GetComponent<T>()), c => c != null && keep(c));
		}

		/// <summary>An ability is cooling while its dark cover shows.</summary>
		static string Ready(GameObject dark)
		{
			return dark.GetComponent<SpriteRenderer>().color.a > 0 ? "cooling" : "ready";
		}

		/// <summary>The hill: standing in its box alone scores every TeamScoreLength seconds.</summary>
		static GameObject Hill(GameObject root)
		{
			GameObject h = Make.Obj("Hill", root);
			Make.Box(h, 0.48f, 0.48f);
			h.AddComponent<AudioSource>();
			Hill hill = h.AddComponent<Hill>();
			hill.Enter = Make.Clip("HillEnter");
			hill.Contested = Make.Clip("HillContested");
			hill.TopBorder = Make.Shown("HillTop", h);
			hill.BottomBorder = Make.Shown("HillBottom", h);
			hill.LeftBorder = Make.Shown("HillLeft", h);
			hill.RightBorder = Make.Shown("HillRight", h);
			hill.Zone = Make.Shown("HillZone", h);
			Fighters.Scorer(h);
			h.SetActive(false);
			return h;
		}
	}
}
