/*
 * Runs an arena match as a per-frame state machine over BattleStages: class selection, spawning, a
 * timed battle, point collection from survivors, and then another round, sudden death or the
 * results scene. Awake and Start read the arena options, bind each active player slot to its
 * player's sprites and team, and build one scoreboard and ability box per team. Kills, scores and
 * lost points arrive through static and instance callbacks. These update the scoreboards, the
 * per-round RoundResults list and the StillIn table, and raise AllDeadButOne, which the battle
 * stage turns into the end of the round. Static fields are shared with other scripts and are set
 * up again in Awake, Start and INITPLAYERS, because static values outlive a scene load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TimeWar : MonoBehaviour {
    /// <summary>
    /// These are inspector defaults only: Awake overwrites SelectionTime (3.5 or 7 seconds) and
    /// BattleLength (from the arena options), and the two sudden values replace them once sudden
    /// death starts.
    /// </summary>
    public float SelectionTime = 5.0f;
    public float SuddenSelectionTime = 3.0f;
    public float BattleLength = 10.0f;
    public float SuddenBattleLength = 20.0f;

    /// <summary>
    /// Static so other scripts can read it; Awake sets it back to false each time the arena loads.
    /// </summary>
    public static bool IsInvincible;
    /// <summary>
    /// Seconds spent in the Pause stage, subtracted in MasterTime so the battle clock does not
    /// advance while paused. It is zeroed on every SelectClass frame.
    /// </summary>
    public static float PauseLength;
    /// <summary>
    /// Holds one RoundResults per round, added by ResetBattle just before Round is incremented.
    /// RR[Round - 1] is therefore the current round, and RR[RoundCreated] is the round in which a
    /// character first spawned.
    /// </summary>
    private List<RoundResults> RR;

    /// <summary>
    /// Count of playing players; Awake deactivates every PlayerArray slot from this index on.
    /// </summary>
    private int InvolvedPlayers;


    /// <summary>
    /// Whole second of the battle clock at which the next tick sound plays. It counts down from 4
    /// to 0 and is set back to 4 when a battle ends.
    /// </summary>
    private int Tock = 4;
    /// <summary>
    /// The timeSinceLevelLoad value at which CountPoints takes its next step. float.MaxValue holds
    /// collection off until the end of a battle sets it to 0.
    /// </summary>
    private float CollectEnd = float.MaxValue;
    public int ScoreLimit = 10;
    private bool QuickRound = false;




    /// <summary>
    /// Static so objects can register themselves through PickupAdd, and every entry is reset at
    /// each spawn. Awake clears it because the list survives a scene reload.
    /// </summary>
    public static List<GameObject> Pickups;
    /// <summary>
    /// Incremented by ResetBattle, so it is 1 during the first round.
    /// </summary>
    public static int Round;
    /// <summary>
    /// Every spawned character, including those from earlier rounds; the Spawn stage rebuilds the
    /// older ones in place each round.
    /// </summary>
    public static List<GameObject> ParticipatingCombatants;

    /// <summary>
    /// PlayerArray slot order follows PlayerResources.PlayingPlayers(), and the slot index is also
    /// the per-player index into the RoundResults arrays. Only KingOHillPts[0] is ever activated.
    /// </summary>
    public GameObject[] PlayerArray, KingOHillPts;
    public GameObject Crown;

    /// <summary>
    /// Maps each player to the round in which they were knocked out, with int.MaxValue meaning
    /// still in. A player spawns in a round only while this value is greater than Round.
    /// </summary>
    static Dictionary<Players, int> StillIn;
    /// <summary>
    /// One scoreboard per team, created in INITPLAYERS. Its NumberDisplay.Number is the team's
    /// score, or its remaining lives in Stock mode.
    /// </summary>
    Dictionary<Teams, GameObject> ScoreBoardz;

    public AudioClip SuddenDeathSound;
    public AudioClip SuddenDeathMusic;
    public AudioClip QuickRoundSound;

    public static bool FriendlyFire = true;
    Dictionary<Teams, GameObject> AbilityBoxes;
    /// <summary>
    /// Filled in Start and INITPLAYERS: Teams.None maps to white, and each team maps to the color
    /// of its first player in slot order.
    /// </summary>
    static Dictionary<Teams, Color> TeamColors;

    /// <summary>
    /// Looking up a team that has no entry throws KeyNotFoundException, as Dictionary indexing
    /// does.
    /// </summary>
    public static Color GetTeamColor(Teams t)
    {
        return TeamColors[t];
    }

    public BattleStages BattleStage;
    ScoringModes ScoreMode;



    public GameObject Knight, Mage, Builder, SelectionPrompt, GUIBOX, BlankScoreBoard, Clock, Pause;

    public AudioClip LevelMusic, VictoryMusic;


    /// <summary>
    /// Set by the first tie in CountPoints and cleared only in INITPLAYERS. While it is set, every
    /// death marks the victim's player as out for this round.
    /// </summary>
    public static bool SuddenDeathActivated;

    public GameObject BlankAbilityBox;

    public bool DisableFriendlyFire;
    /// <summary>
    /// Copy of SelectionTime taken in ResetBattle; it is static so that MasterTime can subtract it.
    /// </summary>
    public static float TheSelectionTime;
    /// <summary>
    /// Values from YeAllMightyArenaOptions replace the inspector values here, before Start runs
    /// INITPLAYERS with them.
    /// </summary>
    void Awake()
    {
        IsInvincible = false;
        RR = new List<RoundResults>();
        Round = 0;
        ParticipatingCombatants = new List<GameObject>();
        // QuickPick shortens the selection countdown from 7 to 3.5 seconds; AllRandom also forces
        // 3.5 further down.
        if (YeAllMightyArenaOptions.QuickPick)
        {
            SelectionTime = 3.5f;
        }
        else
        {
            SelectionTime = 7.0f;
        }
        // Pickups is static and may still hold objects from the previous load. It is cleared
        // rather than replaced, so later registrations keep using the same list.
        if (Pickups != null)
        {
            Pickups.Clear();
        }
        
        ScoreLimit = YeAllMightyArenaOptions.VictoryPoints;
        BattleLength = YeAllMightyArenaOptions.RoundLength;
        ScoreMode = YeAllMightyArenaOptions.Mode;

        // Slot X receives the X-th playing player. For example, with two players, slots 0 and 1
        // are set up and any further slots are hidden.
        Players[] W = PlayerResources.PlayingPlayers();
        InvolvedPlayers = W.Length;


        for (int X = 0; X < PlayerArray.Length; X++)
        {
            PlayerManager P = PlayerArray[X].GetComponent<PlayerManager>();
            if( X < W.Length)
            {
                PlayerArray[X].GetComponent<SpriteRenderer>().sprite = PlayerResources.GetSpawn(W[X]);
                P.MyKnight = PlayerResources.GetKnight(W[X]);
                P.MyMage = PlayerResources.GetMage(W[X]);
                P.MyBuilder = PlayerResources.GetBuilder(W[X]);
                P.MahColor = PlayerResources.GetColor(W[X]);
                P.MahTeam = PlayerResources.GetPlayerTeam(W[X]);
                P.MahPlayer = W[X];
            }
            else
            {
                P.gameObject.SetActive(false);
            }
        }
        // Only KoH and Crown need a scene object turned on here; other modes leave both objects as
        // they are.
        switch(ScoreMode)
        {
            case ScoringModes.KoH:
                KingOHillPts[0].SetActive(true);
                break;

            case ScoringModes.Crown:
                Crown.SetActive(true);
                break;
        }
        FriendlyFire = YeAllMightyArenaOptions.FriendlyFire;

        // Quick rounds give the selection prompt the quick-round sound instead of its default
        // clip.
        if (YeAllMightyArenaOptions.SelMod == SelectionModes.AllRandom || YeAllMightyArenaOptions.QuickPick)
        {
            QuickRound = true;
            SelectionTime = 3.5f;
            SelectionPrompt.GetComponent<AudioSource>().clip = QuickRoundSound;
        }
        // The selection screen shows picks only in OpenPick, the mode in which ResetBattle also
        // pre-fills a random pick for each player.
        SelectionPrompt.GetComponent<SelectionScreenie>().ShowSelection = (YeAllMightyArenaOptions.SelMod == SelectionModes.OpenPick);
    }

    /// <summary>
    /// Origin of the MasterTime clock, set to the current time by ResetBattle and BeginBattle.
    /// </summary>
    static float UniverseBaseTime;
    /// <summary>
    /// Battle time elapsed: time since the last reset, minus the selection countdown and any pause.
    /// For example, a reset at 20 s with SelectionTime 7 gives MasterTime 0 at 27 s and 10 at 37 s,
    /// which ends a 10-second battle.
    /// </summary>
    public static float MasterTime
    {
        get
        {
            return Time.timeSinceLevelLoad - UniverseBaseTime - TheSelectionTime - PauseLength;
        }
    }
    public static void SetUniverseBasetime(float t)
    {
        UniverseBaseTime = t;
    }
    /// <summary>
    /// Creates Pickups only if nothing has registered yet, then starts the per-team dictionaries
    /// empty and lets INITPLAYERS fill them. BattleStage Begin makes Update wait one second before
    /// the first ResetBattle.
    /// </summary>
    void Start()
    {
        if (Pickups == null)
        {
            Pickups = new List<GameObject>();
        }
        BattleStage = BattleStages.Begin;
        ClearMe = new List<GameObject>();
        ScoreBoardz = new Dictionary<Teams, GameObject>();
        AbilityBoxes = new Dictionary<Teams, GameObject>();
        TeamColors = new Dictionary<Teams, Color>();
        TeamColors.Add(Teams.None, Color.white);
        INITPLAYERS();
    }

    /// <summary>
    /// Fills StillIn with every playing player marked as still in. The first time each team is met,
    /// it also creates a scoreboard and an ability box at that player's corner, so teammates share
    /// the first teammate's board, color, flag and name.
    /// </summary>
    void INITPLAYERS()
    {
        SuddenDeathActivated = false;
        Players[] W = PlayerResources.PlayingPlayers();
        

        StillIn = new Dictionary<Players, int>();

        for (int X = 0; X < InvolvedPlayers; X++)
        {
            Vector3 Ac = Vector3.zero;

            // Screen corners by slot: 0 top-left, 1 bottom-left, 2 top-right, 3 bottom-right; any
            // further slot stays at the origin.
            switch (X)
            {
                case 0:
                    Ac = new Vector3(-1.9f, 1.16f, 0.0f);
                    break;
                case 1:
                    Ac = new Vector3(-1.9f, -0.84f, 0.0f);
                    break;
                case 2:
                    Ac = new Vector3(1.9f, 1.16f, 0.0f);
                    break;
                case 3:
                    Ac = new Vector3(1.9f, -0.84f, 0.0f);
                    break;
            }
            Teams T = PlayerArray[X].GetComponent<PlayerManager>().MahTeam;
            StillIn.Add(W[X], int.MaxValue);
            if (!ScoreBoardz.ContainsKey(T))
            {
                GameObject H = Instantiate(BlankScoreBoard, Ac, new Quaternion()) as GameObject;
                H.transform.parent = GUIBOX.transform.parent;
                H.GetComponent<NumberDisplay>().DisplayColor = PlayerArray[X].GetComponent<PlayerManager>().MahColor;
                H.GetComponent<ScoreBox>().AbilityBox.GetComponent<SpriteRenderer>().sprite = PlayerResources.GetAbilityBox(W[X]);
                H.GetComponent<ScoreBox>().Shard.GetComponent<SpriteRenderer>().sprite = PlayerResources.GetFlag(W[X]);
                H.GetComponent<ScoreBox>().ConditionText.GetComponent<TextBox>().MahString = PlayerResources.ThePlayNames[W[X]];
                // In Stock mode the board counts lives down from VictoryPoints instead of counting
                // points up from zero.
                if (YeAllMightyArenaOptions.Mode == ScoringModes.Stock)
                {
                    H.GetComponent<NumberDisplay>().Number = YeAllMightyArenaOptions.VictoryPoints;
                }
                ScoreBoardz.Add(T, H);
                TeamColors.Add(T, PlayerArray[X].GetComponent<PlayerManager>().MahColor);
            }
            if (!AbilityBoxes.ContainsKey(T))
            {
                // Each ability box sits 0.2 units below its scoreboard.
                GameObject H = Instantiate(BlankAbilityBox, Ac + new Vector3(0.0f, -0.2f, 0.0f), new Quaternion()) as GameObject;
                H.transform.parent = GUIBOX.transform.parent;
                AbilityBoxes.Add(T, H);
            }
        }
    }
    /// <summary>
    /// Objects registered through INeedToBeCleared are destroyed, and the list emptied, at each
    /// ResetBattle.
    /// </summary>
    static List<GameObject> ClearMe;
    public static void INeedToBeCleared(GameObject g)
    {
        ClearMe.Add(g);
    }

    /// <summary>
    /// Creates the list when needed, so registration works even before Start has run.
    /// </summary>
    public static void PickupAdd(GameObject g)
    {
        if (Pickups == null)
        {
            Pickups = new List<GameObject>();
        }
        Pickups.Add(g);
    }

    /// <summary>
    /// CheckCombatantNumber raises AllDeadButOne, and the Battle stage copies it into RoundGoalMet,
    /// which ends the round. Both flags are cleared on every SelectClass frame.
    /// </summary>
    static public bool RoundGoalMet, AllDeadButOne;

    /// <summary>
    /// Set only when CountPoints finds a single winner; the End stage reports the first player of
    /// that team.
    /// </summary>
    Teams WinningTeam;
    Players WinningPlayer;

    /// <summary>
    /// Ends the round when nobody is Participating, or, outside crown, CTF and hill modes, when all
    /// who are left share a team. Teams.None counts as unset.
    /// </summary>
    public static void CheckCombatantNumber()
    {
        bool ObjectiveMode = false;
        if (YeAllMightyArenaOptions.Mode == ScoringModes.Crown || YeAllMightyArenaOptions.Mode == ScoringModes.CTF || YeAllMightyArenaOptions.Mode == ScoringModes.KoH)
        {
            ObjectiveMode = true;
        }

        bool NoneLeft = true;
        bool OneTeamLeft = true;
        Teams FirstTeam = Teams.None;
        // Example: with red, red and blue all Participating, FirstTeam becomes red, then blue
        // differs and the scan stops with OneTeamLeft false. With only red left, the round ends
        // outside objective modes.
        for (int Y = 0; Y < ParticipatingCombatants.Count; Y++)
        {
            if (ParticipatingCombatants[Y].GetComponent<CharacterMovement>().Participating)
            {
                NoneLeft = false;
                if (FirstTeam == Teams.None)
                {
                    FirstTeam = ParticipatingCombatants[Y].GetComponent<CharacterStats>().MyPlayer.MahTeam;
                }
                else
                {
                    if (ParticipatingCombatants[Y].GetComponent<CharacterStats>().MyPlayer.MahTeam != FirstTeam)
                    {
                        OneTeamLeft = false;
                        break;
                    }
                }
            }
        }
        // The flag is only ever set here, never cleared, so a false result leaves an earlier true
        // in place.
        if ((OneTeamLeft && !ObjectiveMode) || NoneLeft)
        {
            AllDeadButOne = true;
        }
    }

    /// <summary>
    /// Credits gg's player slot in this round's points and in the totals of the round the character
    /// was created in. It then adds one to the team board and rechecks the survivors.
    /// </summary>
    public void TeamScored(Teams TheTeam, GameObject gg)
    {
        RR[Round - 1].ThisRoundPoints[gg.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef]++;
        RR[gg.GetComponent<CharacterStats>().RoundCreated].TotalRoundPoints[gg.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef]++;
        ScoreBoardz[TheTeam].GetComponent<NumberDisplay>().Number += 1.0f;
        CheckCombatantNumber();
    }

    /// <summary>
    /// Mirror of TeamScored. In Stock, when the team board reaches zero lives and the player is not
    /// already out, the player is marked out as of this round, so from the next round on they no
    /// longer spawn.
    /// </summary>
    public void TeamLostPoint(Teams TheTeam, GameObject gg)
    {
        RR[Round - 1].ThisRoundPoints[gg.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef]--;
        RR[gg.GetComponent<CharacterStats>().RoundCreated].TotalRoundPoints[gg.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef]--; 
        ScoreBoardz[TheTeam].GetComponent<NumberDisplay>().Number -= 1.0f;
        CheckCombatantNumber();
        if(ScoreBoardz[TheTeam].GetComponent<NumberDisplay>().Number <= 0.0f && StillIn[gg.GetComponent<CharacterStats>().MyPlayer.MahPlayer] > Round && YeAllMightyArenaOptions.Mode == ScoringModes.Stock)
        {
            StillIn[gg.GetComponent<CharacterStats>().MyPlayer.MahPlayer] = Round;

        }
    }

    /// <summary>
    /// Point objects are spawned from the prefab of the scoring team's player, at the position of
    /// the character they attach to.
    /// </summary>
    public static void IFuckinSnuffedIt(GameObject meidid, Teams atthehandsof, bool FirstTimeToo, GameObject ThisWasTheGuy)
    {
        if (YeAllMightyArenaOptions.Mode == ScoringModes.DeathMatch)
        {
            // A kill by a teammate, or by no team (Teams.None), gives the victim a negative point.
            // Otherwise the point goes to the killer's fighter.
            if (meidid.GetComponent<CharacterStats>().MahTeam == atthehandsof || atthehandsof == Teams.None)
            {
                GameObject H = Instantiate(PlayerResources.GetPoint(PlayerResources.PlayerFromTeam(meidid.GetComponent<CharacterStats>().MahTeam)), meidid.transform.position, new Quaternion()) as GameObject;
                H.GetComponent<PointScore>().MahParent = meidid;
                H.GetComponent<PointScore>().SetAsAnti();
            }
            else
            {
                GameObject H = Instantiate(PlayerResources.GetPoint(PlayerResources.PlayerFromTeam(atthehandsof)), ThisWasTheGuy.transform.position, new Quaternion()) as GameObject;
                H.GetComponent<PointScore>().MahParent = ThisWasTheGuy;
            }
        }
        else if (YeAllMightyArenaOptions.Mode == ScoringModes.Stock)
        {
            // In Stock only a character's first death costs a life, through an anti point placed
            // on the victim.
            if (FirstTimeToo)
            {
                GameObject H = Instantiate(PlayerResources.GetPoint(PlayerResources.PlayerFromTeam(meidid.GetComponent<CharacterStats>().MahTeam)), meidid.transform.position, new Quaternion()) as GameObject;
                H.GetComponent<PointScore>().MahParent = meidid;
                H.GetComponent<PointScore>().SetAsAnti();

            }
        }
        // In sudden death one death is final: the victim's player is marked out this round and
        // will not respawn.
        if (SuddenDeathActivated)
        {
            StillIn[meidid.GetComponent<CharacterStats>().MyPlayer.MahPlayer] = Round;
        }
        CheckCombatantNumber();
    }

    /// <summary>
    /// Jumps straight to Spawn from whatever stage is current.
    /// </summary>
    public void MoveToNextRound()
    {
        BattleStage = BattleStages.Spawn;
    }

    /// <summary>
    /// End reports WinningTeam, which keeps its last assigned or default value if no winner has
    /// been chosen.
    /// </summary>
    public void ExitWithNoContest()
    {
        BattleStage = BattleStages.End;
    }

    /// <summary>
    /// In DeathMatch a survivor earns a point object attached to itself; other modes give nothing
    /// here.
    /// </summary>
    public void ISurvived(GameObject meidid)
    {
        if(YeAllMightyArenaOptions.Mode == ScoringModes.DeathMatch)
        {
            GameObject H = Instantiate(PlayerResources.GetPoint(meidid.GetComponent<CharacterStats>().MyPlayer.MahPlayer), meidid.transform.position, new Quaternion()) as GameObject;
            H.GetComponent<PointScore>().MahParent = meidid;
        }
    }
    /// <summary>
    /// Seconds F10 has been held during a battle; three seconds ends the match with no contest.
    /// </summary>
    float f10holdies;
    /// <summary>
    /// Seconds elapsed in the current selection countdown; zeroed at spawn.
    /// </summary>
    float SelectionTimeProg;
    /// <summary>
    /// Toggled by F10 during selection. If it is set when the countdown runs out, the game goes to
    /// Pause instead of Spawn.
    /// </summary>
    public bool MoveToPause;
    /// <summary>
    /// Stages advance Begin → SelectClass → Spawn (or Pause) → Battle → CountPoints → Reset or End.
    /// Reset loops back into SelectClass through ResetBattle.
    /// </summary>
    void Update()
    {
        switch (BattleStage)
        {
            case BattleStages.Begin:
                // Waits one second after the level loads before opening the first selection.
                if (Time.timeSinceLevelLoad > 1.0f)
                {
                    ResetBattle();
                }
                break;
            case BattleStages.SelectClass:
                Clock.GetComponent<NumberDisplay>().Number = SelectionTime - SelectionTimeProg;
                SelectionTimeProg += Time.deltaTime;
                RoundGoalMet = false;
                AllDeadButOne = false;
                if (Input.GetKeyDown(KeyCode.F10))
                {
                    MoveToPause = !MoveToPause;
                }
                if (SelectionTimeProg > SelectionTime)
                {
                    SelectionPrompt.SetActive(false);
                    if (MoveToPause)
                    {
                        MoveToPause = false;
                        BattleStage = BattleStages.Pause;
                    }
                    else
                    {
                        BattleStage = BattleStages.Spawn;
                    }
                }
                // Zeroed on every selection frame, so pause time from a previous round is not
                // subtracted from MasterTime.
                PauseLength = 0.0f;
                break;
            case BattleStages.Pause:
                PauseLength += Time.deltaTime;
                if (!Pause.GetComponent<PauseManager>().Paused)
                {
                    Pause.GetComponent<PauseManager>().Pause();
                }
                break;

            case BattleStages.Spawn:
                // Rotates picks forward by one slot. For example, with three players picking A, B
                // and C, slot 1 gets A, slot 2 gets B and slot 0 gets C.
                if(YeAllMightyArenaOptions.SelMod == SelectionModes.AlternatePick)
                {
                    BattleClasses[] ChangeList = new BattleClasses[InvolvedPlayers];
                    for(int Q = 0; Q < InvolvedPlayers; Q++)
                    {
                        int E = Q + 1;
                        if(E >= InvolvedPlayers)
                        {
                            E = 0;
                        }
                        ChangeList[E] = PlayerArray[Q].GetComponent<PlayerManager>().LastPlayerBattleSelection;
                    }

                    for(int Q = 0; Q < InvolvedPlayers; Q++)
                    {
                        PlayerArray[Q].GetComponent<PlayerManager>().LastPlayerBattleSelection = ChangeList[Q];
                    }


                }

                // Characters from earlier rounds are rebuilt fresh from their class. Each new copy
                // carries over the slot, facing, creation round, script, reset count and soul, and
                // it replaces the destroyed old object in the list.
                for (int X = 0; X < ParticipatingCombatants.Count; X++)
                {

                    GameObject XD = ParticipatingCombatants[X].GetComponent<CharacterStats>().MyPlayer.GetComponent<PlayerManager>().CreateChar((BattleClasses)(ParticipatingCombatants[X].GetComponent<CharacterStats>().MahClass));
                    XD.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef = ParticipatingCombatants[X].GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef;
                    XD.GetComponent<CharacterMovement>().StartDirection = ParticipatingCombatants[X].GetComponent<CharacterMovement>().StartDirection;
                    XD.GetComponent<CharacterStats>().RoundCreated = ParticipatingCombatants[X].GetComponent<CharacterStats>().RoundCreated;
                    XD.GetComponent<ScriptController>().ThaScript = ParticipatingCombatants[X].GetComponent<ScriptController>().ThaScript;
                    XD.GetComponent<ScriptController>().init();
                    XD.GetComponent<ScriptController>().ResetCount = ParticipatingCombatants[X].GetComponent<ScriptController>().ResetCount;
                    XD.GetComponent<ScriptController>().MahSoul = ParticipatingCombatants[X].GetComponent<ScriptController>().MahSoul;
                    XD.GetComponent<ScriptController>().MahSoul.GetComponent<LostSoul>().FollowIM(XD);
                    XD.GetComponent<ScriptController>().MadeSpirit = ParticipatingCombatants[X].GetComponent<ScriptController>().MadeSpirit;
                    Destroy(ParticipatingCombatants[X]);
                    ParticipatingCombatants[X] = XD;

                }
                // Only players not yet knocked out get a new character this round, and their
                // choice is recorded in this round's RoundResults.
                for (int X = 0; X < InvolvedPlayers; X++)
                {
                    
                    if (StillIn[PlayerArray[X].GetComponent<PlayerManager>().MahPlayer] > Round)
                    {
                    
                        PlayerArray[X].GetComponent<PlayerManager>().PlayerSelecting = false;
                        RR[Round - 1].Randomed[X] = false;
                        // With no pick (WHOCAREZ) or in AllRandom mode, a class is chosen at
                        // random; integer Random.Range(1, 4) returns 1, 2 or 3.
                        if (PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection == BattleClasses.WHOCAREZ || YeAllMightyArenaOptions.SelMod == SelectionModes.AllRandom)
                        {
                            RR[Round - 1].Randomed[X] = true;

                            PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection = (BattleClasses)UnityEngine.Random.Range(1, 4);
                        }
                        RR[Round - 1].ClassSelected[X] = PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection;
                        PlayerManager Y = PlayerArray[X].GetComponent<PlayerManager>();
                        GameObject Z = PlayerArray[X].GetComponent<PlayerManager>().CreateChar((PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection));
                        Z.GetComponent<CharacterMovement>().StartDirection = Y.FacingDirection;
                        Z.GetComponent<CharacterMovement>().CardinalDirection = Y.FacingDirection;
                        // Round has already been incremented, so Round - 1 is this round's index
                        // in RR.
                        Z.GetComponent<CharacterStats>().RoundCreated = Round - 1;
                        Z.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef = X;
                        // The team's ability box starts tracking the new character.
                        AbilityBoxes[Y.MahTeam].GetComponent<AbilityBox>().NewTracker(Z);
                        HumanController H = Z.GetComponent<HumanController>();
                        H.UpKey = Y.UpKey;
                        H.DownKey = Y.DownKey;
                        H.LeftKey = Y.LeftKey;
                        H.RightKey = Y.RightKeyD;
                        H.AttackOne = Y.AttackOne;
                        H.AttackTwo = Y.AttackTwo;
                        if (Z != null)
                        {
                            ParticipatingCombatants.Add(Z);
                        }
                        SelectionTimeProg = 0.0f;
                    }
                }

                // Every combatant, old and new, is reset to its start state before the battle
                // begins.
                for (int X = 0; X < ParticipatingCombatants.Count; X++)
                {
                    ParticipatingCombatants[X].GetComponent<ScriptController>().Reset();
                    ParticipatingCombatants[X].GetComponent<CharacterMovement>().Reset();
                    KnightCode Y = ParticipatingCombatants[X].GetComponent<KnightCode>();
                    if (Y != null)
                    {
                        Y.Reset();
                    }
                }
                // In sudden death, characters whose ScriptController reports Live are hidden and
                // cannot score.
                if (SuddenDeathActivated)
                {
                    for (int X = 0; X < ParticipatingCombatants.Count; X++)
                    {
                        if (ParticipatingCombatants[X].GetComponent<ScriptController>().Live)
                        {
                            ParticipatingCombatants[X].GetComponent<CharacterStats>().ScoringEnabled = false;
                            ParticipatingCombatants[X].SetActive(false);
                        }
                    }
                }
                // Each registered object is reset through whichever of these components it has;
                // one object may have several of them.
                for (int X = 0; X < Pickups.Count; X++)
                {
                    CanBePickedUp Y = Pickups[X].GetComponent<CanBePickedUp>();
                    if (Y != null)
                    {
                        Y.Reset();
                    }
                    HitOrb G = Pickups[X].GetComponent<HitOrb>();
                    if (G != null)
                    {
                        G.Reset();
                    }
                    Warp W = Pickups[X].GetComponent<Warp>();
                    if (W != null)
                    {
                        W.Reset();
                    }
                    Boulder B = Pickups[X].GetComponent<Boulder>();
                    if (B != null)
                    {
                        B.Reset();
                    }
                    Spiker S = Pickups[X].GetComponent<Spiker>();
                    if (S != null)
                    {
                        S.Reset();
                    }
                    SwapMaster D = Pickups[X].GetComponent<SwapMaster>();
                    if (D != null)
                    {
                        D.Reset();
                    }

                    FallingPanel F = Pickups[X].GetComponent<FallingPanel>();
                    if (F != null)
                    {
                        F.Reset();
                    }

                    BlowUpAble U = Pickups[X].GetComponent<BlowUpAble>();
                    if (U != null)
                    {
                        U.Reset();
                    }

                    Shell J = Pickups[X].GetComponent<Shell>();
                    if (J != null)
                    {
                        J.Reset();
                    }
                    ResetSpawner K = Pickups[X].GetComponent<ResetSpawner>();
                    if (K != null)
                    {
                        K.Reset();
                    }

                }

                // Starts the looping level music, which sudden death has replaced with
                // SuddenDeathMusic.
                GetComponent<AudioSource>().clip = LevelMusic;
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
                BattleStage = BattleStages.Battle;
                break;
            
            case BattleStages.Battle:
                // The clock shows seconds left; it goes below zero only on the frame in which the
                // round ends below.
                Clock.GetComponent<NumberDisplay>().Number = BattleLength - MasterTime;
                
                if(AllDeadButOne)
                {
                    RoundGoalMet = true;
                }
                if (Input.GetKey(KeyCode.F10))
                {
                    f10holdies += Time.deltaTime;
                    if(f10holdies >= 3.0f)
                    {
                        ExitWithNoContest();
                    }
                }
                else
                {
                    f10holdies = 0.0f;
                }
                // Under ten seconds the clock turns orange, and under five it turns red. Ticks
                // play as the whole seconds left reach 4, 3, 2, 1 and 0, because Tock steps down
                // once per tick.
                if (Clock.GetComponent<NumberDisplay>().Number < 10.0f)
                {
                    if (Tock == (int)Clock.GetComponent<NumberDisplay>().Number)
                    {

                        Clock.GetComponent<AudioSource>().Play();
                        Tock--;
                    }
                    if (Clock.GetComponent<NumberDisplay>().Number < 5.0f)
                    {
                        Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(0.9f, 0.3f, 0.3f, 1.0f);
                    }
                    else
                    {
                        Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(1.0f, 0.7f, 0.3f, 1.0f);
                    }
                }
                // Ends the battle when time runs out or when AllDeadButOne has been seen.
                if (MasterTime > BattleLength || RoundGoalMet )
                {
                    Tock = 4;
                    RR[Round - 1].RoundTime = MasterTime;
                    Clock.GetComponent<NumberDisplay>().DisplayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    BattleStage = BattleStages.CountPoints;
                    GetComponent<AudioSource>().Stop();
                    GetComponent<AudioSource>().clip = VictoryMusic;
                    GetComponent<AudioSource>().loop = false;
                    GetComponent<AudioSource>().Play();
                    leftalve = 0;
                    collectCount = 0;
                    // All combatants freeze and stop recording. Those still Participating get
                    // Health set to float.MaxValue and are counted in leftalve for collection.
                    for(int X = 0; X < ParticipatingCombatants.Count; X++)
                    {
                        ParticipatingCombatants[X].GetComponent<CharacterMovement>().AdminFreeze = true;
                        ParticipatingCombatants[X].GetComponent<Animator>().SetTrigger("Moved");
                        ParticipatingCombatants[X].GetComponent<HumanController>().Recording = false;
                        if(ParticipatingCombatants[X].GetComponent<CharacterMovement>().Participating)
                        {
                            ParticipatingCombatants[X].GetComponent<CharacterStats>().Health = float.MaxValue;
                            leftalve++;
                        }
                    }
                    BattleStage = BattleStages.CountPoints;
                    // Setting 0 lets CountPoints collect the first survivor on the next frame.
                    CollectEnd = 0.0f;
                }
            break;

            case BattleStages.CountPoints:


                // Collects one survivor per step, spaced 0.33 s apart, then waits 3 s before
                // deciding. For example, three survivors are collected at t, t+0.33 and t+0.66,
                // and the outcome is decided after t+3.66.
                if(Time.timeSinceLevelLoad > CollectEnd)
                {
                    if(collectCount < leftalve)
                    {
                        // Takes the first combatant still flagged Participating, scores it and
                        // moves it far off-screen. makedSoul runs on each combatant checked up to
                        // and including that one.
                        for(int X = 0; X < ParticipatingCombatants.Count; X++)
                        {
                            ParticipatingCombatants[X].GetComponent<ScriptController>().makedSoul();
                            if(ParticipatingCombatants[X].GetComponent<CharacterMovement>().Participating)
                            {
                                
                                ParticipatingCombatants[X].GetComponent<CharacterStats>().SetScore();
                                ParticipatingCombatants[X].GetComponent<CharacterMovement>().CharacterSurviveScore();
                                ParticipatingCombatants[X].transform.position = new Vector3(1000.0f, 1000.0f, 1000.0f);
                                break;
                            }
                        }
                        collectCount++;
                        if(collectCount >= leftalve)
                        {
                            CollectEnd = Time.timeSinceLevelLoad + 3.0f;
                        }
                        else
                        {
                            CollectEnd = Time.timeSinceLevelLoad + 0.33f;
                        }
                    }
                    else
                    {
                        // Outside Stock, teams at or above ScoreLimit win, and a higher score
                        // replaces earlier ones. For example, with limit 10 and boards of 10, 12
                        // and 10, the first team is added, 12 clears it and raises Max to 12, and
                        // the third falls short, so the second team wins alone.
                        int Max = ScoreLimit;
                        List<Teams> Winner = new List<Teams>();
                        if (YeAllMightyArenaOptions.Mode != ScoringModes.Stock)
                        {
                            for (int X = 0; X < ScoreBoardz.Keys.Count; X++)
                            {

                                if (ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number >= Max)
                                {
                                    if (ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number > Max)
                                    {
                                        Winner.Clear();
                                        Max = (int)ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number;
                                    }
                                    Winner.Add(ScoreBoardz.Keys.ElementAt(X));
                                }
                            }
                        }
                        else
                        {
                            // In Stock, a team with lives left wins only if it is the only one.
                            // When no team has lives left, the teams of players knocked out this
                            // round tie, and those players are set back in.
                            bool WasDraw = true;
                            for (int Q = 0; Q < ScoreBoardz.Keys.Count; Q++)
                            {
                                if (ScoreBoardz.Values.ElementAt(Q).GetComponent<NumberDisplay>().Number > 0)
                                {
                                    WasDraw = false;
                                    Winner.Add(ScoreBoardz.Keys.ElementAt(Q));
                                }
                            }
                            // More than one team with lives left means the match continues.
                            if (Winner.Count > 1)
                            {
                                Winner.Clear();
                            }
                            if (WasDraw)
                            {
                                for (int Q = 0; Q < StillIn.Count; Q++)
                                {
                                    if (StillIn.Values.ElementAt(Q) == Round)
                                    {
                                        // Teammates knocked out together tie for their team once.
                                        Players P = StillIn.Keys.ElementAt(Q);
                                        StillIn[P] = int.MaxValue;
                                        if (!Winner.Contains(PlayerResources.GetPlayerTeam(P)))
                                        {
                                            Winner.Add(PlayerResources.GetPlayerTeam(P));
                                        }
                                    }
                                }
                            }
                        }
                        // After the last configured round with no winner, the highest board wins
                        // and equal top scores are all kept. Boards at zero count too, because Max
                        // starts at 0.
                        if (Winner.Count == 0 && Round >= YeAllMightyArenaOptions.Rounds)
                        {
                            Max = 0;
                            for (int X = 0; X < ScoreBoardz.Keys.Count; X++)
                            {
                                if (ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number >= Max)
                                {
                                    if (ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number > Max)
                                    {
                                        Winner.Clear();
                                        Max = (int)ScoreBoardz.Values.ElementAt(X).GetComponent<NumberDisplay>().Number;
                                    }
                                    Winner.Add(ScoreBoardz.Keys.ElementAt(X));
                                }
                            }
                        }
                        // No winner plays another round, one winner ends the match, and several
                        // winners go to sudden death.
                        if (Winner.Count == 0)
                        {
                            BattleStage = BattleStages.Reset;
                        }
                        else if (Winner.Count == 1)
                        {
                            BattleStage = BattleStages.End;
                            WinningTeam = Winner[0];
                        }
                        else
                        {
                            // The first tie starts sudden death. Every player of a tied team stays
                            // at int.MaxValue and everyone else is marked out as of this round, so
                            // only the tied teams spawn. Later ties just replay.
                            if (!SuddenDeathActivated)
                            {
                                BattleStage = BattleStages.Reset;
                                BattleLength = SuddenBattleLength;
                                SelectionTime = SuddenSelectionTime;
                                SelectionPrompt.GetComponent<AudioSource>().clip = SuddenDeathSound;
                                LevelMusic = SuddenDeathMusic;
                                for (int X = 0; X < StillIn.Count; X++)
                                {
                                    Players P = StillIn.Keys.ElementAt(X);
                                    StillIn[P] = Winner.Contains(PlayerResources.GetPlayerTeam(P)) ? int.MaxValue : Round;
                                }
                                SuddenDeathActivated = true;
                            }
                            else
                            {
                                BattleStage = BattleStages.Reset;
                            }
                        }
                    }
                }
                break;

            // ResetBattle sets SelectClass, so this stage lasts a single frame.
            case BattleStages.Reset:
                ResetBattle();
                break;

            // Hands the winning team's player and all round results to ArenaBattleResults, then
            // loads the results scene.
            case BattleStages.End:
                ArenaBattleResults.TheWinnarIs = (PlayerResources.PlayerFromTeam(WinningTeam));
                ArenaBattleResults.LastRoundResults = RR;
                Application.LoadLevel("ResultsARoni");
                break;
        }
    }

    /// <summary>
    /// Restarts the MasterTime origin at the current time.
    /// </summary>
    public void BeginBattle()
    {
        
        UniverseBaseTime = Time.timeSinceLevelLoad;
    }
    /// <summary>
    /// Survivors collected so far and survivors counted at the end of the battle; both are zeroed
    /// when a battle ends.
    /// </summary>
    int collectCount = 0;
    int leftalve = 0;
    /// <summary>
    /// Starts a new round: a fresh RoundResults, every player back into selection, registered
    /// temporary objects destroyed, the timing origin reset and Round advanced. It must run before
    /// each Spawn, because Spawn writes to RR[Round - 1].
    /// </summary>
    public void ResetBattle()
    {
        RoundResults BI = new RoundResults(InvolvedPlayers);
        for (int X = 0; X < InvolvedPlayers; X++)
        {
            PlayerArray[X].GetComponent<PlayerManager>().PlayerSelecting = true;
            PlayerArray[X].GetComponent<PlayerManager>().BeginSelectCharacter();
        }
        for (int X = 0; X < ClearMe.Count; X++)
        {
            if (ClearMe[X].gameObject != null)
            {
                Destroy(ClearMe[X].gameObject);
            }
        }
        // Added before Round++ below, so RR[Round - 1] is this round's entry.
        RR.Add(BI);
        MoveToPause = false;
        ClearMe.Clear();
        BattleStage = BattleStages.SelectClass;

        
        // In OpenPick every player starts with a random class already chosen and shown on the
        // selection screen.
        if (YeAllMightyArenaOptions.SelMod == SelectionModes.OpenPick)
        {
            for(int X = 0; X < InvolvedPlayers; X++)
            {
                PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection = (BattleClasses)UnityEngine.Random.Range(1, 4);
                SelectionPrompt.GetComponent<SelectionScreenie>().SetPlayerSelection(PlayerArray[X].GetComponent<PlayerManager>().MahPlayer, PlayerArray[X].GetComponent<PlayerManager>().LastPlayerBattleSelection);
            }
            

        }
        // Together with TheSelectionTime, this makes MasterTime reach 0 as the selection countdown
        // ends.
        UniverseBaseTime = Time.timeSinceLevelLoad;
        TheSelectionTime = SelectionTime;
        SelectionPrompt.SetActive(true);
        if(SuddenDeathActivated)
        {
            SelectionPrompt.GetComponent<SelectionScreenie>().ActivateSuddenDeath();
        }
        Round++;
        SelectionPrompt.GetComponent<SelectionScreenie>().RoundNud.GetComponent<NumberDisplay>().Number = Round;
    }

}
