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

			CharacterStats stats = f.AddComponent<CharacterStats>();
			stats.MahClass = (CharacterClass)(int)cls;
			stats.MahTeam = team;
			stats.Speed = 0.8f;
			stats.Acceleration = 400f;
			stats.MaxHealth = 1f;

			CharacterMovement move = f.AddComponent<CharacterMovement>();
			move.AS = audio;
			move.Act1Cooled = Make.Clip("Act1Cooled");
			move.Act2Cooled = Make.Clip("Act2Cooled");

			Sprite[] frames = Make.Sprites(cls + "Frame0", cls + "Frame1", cls + "Frame2", cls + "Frame3");
			ScriptController script = f.AddComponent<ScriptController>();
			script.DeathSprites = frames;
			script.LostSoulz = Soul();
			f.AddComponent<HumanController>();
			f.AddComponent<AnimationAssist>().Frames = frames;

			switch (cls)
			{
				case BattleClasses.Knight: Knight(f, anim); break;
				case BattleClasses.Mage: Mage(f, anim); break;
				case BattleClasses.Builder: Builder(f, anim); break;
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

		/// <summary>The point a team scores: it reports itself to TimeWar when it starts.</summary>
		public static GameObject Point(Teams team)
		{
			GameObject point = Make.Shown("Point" + team);
			point.AddComponent<AudioSource>().clip = Make.Clip("PointClip");
			PointScore score = point.AddComponent<PointScore>();
			score.MahTeam = team;
			score.Negapoint = Make.Sprite("Negapoint");
			score.Antipointclip = Make.Clip("Antipointclip");
			return Make.Prefab(point);
		}

		/// <summary>A team's flag for capture the flag.</summary>
		public static GameObject Flag(Teams team)
		{
			GameObject flag = Make.Shown("Flag" + team);
			flag.tag = "Flag";
			Make.Circle(flag, 0.08f);
			CanBePickedUp pick = flag.AddComponent<CanBePickedUp>();
			pick.ExcludePickup = team;
			pick.Shado = Make.Shown("FlagShadow", flag);
			flag.AddComponent<FlagResponse>().MahTeam = team;
			ScoreChooser chooser = flag.AddComponent<ScoreChooser>();
			chooser.TeamArray = AllTeams;
			chooser.ScoreArray = System.Array.ConvertAll(AllTeams, Point);
			return Make.Prefab(flag);
		}

		/// <summary>The ghost a fighter leaves: it walks back through the recorded positions.</summary>
		static GameObject Soul()
		{
			GameObject soul = Make.Obj("LostSoul");
			soul.AddComponent<LostSoul>().LostSoulSprite = Make.Shown("LostSoulSprite", soul);
			return Make.Prefab(soul);
		}

		static void Knight(GameObject f, Animator anim)
		{
		}

		static void Mage(GameObject f, Animator anim)
		{
		}

		static void Builder(GameObject f, Animator anim)
		{
		}
	}
}
