/*
 * Runs one challenge level as a per-frame state machine over BattleStage: an optional objective
 * tour, a class selection or fixed-class wait, spawning, a timed battle, then either another round
 * or a finish screen. Awake binds the playing players to spawners, Start collects tour objectives,
 * and Reset prepares each round's class choice before Update takes over. Every Spawn rebuilds the
 * earlier rounds' characters with their kept script and soul, adds one new character per player,
 * and resets each known component on the ResetMe objects. A round ends on time-out or when
 * CharacterDied or Success sets RoundGoalMet, and CountPoints then picks Reset or Finish. The
 * result is shown, recorded through GlobalChallenge and followed by a scene change.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Challenge manager.
/// Handles a challenge from start to finish.
/// </summary>
public class ChallengeManager : MonoBehaviour {
	#region Public variables
	/// <summary>
	/// Start searches these objects (and a TargetManager's TargetList) for tour objectives, Spawn
	/// calls Reset on each known component, Battle end freezes MageStatue and SpinedEye, and Finish
	/// asks the manager components for a result.
	/// </summary>
	public GameObject[] ResetMe;	// List of all static game objects of interest.
	/// <summary>
	/// With FixedClassOrder, Reset reads this at index Round for Round 0 to Rounds - 1, so it needs
	/// at least Rounds entries.
	/// </summary>
	public BattleClasses[] Classes;	// Class order.
	/// <summary>
	/// Awake hands the first NowPlay spawners to players and deactivates the rest, so this needs at
	/// least as many entries as NowPlay.
	/// </summary>
	public GameObject[] PlayerSpawn;	// The spawners for the players.
	public bool FixedClassOrder;	// Should we jump in point each battle, or have the players select which round they do in?
	/// <summary>
	/// Compared with TimeWar.MasterTime during Battle; the clock shows RoundLength minus
	/// MasterTime.
	/// </summary>
	public float RoundLength;	// Length of round (in seconds).
	public BattleStages BattleStage; // The current stage.
	/// <summary>
	/// CountPoints goes to Finish once Round reaches this value.
	/// </summary>
	public int Rounds = 3;	// How many battles will be had.
	/// <summary>
	/// SelectClass and NoSelectWait move to Spawn once SelectionTimeProg passes this. Awake also
	/// copies it into TimeWar.
	/// </summary>
	public float SelectionTime = 7f;	// Time between battles.
	public GameObject Clock;	// The centralized clock.
	public AudioClip LevelMusic;	// Looping level music.
	public AudioClip VictoryMusic;	// Victory!!
	/// <summary>
	/// When every round has been played, this turns a Failed or Succeeded result into Succeeded. An
	/// Exceeded result stays as it is.
	/// </summary>
	public bool WinByWaiting = true;	// The challenge succeeds once all rounds have been played out if this is on.
	#endregion

	#region Private variables
	private int collectCount;	// Count of how many things are collected.
	/// <summary>
	/// Starts as Failed. Success raises it, ExitWithDishonors and the restart set it back, and
	/// Finish lets level managers replace it while it is still Failed.
	/// </summary>
	private ChallengeStates MahState = ChallengeStates.Failed;
	private int leftalve;	// Count of how many players are left.
	private float SelectionTimeProg;	// Time between selection.
	/// <summary>
	/// CharacterDied and Success set this. The selection stages clear it every frame, so a goal
	/// left over from the previous round cannot end the next battle at once.
	/// </summary>
	private bool RoundGoalMet;	// Round is ending and ready to accept players.
	/// <summary>
	/// Set by PauseNow and cleared by Unpause. When it is set as a round ends, the stage goes to
	/// Pause instead of CountPoints.
	/// </summary>
	private bool MoveToPause;	// Round is ending, but we are interrupting.
	private float CollectEnd = float.MaxValue;	// Not in use. This is when the round-ending loop ends.
	public GameObject SelectionPrompt;	// Current selection prompt object.
	public GameObject ScoreBoard;	// Current score board.
	public GameObject Pause;	// Current pause object.
	public GameObject BetweenRounds;	// Current between rounds object.
	/// <summary>
	/// Copied into TimeWar.IsInvincible in Awake.
	/// </summary>
	public bool MakeInvincible;	// Should all characters be met with disdain? Defaults to no.
	/// <summary>
	/// Set by Success. CountPoints reads it only when rounds remain, to end the challenge early.
	/// </summary>
	private bool SkipToDone;
	public bool Tracking;	// If the camera should focus on a starting character at the start. Some people really want to know where they are.
	public bool DisableFriendlyFire;
	private List<GameObject> Objectarts;	// List of objectives in the level for initial tour.
	public GameObject FAILURE;	// the FAILURE image.
	public GameObject SUCCESS;	// The SUCCESS image.
	public GameObject EXCEEDED;	// The EXCEEDED image.
	/// <summary>
	/// Seconds the result image stays up before End. An Exceeded result raises it to 8.5.
	/// </summary>
	public float FinishTime = 5f;
	/// <summary>
	/// Zero only on the first Finish frame, which is when the result image is switched on.
	/// </summary>
	private float FinishProg;
	/// <summary>
	/// Caps NowPlay. For example, with three playing players and a cap of 1, only one spawner is
	/// used.
	/// </summary>
	public int MaxPlayers = 1;	// Guess what this does.
	#endregion

	#region Private variables
	private Dictionary<BattleClasses, int> ClassSelections;	// Number of players per class prompt.
	/// <summary>
	/// Static, so other scripts can reach it, and Awake recreates it per level. Each Spawn replaces
	/// the existing entries in place and appends NowPlay new characters: with two players it holds
	/// 2, 4 and then 6 characters across rounds 1 to 3.
	/// </summary>
	public static List<GameObject> ParticipatingCombatants;	// Spawned players.
	/// <summary>
	/// The next whole second of remaining time that plays the clock sound. With the clock at 4.7,
	/// (int)4.7 equals 4, so the sound plays and this drops to 3. Ticks play at 4, 3, 2, 1 and 0,
	/// and the value returns to 4 when the round ends.
	/// </summary>
	private int Tock = 4;	// Dirty placeholder for in-round timer deal.
	private int NowPlay;	// Number of players taking part.
	/// <summary>
	/// Set when Finish shows SUCCESS or EXCEEDED, which blocks the F5 restart.
	/// </summary>
	private bool OkNoRestart;	// The player has succeeded and can't accidentally restart a challenge.
	/// <summary>
	/// Set in Start when any objective with ObjectiveDust is found. Begin then runs the tour before
	/// the first Reset.
	/// </summary>
	private bool OnObjective;	// Whether there is a starting objective tour or not.
	private int objiesearch;	// Index into list of objectives.
	/// <summary>
	/// Starts at MaxValue so the first Objective frame spawns dust at once.
	/// </summary>
	private float objieprog = float.MaxValue;	// Placeholder for objective tour.
	public GameObject ChalAbilityBox;	// Current ability box.
	/// <summary>
	/// Incremented at the end of every round in Battle, whatever the outcome.
	/// </summary>
	private int Round = 0;	// Number of rounds finished successfully.
	#endregion

	/// <summary>
	/// Goes to Finish with a Failed state. Finish still asks the level managers for a result,
	/// because they are consulted whenever the state is Failed.
	/// </summary>
	public void ExitWithDishonors() {
		GetComponent<AudioSource>().Stop();
		MahState = ChallengeStates.Failed;
		BattleStage = BattleStages.Finish;
	}

	/// <summary>
	/// Unless a success is already showing, this records a failure (except when LastChallengeID is
	/// 19) and reloads that challenge. Frustrated makes the reloaded level's Begin stage skip both
	/// the one-second wait and the objective tour.
	/// </summary>
	public void OMFGIAMSOIMPATIENTJUSTFUCKINGRESTART() {
		if (!OkNoRestart) {
			MahState = ChallengeStates.Failed;
			GlobalChallenge.Frustrated = true;
			if (GlobalChallenge.LastChallengeID != 19) {
				GlobalChallenge.UpdateResults(MahState);
			}
			Application.LoadLevel(GlobalChallenge.LastChallengeID);
		}
	}

	/// <summary>
	/// This is where the round begins.
	/// </summary>
	void Reset() {
		// Fixed order forces every player to Classes[Round] and shows the between-rounds panel.
		// Because the stage and panel updates sit inside the player loop, none of them happen when
		// NowPlay is 0.
		if (FixedClassOrder) {
			for (int i = 0; i < NowPlay; i++) {
				PlayerSpawn[i].GetComponent<PlayerManager>().PlayerSelecting = false;
				PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection = Classes[Round];
				BattleStage = BattleStages.NoSelectWait;
				// Round counts from zero, so the display is 1-based: after one finished round it
				// shows 2.
				BetweenRounds.GetComponent<NumberDisplay>().Number = Round + 1;
				if (SelectionPrompt != null) {
					SelectionPrompt.GetComponent<SelectionScreenie>().RoundNud.GetComponent<NumberDisplay>().Number = Round + 1;
				}
				// Exactly one class icon is left active. A class value outside these three cases
				// leaves the icons unchanged.
				switch(Classes[Round]) {
					case BattleClasses.Builder:
						BetweenRounds.GetComponent<BetweenRounds>().Builder.SetActive(true);
						BetweenRounds.GetComponent<BetweenRounds>().Mage.SetActive(false);
						BetweenRounds.GetComponent<BetweenRounds>().Knight.SetActive(false);
						break;
					case BattleClasses.Mage:
						BetweenRounds.GetComponent<BetweenRounds>().Builder.SetActive(false);
						BetweenRounds.GetComponent<BetweenRounds>().Mage.SetActive(true);
						BetweenRounds.GetComponent<BetweenRounds>().Knight.SetActive(false);
						break;
					case BattleClasses.Knight:
						BetweenRounds.GetComponent<BetweenRounds>().Builder.SetActive(false);
						BetweenRounds.GetComponent<BetweenRounds>().Mage.SetActive(false);
						BetweenRounds.GetComponent<BetweenRounds>().Knight.SetActive(true);
						break;
				}

				BetweenRounds.SetActive(true);
			}
		}
		else {
			// Free choice: each player gets a random preselected class that the prompt shows and
			// the player can change until SelectionTime runs out.
			for (int i = 0; i < NowPlay; i++) {
				PlayerSpawn[i].GetComponent<PlayerManager>().PlayerSelecting = true;
				PlayerSpawn[i].GetComponent<PlayerManager>().BeginSelectCharacter();
				// The integer Random.Range excludes its upper bound, so this yields class value 1,
				// 2 or 3.
				PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection = (BattleClasses)Random.Range(1, 4);
				SelectionPrompt.GetComponent<SelectionScreenie>().SetPlayerSelection(PlayerSpawn[i].GetComponent<PlayerManager>().MahPlayer, PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection);
			}
			SelectionPrompt.SetActive(true);
			SelectionPrompt.GetComponent<SelectionScreenie>().ShowSelection = true;
			BattleStage = BattleStages.SelectClass;
		}
		// Restarts the TimeWar base time when the round is set up.
		TimeWar.SetUniverseBasetime(Time.timeSinceLevelLoad);
	}

	/// <summary>
	/// Runs before Start. It copies settings into TimeWar statics, clears the static combatant list
	/// and caps the player count at MaxPlayers.
	/// </summary>
	void Awake() {
		TimeWar.IsInvincible = MakeInvincible;
		ParticipatingCombatants = new List<GameObject>();
		TimeWar.TheSelectionTime = SelectionTime;
		Players[] ParticipatingPlayers = PlayerResources.PlayingPlayers();
		NowPlay = ParticipatingPlayers.Length;
		if (NowPlay > MaxPlayers) {
			NowPlay = MaxPlayers;
		}
		if (SelectionPrompt != null) {
			SelectionPrompt.GetComponent<SelectionScreenie>().MaxPlayers = NowPlay;
		}
		// Spawners with index below NowPlay take the matching player's sprite, character prefabs,
		// colour, team and identity. The others are deactivated.
		for (int i = 0; i < PlayerSpawn.Length; i++) {
			PlayerManager pmi = PlayerSpawn[i].GetComponent<PlayerManager>();
			if (i < NowPlay) {
				PlayerSpawn[i].GetComponent<SpriteRenderer>().sprite = PlayerResources.GetSpawn(ParticipatingPlayers[i]);
				pmi.MyKnight = PlayerResources.GetKnight(ParticipatingPlayers[i]);
				pmi.MyMage = PlayerResources.GetMage(ParticipatingPlayers[i]);
				pmi.MyBuilder = PlayerResources.GetBuilder(ParticipatingPlayers[i]);
				pmi.MahColor = PlayerResources.GetColor(ParticipatingPlayers[i]);
				pmi.MahTeam = PlayerResources.GetPlayerTeam(ParticipatingPlayers[i]);
				pmi.MahPlayer = ParticipatingPlayers[i];
			} else {
				pmi.gameObject.SetActive(false);
			}
		}
		TimeWar.FriendlyFire = false;
	}

	// Use this for initialization
	void Start() {
		// Seeds a zero count for each of the three classes.
		ClassSelections = new Dictionary<BattleClasses, int>();
		ClassSelections.Add(BattleClasses.Builder, 0);
		ClassSelections.Add(BattleClasses.Knight, 0);
		ClassSelections.Add(BattleClasses.Mage, 0);
		BattleStage = BattleStages.Begin;
		Objectarts = new List<GameObject>();
		// For each ResetMe object, the entries of its TargetManager list are checked before the
		// object itself. The tour visits objectives in this order, and only those with
		// ObjectiveDust are included.
		for (int i =0; i<ResetMe.Length; i++) {
			TargetManager tm = ResetMe[i].GetComponent<TargetManager>();
			if (tm != null) {
				for (int j = 0; j < tm.TargetList.Length; j++) {
					Objective objo = tm.TargetList[j].GetComponent<Objective>();
					if (objo != null) {
						if (objo.ObjectiveDust != null) {
							OnObjective = true;
							Objectarts.Add(tm.TargetList[j]);
						}
					}
				}
			}
			Objective thingo = ResetMe[i].GetComponent<Objective>();
			if (thingo != null) {
				if (thingo.ObjectiveDust != null) {
					OnObjective = true;
					Objectarts.Add(ResetMe[i]);
				}
			}
		}
	}

	/// <summary>
	/// During Battle this flags the round end for Pause and freezes every combatant whose
	/// ScriptController is not Live. It returns whether the pause applied.
	/// </summary>
	public bool PauseNow() {
		if (BattleStage == BattleStages.Battle) {
			MoveToPause = true;
			for (int i = 0; i < ParticipatingCombatants.Count; i++) {
				if (!ParticipatingCombatants[i].GetComponent<ScriptController>().Live) {
					ParticipatingCombatants[i].GetComponent<CharacterMovement>().AdminFreeze = true;
				}
			}
		}
		return BattleStage == BattleStages.Battle;
	}

	/// <summary>
	/// Clears the pause flag, so a Pause stage moves on to CountPoints. During Battle it also
	/// unfreezes every combatant.
	/// </summary>
	public void Unpause() {
		MoveToPause = false;
		if (BattleStage == BattleStages.Battle) {
			for (int i = 0; i < ParticipatingCombatants.Count; i++) {
				ParticipatingCombatants[i].GetComponent<CharacterMovement>().AdminFreeze = false;
			}
		}
	}

	/// <summary>
	/// Character died.
	/// The round ends when no one is left participating or the last combatant dies.
	/// </summary>
	/// <param name="g">The character that was killed.</param>
	public void CharacterDied(GameObject g) {
		// The round ends when no combatant is still Participating, or when the dead character is
		// the last list entry, which is the last player's character from the newest Spawn. With
		// one player in round 2, that character dying ends the round even while the replayed
		// first-round character is still active.
		bool letsEnd = true;
		for (int i = 0; i < ParticipatingCombatants.Count; i++) {
			if (ParticipatingCombatants[i].GetComponent<CharacterMovement>().Participating) {
				letsEnd = false;
				break;
			}
		}
		if (letsEnd || g.transform == ParticipatingCombatants[ParticipatingCombatants.Count - 1].gameObject.transform) {
			RoundGoalMet = true;
		}
	}

	/// <summary>
	/// Only sets flags. The round still ends through Battle's end check and CountPoints, where
	/// SkipToDone finishes the challenge early.
	/// </summary>
	public void Success(bool andexcel) {
		RoundGoalMet = true;
		MahState = ChallengeStates.Succeeded;
		if (andexcel) {
			MahState = ChallengeStates.Exceeded;
		}
		SkipToDone = true;
	}

	// Update is called once per frame
	void Update() {
		if (Input.GetKeyDown(KeyCode.F5)) {
			OMFGIAMSOIMPATIENTJUSTFUCKINGRESTART();
		}
		switch (BattleStage) {
			case BattleStages.Begin:
				// Waits one second after load, or not at all after a frustrated restart.
				if (Time.timeSinceLevelLoad > 1f || GlobalChallenge.Frustrated) {
					if (!OnObjective || GlobalChallenge.Frustrated) {
						Reset();
					} else {
						BattleStage = BattleStages.Objective;
					}
				}
				break;
			case BattleStages.Objective:
				// Every 0.2 seconds the loop runs at most once, spawning dust at index
				// objiesearch. With two objectives, ticks 1 and 2 spawn dust at indexes 0 and 1,
				// and tick 3 finds the index at 2 and calls Reset.
				if (objieprog > 0.2f) {
					objieprog = 0f;
					for (int j = objiesearch; j < Objectarts.Count; j++) {
						objiesearch = j;
						Objective objo = Objectarts[j].GetComponent<Objective>();
						Instantiate(objo.ObjectiveDust, Objectarts[j].transform.position, new Quaternion());
						if (Tracking) {
							Camera.main.GetComponent<TrackingCam>().TrackingObject = Objectarts[j].gameObject;
						}
						break;
					}
					if (objiesearch >= Objectarts.Count) {
						Reset();
					}
					objiesearch++;
				}
				objieprog += Time.deltaTime;
				break;
			case BattleStages.SelectClass:
				// Shows the seconds left for choosing. SelectionTimeProg returns to zero only in
				// Spawn.
				Clock.GetComponent<NumberDisplay>().Number = SelectionTime - SelectionTimeProg;
				SelectionTimeProg += Time.deltaTime;
				RoundGoalMet = false;
				if (SelectionTimeProg > SelectionTime) {
					SelectionPrompt.SetActive(false);
					BattleStage = BattleStages.Spawn;
				}
				break;
			case BattleStages.NoSelectWait:
				Clock.GetComponent<NumberDisplay>().Number = SelectionTime - SelectionTimeProg;
				SelectionTimeProg += Time.deltaTime;
				RoundGoalMet = false;
				if (SelectionTimeProg > SelectionTime) {
					BetweenRounds.SetActive(false);
					BattleStage = BattleStages.Spawn;
				}
				break;
			case BattleStages.Pause:
			// Holds the ended round until Unpause clears MoveToPause.
			if (!MoveToPause) {
				BattleStage = BattleStages.CountPoints;
			}
			break;
			case BattleStages.Spawn:
				// Rebuilds each earlier character as a new one of the same class from its owner's
				// PlayerManager. It carries over the direction, player reference, creation round,
				// script, reset count, soul and spirit flag, then destroys the old object. init
				// runs after ThaScript is assigned, and the soul is told to follow the new
				// character.
				for(int i =0; i<ParticipatingCombatants.Count; i++) {
				GameObject spawned = ParticipatingCombatants[i].GetComponent<CharacterStats>().MyPlayer.GetComponent<PlayerManager>().CreateChar((BattleClasses)ParticipatingCombatants[i].GetComponent<CharacterStats>().MahClass);
				spawned.GetComponent<CharacterMovement>().StartDirection = ParticipatingCombatants[i].GetComponent<CharacterMovement>().StartDirection;
				spawned.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef = ParticipatingCombatants[i].GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef;
				spawned.GetComponent<CharacterStats>().RoundCreated = ParticipatingCombatants[i].GetComponent<CharacterStats>().RoundCreated;
				spawned.GetComponent<ScriptController>().ThaScript = ParticipatingCombatants[i].GetComponent<ScriptController>().ThaScript;
				spawned.GetComponent<ScriptController>().init();
				spawned.GetComponent<ScriptController>().ResetCount = ParticipatingCombatants[i].GetComponent<ScriptController>().ResetCount;
				spawned.GetComponent<ScriptController>().MahSoul = ParticipatingCombatants[i].GetComponent<ScriptController>().MahSoul;
				spawned.GetComponent<ScriptController>().MahSoul.GetComponent<LostSoul>().FollowIM(spawned);
				spawned.GetComponent<ScriptController>().MadeSpirit = ParticipatingCombatants[i].GetComponent<ScriptController>().MadeSpirit;
					Destroy(ParticipatingCombatants[i]);
				ParticipatingCombatants[i] = spawned;
			}
				for (int i =0; i<NowPlay; i++) {
					PlayerSpawn[i].GetComponent<PlayerManager>().PlayerSelecting = false;
					// WHOCAREZ means no class was chosen, so a random class from 1 to 3 is used.
					if (PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection == BattleClasses.WHOCAREZ) {
						PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection = (BattleClasses)Random.Range(1, 4);
					}
					PlayerManager player = PlayerSpawn[i].GetComponent<PlayerManager>();
					// Creates this round's character from the final selection, registers it with
					// the ability box and gives it the player's facing and keys.
					GameObject characterSpawned =  PlayerSpawn[i].GetComponent<PlayerManager>().CreateChar(PlayerSpawn[i].GetComponent<PlayerManager>().LastPlayerBattleSelection);
				ChalAbilityBox.GetComponent<AbilityBox>().NewTracker(characterSpawned);
					characterSpawned.GetComponent<CharacterMovement>().StartDirection = player.FacingDirection;
					characterSpawned.GetComponent<CharacterMovement>().CardinalDirection = player.FacingDirection;
					if (Tracking) {
						Camera.main.GetComponent<TrackingCam>().TrackingObject = characterSpawned;
					}
					HumanController controlsT = characterSpawned.GetComponent<HumanController>();
					controlsT.UpKey = player.UpKey;
					controlsT.DownKey = player.DownKey;
					controlsT.LeftKey = player.LeftKey;
					controlsT.RightKey = player.RightKeyD;
					controlsT.AttackOne = player.AttackOne;
					controlsT.AttackTwo = player.AttackTwo;
					if (characterSpawned != null) {
						ParticipatingCombatants.Add(characterSpawned);
					}
					// Clears the selection timer for the next round. It sits inside the player
					// loop, so it is skipped when NowPlay is 0.
					SelectionTimeProg = 0f;
				}
				// Resets every combatant, old and new, so all of them start the round from their
				// initial state together.
				for (int i = 0; i < ParticipatingCombatants.Count; i++) {
					ParticipatingCombatants[i].GetComponent<ScriptController>().Reset();
					ParticipatingCombatants[i].GetComponent<CharacterMovement>().Reset();
					KnightCode kc = ParticipatingCombatants[i].GetComponent<KnightCode>();
					if (kc != null) {
						kc.Reset();
					}
				}
				// Resets each known component type on each ResetMe object. TargetManager and Shard
				// also receive the current combatant list.
				for (int i = 0; i < ResetMe.Length; i++) { 
					CanBePickedUp cpu = ResetMe[i].GetComponent<CanBePickedUp>();
					if (cpu != null) {
						cpu.Reset();
					}
					HitOrb ho = ResetMe[i].GetComponent<HitOrb>();
					if (ho != null) {
						ho.Reset();
					}
					Warp warp = ResetMe[i].GetComponent<Warp>();
					if (warp != null) {
						warp.Reset();
					}
					Boulder bould = ResetMe[i].GetComponent<Boulder>();
					if (bould != null) {
						bould.Reset();
					}
					Spiker spik = ResetMe[i].GetComponent<Spiker>();
					if (spik != null) {
						spik.Reset();
					}
					MageStatue mas = ResetMe[i].GetComponent<MageStatue>();
					if (mas != null) {
						mas.Reset();
					}
					MageVanishStatue mvs = ResetMe[i].GetComponent<MageVanishStatue>();
					if (mvs != null) {
						mvs.Reset();
					}
					TargetManager tm = ResetMe[i].GetComponent<TargetManager>();
					if (tm != null) {
						tm.Reset(ParticipatingCombatants);
					}
					SwapMaster sm = ResetMe[i].GetComponent<SwapMaster>();
					if (sm != null) {
						sm.Reset();
					}
					SpinedEye se = ResetMe[i].GetComponent<SpinedEye>();
					if (se != null) {
						se.Reset();
					}
					FallingPanel fp = ResetMe[i].GetComponent<FallingPanel>();
					if (fp != null) {
						fp.Reset();
					}
					ShardManager som = ResetMe[i].GetComponent<ShardManager>();
					if (som != null) {
						som.Reset();
					}
					BlowUpAble bua = ResetMe[i].GetComponent<BlowUpAble>();
					if (bua != null) {
						bua.Reset();
					}
					StatueManager statMan = ResetMe[i].GetComponent<StatueManager>();
					if (statMan != null) {
						statMan.Reset();
					}
					ResetSpawner spa = ResetMe[i].GetComponent<ResetSpawner>();
					if (spa != null) {
						spa.Reset();
					}
					Shard shardle = ResetMe[i].GetComponent<Shard>();
					if (shardle != null) {
						shardle.Reset(ParticipatingCombatants);
					}
					Waggles wag = ResetMe[i].GetComponent<Waggles>();
					if (wag != null) {
						wag.Reset();
					}
					ZoneManager zm = ResetMe[i].GetComponent<ZoneManager>();
					if (zm!= null) {
						zm.Reset();
					}
					NameSpawner ns = ResetMe[i].GetComponent<NameSpawner>();
					if (ns != null) {
						ns.Reset();
					}
				}
				GetComponent<AudioSource>().clip = LevelMusic;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
				BattleStage = BattleStages.Battle;
				break;
			case BattleStages.Battle:
				// Shows the remaining seconds. Below 10 seconds the clock turns orange, and below
				// 5 it turns red.
				Clock.GetComponent<NumberDisplay>().Number = RoundLength - TimeWar.MasterTime;
				if (Clock.GetComponent<NumberDisplay>().Number <10) {
					if (Tock == (int)Clock.GetComponent<NumberDisplay>().Number) {
						Clock.GetComponent<AudioSource>().Play();
						Tock--;
					}
					if (Clock.GetComponent<NumberDisplay>().Number < 5) {
						Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(0.9f, 0.3f, 0.3f, 1f);
					} else {
						Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(1f, 0.7f, 0.3f, 1f);
					}
				}
				// Ends the round on time-out or a met goal. It freezes all combatants, stops their
				// recording, sets survivors' health to MaxValue, freezes statues and eyes and
				// counts the round.
				if (TimeWar.MasterTime > RoundLength || RoundGoalMet) {
					Tock = 4;
					Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(1f, 1f, 1f, 1f);
					if (MoveToPause) {
						BattleStage = BattleStages.Pause;
					} else {
						BattleStage = BattleStages.CountPoints;
					}
					GetComponent<AudioSource>().Stop();

					leftalve = 0;
					collectCount = 0;
					for (int iu = 0; iu < ParticipatingCombatants.Count; iu++) {
						ParticipatingCombatants[iu].GetComponent<CharacterMovement>().AdminFreeze = true;
						ParticipatingCombatants[iu].GetComponent<Animator>().SetTrigger("Moved");
						ParticipatingCombatants[iu].GetComponent<HumanController>().Recording = false;
						if (ParticipatingCombatants[iu].GetComponent<CharacterMovement>().Participating) {
							ParticipatingCombatants[iu].GetComponent<CharacterStats>().Health = float.MaxValue;
							leftalve++;
						}
					}
					for (int iu = 0; iu < ResetMe.Length; iu++) {
						MageStatue statue = ResetMe[iu].GetComponent<MageStatue>();
						if (statue != null) {
							statue.Stop = true;
						}
						SpinedEye spinedYeye = ResetMe[iu].GetComponent<SpinedEye>();
						if (spinedYeye != null) {
							spinedYeye.OtherFreeze = true;
						}
					}
					if (MoveToPause) {
						BattleStage = BattleStages.Pause;
					} else {
						BattleStage = BattleStages.CountPoints;
					}
					CollectEnd = 0f;
					Round++;
				}
				break;
			case BattleStages.CountPoints:
				// Each combatant's makedSoul runs before the next stage is chosen.
				for (int i = 0; i < ParticipatingCombatants.Count; i++) {
					ParticipatingCombatants[i].GetComponent<ScriptController>().makedSoul();
				}
				// Round count is checked before SkipToDone. When all rounds are played and
				// WinByWaiting is on, Succeeded replaces any earlier result but Exceeded.
				if (Round >= Rounds) {
					BattleStage = BattleStages.Finish;
					if (WinByWaiting && MahState != ChallengeStates.Exceeded) {
						MahState = ChallengeStates.Succeeded;
					}
				}
				else if (SkipToDone) {
					// Reached only when rounds remain and Success was called.
					BattleStage = BattleStages.Finish;
				} else {
					BattleStage = BattleStages.Reset;
				}
				break;
			case BattleStages.Reset:
				// Reset moves the stage to SelectClass or NoSelectWait (if at least one player is
				// present), so it is called once per round.
				Reset();
				break;
			case BattleStages.Finish:
				// While the result is Failed, each manager component is asked in ResetMe order and
				// the last answer wins. Once the result is no longer Failed, the managers are not
				// asked again.
				if (MahState == ChallengeStates.Failed) {
					for (int i = 0; i < ResetMe.Length; i++) {
						ShardManager sm = ResetMe[i].GetComponent<ShardManager>();
						if (sm != null) {
							MahState = sm.HowdTheyDo();
						}
						StatueManager stat = ResetMe[i].GetComponent<StatueManager>();
						if (stat != null) {
							MahState = stat.HowdTheyDo();
						}
						TargetManager tm = ResetMe[i].GetComponent<TargetManager>();
						if (tm != null) {
							MahState = tm.HowdTheyDo();
						}
						ZoneManager zm = ResetMe[i].GetComponent<ZoneManager>();
						if (zm!= null) {
							MahState = zm.HowdTheyDo();
						}
						NameSpawner ns = ResetMe[i].GetComponent<NameSpawner>();
						if (ns!= null) {
							MahState = ns.HowdTheyDo();
						}
					}
				}
				if (MahState == ChallengeStates.Exceeded) {
					FinishTime = 8.5f;
				}
				// Shows the result image once. SUCCESS and EXCEEDED also block the F5 restart.
				if (FinishProg == 0f) {
					switch (MahState) {
						case ChallengeStates.Failed:
							FAILURE.SetActive(true);
						break;
						case ChallengeStates.Succeeded:
							SUCCESS.SetActive(true);
							OkNoRestart = true;
						break;
						case ChallengeStates.Exceeded:
							EXCEEDED.SetActive(true);
							OkNoRestart = true;
						break;
					}
				}
				FinishProg += Time.deltaTime;
				if (FinishProg >= FinishTime) {
					BattleStage = BattleStages.End;
				}
				break;
			case BattleStages.End:
				// Records the result, except when LastChallengeID is 19, then loads the
				// "OptionsReggie" scene by name.
				if (GlobalChallenge.LastChallengeID != 19) {
					GlobalChallenge.UpdateResults(MahState);
				}
				Application.LoadLevel("OptionsReggie");
				break;
		}
	}
}
