using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The stage props of the arenas, each reset every round by TimeWar's spawn stage (the props
	/// that register with TimeWar.PickupAdd) or respawned there by a ResetSpawner. The courtyard:
	/// a breakable wall, a floor button (stone door, vanishing statue, statue shot, bridge), a shield
	/// stone, a shot redirector and knight statues. The moat: water to bridge, a falling panel, swap
	/// gates, a flying spike, a shell, a hit orb opening a warp, a sign's font and a path preview.
	/// The crypt: a boulder, water, a warp and a spike button for the fighters' own actions, a trip
	/// mine, a spined eye and a haunted chandelier. Each prints a line of its state.
	/// </summary>
	public static class Props
	{
		public static void Place(int arena, GameObject root)
		{
			switch (arena)
			{
				case 3: Courtyard(root); break;
				case 4: Moat(root); break;
				case 5: Crypt(root); break;
			}
		}

		/// <summary>
		/// Above the first spawn a wall to break; above the second a floor button that opens the
		/// stone door beside it, fades the statue above it, bridges the pool and makes the mage
		/// statue shoot down at the shield stone; left of it a redirector turning shots up to the
		/// knight statues' sensor.
		/// </summary>
		static void Courtyard(GameObject root)
		{
			BlowUpAble blow = Sounding<BlowUpAble>("Wall", root, -0.8f, 0.72f, 0.24f, 0.16f, "Wall");
			GameObject wall = blow.gameObject;
			wall.layer = 11;
			blow.DyingSprites = Make.Sprites("Wall", "WallCracked", "WallHit", "WallCrumbling", "WallRubble");
			blow.Health = 8;
			blow.SpriteStageLength = 0.1f;
			blow.SmackSound = Make.Clip("WallSmack");
			blow.ExplodeSound = Make.Clip("WallExplode");
			Watch.Add(wall, "wall", () => wall.GetComponent<BoxCollider2D>().enabled ? "health " + blow.Health : "broken");

			StoneDoor stone = Sounding<StoneDoor>("StoneDoor", root, 1.05f, 0.7f, 0.12f, 0.24f, "Wall");
			GameObject door = stone.gameObject;
			stone.GoAway = Make.Clip("DoorGoAway");
			stone.ComeBack = Make.Clip("DoorComeBack");
			Watch.Add(door, "stone door", () => door.GetComponent<BoxCollider2D>().enabled ? "shut" : "open");

			MageVanishStatue fade = Sounding<MageVanishStatue>("VanishStatue", root, 0.8f, 0.95f, 0.16f, 0.16f, "Block");
			GameObject vanish = fade.gameObject;
			fade.Van = Make.Clip("StatueVanish");
			fade.Reap = Make.Clip("StatueReappear");
			Watch.Add(vanish, "vanishing statue", () => vanish.GetComponent<BoxCollider2D>().enabled ? "there" : "gone");

			MageStatue shooter = Sounding<MageStatue>("MageStatue", root, 0.45f, 1.05f, 0.16f, 0.16f, "Block");
			GameObject statue = shooter.gameObject;
			shooter.StatueShot = Fighters.Shot(Teams.None);
			shooter.StatueShot.name = "StatueShot";
			shooter.ShotSpot = Make.Shown("StatueEye", statue, 0, -0.1f);
			shooter.ShotSpot.AddComponent<Waggles>().ExternalWaggle = true;
			shooter.RedSpot = Make.Shown("RedSpot", statue, 0, -0.1f);
			shooter.Shardo = Make.Shown("StatueShadow", statue);
			shooter.DeathSprites = Make.Sprites("MageStatue", "StatueCrumbling", "StatueFlash");
			Watch.Add(statue, "statue shot", () => Array.Exists(Host.Objects, o => o.name == "StatueShot(Clone)") ? "flying" : "none");

			GameObject shield = Make.Shown("ShieldStone", root, 0.45f, 0.82f);
			Make.Box(shield, 0.12f, 0.12f);
			ShieldStone up = shield.AddComponent<ShieldStone>();
			up.SwapSprites = Make.Sprites("ShieldStone", "ShieldStoneRising", "ShieldStoneUp");
			up.Protector = Make.Shown("StoneShield", shield);
			up.Protector.tag = "Wall";
			Make.Box(up.Protector, 0.2f, 0.2f);
			up.Protector.SetActive(false);
			Watch.Panel(up.Protector, "stone shield");

			GameObject button = Make.Shown("FloorButton", root, 0.8f, 0.7f);
			Make.Box(button, 0.12f, 0.12f);
			button.AddComponent<AudioSource>();
			FloorButton press = button.AddComponent<FloorButton>();
			press.SwapSprites = Make.Sprites("FloorButton", "FloorButtonHalf", "FloorButtonDown");
			press.Activate = new[] { door, vanish, statue, Water(root, "Pool", 1.05f, 0.95f, 0.24f, 0.2f, "pool") };

			// The redirector's mouth turns a shot up, out of its top, into the sensor above.
			GameObject turner = Make.Shown("Redirector", root, 0, 0.6f);
			turner.AddComponent<Animator>();
			GameObject mouth = Make.Obj("RedirectorMouth", turner);
			Make.Box(mouth, 0.16f, 0.16f);
			mouth.AddComponent<RotateActivate>().dir = 0;
			GameObject sensor = Make.Obj("StatueSensor", root, 0, 1.05f);
			Make.Box(sensor, 0.12f, 0.12f);
			KnightActivate wake = sensor.AddComponent<KnightActivate>();
			wake.Knights = new[] { KnightStatue(root, -0.2f, 1.05f), KnightStatue(root, 0.2f, 1.05f) };
			Watch.Add(sensor, "knight statues", () => wake.Knights[0].GetComponent<SpriteRenderer>().sprite.name == "KnightStatue" ? "still" : "striking");
		}

		/// <summary>A knight statue: a shot in its sensor sets HitOG, and its clip strikes and rests again.</summary>
		static GameObject KnightStatue(GameObject root, float x, float y)
		{
			GameObject k = Make.Shown("KnightStatue", root, x, y);
			k.AddComponent<ZLocationAdjust>();
			Animator strike = k.AddComponent<Animator>();
			strike.When("HitOG", 0, g => g.GetComponent<SpriteRenderer>().sprite = Make.Sprite("KnightStatueStrike"));
			strike.When("HitOG", 0.5f, g =>
			{
				g.GetComponent<SpriteRenderer>().sprite = Make.Sprite("KnightStatue");
				g.GetComponent<Animator>().ResetTrigger("HitOG");
			});
			return k;
		}

		/// <summary>
		/// Around the first spawn: swap gates above, a falling panel ahead (right) over water, a hit
		/// orb behind (left) that opens the warp below; further right the moat (water, lily pads, a
		/// builder's mark) with its bank; the flying spike's lane along the top; across the moat the
		/// shell, before the warp's far end. The sign's font and the path preview wait for a caller.
		/// </summary>
		static void Moat(GameObject root)
		{
			GameObject cam = Make.Obj("Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<PixelPerfect>();

			GameObject master = Make.Obj("SwapMaster", root, -0.8f, 0.62f);
			master.AddComponent<AudioSource>();
			SwapMaster swap = master.AddComponent<SwapMaster>();
			swap.SwapSprites = Make.Sprites("SwapGateUp", "SwapGateRising", "SwapGateLow", "SwapGateDown");
			swap.SwapOne = Gate(master, 0);
			swap.SwapTwo = Gate(master, 0.3f);
			Watch.Add(master, "gates", () => swap.SwapOne.GetComponent<SwapGate>().Down ? "second up" : "first up");

			GameObject panel = Make.Shown("FallingPanel", root, -0.5f, 0.4f);
			Make.Box(panel, 0.2f, 0.2f);
			FallingPanel fall = panel.AddComponent<FallingPanel>();
			GameObject crumble = Make.Shown("PanelDust");
			crumble.AddComponent<DestructionDust>().DyingSprites = Make.Sprites("PanelDust", "PanelDustLow", "PanelDustGone");
			fall.FallingPanelDust = Make.Prefab(crumble);
			fall.WaterSect = Water(root, "PanelWater", -0.5f, 0.4f, 0.2f, 0.2f, null);
			fall.WaterSect.SetActive(false);
			Watch.Add(panel, "panel", () => panel.GetComponent<SpriteRenderer>().enabled ? "up" : "fallen");

			GameObject moat = Water(root, "Moat", -0.2f, 0.05f, 0.24f, 0.36f, "moat");
			Solid("MoatBank", root, -0.2f, -0.17f, 0.3f, 0.08f, "Block");
			for (int i = 0; i < 3; i++)
			{
				GameObject pad = Make.Shown("LilyPad", moat, -0.06f + 0.06f * i, -0.1f + 0.1f * i);
				pad.AddComponent<RandomColorPicker>().PickFrom = new[] { Color.green, new Color(0.4f, 0.8f, 0.3f), new Color(0.9f, 0.6f, 0.8f) };
			}
			Make.Shown("Leaf", moat).AddComponent<MoveRight>().Speed = 0.01f;

			Solid("LaneEnd", root, -1.15f, 0.75f, 0.08f, 0.2f, "Wall");
			Solid("LaneEnd", root, 1.15f, 0.75f, 0.08f, 0.2f, "Wall");
			GameObject spike = Make.Shown("Spike", root, 0.67f, 0.75f);
			spike.tag = "Spiker";
			Make.Circle(spike, 0.05f);
			spike.AddComponent<Rigidbody2D>();
			spike.AddComponent<AudioSource>();
			Spiker fly = spike.AddComponent<Spiker>();
			fly.MoveVector = new Vector3(-0.4f, 0, 0);
			fly.SpikeKill = Make.Clip("SpikeKill");
			fly.SpikeTink = Make.Clip("SpikeTink");
			GameObject tink = Make.Shown("TinkDust");
			tink.AddComponent<GrowShrink>().TotalTime = 0.3f;
			fly.TinkDust = Make.Prefab(tink);
			Watch.Add(spike, "spike", () => fly.MoveVector.x > 0 ? "right" : "left");

			GameObject shell = Make.Shown("Shell", root, 0.55f, -0.45f);
			shell.tag = "Shell";
			Make.Circle(shell, 0.06f);
			shell.AddComponent<Rigidbody2D>();
			shell.AddComponent<AudioSource>();
			shell.AddComponent<ZLocationAdjust>();
			Shell slide = shell.AddComponent<Shell>();
			slide.RestingSpr = Make.Sprite("Shell");
			slide.ActiveSpr = Make.Sprite("ShellSpinning");
			slide.ShellHit = Make.Clip("ShellHit");
			slide.ShellThud = Make.Clip("ShellThud");
			slide.ShellKill = Make.Clip("ShellKill");
			GameObject smack = Make.Shown("ShellSmack");
			smack.AddComponent<Shrink>();
			slide.ShellSmackDust = Make.Prefab(smack);
			Watch.Add(shell, "shell", () => shell.GetComponent<SpriteRenderer>().sprite == slide.ActiveSpr ? "sliding"
				: "resting at " + shell.transform.position.x.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));

			Warp warp = Warp(root, -0.8f, 0.15f, 0.3f, -0.45f);
			warp.Disabled = true;
			Fighters.Duster(warp.WarpOrb, "WarpTrail");
			warp.WarpOrb.GetComponent<SetDusterColors>().Dusters = new[] { warp.WarpOrb };
			GameObject orb = Make.Shown("HitOrb", root, -1.1f, 0.4f);
			Make.Circle(orb, 0.06f);
			orb.AddComponent<AudioSource>();
			HitOrb hit = orb.AddComponent<HitOrb>();
			hit.TeamMatch = new[] { Teams.None, Teams.Red, Teams.Blue, Teams.Purple, Teams.Yellow };
			hit.OrbHitz = Make.Sprites(Array.ConvertAll(hit.TeamMatch, t => "HitOrb" + t));
			hit.OrbEffect = OrbEffects.ColorChange;
			hit.OtherTeamTurnOff = true;
			hit.Enables = warp.gameObject;
			Watch.Add(orb, "orb", () => hit.CurrentTeam + (warp.Disabled ? ", warp shut" : ", warp open to " + warp.MahTeam));
			Watch.Add(warp.gameObject, "moat warps", () => warp.GetComponent<AudioSource>().Plays.ToString());

			GameObject trip = Make.Shown("BuilderMark", root, -0.2f, 0.4f);
			Make.Box(trip, 0.16f, 0.16f);
			trip.AddComponent<AudioSource>();
			TripOnceClassSpecific once = trip.AddComponent<TripOnceClassSpecific>();
			once.BC = CharacterClass.Builder;
			once.Clearn = Make.Shown("MarkGlow", trip);
			once.TripClip = Make.Clip("MarkTrip");
			once.ReturnClip = Make.Clip("MarkReturn");

			GameObject font = Make.Obj("Sign", root, -0.4f, -0.8f);
			SpriteText text = font.AddComponent<SpriteText>();
			text.Key = "ABCDEFGHIJKLMNOPQRSTUVWXYZ!";
			text.Sprites = Make.Sprites(Array.ConvertAll(text.Key.ToCharArray(), c => c.ToString()));
			text.CharacterWidth = 0.1f;
			text.LineHeight = 0.12f;
			text.Letter = Make.Prefab(Make.Obj("Letter"));
			text.Letter.AddComponent<SpriteRenderer>();

			GameObject preview = Make.Obj("PathPreview", root);
			Make.Circle(preview, 0.02f);
			preview.AddComponent<Rigidbody2D>();
			GameObject marker = Make.Shown("PathMarker");
			marker.AddComponent<Flash>().enabled = false;
			marker.SetActive(false);
			preview.AddComponent<PathDrawrer>().PathTemplate = Make.Prefab(marker);
			preview.SetActive(false);
		}

		/// <summary>A swap gate of the pair at x along from its master; the hammer lowers the one up.</summary>
		static GameObject Gate(GameObject master, float x)
		{
			GameObject g = Make.Shown("SwapGate", master, x, 0);
			g.tag = "SwapGate";
			Make.Box(g, 0.24f, 0.08f, false);
			g.AddComponent<SwapGate>().SwapParent = master;
			return g;
		}

		/// <summary>
		/// The fighters' own props around the first spawn: ahead of it (right) a spike button whose
		/// trap sits on the second spawn, a boulder for the knight's dash and a warp a blink away;
		/// below it water to bridge or drown in, next to where the warp leads. Below the second spawn
		/// a trip mine, by it a watching eye; below the middle the spined eye's walled square; lower
		/// left the haunted chandelier over its candle; these three are respawned each round. A torch
		/// burns on the top wall.
		/// </summary>
		static void Crypt(GameObject root)
		{
			GameObject boulder = Make.Shown("Boulder", root, -0.45f, 0.4f);
			Make.Box(boulder, 0.16f, 0.16f, false);
			boulder.AddComponent<AudioSource>();
			boulder.AddComponent<Boulder>();
			Watch.Add(boulder, "boulder", () => boulder.GetComponent<BoxCollider2D>().isTrigger ? "broken" : "whole");

			Water(root, "Water", -0.8f, 0.05f, 0.24f, 0.48f, "water");

			GameObject warp = Warp(root, -0.32f, 0.4f, -0.32f, 0).gameObject;
			Watch.Add(warp, "warps", () => warp.GetComponent<AudioSource>().Plays.ToString());

			GameObject trap = Make.Obj("SpikeTrap", root, 0.8f, 0.4f);
			Make.Shown("Spikes", trap);
			trap.AddComponent<AudioSource>();
			SpikeTrap spikes = trap.AddComponent<SpikeTrap>();
			spikes.KillDust = Fighters.Dust("KillDust");
			Animator jut = trap.AddComponent<Animator>();
			jut.When("Tripped", 0.2f, g => g.GetComponent<SpikeTrap>().Spiking = true);
			jut.When("Tripped", 0.8f, g =>
			{
				g.GetComponent<SpikeTrap>().Spiking = false;
				g.GetComponent<Animator>().ResetTrigger("Tripped");
			});
			Watch.Add(trap, "spikes", () => spikes.Spiking ? "up" : "down");

			GameObject button = Make.Shown("SpikeButton", root, -0.6f, 0.4f);
			button.tag = "SpikeTrap";
			Make.Box(button, 0.12f, 0.12f);
			button.AddComponent<AudioSource>();
			SpikeButton press = button.AddComponent<SpikeButton>();
			press.MahTrap = new[] { trap };
			press.Up = Make.Sprite("SpikeButtonUp");
			press.Down = Make.Sprite("SpikeButtonDown");

			Mine(root, 0.8f, 0.05f);
			Eye(root);
			Chandelier(root, -0.55f, -0.6f);

			GameObject torch = Make.Shown("Torch", root, 0, 0.95f);
			torch.AddComponent<AnimationLoop>().FlipThrough = Make.Sprites("Torch", "TorchFlicker", "TorchLow");
			GameObject watcher = Make.Shown("WatchingEye", root, 0.95f, 0);
			Make.Box(watcher, 0.24f, 0.24f);
			TripEye look = watcher.AddComponent<TripEye>();
			look.NotTrip = Make.Sprite("WatchingEye");
			look.Trip = Make.Sprite("WatchingEyeOpen");
		}

		/// <summary>
		/// A primed mine, respawned each round: a fighter crossing it trips it, and it flies the way
		/// the fighter went into the first one it meets; the hit shows that fighter's class.
		/// </summary>
		static void Mine(GameObject root, float x, float y)
		{
			GameObject mine = Make.Shown("Mine");
			mine.tag = "Mine";
			Make.Circle(mine, 0.06f);
			mine.AddComponent<Rigidbody2D>();
			mine.AddComponent<AudioSource>();
			Fighters.Duster(mine, "MineTrail").enabled = false;
			Mine m = mine.AddComponent<Mine>();
			m.Primed = true;
			m.Speed = 3f;
			m.DelayTime = 0.3f;
			m.TripClip = Make.Clip("MineTrip");
			m.TripDust = Fighters.Dust("TripDust");
			GameObject hit = Make.Shown("MineHit");
			hit.AddComponent<Grow>();
			ClassSpriteChooser chooser = hit.AddComponent<ClassSpriteChooser>();
			chooser.MahTeams = new[] { Teams.None };
			chooser.MahClasses = new[] { CharacterClass.Knight, CharacterClass.Mage, CharacterClass.Builder };
			chooser.MahSprites = Make.Sprites("MineHitKnight", "MineHitMage", "MineHitBuilder");
			m.MineHit = Make.Prefab(hit);
			GameObject spawner = Spawner(root, x, y, mine);
			Watch.Add(spawner, "mine", () =>
			{
				Mine now = Find<Mine>();
				return now == null ? "gone" : now.GetComponent<CircleCollider2D>().isTrigger ? "primed" : "flying";
			});
			Watch.Add(spawner, "mine hit", () => Find<ClassSpriteChooser>()?.GetComponent<SpriteRenderer>().sprite?.name);
		}

		/// <summary>The spined eye's walled square below the middle; the eye is respawned in it each round.</summary>
		static void Eye(GameObject root)
		{
			Solid("EyeWall", root, 0, -0.25f, 0.8f, 0.08f, "Block");
			Solid("EyeWall", root, 0, -1.05f, 0.8f, 0.08f, "Block");
			Solid("EyeWall", root, -0.4f, -0.65f, 0.08f, 0.88f, "Block");
			Solid("EyeWall", root, 0.4f, -0.65f, 0.08f, 0.88f, "Block");
			GameObject spawner = Spawner(root, -0.2f, -0.6f, SpinedEye(null, 0, 0));
			Watch.Add(spawner, "eye", () =>
			{
				SpinedEye now = Find<SpinedEye>();
				return now == null ? "gone" : Facing[now.FacingDirection];
			});
		}

		/// <summary>
		/// A spined eye facing right: it turns where something blocks it (its Collide clip calls
		/// Switcher), drowns in water and kills what it runs into.
		/// </summary>
		public static GameObject SpinedEye(GameObject parent, float x, float y)
		{
			GameObject eye = Make.Shown("SpinedEye", parent, x, y);
			eye.tag = "OrangeEye";
			Make.Circle(eye, 0.08f, false);
			eye.AddComponent<Rigidbody2D>().drag = 8f;
			eye.AddComponent<AudioSource>();
			Fighters.Duster(eye, "EyeDust", false);
			SpinedEye spin = eye.AddComponent<SpinedEye>();
			spin.Speed = 0.4f;
			spin.Acceleration = 400f;
			spin.FacingDirection = 1;
			spin.KillDust = Fighters.Dust("KillDust");
			spin.DrownDust = Fighters.Dust("EyeDrownDust");
			Animator look = eye.AddComponent<Animator>();
			look.When("Collide", 0, g => g.GetComponent<SpinedEye>().Switcher());
			look.When("OiWhatWasThat", 0.5f, g => g.GetComponent<Animator>().ResetTrigger("OiWhatWasThat"));
			return eye;
		}

		public static readonly string[] Facing = { "up", "right", "down", "left" };

		/// <summary>
		/// The haunted chandelier, respawned each round over its candle: it hovers about the candle
		/// and, once a fighter takes it, chases the carrier and falls where it will be half a second
		/// on (OkFall: fall, squish, rise, back at the top); it calms when it crushes the carrier.
		/// </summary>
		static void Chandelier(GameObject root, float x, float y)
		{
			GameObject candle = Make.Shown("HauntedCandle");
			Make.Circle(candle, 0.06f);
			candle.AddComponent<AudioSource>();
			HauntedPickup pick = candle.AddComponent<HauntedPickup>();
			pick.Haunt = Make.Shown("Haunt", candle);
			pick.Haunt.SetActive(false);

			GameObject ch = Make.Shown("Chandelier");
			ch.AddComponent<Rigidbody2D>();
			ch.AddComponent<AudioSource>();
			ch.AddComponent<ZLocationAdjust>();
			Chandler c = ch.AddComponent<Chandler>();
			c.CanChangeDirection = true;
			c.TrackTemplate = Make.Prefab(candle);
			c.KillDust = Fighters.Dust("KillDust");
			c.Thud = Make.Clip("ChandelierThud");
			c.Dissolve = Make.Clip("ChandelierDissolve");
			c.Rise = Make.Clip("ChandelierRise");
			c.Fall = Make.Clip("ChandelierFall");
			Boatmovement boat = ch.AddComponent<Boatmovement>();
			boat.MaxSpeed = 0.3f;
			boat.Acceleration = 40f;
			ch.AddComponent<PointNavigator>();
			Animator anim = ch.AddComponent<Animator>();
			anim.When("OkFall", 0, g => g.GetComponent<Chandler>().PlayFall());
			anim.When("OkFall", 0.5f, g => g.GetComponent<Chandler>().Squish());
			anim.When("OkFall", 0.7f, g => g.GetComponent<Chandler>().PlayRise());
			anim.When("OkFall", 1.2f, g =>
			{
				g.GetComponent<Animator>().ResetTrigger("OkFall");
				g.GetComponent<Chandler>().AttheTop();
			});
			anim.When("MaxHeight", 0, g => g.GetComponent<Animator>().ResetTrigger("MaxHeight"));
			anim.When("IHaveIt", 0, g => g.GetComponent<Chandler>().PlayDissolve());
			GameObject spawner = Spawner(root, x, y, ch);
			Watch.Add(spawner, "chandelier", () =>
			{
				Chandler now = Find<Chandler>();
				return now == null ? null : now.AttackInProg ? "falling" : now.Hostile ? "chasing" : "hovering";
			});
		}

		/// <summary>A ResetSpawner at x, y that makes the template anew at each round's start.</summary>
		static GameObject Spawner(GameObject root, float x, float y, GameObject template)
		{
			GameObject s = Make.Obj(template.name + "Spawner", root, x, y);
			s.AddComponent<ResetSpawner>().TemplateObjie = Make.Prefab(template);
			return s;
		}

		/// <summary>
		/// Water (tag Water, a solid box) a builder can bridge; what drowns in it leaves dust. With a
		/// label, prints whether it is water or a bridge.
		/// </summary>
		static GameObject Water(GameObject root, string name, float x, float y, float w, float h, string label)
		{
			GameObject water = Make.Shown(name, root, x, y);
			water.tag = "Water";
			water.GetComponent<SpriteRenderer>().enabled = false;
			Make.Box(water, w, h, false);
			water.AddComponent<AudioSource>();
			water.AddComponent<WaterSection>().KillDust = Fighters.Dust("DrownDust");
			if (label != null) { Watch.Add(water, label, () => water.GetComponent<BoxCollider2D>().isTrigger ? "bridge" : "water"); }
			return water;
		}

		/// <summary>A warp at x, y leading to a spot at toX, toY; its orb flies off in the warper's colour.</summary>
		static Warp Warp(GameObject root, float x, float y, float toX, float toY)
		{
			GameObject warp = Make.Shown("Warp", root, x, y);
			warp.tag = "Warp";
			Make.Box(warp, 0.16f, 0.16f);
			warp.AddComponent<Animator>();
			warp.AddComponent<AudioSource>();
			Warp to = warp.AddComponent<Warp>();
			to.WarpLocation = Make.Obj("WarpLocation", root, toX, toY);
			to.WarpDustern = Make.Shown("WarpDustern", warp);
			GameObject orb = Fighters.Dust("WarpOrb");
			orb.AddComponent<SetDusterColors>();
			to.WarpOrb = orb;
			return to;
		}

		/// <summary>A shown object with a solid box and a tag.</summary>
		public static GameObject Solid(string name, GameObject root, float x, float y, float w, float h, string tag)
		{
			GameObject g = Make.Shown(name, root, x, y);
			g.tag = tag;
			Make.Box(g, w, h, false);
			return g;
		}

		/// <summary>A solid prop with a sound source and its script.</summary>
		static T Sounding<T>(string name, GameObject root, float x, float y, float w, float h, string tag) where T : Component
		{
			GameObject g = Solid(name, root, x, y, w, h, tag);
			g.AddComponent<AudioSource>();
			return g.AddComponent<T>();
		}

		/// <summary>The first script of type T in the scene.</summary>
		static T Find<T>() where T : Component
		{
			GameObject g = Array.Find(Host.Objects, o => o.GetComponent<T>() != null);
			return g == null ? null : g.GetComponent<T>();
		}
	}
}
