/*
 * Runs a challenge-select screen. Players move a cursor across a grid of ChallengeStub objects,
 * and a panel shows the selected challenge's round length, allowed classes, arena and conditions
 * text. The launch input then loads that challenge's scene. The static GlobalChallenge holds
 * progress: if player one has no name, it lives in a local binary file; otherwise it lives in that
 * named player's record. ChallengeResults is the per-challenge record it stores. Setup runs
 * Initialize, registers each stub's ID, rebuilds the lookup, then draws badges and the panel;
 * after a round, UpdateResults writes back under LastChallengeID.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
public class ChallengeOptionsManager : MonoBehaviour
{




    public GameObject RoundLen;

    /// <summary>
    /// Pool of class icon slots. SetClass fills the first slots in order, so there must be at least
    /// as many slots as any stub lists classes.
    /// </summary>
    public GameObject[] ClassRepository;

    /// <summary>
    /// SetClass destroys any non-null entries here before resizing the array to the new class
    /// count.
    /// </summary>
    GameObject []ClassSprites;

    public GameObject TitleTemplate;

    public GameObject ConditonText;
    public GameObject ArenaSprit;

    public GameObject TextSpot;
    public GameObject StubSpot;

    public GameObject Namez;

    public GameObject[] Stubs;

    public GameObject Selector;

    /// <summary>
    /// A stub's SceneID, used as the key into StubLookup. Start overwrites this default with
    /// GlobalChallenge.LastChallengeID. Whatever it holds must match some stub's SceneID, or the
    /// lookups throw KeyNotFoundException.
    /// </summary>
    public int Selection = 8;

    /// <summary>
    /// Maps SceneID to its stub object. CreateChallengeStubs fills it with Add, which throws on a
    /// key already present, so callers hand it a fresh dictionary each time.
    /// </summary>
    Dictionary <int, GameObject> StubLookup;

    public Sprite SuccessLaurel;
    public Sprite ExceededLaurel;

    /// <summary>
    /// Used only by StubbbyIndex, as a cap on the modulus.
    /// </summary>
    public int StubbyLimit = 10;
    public Sprite KnightSprite;
    public Sprite MageSprite;
    public Sprite BuilderSprite;
    public Sprite AnySprite;


    /// <summary>
    /// Player one's name when the stubs were last built; OnEnable compares against it to decide
    /// whether to reset the cursor.
    /// </summary>
    public string LastChallenger;
    public int prevSel;
    /// <summary>
    /// Scene build index that the launch input loads; SetStubValues refreshes it from the selected
    /// stub.
    /// </summary>
    int ChallengeID;

    /// <summary>
    /// Set at the end of Start. Unity calls OnEnable before Start on the first activation, so this
    /// flag keeps the first OnEnable from building the stubs twice.
    /// </summary>
    bool inited = false;
    /// <summary>
    /// Moves the cursor to the neighbour stub in the given direction, only if that neighbour is
    /// Enabled. A passing call resets selectioncool to zero, so when several directions arrive in
    /// one frame, only the first that Update reaches can move. Each neighbour reference must hold a
    /// ChallengeStub, or the lookup throws.
    /// </summary>
    void MoveSelector(Directional dir)
    {
        if (selectioncool > .1f)
        {
            selectioncool = 0;
            StubLookup[Selection].GetComponent<ChallengeStub>().Unselect();
            bool changed = false;
            switch (dir)
            {
                case Directional.North:
                    if (StubLookup[Selection].GetComponent<ChallengeStub>().Up.GetComponent<ChallengeStub>().Enabled)
                    {
                        Selector.transform.position = StubLookup[Selection].GetComponent<ChallengeStub>().Up.transform.position;
                        // Selection follows the neighbour's SceneID rather than an array position,
                        // so every neighbour must be a stub registered in StubLookup.
                        Selection = StubLookup[Selection].GetComponent<ChallengeStub>().Up.GetComponent<ChallengeStub>().SceneID;
                        changed = true;
                    }

                    break;
                case Directional.South:
                    if (StubLookup[Selection].GetComponent<ChallengeStub>().Down.GetComponent<ChallengeStub>().Enabled)
                    {
                        Selector.transform.position = StubLookup[Selection].GetComponent<ChallengeStub>().Down.transform.position;
                        Selection = StubLookup[Selection].GetComponent<ChallengeStub>().Down.GetComponent<ChallengeStub>().SceneID;
                        changed = true;
                    }
                    break;
                case Directional.East:
                    if (StubLookup[Selection].GetComponent<ChallengeStub>().Right.GetComponent<ChallengeStub>().Enabled)
                    {
                        Selector.transform.position = StubLookup[Selection].GetComponent<ChallengeStub>().Right.transform.position;
                        Selection = StubLookup[Selection].GetComponent<ChallengeStub>().Right.GetComponent<ChallengeStub>().SceneID;
                        changed = true;
                    }
                    break;
                case Directional.West:
                    if (StubLookup[Selection].GetComponent<ChallengeStub>().Left.GetComponent<ChallengeStub>().Enabled)
                    {
                        Selector.transform.position = StubLookup[Selection].GetComponent<ChallengeStub>().Left.transform.position;
                        Selection = StubLookup[Selection].GetComponent<ChallengeStub>().Left.GetComponent<ChallengeStub>().SceneID;
                        changed = true;
                    }
                    break;
            }

            // Sound and redraw happen only on a real move, so pressing toward a disabled neighbour
            // is silent.
            if (changed)
            {
                StubLookup[Selection].GetComponent<ChallengeStub>().SetSelected();
                this.GetComponent<AudioSource>().Play();
                SetStubValues();
                prevSel = Selection;
            }
        }
    }
    /// <summary>
    /// On enables after Start, rebuilds every stub from freshly loaded results so that badges match
    /// player one's current store. If player one's name differs from LastChallenger, the cursor
    /// restarts at SceneID 6. On the first enable only the name label is filled.
    /// </summary>
    void OnEnable()
    {
        if (inited)
        {
            string NamePlayerOne = PlayerResources.ThePlayNames[Players.Woarn];


            if (NamePlayerOne != LastChallenger)
            {
                Selection = 6;


            }

            StubLookup = new Dictionary<int, GameObject>();


            ClassSprites = new GameObject[0];



            LastChallenger = PlayerResources.ThePlayNames[Players.Woarn];
            CreateChallengeStubs();
        }


        Namez.GetComponent<TextBox>().MahString = PlayerResources.ThePlayNames[Players.Woarn];

    }

    /// <summary>
    /// Restores the cursor to the last launched challenge. A stored ID of 19 is swapped for 6, the
    /// same value LastChallengeID starts with, before it is used as a StubLookup key.
    /// </summary>
    void Start()
    {
        if (GlobalChallenge.LastChallengeID == 19)
        {
            GlobalChallenge.LastChallengeID = 6;
        }
        Selection = GlobalChallenge.LastChallengeID;
        StubLookup = new Dictionary<int, GameObject>();


        ClassSprites = new GameObject[0];

       

        LastChallenger = PlayerResources.ThePlayNames[Players.Woarn];
        CreateChallengeStubs();
        inited = true;
    }
    /// <summary>
    /// Copies the selected stub's data into the panel. Conditions text is chosen by state, and
    /// later checks override earlier ones: Conditions by default, ExceedConditions at Succeeded or
    /// above, and ExceededNow only for Exceeded when that string is non-empty. For example, an
    /// Exceeded stub with an empty ExceededNow shows ExceedConditions.
    /// </summary>
    void SetStubValues()
    {
        ChallengeID = StubLookup[Selection].GetComponent<ChallengeStub>().SceneID;
        RoundLen.GetComponent<NumberDisplay>().Number = StubLookup[Selection].GetComponent<ChallengeStub>().RoundLength;
        SetClass(StubLookup[Selection].GetComponent<ChallengeStub>().BattleClasses);
        ArenaSprit.GetComponent<SpriteRenderer>().sprite = StubLookup[Selection].GetComponent<ChallengeStub>().arenalooks;
        
            ConditonText.GetComponent<TextBox>().MahString = StubLookup[Selection].GetComponent<ChallengeStub>().Conditions;
        if(GlobalChallenge.ChallengeState(StubLookup[Selection].GetComponent<ChallengeStub>().SceneID)>=ChallengeStates.Succeeded)
        {
            ConditonText.GetComponent<TextBox>().MahString = StubLookup[Selection].GetComponent<ChallengeStub>().ExceedConditions;
        }
        
        if(GlobalChallenge.ChallengeState(StubLookup[Selection].GetComponent<ChallengeStub>().SceneID)== ChallengeStates.Exceeded && !String.IsNullOrEmpty(StubLookup[Selection].GetComponent<ChallengeStub>().ExceededNow))
        {//exceed once and for all.
            ConditonText.GetComponent<TextBox>().MahString = StubLookup[Selection].GetComponent<ChallengeStub>().ExceededNow;
        }
        // Also places the cursor on first build, when MoveSelector has not positioned it.
        Selector.transform.position = StubLookup[Selection].transform.position;
        
    }
    /// <summary>
    /// Shows one icon per allowed class in the first ClassRepository slots. For {Knight, Mage} with
    /// four slots: all four are hidden, slot 0 gets KnightSprite, slot 1 gets MageSprite, both are
    /// re-shown, and slots 2 and 3 stay hidden. More classes than slots throws
    /// IndexOutOfRangeException.
    /// </summary>
    void SetClass(BattleClasses[] bcs)
    {
        for (int i = 0; i < ClassSprites.Length; i++)
        {
            if (ClassSprites[i] != null)
            {
                Destroy(ClassSprites[i].gameObject);
            }
        }

        ClassSprites = new GameObject[bcs.Length];//store the instance of the sprites so we can delete it next time we pick a Stub.


        for (int i = 0; i < ClassRepository.Length; i++)
        {
            ClassRepository[i].GetComponent<SpriteRenderer>().enabled = false;
        }
        for (int i = 0; i < bcs.Length; i++)
        {
            ClassRepository[i].GetComponent<SpriteRenderer>().sprite = BattleClassToSprite(bcs[i]);
            ClassRepository[i].GetComponent<SpriteRenderer>().enabled = true;

        }

    }
    void PlaceChallengeStubs()
    {
    }
    /// <summary>
    /// Wraps a number using the smaller of Stubs.Length and StubbyLimit as the modulus. With 6
    /// stubs and a limit of 10, 13 maps to 1; with 12 stubs, 13 maps to 3. An empty Stubs array
    /// divides by zero.
    /// </summary>
    int StubbbyIndex(int number)
    {
        if (StubbyLimit > Stubs.Length)
        {
            return number % Stubs.Length;
        }
        return number % StubbyLimit;
    }
    /// <summary>
    /// Reloads results, then resets each stub and offers a blank NeverTried record under its
    /// SceneID. In the no-name store an existing record for that ID is kept, so loaded progress
    /// survives; named players go through their record's own handler. Two stubs with the same
    /// SceneID make Add throw.
    /// </summary>
    void CreateChallengeStubs()
    {
        GlobalChallenge.Initialize();
        for (int i = 0; i < Stubs.Length; i++)
        {
            Stubs[i].GetComponent<ChallengeStub>().Reset();
            ChallengeResults MaChallengeResults = new ChallengeResults(Stubs[i].GetComponent<ChallengeStub>().SceneID);
            GlobalChallenge.DoYouHaveThisChallenge(MaChallengeResults);

            StubLookup.Add(MaChallengeResults.ChallengeID, Stubs[i]);

        }
        ResetStubValues();
        SetStubValues();
    }
    /// <summary>
    /// Recomputes each stub's lock and badge from the stored results.
    /// </summary>
    void ResetStubValues()
    {
        for (int i = 0; i < Stubs.Length; i++)
        {
            bool windowsopen = true;
            // A stub unlocks only if every prerequisite ID is at Succeeded or above. An empty
            // Prereqs array leaves it unlocked, and a single prerequisite below Succeeded locks
            // it.
            for (int j = 0; j < Stubs[i].GetComponent<ChallengeStub>().Prereqs.Length; j++)
            {
                if (GlobalChallenge.ChallengeState(Stubs[i].GetComponent<ChallengeStub>().Prereqs[j]) < ChallengeStates.Succeeded)
                {
                    windowsopen = false;
                    break;
                }
            }
            if (!windowsopen)
            {
                Stubs[i].GetComponent<ChallengeStub>().SetAsDisabled();
            }
            else
            {
                Stubs[i].GetComponent<ChallengeStub>().SetAsEnabled();

            }
            // Badges by state: NeverTried hides both markers, Failed shows the attempt count, and
            // Succeeded and Exceeded each show the laurel with their own sprite.
            if (GlobalChallenge.ChallengeState(Stubs[i].GetComponent<ChallengeStub>().SceneID) == ChallengeStates.NeverTried)
            {
                Stubs[i].GetComponent<ChallengeStub>().FailNum.SetActive(false);
                Stubs[i].GetComponent<ChallengeStub>().Passed.SetActive(false);
            }
            if (GlobalChallenge.ChallengeState(Stubs[i].GetComponent<ChallengeStub>().SceneID) == ChallengeStates.Failed)
            {
                Stubs[i].GetComponent<ChallengeStub>().FailNum.SetActive(true);
                Stubs[i].GetComponent<ChallengeStub>().Passed.SetActive(false);
                Stubs[i].GetComponent<ChallengeStub>().FailNum.GetComponent<NumberDisplay>().Number = GlobalChallenge.Attempts(Stubs[i].GetComponent<ChallengeStub>().SceneID);
            }
            if (GlobalChallenge.ChallengeState(Stubs[i].GetComponent<ChallengeStub>().SceneID) == ChallengeStates.Succeeded)
            {
                Stubs[i].GetComponent<ChallengeStub>().Passed.GetComponent<SpriteRenderer>().sprite = SuccessLaurel;
                Stubs[i].GetComponent<ChallengeStub>().Passed.SetActive(true);
                Stubs[i].GetComponent<ChallengeStub>().FailNum.SetActive(false);
            }
            if (GlobalChallenge.ChallengeState(Stubs[i].GetComponent<ChallengeStub>().SceneID) == ChallengeStates.Exceeded)
            {
                Stubs[i].GetComponent<ChallengeStub>().Passed.GetComponent<SpriteRenderer>().sprite = ExceededLaurel;
                Stubs[i].GetComponent<ChallengeStub>().Exceeded = true;
                Stubs[i].GetComponent<ChallengeStub>().FailNum.SetActive(false);
                Stubs[i].GetComponent<ChallengeStub>().Passed.SetActive(true);
                // Exceeded was just set, so Unselect swaps in IconExceeded, replacing the icon
                // that SetAsEnabled or SetAsDisabled set above.
                Stubs[i].GetComponent<ChallengeStub>().Unselect();
            }
        }
    }
    /// <summary>
    /// Any class other than Builder, Knight and Mage gets AnySprite.
    /// </summary>
    public Sprite BattleClassToSprite(BattleClasses bc)
    {
        switch (bc)
        {
            case BattleClasses.Builder:
                return BuilderSprite;
            case BattleClasses.Knight:
                return KnightSprite;
            case BattleClasses.Mage:
                return MageSprite;
            default:
                return AnySprite;

        }
    }
    /// <summary>
    /// Seconds since the last accepted move, grown in Update. It starts at 0.1, and the gate needs
    /// strictly more than 0.1, so input on the very first frame is ignored.
    /// </summary>
    float selectioncool = .1f;
    void Update()
    {
        // Reloads the last launched scene and clears CheatingThisRound, which lets UpdateResults
        // record that round.
        if (Input.GetKeyDown(KeyCode.F5))
        {




            GlobalChallenge.CheatingThisRound = false;

            Application.LoadLevel(GlobalChallenge.LastChallengeID);
        }
        // Any of the four players who are in may steer. Each branch repeats MoveSelector's own
        // 0.1-second gate.
        if ((Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn))
           || (Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer))
           || (Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree))
           || (Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor)))
        {
            if (selectioncool > .1f)
            {
                MoveSelector(Directional.North);
            }

        }
        if ((Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn))
           || (Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer))
           || (Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree))
           || (Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor)))
        {
            if (selectioncool > .1f)
            {
                MoveSelector(Directional.South);
            }
        }
        if ((Input.GetButtonDown("PlayerOneRight") && PlayerResources.PlayerIsIn(Players.Woarn))
           || (Input.GetButtonDown("PlayerTwoRight") && PlayerResources.PlayerIsIn(Players.Tuer))
           || (Input.GetButtonDown("PlayerThreeRight") && PlayerResources.PlayerIsIn(Players.Shree))
           || (Input.GetButtonDown("PlayerFourRight") && PlayerResources.PlayerIsIn(Players.Fuor)))
        {
            if (selectioncool > .1f)
            {
                MoveSelector(Directional.East);
            }

        }
        if ((Input.GetButtonDown("PlayerOneLeft") && PlayerResources.PlayerIsIn(Players.Woarn))
           || (Input.GetButtonDown("PlayerTwoLeft") && PlayerResources.PlayerIsIn(Players.Tuer))
           || (Input.GetButtonDown("PlayerThreeLeft") && PlayerResources.PlayerIsIn(Players.Shree))
           || (Input.GetButtonDown("PlayerFourLeft") && PlayerResources.PlayerIsIn(Players.Fuor)))
        {
            if (selectioncool > .1f)
            {
                MoveSelector(Directional.West);
            }
        }
        if ((Input.GetButtonDown("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn))
          || (Input.GetButtonDown("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer))
          || (Input.GetButtonDown("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree))
          || (Input.GetButtonDown("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor)))

        {
            // LastChallengeID becomes the key UpdateResults writes to and the stub Start returns
            // the cursor to; both round flags are cleared before loading.
            GlobalChallenge.LastChallengeID = ChallengeID;
            GlobalChallenge.CheatingThisRound = false;
            GlobalChallenge.Frustrated = false;
            Application.LoadLevel(ChallengeID);
        }


        // Added after the checks, so a move made this frame is timed from zero starting next
        // frame.
        selectioncool += Time.deltaTime;
    }
}
/// <summary>
/// Shared challenge progress. Each accessor branches on player one's name: an empty name uses the
/// local Results dictionary backed by a file under Application.persistentDataPath; otherwise it
/// uses that name's entry in PlayerzDataManag.Playerz.
/// </summary>
public static class GlobalChallenge
{
    /// <summary>
    /// While true, UpdateResults leaves the records untouched but still saves.
    /// </summary>
    public static bool CheatingThisRound = false;
    public static bool Frustrated = false;
   
    static Dictionary<int, ChallengeResults> Results;
    public static int LastChallengeID = 6;
    /// <summary>
    /// Results is made anew at each load and on erasing, so a player's results never stand in for
    /// the local file's.
    /// </summary>
    public static void Initialize()
    {
        Results = new Dictionary<int, ChallengeResults>();
        LoadChallengeStates();
        
    }
    /// <summary>
    /// With no name, FileMode.Create truncates the file to zero bytes and Results is replaced, so
    /// the cleared state holds in memory too. A named player's results are erased through their
    /// record and then saved.
    /// </summary>
    public static void ClearChallenges()
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {

            FileStream fs = new FileStream(Application.persistentDataPath + "/CDN.cdn", FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);

            bw.Close();
            fs.Close();
            Results = new Dictionary<int, ChallengeResults>();
        }
        else
        {
            PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].EraseResults();
            PlayerzDataManag.SavePlayerData();
        }
    }
    /// <summary>
    /// Writes each Results value as three Int32 fields (12 bytes per record) in dictionary
    /// enumeration order. Nothing is written for a named player.
    /// </summary>
    public static void SaveChallengeStates()
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {

            FileStream fs = new FileStream(Application.persistentDataPath + "/CDN.cdn", FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);

            for (int i = 0; i < Results.Keys.Count; i++)
            {
                Results.Values.ElementAt(i).ToBinary(bw);
                
            }
            bw.Close();
            fs.Close();
        }

    }
    /// <summary>
    /// Needs Results already created, as Initialize does. OpenOrCreate gives an empty file on first
    /// run, so the loop reads nothing. Records are read 12 bytes at a time up to the end, and a
    /// trailing fragment shorter than that makes ReadInt32 throw EndOfStreamException. For a
    /// duplicate ID the first record stays.
    /// </summary>
    public static void LoadChallengeStates()
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {

            FileStream fs = new FileStream(Application.persistentDataPath + "/CDN.cdn", FileMode.OpenOrCreate);
            BinaryReader br = new BinaryReader(fs);

            while (br.BaseStream.Position != br.BaseStream.Length)
            {
                ChallengeResults cr = new ChallengeResults(br);

                DoYouHaveThisChallenge(cr);
            }
            br.Close();
            fs.Close();
        }
        else
        {
            Results = PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results;
        }
    }
    /// <summary>
    /// In the no-name store, an ID already present keeps its entry, so a blank record offered by a
    /// stub never overwrites loaded progress.
    /// </summary>
    public static void DoYouHaveThisChallenge(ChallengeResults cr)
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {
            if (!Results.ContainsKey(cr.ChallengeID))
            {
                Results.Add(cr.ChallengeID, cr);
            }
            
            return;
        }
        
        
            PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].OIDoYouAveDisChallenge(cr);
       
        
        
    }
    /// <summary>
    /// An ID with no record reads as NeverTried.
    /// </summary>
    public static ChallengeStates ChallengeState(int id)
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {


            if (Results.ContainsKey(id))
            {

                return (ChallengeStates)Results[id].Status;
            }
            return ChallengeStates.NeverTried;
        }
        else
        {
            if (PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results.ContainsKey(id))
            {

                return (ChallengeStates)PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[id].Status;
            }
            return ChallengeStates.NeverTried;
            
        }

        
    }
    /// <summary>
    /// No record means zero attempts.
    /// </summary>
    public static int Attempts(int id)
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {

            if (Results.ContainsKey(id))
            {
                return Results[id].Attempts;
            }
            return 0;
        }
        else
        {
            if (PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results.ContainsKey(id))
            {

                return PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[id].Attempts;
            }
            return 0;
        }
    }
    /// <summary>
    /// Applies a finished round's state to the record for LastChallengeID. Attempts go up only
    /// while both the new state and the stored state are at or below Failed. Status is replaced
    /// only by a higher state, so it never drops. Example: stored Failed with 2 attempts plus a new
    /// Failed gives 3 attempts, still Failed. A missing record or CheatingThisRound changes
    /// nothing, but the store is saved either way.
    /// </summary>
    public static void UpdateResults(ChallengeStates cr)
    {
        if (String.IsNullOrEmpty(PlayerResources.ThePlayNames[Players.Woarn]))
        {
            if (Results.ContainsKey(LastChallengeID) && !CheatingThisRound)
            {
                if (cr <= ChallengeStates.Failed && Results[LastChallengeID].Status <= (int)ChallengeStates.Failed)
                {

                    Results[LastChallengeID].Attempts = Results[LastChallengeID].Attempts + 1;
                }
                if ((int)cr > Results[LastChallengeID].Status)
                {
                    Results[LastChallengeID].Status = (int)cr;
                }

            }
            SaveChallengeStates();
        }
        else
        {
            if (PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results.ContainsKey(LastChallengeID) && !CheatingThisRound)
            {
                if (cr <= ChallengeStates.Failed && PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[LastChallengeID].Status <= (int)ChallengeStates.Failed)
                {

                    PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[LastChallengeID].Attempts = PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[LastChallengeID].Attempts + 1;
                }
                if ((int)cr > PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[LastChallengeID].Status)
                {
                    PlayerzDataManag.Playerz[PlayerResources.ThePlayNames[Players.Woarn]].Results[LastChallengeID].Status = (int)cr;
                }
            }
            PlayerzDataManag.SavePlayerData();
        }
    }

}
/// <summary>
/// Per-challenge record; Status holds a ChallengeStates value cast to int.
/// </summary>
public class ChallengeResults
{

    public int Status;
    public int Attempts;
    public int ChallengeID;
    public ChallengeResults(int id) //default constructor
    {
        Status = (int)ChallengeStates.NeverTried;
        Attempts = 0;
        ChallengeID = id;
    }
    /// <summary>
    /// Field order must match ToBinary: ChallengeID, Attempts, Status, each a 4-byte little-endian
    /// Int32.
    /// </summary>
    public ChallengeResults(BinaryReader br)
    {
        ChallengeID = br.ReadInt32();
        Attempts = br.ReadInt32();
        Status = br.ReadInt32();
    }
    public void ToBinary(BinaryWriter bw)
    {
        bw.Write(ChallengeID);
        bw.Write(Attempts);
        bw.Write(Status);
    }


}
