using UnityEngine;

namespace Example
{
	/// <summary>
	/// The fighter prefabs: a knight, mage and builder per team (Teams.None for the intro's
	/// samples), each a body on layer 8 with its stats, movement, recorded input and ghost, and the
	/// weapon children its class's scripts expect.
	/// </summary>
	public static class Fighters
	{
		public static GameObject Fighter(BattleClasses cls, Teams team)
		{
			GameObject f = Make.Shown(cls.ToString());
			f.layer = 8;
			Animator anim = f.AddComponent<Animator>();
			f.AddComponent<Rigidbody2D>().drag = 8f;
			Make.Circle(f, 0.08f, false);
			AudioSource audio = f.AddComponent<AudioSource>();

			// ScriptController's Start makes the event list CharacterStats' Start records the spawn
			// in, so it comes first. HumanController, like ScriptController, comes before
			// CharacterMovement, so a press acts in the frame it is recorded in, live or replayed.
			Sprite[] frames = Make.Sprites(cls + "Frame0", cls + "Frame1", cls + "Frame2", cls + "Frame3");
			ScriptController script = f.AddComponent<ScriptController>();
			script.DeathSprites = frames;
			script.LostSoulz = Soul();
			CharacterStats stats = f.AddComponent<CharacterStats>();
			stats.MahClass = (CharacterClass)(int)cls;
			stats.MahTeam = team;
			stats.Speed = 0.8f;
			stats.Acceleration = 400f;
			stats.MaxHealth = 1f;

			f.AddComponent<HumanController>();
			CharacterMovement move = f.AddComponent<CharacterMovement>();
			move.AS = audio;
			move.Act1Cooled = Make.Clip("Act1Cooled");
			move.Act2Cooled = Make.Clip("Act2Cooled");

			f.AddComponent<AnimationAssist>().Frames = frames;

			switch (cls)
			{
				case BattleClasses.Knight: Knight(f, anim); break;
				case BattleClasses.Mage: Mage(f, anim, team); break;
				case BattleClasses.Builder: Builder(f, anim, team); break;
			}
			return Make.Prefab(f);
		}

		public static readonly Teams[] AllTeams = { Teams.Red, Teams.Blue, Teams.Purple, Teams.Yellow };
		static readonly Color[] colours = { new Color(0.9f, 0.2f, 0.2f), new Color(0.2f, 0.4f, 0.9f), new Color(0.6f, 0.2f, 0.8f), new Color(0.9f, 0.8f, 0.2f) };

		/// <summary>Fills the menu's PermaPlayerOptions with every team's prefabs, sprites and colour.</summary>
		public static void TeamAssets(PermaPlayerOptions p)
		{
			p.TheTeams = AllTeams;
			p.TheKnights = System.Array.ConvertAll(AllTeams, t => Fighter(BattleClasses.Knight, t));
			p.TheMages = System.Array.ConvertAll(AllTeams, t => Fighter(BattleClasses.Mage, t));
			p.TheBuilders = System.Array.ConvertAll(AllTeams, t => Fighter(BattleClasses.Builder, t));
			p.ThePoints = System.Array.ConvertAll(AllTeams, Point);
			p.TheActualFlags = System.Array.ConvertAll(AllTeams, Flag);
			p.TheFlags = System.Array.ConvertAll(AllTeams, t => Make.Sprite("Flag" + t));
			p.TheSpawns = System.Array.ConvertAll(AllTeams, t => Make.Sprite("Spawn" + t));
			p.VictorySprats = System.Array.ConvertAll(AllTeams, t => Make.Sprite("Victory" + t));
			p.AbilityBoxSprites = System.Array.ConvertAll(AllTeams, t => Make.Sprite("AbilityBox" + t));
			p.TeamColors = colours;
		}

		/// <summary>
		/// The point a team scores: it reports itself to TimeWar when it starts and is cleared at
		/// the next round.
		/// </summary>
		public static GameObject Point(Teams team)
		{
			GameObject point = Make.Shown("Point" + team);
			point.AddComponent<AudioSource>().clip = Make.Clip("PointClip");
			PointScore score = point.AddComponent<PointScore>();
			score.MahTeam = team;
			score.Negapoint = Make.Sprite("Negapoint");
			score.Antipointclip = Make.Clip("Antipointclip");
			point.AddComponent<DestroyMeOnTimeCycle>();
			return Make.Prefab(point);
		}

		/// <summary>A team's flag for capture the flag; its body lets a carried flag touch the one at home.</summary>
		public static GameObject Flag(Teams team)
		{
			GameObject flag = Make.Shown("Flag" + team);
			flag.tag = "Flag";
			Make.Circle(flag, 0.08f);
			flag.AddComponent<Rigidbody2D>();
			CanBePickedUp pick = flag.AddComponent<CanBePickedUp>();
			pick.ExcludePickup = team;
			pick.Shado = Make.Shown("FlagShadow", flag);
			flag.AddComponent<FlagResponse>().MahTeam = team;
			Scorer(flag);
			return Make.Prefab(flag);
		}

		/// <summary>The ghost a fighter leaves: it walks back through the recorded positions.</summary>
		static GameObject Soul()
		{
			GameObject soul = Make.Obj("LostSoul");
			soul.AddComponent<LostSoul>().LostSoulSprite = Make.Shown("LostSoulSprite", soul);
			return Make.Prefab(soul);
		}

		/// <summary>A placeholder dust particle that drifts, fades and goes.</summary>
		public static GameObject Dust(string name)
		{
			GameObject d = Make.Shown(name);
			d.AddComponent<AudioSource>().enabled = false;
			d.AddComponent<PixelDust>();
			return Make.Prefab(d);
		}

		/// <summary>A Duster on g leaving dust of the given name.</summary>
		public static Duster Duster(GameObject g, string dust, bool away = true)
		{
			Duster d = g.AddComponent<Duster>();
			d.DustObjie = Dust(dust);
			d.DustAway = away;
			return d;
		}

		/// <summary>Sends each team's point for what g scores with.</summary>
		public static ScoreChooser Scorer(GameObject g)
		{
			ScoreChooser chooser = g.AddComponent<ScoreChooser>();
			chooser.TeamArray = AllTeams;
			chooser.ScoreArray = System.Array.ConvertAll(AllTeams, Point);
			return chooser;
		}

		/// <summary>
		/// The child holding the weapons, turned to the facing direction (CardinalDirection 0 up, 1
		/// right, 2 down, 3 left) as the facing clips do, which also show that direction's frame.
		/// </summary>
		static GameObject Arm(GameObject f, Animator anim)
		{
			anim.When("CardinalDirection", 0, g =>
			{
				int d = g.GetComponent<Animator>().GetInteger("CardinalDirection");
				g.transform.FindChild("Arm").rotation = Quaternion.Euler(0, 0, 90 - 90 * d);
				g.GetComponent<AnimationAssist>().CurFrame = d;
			});
			return Make.Obj("Arm", f);
		}

		static void Done(GameObject g, params string[] triggers)
		{
			foreach (string t in triggers) { g.GetComponent<Animator>().ResetTrigger(t); }
		}

		/// <summary>
		/// Sword and shield on the arm: Action1 swings the sword (its collider on for a moment),
		/// Action2 sets KnightCode going, spending the charges blocked shots gave.
		/// </summary>
		static void Knight(GameObject f, Animator anim)
		{
			GameObject arm = Arm(f, anim);
			GameObject sword = Make.Shown("Sword", arm, 0.14f, 0);
			sword.tag = "Sword";
			Make.Circle(sword, 0.1f).enabled = false;
			SwordCollider cut = sword.AddComponent<SwordCollider>();
			cut.SparkDust = Dust("SparkDust");
			cut.SparkSpot = sword;
			cut.KillDust = Dust("KillDust");
			GameObject shield = Make.Shown("Shield", arm, 0.09f, 0);
			shield.tag = "Shield";
			Make.Circle(shield, 0.06f);
			shield.AddComponent<AudioSource>().clip = Make.Clip("ShieldPing");

			KnightCode knight = f.AddComponent<KnightCode>();
			knight.MahSword = sword;
			knight.AfterDeathSword = Make.Sprite("AfterDeathSword");
			knight.ChargeForce = 60f;
			knight.ChargeWaggler = Make.Shown("ChargeWaggler", f);
			Duster(knight.ChargeWaggler, "ChargeDust").enabled = false;
			knight.ChargeWaggler.AddComponent<Waggles>().WaggleSize = new Vector2(0.02f, 0.02f);
			Duster(f, "KnightTrail", false);

			anim.When("Action1", 0.05f, g => g.GetComponent<KnightCode>().MahSword.GetComponent<CircleCollider2D>().enabled = true);
			anim.When("Action1", 0.25f, g =>
			{
				g.GetComponent<KnightCode>().MahSword.GetComponent<CircleCollider2D>().enabled = false;
				Done(g, "Action1", "Action1Cascade");
			});
			anim.When("Action2", 0.05f, g => g.GetComponent<KnightCode>().GOGOGOG = true);
			anim.When("Action2", 0.3f, g =>
			{
				g.GetComponent<KnightCode>().GOGOGOG = false;
				Done(g, "Action2");
			});
		}

		/// <summary>
		/// The staff's MagicShooter and MageCode: Action1 starts charging and letting go fires,
		/// Action2 blinks (or warps), then checks for water where it lands.
		/// </summary>
		static void Mage(GameObject f, Animator anim, Teams team)
		{
			GameObject staff = Make.Obj("Staff", Arm(f, anim), 0.12f, 0);
			staff.AddComponent<MagicShooter>().Shot = Shot(team);
			MageCode mage = f.AddComponent<MageCode>();
			mage.ChargeEffect = Make.Shown("ChargeEffect", f);
			mage.ChargeEffect.SetActive(false);

			anim.When("Action1", 0, g =>
			{
				Make.Call(g.GetComponent<MageCode>(), "StartChargin");
				g.GetComponent<MageCode>().Chargins = true;
			});
			anim.When("Act1Released", 0, g =>
			{
				MageCode m = g.GetComponent<MageCode>();
				if (m.Chargins)
				{
					m.Chargins = false;
					m.ChargeEffect.SetActive(false);
					g.transform.FindChild("Arm/Staff").GetComponent<MagicShooter>().CreateShot = true;
				}
				Done(g, "Action1", "Action1Cascade");
			});
			anim.When("Action2", 0.1f, g => Make.Call(g.GetComponent<MageCode>(), "DoAWarpCheck"));
			anim.When("Action2", 0.2f, g =>
			{
				g.GetComponent<MageCode>().MahDrownCheck();
				Done(g, "Action2");
			});
		}

		/// <summary>The mage's shot, of the mage's team: it waggles, trails and bursts into dust.</summary>
		public static GameObject Shot(Teams team)
		{
			GameObject s = Make.Shown("MagicShot");
			s.tag = "Shot";
			Make.Circle(s, 0.05f);
			s.AddComponent<Rigidbody2D>();
			s.AddComponent<AudioSource>();
			MagicShot shot = s.AddComponent<MagicShot>();
			shot.OwningTeam = team;
			shot.GOGOGClip = Make.Clip("GOGOGClip");
			shot.ReboundClip = Make.Clip("ReboundClip");
			shot.MagicHitClip = Make.Clip("MagicHitClip");
			shot.KillDust = Dust("KillDust");
			shot.Wagglers = new[] { Make.Shown("Wisp", s), Make.Shown("Wisp", s) };
			foreach (GameObject w in shot.Wagglers) { w.AddComponent<Waggles>(); }
			DustBurster burst = s.GetComponent<DustBurster>();
			burst.ToCreate = Dust("ShotDust");
			burst.TotalBursted = 6;
			burst.Speed = 1f;
			burst.WithThis = Make.Sprite("ShotDust");
			Duster(s, "ShotTrail");
			return Make.Prefab(s);
		}

		/// <summary>
		/// The hammer (Action1: its collider on and dust as it lands) and two BridgeBuilders: one
		/// reaching ahead (Action2: a bridge over water, or a spike button tripped), one that drops
		/// a bomb when Action2 is still held.
		/// </summary>
		static void Builder(GameObject f, Animator anim, Teams team)
		{
			GameObject arm = Arm(f, anim);
			GameObject hammer = Make.Shown("Hammer", arm, 0.12f, 0);
			Make.Circle(hammer, 0.08f).enabled = false;
			hammer.AddComponent<HammerDrop>().KillDust = Dust("KillDust");
			Duster(hammer, "HammerDust", false);
			Make.Obj("Reach", arm, 0.2f, 0).AddComponent<BridgeBuilder>();
			BridgeBuilder drop = Make.Obj("Drop", arm).AddComponent<BridgeBuilder>();
			drop.CreateMine = true;
			drop.MyMine = Bomb(team);

			anim.When("Action1", 0.15f, g => Hammer(g, true));
			anim.When("Action1", 0.35f, g =>
			{
				Hammer(g, false);
				Done(g, "Action1", "Action1Cascade");
			});
			anim.When("Action2", 0.1f, g => g.transform.FindChild("Arm/Reach").GetComponent<BridgeBuilder>().CreateShot = true);
			anim.When("Action2", 0.5f, g =>
			{
				g.transform.FindChild("Arm/Drop").GetComponent<BridgeBuilder>().CreateShot = g.GetComponent<CharacterMovement>().AttackTwo;
				Done(g, "Action2");
			});
		}

		static void Hammer(GameObject g, bool down)
		{
			GameObject hammer = g.transform.FindChild("Arm/Hammer").gameObject;
			hammer.GetComponent<CircleCollider2D>().enabled = down;
			hammer.GetComponent<HammerDrop>().SmakDuste = down;
		}

		/// <summary>
		/// The builder's bomb, of the builder's team: its Explode clip checks the blast, then takes
		/// it away.
		/// </summary>
		static GameObject Bomb(Teams team)
		{
			GameObject b = Make.Shown("Bomb");
			b.tag = "Bomb";
			Make.Circle(b, 0.06f);
			Bomb bomb = b.AddComponent<Bomb>();
			bomb.MahTeam = team;
			bomb.KillDust = Dust("KillDust");
			bomb.ExplodeDust = Dust("ExplodeDust");
			Animator anim = b.AddComponent<Animator>();
			anim.When("Explode", 0.1f, g => g.GetComponent<Bomb>().ExplodeCheck());
			anim.When("Explode", 0.3f, g => g.GetComponent<Bomb>().GoAway());
			return Make.Prefab(b);
		}
	}
}
