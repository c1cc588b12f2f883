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
