/*
 * Builds the menu scene: the shared team options, the sequencer object with its Animator and
 * OptionsSequencer, four lobby seats, and the mode, arena, challenge, records and about panels.
 * Each panel is a fixed layout of objects set at coordinates and wired into its script's fields,
 * and the helpers fill parallel arrays by index. Most pieces also add watch lines through Shown,
 * so their state prints only while they are in the hierarchy. A single show action keeps one panel
 * active and enables the selection script of the mode or records panel. Animator callbacks added
 * through After and When call show, the latter on the Proceed and Receed triggers.
 */
using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Scene 1 "OptionsReggie", the menu: the team assets, the lobby's four seats, then one panel per
	/// state of the OptionsSequencer's controller (mode choice, arena options, challenge grid,
	/// records, about), switched by clip events as Mode, Proceed and Receed are set.
	/// </summary>
	public static class Menu
	{
		public static void Register()
		{
			// Build is passed as the builder for scene index 1 under this name, so nothing below
			// exists until it runs.
			Host.Scene(1, "OptionsReggie", Build);
		}

		/// <summary>
		/// Seats, SeatPlayers and SeatTeams are parallel: seat i uses entry i of each, for i from 0
		/// to 3, so all three must keep four entries.
		/// </summary>
		static readonly string[] Seats = { "One", "Two", "Three", "Four" };
		static readonly Players[] SeatPlayers = { Players.Woarn, Players.Tuer, Players.Shree, Players.Fuor };
		/// <summary>The colour each seat starts on (PlayerResources' first-boot teams).</summary>
		static readonly Teams[] SeatTeams = { Teams.Blue, Teams.Purple, Teams.Red, Teams.Yellow };
		/// <summary>
		/// The order of the team chooser's colours, with None first; the chooser's sprites are
		/// built in this same order, so TeamSprites[k] shows TeamIndex[k].
		/// </summary>
		static readonly Teams[] TeamIndex = { Teams.None, Teams.Red, Teams.Blue, Teams.Purple, Teams.Yellow };

		static void Build()
		{
			Fighters.TeamAssets(Make.Obj("PermaPlayerOptions").AddComponent<PermaPlayerOptions>());
			GameObject seq = Make.Obj("OptionsSequencer");
			Animator anim = seq.AddComponent<Animator>();
			OptionsSequencer options = seq.AddComponent<OptionsSequencer>();
			// There is one dust object, and both SelectMode and RecordMode get it as SucDust.
			GameObject dust = Make.Shown("SucDust");
			dust.AddComponent<Grow>();
			Make.Prefab(dust);

			GameObject lobby = Make.Obj("Lobby", seq);
			options.ZaPlayers = new GameObject[4];
			// ZaPlayers[i] holds seat i, so its order matches SeatPlayers.
			for (int i = 0; i < 4; i++) { options.ZaPlayers[i] = Seat(i, lobby, seq); }

			GameObject modes = Make.Obj("ModeChoice", seq);
			SelectMode select = modes.AddComponent<SelectMode>();
			select.ReportTo = seq;
			select.SucDust = dust;
			// Choices fills both selectors through its out parameters and returns the six choice
			// objects in the order listed, from top to bottom.
			select.Orptions = Choices(modes, "mode", out select.LeftSelector, out select.RightSelector, "Arena", "Challenges", "Training", "Records", "About", "Quit");
			// One width of 0.3 per choice, so this array is always as long as the list of names.
			select.OrptionsWidth = Array.ConvertAll(select.Orptions, o => 0.3f);
			GameObject hint = Make.Shown("IdleHint", modes, 0, -0.8f);
			// Alpha 0 makes the hint start invisible, and the watch below reads this alpha.
			hint.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			hint.AddComponent<ShowUpIfNoOneDoesAnything>();
			Shown(modes, "idle hint", () =>
			{
				float a = hint.GetComponent<SpriteRenderer>().color.a;
				// Only the end states are reported: alpha of exactly 0 gives "hidden", 1 or more
				// gives "shown", and anything in between gives null, so a fade prints nothing.
				return a == 0 ? "hidden" : a >= 1 ? "shown" : null;
			});

			GameObject arena = ArenaPanel(seq);
			GameObject grid = Grid(seq);

			GameObject records = Make.Obj("Records", seq);
			RecordMode record = records.AddComponent<RecordMode>();
			record.ReportTo = seq;
			record.SucDust = dust;
			record.Orptions = Choices(records, "record", out record.LeftSelector, out record.RightSelector, "EraseChallenges", "EraseIntroFighters", "Back");
			// Each of the three record choices gets a width of 0.5.
			record.OrptionsWidth = Array.ConvertAll(record.Orptions, o => 0.5f);
			record.HoldToDelete = Make.Shown("HoldToDelete", records, 0, -0.6f);
			// The prompt starts inactive, and its watch reports activeSelf while the records panel
			// is in the hierarchy.
			record.HoldToDelete.SetActive(false);
			Shown(records, "hold to delete", () => record.HoldToDelete.activeSelf ? "shown" : "hidden");

			GameObject about = Make.Shown("About", seq);
			about.AddComponent<CheckForBack>().Anims = seq;
			// HoldToGoBack is not in the panels array, so show never turns it on or off.
			GameObject back = Make.Shown("HoldToGoBack", seq, 0, -0.9f);
			back.AddComponent<Flash>();
			back.AddComponent<MoveBack>();

			// The controller opens on the lobby; Proceed goes on from the lobby or the mode choice to
			// the panel of the chosen Mode (the lobby reopens the last one), Receed steps back.
			GameObject[] panels = { lobby, modes, arena, grid, records, about };
			// Indexed by the animator's Mode integer: 1 to 4 open arena, grid, records and about,
			// while 0 and 5 are null and fall back to the mode choice. Mode must stay between 0
			// and 5, or the lookup throws.
			GameObject[] byMode = { null, arena, grid, records, about, null };
			Action<GameObject> show = p =>
			{
				// Activates only p among the panels, and each selection script is enabled only
				// while its own panel is the one shown.
				foreach (GameObject q in panels) { q.SetActive(q == p); }
				select.Enarbled = p == modes;
				record.Enarbled = p == records;
			};
			// Every panel starts inactive, so nothing shows until the first call to show.
			foreach (GameObject q in panels) { q.SetActive(false); }
			anim.After(0.5f, g => show(lobby));
			anim.When("Proceed", 0.5f, g =>
			{
				anim.ResetTrigger("Proceed");
				// Acts only from the lobby or the mode choice. For example, Mode 2 from either
				// opens the challenge grid, and Mode 0 opens the mode choice.
				if (lobby.activeSelf || modes.activeSelf) { show(byMode[anim.GetInteger("Mode")] ?? modes); }
			});
			anim.When("Receed", 0.5f, g =>
			{
				anim.ResetTrigger("Receed");
				// From the mode choice it returns to the lobby, and from any other panel to the
				// mode choice; from the lobby it does nothing.
				if (!lobby.activeSelf) { show(modes.activeSelf ? lobby : modes); }
			});
			// Names the first active panel, or gives null before the first show, while all panels
			// are inactive.
			Watch.Add(seq, "menu", () => Array.Find(panels, p => p.activeSelf)?.name);
		}

		/// <summary>Prints "label: value" on changes while owner is shown (null: nothing to show yet).</summary>
		static void Shown(GameObject owner, string label, Func<string> value)
		{
			// value is called only while owner is active in the hierarchy, so lambdas that read
			// the owner's parts never run while it is hidden.
			Watch.Add(owner, label, () => owner.activeInHierarchy ? value() : null);
		}

		/// <summary>
		/// A lobby seat: its register, team chooser with selectors, ready or sign-in screen, name
		/// screen with its text box, and the flashing "press Act1".
		/// </summary>
		static GameObject Seat(int i, GameObject lobby, GameObject seq)
		{
			Players p = SeatPlayers[i];
			// Seats are spaced 0.6 apart along x: seat 0 at -0.9, seat 1 at -0.3, seat 2 at 0.3
			// and seat 3 at 0.9, all at y 0.3.
			GameObject seat = Make.Obj("Seat" + Seats[i], lobby, -0.9f + 0.6f * i, 0.3f);
			seat.AddComponent<AudioSource>();
			CharacterRegister reg = seat.AddComponent<CharacterRegister>();
			reg.MahPlayer = p;
			reg.ReportTo = seq;
			reg.Conf = Make.Clip("Conf");
			reg.Bark = Make.Clip("Bark");
			reg.Mov = Make.Clip("Mov");
			reg.Waiting = Make.Sprite("Waiting");
			reg.ReadySprity = Make.Sprite("Ready");
			reg.PressAct = Make.Sprite("PressAct");
			reg.ActiePress = Make.Shown("PressAct", seat, 0, -0.4f);
			reg.ActiePress.AddComponent<Flash>();

			GameObject chooser = reg.MahTeamChoser = Make.Obj("TeamChooser", seat);
			chooser.AddComponent<AudioSource>().clip = reg.Mov;
			TeamChooser team = chooser.AddComponent<TeamChooser>();
			team.TeamColor = TeamIndex;
			// One sprite per TeamIndex entry, asked for as "Team" plus the enum name, for example
			// "TeamBlue".
			team.TeamSprites = Array.ConvertAll(TeamIndex, t => Make.Sprite("Team" + t));
			SpriteRenderer colour = chooser.AddComponent<SpriteRenderer>();
			// The start sprite is found by using the seat team's enum value as an index into
			// TeamSprites.
			colour.sprite = team.TeamSprites[(int)SeatTeams[i]];
			team.MahPlayer = p;
			team.ReportTo = seq;
			team.SelectorLeft = Make.Shown("SelectorLeft", chooser, -0.15f, 0);
			team.SelectorRight = Make.Shown("SelectorRight", chooser, 0.15f, 0);

			GameObject readyScreen = reg.ReadyScreenz = Make.Obj("ReadyOrSignIn", seat);
			ReadyOrSignIn ready = readyScreen.AddComponent<ReadyOrSignIn>();
			ready.Selections = new[] { Make.Shown("Ready", readyScreen, 0, -0.2f), Make.Shown("SignIn", readyScreen, 0, -0.3f) };
			ready.Selector = Make.Shown("ReadySelector", readyScreen, 0, -0.2f);

			GameObject nameScreen = reg.NameScreenz = Make.Obj("NameSignIn", seat);
			NameSignIn name = nameScreen.AddComponent<NameSignIn>();
			name.Coordinator = seat;
			name.MahPlayer = p;
			// The name screen's alphabet: the 26 capitals followed by a space, 27 characters in
			// all.
			name.Key = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";
			name.Text = Make.Text("Name" + Seats[i], nameScreen, -0.15f, -0.2f, 5, 1).gameObject;
			name.Selector = Make.Shown("NameSelector", nameScreen, -0.25f, -0.2f);
			name.LetterSelector = Make.Shown("LetterSelector", nameScreen, -0.15f, -0.3f);
			// The letter selector and the chooser, ready and name screens all start inactive.
			name.LetterSelector.SetActive(false);
			chooser.SetActive(false);
			readyScreen.SetActive(false);
			nameScreen.SetActive(false);

			Shown(seat, "seat " + Seats[i], () =>
			{
				PlayerStatus s = PlayerResources.GetPlayerStatus(p);
				// A player who is NotIn gives just "NotIn". Otherwise the line is the status and
				// the team sprite's name, then the highlighted ready choice when Pending, and in
				// every case the player's name when it is not empty.
				string line = s == PlayerStatus.NotIn ? "NotIn" : s + " " + colour.sprite.name;
				// ready.Selected indexes Selections: 0 is Ready and 1 is SignIn, in the order made
				// above.
				if (s == PlayerStatus.Pending) { line += " " + ready.Selections[ready.Selected].name; }
				return PlayerResources.ThePlayNames[p].Length > 0 ? line + " " + PlayerResources.ThePlayNames[p] : line;
			});
			return seat;
		}

		/// <summary>
		/// A column of named choices with a selector either side of the first, and a watch line
		/// naming the choice the selectors point at.
		/// </summary>
		static GameObject[] Choices(GameObject panel, string label, out GameObject left, out GameObject right, params string[] names)
		{
			GameObject[] choices = new GameObject[names.Length];
			// Choices step down by 0.15 from y 0.5, so six names sit at 0.5, 0.35, 0.2, 0.05, -0.1
			// and -0.25.
			for (int i = 0; i < names.Length; i++) { choices[i] = Make.Shown(names[i], panel, 0, 0.5f - 0.15f * i); }
			// Both selectors start level with the first choice, at x -0.3 and 0.3. The left one is
			// copied into l because an out parameter cannot be used inside the lambda below.
			GameObject l = left = Make.Shown("LeftSelector", panel, -0.3f, 0.5f);
			right = Make.Shown("RightSelector", panel, 0.3f, 0.5f);
			panel.AddComponent<AudioSource>().clip = Make.Clip("Mov");
			// Reports the choice whose world y is within 0.01 of the left selector's local y, or
			// null when no choice is that close.
			Shown(panel, label, () => Array.Find(choices, c => Mathf.Abs(c.transform.position.y - l.transform.localPosition.y) < 0.01f)?.name);
			return choices;
		}

		/// <summary>
		/// The arena options: three numbers, three lists, two toggles and Go, in a column the
		/// selector walks with Up and Down; Act1 locks onto a number or list to change it.
		/// </summary>
		static GameObject ArenaPanel(GameObject seq)
		{
			GameObject panel = Make.Obj("ArenaOptions", seq);
			ArenaOptions arena = panel.AddComponent<ArenaOptions>();
			GameObject selector = Make.Obj("OptionSelector", panel);
			selector.AddComponent<AudioSource>().clip = Make.Clip("Mov");
			ArenaOptionSelector sel = selector.AddComponent<ArenaOptionSelector>();
			// The selector gets one left and one right marker per option type, in this order,
			// named for example "LeftNumber" and "RightNumber".
			sel.SelectorKey = new[] { ArenaOptionType.Number, ArenaOptionType.Toggle, ArenaOptionType.List, ArenaOptionType.Button };
			sel.LeftSelectors = Array.ConvertAll(sel.SelectorKey, k => Make.Shown("Left" + k, selector));
			sel.RightSelectors = Array.ConvertAll(sel.SelectorKey, k => Make.Shown("Right" + k, selector));
			sel.TextOut = Make.Text("OptionText", panel, -0.8f, -0.8f, 24, 1).gameObject;

			// Nine rows, filled by index through Option; every row from 0 to 8 must be set before
			// the linking loop reads them.
			ArenaOption[] column = new ArenaOption[9];
			arena.VictoryPoints = Number(column, 0, panel, "VictoryPoints", "VICTORY POINTS");
			arena.RoundLength = Number(column, 1, panel, "RoundLength", "ROUND LENGTH");
			arena.Rounds = Number(column, 2, panel, "Rounds", "ROUNDS");
			// Values pair with the texts by position, so "ARENA TWO" shows sprite Arena4 and
			// stands for 4.
			arena.ArenaListOption = List(column, 3, panel, "arena", new[] { 3, 4, 5 }, "Arena3", "ARENA ONE", "Arena4", "ARENA TWO", "Arena5", "ARENA THREE");
			arena.ScoringModeListOption = List(column, 4, panel, "scoring", new[] { 2, 1, 4, 3, 5 },
				"DeathMatch", "DEATH MATCH", "Stock", "STOCK", "CTF", "CAPTURE THE FLAG", "KoH", "KING OF THE HILL", "Crown", "CROWN");
			arena.RoundSelectionListOption = List(column, 5, panel, "selection", new[] { 1, 0, 2, 3 },
				"OpenPick", "OPEN PICK", "BlindPick", "BLIND PICK", "AlternatePick", "ALTERNATE PICK", "AllRandom", "ALL RANDOM");
			arena.QuicknRound = Toggle(column, 6, panel, "quick pick", "QUICK PICK ON", "QUICK PICK OFF");
			arena.FriendFire = Toggle(column, 7, panel, "friendly fire", "FRIENDLY FIRE ON", "FRIENDLY FIRE OFF");
			ArenaOption go = Option(column, 8, panel, "Go", ArenaOptionType.Button, "GO");
			go.Subs = new[] { Make.Shown("GoGoButton", go.gameObject) };
			// GO's only sub is a GoGoButton that points back at the arena panel.
			go.Subs[0].AddComponent<GoGoButton>().TheThingThatMakesItGo = panel;
			for (int i = 0; i < column.Length; i++)
			{
				// Rows link up and down without wrapping: row 0 has no Up and row 8 has no Down.
				column[i].UpOption = i > 0 ? column[i - 1].gameObject : null;
				column[i].DownOption = i + 1 < column.Length ? column[i + 1].gameObject : null;
			}
			sel.Selected = column[0].gameObject;
			arena.Selector = selector;
			return panel;
		}

		static ArenaOption Option(ArenaOption[] column, int row, GameObject panel, string name, ArenaOptionType type, params string[] texts)
		{
			// Rows step down by 0.15 from y 0.6, so row 0 sits at 0.6 and row 8 at -0.6, all at x
			// -0.3.
			ArenaOption o = column[row] = Make.Obj(name + "Option", panel, -0.3f, 0.6f - 0.15f * row).AddComponent<ArenaOption>();
			o.Op = type;
			o.Terxts = texts;
			return o;
		}

		static GameObject Number(ArenaOption[] column, int row, GameObject panel, string name, string text)
		{
			ArenaOption o = Option(column, row, panel, name, ArenaOptionType.Number, text);
			o.height = 0.05f;
			o.Subs = new[] { Make.Number(name, o.gameObject, 0.6f, 0, 3).gameObject };
			// Returns the number display rather than the option row, and that display is what
			// ArenaOptions receives.
			return o.Subs[0];
		}

		/// <summary>A list option from pairs of sprite name and text, with the values they stand for.</summary>
		static GameObject List(ArenaOption[] column, int row, GameObject panel, string label, int[] values, params string[] pairs)
		{
			string[] sprites = new string[values.Length], texts = new string[values.Length];
			// pairs alternates sprite name and text, so it needs at least twice as many entries as
			// values. Entry i takes pairs[2i] as its sprite and pairs[2i+1] as its text.
			for (int i = 0; i < values.Length; i++) { sprites[i] = pairs[2 * i]; texts[i] = pairs[2 * i + 1]; }
			ArenaOption o = Option(column, row, panel, label, ArenaOptionType.List, texts);
			o.Varlues = values;
			o.Spriz = Make.Sprites(sprites);
			SpriteRenderer shown = Make.Obj("Shown", o.gameObject, 0.6f, 0).AddComponent<SpriteRenderer>();
			o.Subs = new[] { shown.gameObject };
			// Reports the name of the shown sprite, or null while none is set.
			Shown(o.gameObject, label, () => shown.sprite?.name);
			return o.gameObject;
		}

		static GameObject Toggle(ArenaOption[] column, int row, GameObject panel, string label, string on, string off)
		{
			ArenaOption o = Option(column, row, panel, label, ArenaOptionType.Toggle, on, off);
			GameObject box = Make.Obj("Toggle", o.gameObject, 0.6f, 0);
			box.AddComponent<SpriteRenderer>();
			OptionEnableDisable toggle = box.AddComponent<OptionEnableDisable>();
			toggle.SwapSprites = Make.Sprites("Off", "Turning", "On");
			o.Subs = new[] { box };
			SpriteRenderer look = box.GetComponent<SpriteRenderer>();
			// Null while the box has no sprite; after that, "on" or "off" by OptionEnabled.
			Shown(box, label, () => look.sprite == null ? null : toggle.OptionEnabled ? "on" : "off");
			return box;
		}

		/// <summary>
		/// The challenge grid: a stub per challenge scene, the two open ones on the left, each
		/// unlocking the one to its right on success, and the last needing both of those; the
		/// detail panel and player one's name.
		/// </summary>
		static GameObject Grid(GameObject seq)
		{
			GameObject panel = Make.Obj("Challenges", seq);
			panel.AddComponent<AudioSource>().clip = Make.Clip("Mov");
			ChallengeOptionsManager grid = panel.AddComponent<ChallengeOptionsManager>();
			grid.RoundLen = Make.Number("ChallengeRoundLength", panel, 0.8f, -0.3f, 3).gameObject;
			grid.ClassRepository = new GameObject[3];
			// Three class slots at x 0.4, 0.5 and 0.6, each with its own SpriteRenderer that the
			// classes watch reads.
			for (int i = 0; i < 3; i++) { grid.ClassRepository[i] = Make.Obj("Class" + i, panel, 0.4f + 0.1f * i, -0.45f); grid.ClassRepository[i].AddComponent<SpriteRenderer>(); }
			grid.ConditonText = Make.Text("Conditions", panel, -0.9f, -0.6f, 24, 2).gameObject;
			grid.ArenaSprit = Make.Shown("ArenaLooks", panel, -0.6f, -0.35f);
			grid.Namez = Make.Text("PlayerOneName", panel, -0.9f, 0.8f, 5, 1).gameObject;
			grid.Selector = Make.Shown("StubSelector", panel);
			grid.SuccessLaurel = Make.Sprite("SuccessLaurel");
			grid.ExceededLaurel = Make.Sprite("ExceededLaurel");
			grid.KnightSprite = Make.Sprite("Knight");
			grid.MageSprite = Make.Sprite("Mage");
			grid.BuilderSprite = Make.Sprite("Builder");
			grid.AnySprite = Make.Sprite("AnyClass");

			// Scene 6 is the challenge the scripts open the grid on (GlobalChallenge.LastChallengeID).
			// Each stub's round length and classes are those of its scene (Challenges); its
			// neighbours are given as indices, up, down, left, right.
			int[] ids = { 6, 10, 11, 12, 13 };
			// By position: scene 11 needs 6, scene 12 needs 10, and scene 13 needs both 11 and 12.
			int[][] prereqs = { new int[0], new int[0], new[] { 6 }, new[] { 10 }, new[] { 11, 12 } };
			float[] lengths = { 8, 8, 8, 6, 12 };
			BattleClasses[][] classes = { new[] { BattleClasses.WHOCAREZ }, new[] { BattleClasses.Knight, BattleClasses.Mage },
				new[] { BattleClasses.Mage, BattleClasses.Mage }, new[] { BattleClasses.WHOCAREZ }, new[] { BattleClasses.WHOCAREZ } };
			string[] conditions = { "BREAK THE FOUR TARGETS", "GATHER THE FOUR SHARDS", "BREAK BOTH STATUES", "OPEN BOTH EYES AT ONCE", "BURST THE LETTERS" };
			string[] faster = { "IN THREE SECONDS", "IN ONE SECOND", "IN THREE SECONDS", "IN ONE SECOND", "AGAIN" };
			Vector2[] at = { new Vector2(-0.6f, 0.4f), new Vector2(-0.6f, 0.1f), new Vector2(-0.3f, 0.4f), new Vector2(-0.3f, 0.1f), new Vector2(0, 0.25f) };
			// Each row holds up, down, left and right as stub indices. For example, stub 0 has 1
			// as both up and down, itself as left and 2 as right, so pressing left there stays
			// put.
			int[][] near = { new[] { 1, 1, 0, 2 }, new[] { 0, 0, 1, 3 }, new[] { 3, 3, 0, 4 }, new[] { 2, 2, 1, 4 }, new[] { 4, 4, 2, 4 } };
			ChallengeStub[] stubs = new ChallengeStub[ids.Length];
			// Every table above must hold one entry per id, since all of them are read with the
			// same index i.
			for (int i = 0; i < ids.Length; i++)
			{
				int id = ids[i];
				GameObject g = Make.Obj("Stub" + id, panel, at[i].x, at[i].y);
				SpriteRenderer icon = g.AddComponent<SpriteRenderer>();
				ChallengeStub s = stubs[i] = g.AddComponent<ChallengeStub>();
				s.SceneID = id;
				s.Prereqs = prereqs[i];
				s.RoundLength = lengths[i];
				s.BattleClasses = classes[i];
				s.Conditions = conditions[i];
				// The harder goal adds the matching words to the condition, for example "BREAK THE
				// FOUR TARGETS IN THREE SECONDS".
				s.ExceedConditions = conditions[i] + " " + faster[i];
				s.ExceededNow = "DONE FASTER THAN ASKED";
				s.arenalooks = Make.Sprite("Looks" + id);
				s.Icon = Make.Sprite("Icon" + id);
				s.IconDisabled = Make.Sprite("Locked" + id);
				s.IconExceeded = Make.Sprite("Exceeded" + id);
				s.Passed = Make.Obj("Passed", g, 0.1f, 0.1f);
				s.Passed.AddComponent<SpriteRenderer>();
				s.Passed.SetActive(false);
				s.FailNum = Make.Number("Fails" + id, g, 0.1f, -0.1f, 2).gameObject;
				s.FailNum.SetActive(false);
				// Null until the stub's icon has a sprite. After that it gives locked, open or
				// exceeded, plus the passed sprite's name while Passed is shown.
				Shown(g, "stub " + id, () => icon.sprite == null ? null : (s.Enabled ? s.Exceeded ? "exceeded" : "open" : "locked")
					+ (s.Passed.activeSelf ? " " + s.Passed.GetComponent<SpriteRenderer>().sprite.name : ""));
			}
			// Neighbours are linked in a second pass because a stub can point at one made after
			// it; stub 0's right, for example, is stub 2.
			for (int i = 0; i < stubs.Length; i++)
			{
				stubs[i].Up = stubs[near[i][0]].gameObject;
				stubs[i].Down = stubs[near[i][1]].gameObject;
				stubs[i].Left = stubs[near[i][2]].gameObject;
				stubs[i].Right = stubs[near[i][3]].gameObject;
			}
			grid.Stubs = Array.ConvertAll(stubs, s => s.gameObject);
			// Reports the SceneID of the stub within 0.01 of the selector's world position, or
			// null while the selector is between stubs.
			Shown(panel, "challenge", () => Array.Find(stubs, s => (s.transform.position - grid.Selector.transform.position).magnitude < 0.01f)?.SceneID.ToString());
			Shown(panel, "classes", () =>
			{
				// Disabled slots add empty strings, and Trim strips spaces only at the ends; a
				// result that is still empty becomes null.
				string shown = string.Join(" ", Array.ConvertAll(grid.ClassRepository, c => c.GetComponent<SpriteRenderer>().enabled ? c.GetComponent<SpriteRenderer>().sprite?.name : "")).Trim();
				return shown.Length > 0 ? shown : null;
			});
			return panel;
		}
	}
}
