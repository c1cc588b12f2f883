using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The challenge scenes the menu's grid names, one per kind (6 targets, 10 shards, 11 statues,
	/// 12 eye zones, 13 name letters), and 19, training: each a ChallengeManager with the screen
	/// furniture (Hud), one spawn on the left facing right, a tracking camera and the props of its
	/// kind in ResetMe, each an objective of the opening tour. Prints "stage" (the manager's
	/// BattleStage), "camera on" (what the camera follows), "next" (the class of a fixed order),
	/// "cheat code" and "banner" (none, FAILURE, SUCCESS or EXCEEDED).
	/// </summary>
	public static class Challenges
	{
		public static void Register()
		{
			Host.Scene(6, "Targets", () => Targets(false));
			Host.Scene(10, "Shards", Shards);
			Host.Scene(11, "Statues", Statues);
			Host.Scene(12, "EyeZones", Zones);
			Host.Scene(13, "Letters", Letters);
			Host.Scene(19, "Training", () => Targets(true));
		}

		/// <summary>
		/// The manager and all but the props: rounds of the given length, the classes in a fixed
		/// order or, with none given, picked before each round; the object for the kind's manager,
		/// named as the scripts find it, first in ResetMe.
		/// </summary>
		static ChallengeManager Challenge(out GameObject kind, string name, float length, int rounds, params BattleClasses[] order)
		{
			GameObject gui = Make.Obj("GUI");
			GameObject go = Make.Obj("ChallengeManager");
			go.AddComponent<AudioSource>();
			ChallengeManager c = go.AddComponent<ChallengeManager>();
			c.RoundLength = length;
			c.Rounds = rounds;
			c.Classes = order;
			c.FixedClassOrder = order.Length > 0;
			c.WinByWaiting = false;
			c.SelectionTime = 3f;
			c.Tracking = true;
			c.LevelMusic = Make.Clip("LevelMusic");
			c.VictoryMusic = Make.Clip("VictoryMusic");
			c.Clock = Hud.Clock(gui);
			c.SelectionPrompt = Hud.Selection(gui);
			c.SelectionPrompt.SetActive(false);
			c.ScoreBoard = Hud.ScoreBoard(gui);
			c.ChalAbilityBox = Hud.AbilityBox(gui);
			c.Pause = Hud.Pause(gui);

			c.BetweenRounds = Make.Number("BetweenRounds", gui, 0, 0.8f, 2).gameObject;
			BetweenRounds next = c.BetweenRounds.AddComponent<BetweenRounds>();
			GameObject[] classes = { next.Knight = Make.Shown("Knight", c.BetweenRounds), next.Mage = Make.Shown("Mage", c.BetweenRounds),
				next.Builder = Make.Shown("Builder", c.BetweenRounds) };
			c.BetweenRounds.SetActive(false);
			GameObject[] banners = { c.FAILURE = Make.Shown("FAILURE", gui), c.SUCCESS = Make.Shown("SUCCESS", gui), c.EXCEEDED = Make.Shown("EXCEEDED", gui) };
			foreach (GameObject b in banners) { b.SetActive(false); }

			GameObject spawn = Make.Obj("Spawn", null, -0.8f, 0);
			spawn.AddComponent<SpriteRenderer>();
			Make.Box(spawn, 0.2f, 0.2f);
			PlayerManager player = spawn.AddComponent<PlayerManager>();
			player.FacingDirection = 1;
			player.SelectDust = Fighters.Dust("SelectDust");
			c.PlayerSpawn = new[] { spawn };
			c.ResetMe = new[] { kind = Make.Obj(name) };

			GameObject cam = Make.Obj("Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			TrackingCam track = cam.AddComponent<TrackingCam>();
			track.Bounds = new Vector2(0.5f, 0.5f);

			Watch.Add(go, "stage", () => c.BattleStage.ToString());
			Watch.Add(go, "camera on", () => track.TrackingObject?.name);
			Watch.Add(go, "next", () => c.BetweenRounds.activeSelf ? Array.Find(classes, k => k.activeSelf).name : null);
			Watch.Add(go, "cheat code", () => GlobalChallenge.CheatingThisRound ? "entered" : null);
			Watch.Add(go, "banner", () => Array.Find(banners, b => b.activeSelf)?.name ?? "none");
			return c;
		}

		/// <summary>A prop of the stage that the opening tour shows.</summary>
		static GameObject Prop(GameObject g, float x, float y)
		{
			g.transform.position = new Vector3(x, y, 0);
			g.AddComponent<Objective>().ObjectiveDust = Fighters.Dust("ObjectiveDust");
			return g;
		}

		/// <summary>
		/// Scene 6: break all four targets in one round of two, two standing at a time, each
		/// bobbing; the knight's slash breaks one. Training (19) has the same targets counted up,
		/// over two shorter rounds played out.
		/// </summary>
		static void Targets(bool training)
		{
			GameObject m;
			ChallengeManager c = Challenge(out m, "TargetManager", training ? 6 : 8, 2);
			c.WinByWaiting = training;
			TargetManager targets = m.AddComponent<TargetManager>();
			targets.TargetCounter = Make.Number("TargetCounter", m, 0, 0.9f, 2).gameObject;
			targets.CountUp = training;
			targets.ExcelTime = 3f;
			targets.TargetList = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject t = targets.TargetList[i] = Prop(Make.Obj("Target" + (i + 1)), -0.4f + 0.4f * i, 0);
				t.tag = "Target";
				Make.Box(t, 0.12f, 0.12f);
				t.AddComponent<AudioSource>();
				Target target = t.AddComponent<Target>();
				target.TargetSprite = Make.Shown("TargetSprite", t);
				target.HitSprites = Make.Sprites("Target", "TargetCracked", "TargetBroken", "TargetShattered");
				target.AlreadyDestroyedSprites = Make.Sprites("GreyTarget", "GreyTargetCracked", "GreyTargetBroken", "GreyTargetShattered");
				target.TargetBreak = Fighters.Dust("TargetBreak");
				Waggles bob = t.AddComponent<Waggles>();
				bob.WaggleSize = new Vector2(0, 0.02f);
				bob.WaggleRate = 3f;
				bob.LocalOffset = t.transform.localPosition;
			}
		}

		/// <summary>
		/// Scene 10: gather the four shards in one round of two, a knight then a mage; two lie up
		/// the way, two down.
		/// </summary>
		static void Shards()
		{
			GameObject m;
			ChallengeManager c = Challenge(out m, "ShardManager", 8, 2, BattleClasses.Knight, BattleClasses.Mage);
			ShardManager shards = m.AddComponent<ShardManager>();
			shards.ShardCounter = Make.Number("ShardCounter", m, 0, 0.9f, 2).gameObject;
			shards.ExcelTime = 1f;
			Array.Resize(ref c.ResetMe, 5);
			for (int i = 0; i < 4; i++)
			{
				GameObject s = c.ResetMe[i + 1] = Prop(Make.Obj("Shard" + (i + 1)), -0.4f + 0.4f * (i % 2), i < 2 ? 0.3f : -0.3f);
				s.tag = "Shard";
				Make.Circle(s, 0.06f);
				Shard shard = s.AddComponent<Shard>();
				shard.Body = Make.Shown("ShardBody", s);
				shard.Shado = Make.Shown("ShardShadow", s);
				shard.NotCollected = Make.Sprite("ShardBody");
				shard.PrevCollected = Make.Sprite("ShardTakenBefore");
				shard.ShardDust = Fighters.Dust("ShardDust");
			}
		}

		/// <summary>
		/// Scene 11: break both mage statues (two hits each) in one round of two, mages both; the
		/// statues shoot down on a slow cycle.
		/// </summary>
		static void Statues()
		{
			GameObject m;
			ChallengeManager c = Challenge(out m, "StatueManager", 8, 2, BattleClasses.Mage, BattleClasses.Mage);
			StatueManager statues = m.AddComponent<StatueManager>();
			statues.TargetCounter = Make.Number("StatueCounter", m, 0, 0.9f, 2).gameObject;
			statues.SuccessCount = 2;
			statues.ExceedTime = 3f;
			statues.StatuesToMonitor = new GameObject[2];
			// The statues shoot a mage's shot of no team, which breaks no statue unless a knight
			// turns it.
			GameObject shot = Fighters.Shot(Teams.None);
			shot.GetComponent<MagicShot>().CanHitTargets = false;
			for (int i = 0; i < 2; i++)
			{
				GameObject s = statues.StatuesToMonitor[i] = Prop(Make.Obj("Statue" + (i + 1)), 0.4f, i == 0 ? 0.3f : -0.3f);
				s.AddComponent<SpriteRenderer>();
				Make.Box(s, 0.16f, 0.16f);
				s.AddComponent<AudioSource>();
				MageStatue statue = s.AddComponent<MageStatue>();
				statue.Hitz = 2;
				statue.CanBeHit = true;
				statue.ShotRate = 1.5f;
				statue.StatueShot = shot;
				statue.ShotSpot = Make.Shown("StatueEye", s, 0, -0.1f);
				statue.ShotSpot.AddComponent<Waggles>().ExternalWaggle = true;
				statue.RedSpot = Make.Shown("RedSpot", s, 0, -0.1f);
				statue.Shardo = Make.Shown("StatueShadow", s);
				statue.DeathSprites = Make.Sprites("Statue", "StatueCrumbling", "StatueFlash", "StatueRubble");
				statue.PurpleEye = Make.Sprite("PurpleEye");
				statue.BlueEye = Make.Sprite("BlueEye");
				statue.GreyEye = Make.Sprite("GreyEye");
				statue.HitClip = Make.Clip("StatueHit");
				statue.DeathClip = Make.Clip("StatueDeath");
				Watch.Add(s, s.name, () => statue.BeginDying ? "broken" : "Hitz " + statue.Hitz);
			}
			c.ResetMe = new[] { m, statues.StatuesToMonitor[0], statues.StatuesToMonitor[1] };
		}

		/// <summary>
		/// Scene 12: open both eyes at once, the upper left one by standing in its zone, the other by
		/// the spined eye (in ResetMe: frozen at each round's end, reset at the next) crossing its
		/// zone. The eye circles inside four walls, clear of that zone, unless a fighter in its way up
		/// the right side turns it left through it: one fighter can't do both, a fighter and its ghost
		/// can. Prints where the eye faces.
		/// </summary>
		static void Zones()
		{
			GameObject m;
			ChallengeManager c = Challenge(out m, "ZoneManager", 6, 2);
			ZoneManager zones = m.AddComponent<ZoneManager>();
			zones.ChallengeManager = c.gameObject;
			zones.SuccessCount = 2;
			zones.ExcelTime = 1f;
			zones.Zones = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject z = zones.Zones[i] = Prop(Make.Obj("EyeZone" + (i + 1)), i == 0 ? -0.8f : 0.1f, i == 0 ? 0.35f : -0.1f);
				Make.Shown("Eye", z);
				Make.Box(z, 0.2f, 0.2f);
				EyeZone eye = z.AddComponent<EyeZone>();
				eye.ZoneMaster = m;
				eye.OrCharacters = i == 0;
				eye.ActyTag = i == 0 ? "" : "OrangeEye";
				Watch.Add(z, z.name, () => eye.Valid ? "open" : "shut");
			}
			for (int s = -1; s <= 1; s += 2)
			{
				Props.Solid("EyeWall", null, -0.3f + 0.8f * s, 0, 0.08f, 1.28f, "Block");
				Props.Solid("EyeWall", null, -0.3f, 0.6f * s, 1.68f, 0.08f, "Block");
			}
			GameObject spined = Props.SpinedEye(null, -0.4f, -0.45f);
			Watch.Add(spined, "eye", () => Props.Facing[spined.GetComponent<SpinedEye>().FacingDirection]);
			c.ResetMe = new[] { m, zones.Zones[0], zones.Zones[1], spined };
		}

		/// <summary>
		/// Scene 13: names rise as letters from below for one round played out; each letter a
		/// slash, hammer, bomb or shot bursts counts.
		/// </summary>
		static void Letters()
		{
			GameObject m;
			ChallengeManager c = Challenge(out m, "NameSpawner", 12, 1);
			c.WinByWaiting = true;
			Prop(m, 0.2f, -0.6f);
			m.AddComponent<AudioSource>().clip = Make.Clip("Splode");
			NameSpawner names = m.AddComponent<NameSpawner>();
			names.SplodeCounter = Make.Number("SplodeCounter", m, 0, 1.5f, 2).gameObject;
			names.Names = new[] { "MAGE", "KNIGHT", "BUILDER" };
			names.Key = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			names.Sprites = Make.Sprites(Array.ConvertAll(names.Key.ToCharArray(), k => k.ToString()));
			names.namspawndelay = 1f;
			GameObject letter = Make.Obj("Letter");
			letter.tag = "SploddieLetter";
			letter.AddComponent<SpriteRenderer>();
			Make.Circle(letter, 0.06f);
			DustBurster burst = letter.AddComponent<DustBurster>();
			burst.ToCreate = Fighters.Dust("LetterDust");
			burst.TotalBursted = 4;
			letter.AddComponent<LetterMover>();
			names.sample = Make.Prefab(letter);
		}
	}
}
