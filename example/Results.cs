using UnityEngine;

namespace Example
{
	/// <summary>
	/// Scene 2 "ResultsARoni": the winner in their colour (or no contest), then the per-round table
	/// (PlayerRound: this round's points and the running total) and score graph, drawn by clip
	/// events; Act1 goes back to the menu. Prints "winner", "graph", "table" and "press Act1".
	/// </summary>
	public static class Results
	{
		public static void Register()
		{
			Host.Scene(2, "ResultsARoni", Build);
		}

		static void Build()
		{
			GameObject r = Make.Obj("Resulti");
			Animator anim = r.AddComponent<Animator>();
			Resulti res = r.AddComponent<Resulti>();
			res.Background = Make.Shown("Background", r);
			res.VicSign = Make.Shown("VicSign", r, 0, 1f);
			res.WinnerDisplay = Make.Shown("WinnerDisplay", r, 0, 0.7f);
			res.Namez = Make.Text("WinnerName", r, -0.2f, 0.5f, 4, 1).gameObject;
			res.NoContestSprite = Make.Sprite("NoContest");
			res.VictoryDusters = new[] { Make.Shown("VictoryDusterLeft", r, -1.8f, 1f), Make.Shown("VictoryDusterRight", r, 1.8f, 1f) };
			foreach (GameObject d in res.VictoryDusters) { Fighters.Duster(d, "VictoryDust"); }
			res.Burster = Make.Obj("Burster", r);
			res.Burster.AddComponent<DustBurster>().ToCreate = Fighters.Dust("BurstDust");
			res.Burster.AddComponent<JumpnBurst>();
			res.Burster.SetActive(false);

			GameObject screen = res.ResultsScren = Make.Obj("ResultGraph", r);
			ResultGraph graph = screen.AddComponent<ResultGraph>();
			graph.RoundDisplay = Make.Obj("RoundDisplay", screen);
			graph.PlayerRoundTemplate = Make.Prefab(Round());
			GameObject point = Make.Obj("GraphPoint");
			GraphPoint p = point.AddComponent<GraphPoint>();
			p.Dot = Make.Shown("Dot", point);
			p.Line = Make.Shown("Line", point);
			graph.PlayerPointGraphTemplate = Make.Prefab(point);
			graph.PixelTemplate = Make.Prefab(Make.Shown("RoundBar"));

			// The opening clip shows the graph unless the results are skipped (no contest), and lets
			// Act1 go on once it is drawn; Proceed fades out to the menu.
			anim.When("SkipResults", 0.5f, g => g.GetComponent<Resulti>().MoveOn = true);
			anim.After(1.5f, g =>
			{
				if (!g.GetComponent<Resulti>().MoveOn) { g.GetComponent<Resulti>().BeginResults(); }
			});
			anim.After(3f, g => g.GetComponent<Resulti>().MoveOn = true);
			anim.When("Proceed", 1f, g => g.GetComponent<Resulti>().ShuffleOnMate());

			Watch.Add(r, "winner", () => ArenaBattleResults.TheWinnarIs == Players.Nern ? "no contest"
				: ArenaBattleResults.TheWinnarIs + " " + PlayerResources.GetPlayerTeam(ArenaBattleResults.TheWinnarIs));
			Watch.Add(r, "graph", () => graph.Done ? "drawn" : graph.Begun ? "drawing" : null);
			Watch.Add(r, "table", () => graph.Begun ? Table() : null);
			Watch.Add(r, "press Act1", () => res.MoveOn ? "shown" : null);
		}

		/// <summary>
		/// The round table as its cells show it, with signs: per round, each player's class ("?"
		/// if at random), this round's points / the total of the fighter made that round.
		/// </summary>
		static string Table()
		{
			string table = string.Empty;
			for (int j = 0; j < ArenaBattleResults.LastRoundResults.Count; j++)
			{
				RoundResults rr = ArenaBattleResults.LastRoundResults[j];
				table += (j > 0 ? "; " : "") + "round " + (j + 1) + ":";
				for (int i = 0; i < rr.ClassSelected.Length; i++)
				{
					table += " " + rr.ClassSelected[i] + (rr.Randomed[i] ? "?" : "") + " " + rr.ThisRoundPoints[i] + "/" + rr.TotalRoundPoints[i];
				}
			}
			return table;
		}

		/// <summary>A cell of the round table: the class played (and if at random), THISRND and TTLRND.</summary>
		static GameObject Round()
		{
			GameObject g = Make.Obj("PlayerRound");
			PlayerRound round = g.AddComponent<PlayerRound>();
			round.BattleClass = Make.Sprites("KnightIcon", "MageIcon", "BuilderIcon");
			round.Clarss = Make.Obj("Class", g);
			round.Clarss.AddComponent<SpriteRenderer>();
			round.Random = Make.Shown("Randomed", g, 0.08f, 0.08f);
			round.THISRND = Make.Number("THISRND", g, 0, -0.12f, 3).gameObject;
			round.TTLRND = Make.Number("TTLRND", g, 0, -0.24f, 3).gameObject;
			return g;
		}
	}
}
