/*
 * Runs a HUD that mirrors TimeWar's pause request on an icon, switches to sudden-death visuals,
 * and shows each joined player's class choice on the selection screen. Start splits scenes into
 * two kinds. Where TimeWar exists, the arena pause icon is tracked. Elsewhere the icon is hidden
 * and a restart prompt is shown. During selection, each player's direction buttons pick a class,
 * and SetPlayerSelection moves that player's flag marker under the class's anchor, shifted
 * sideways so markers of different players do not overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionScreenie : MonoBehaviour 
{
    public bool ShowSelection;

    public GameObject KnightPosition;
    public GameObject MagePosition;
    public GameObject BuilderPosition;
    public GameObject RanPosition;
    public GameObject SuddenDeath;
    public GameObject BackFade;

    /// <summary>
    /// Caps how many playing players take part in the marker layout.
    /// </summary>
    public int MaxPlayers = 4;
    public GameObject PauseIcon;
    public GameObject[] Shooters;
    public GameObject RoundNud;
    public GameObject RestartPrompt;

    public Sprite PauseOff;
    /// <summary>
    /// Remembers which pause sprite is showing, so the sprite is swapped only when MoveToPause
    /// changes.
    /// </summary>
    private bool PauseAcky;
    private bool IsArena = false;
    public Sprite PauseOn;
    public GameObject RandomBar;

    /// <summary>
    /// Holds one flag marker per player, created on that player's first selection.
    /// </summary>
    private Dictionary<Players,GameObject> Displays;
    private GameObject Tim;
	// Use this for initialization
	void Start () 
    {
        GameObject cm = GameObject.Find("ChallengeManager");
        Tim = GameObject.Find("TimeWar");
        if (Tim != null)
        {
            IsArena = true;
        }
        else
        {
            PauseIcon.SetActive(false);
            RestartPrompt.SetActive(true);
        }
        // RandomBar stays visible when a ChallengeManager exists or when the selection is not
        // shown.
        if ((ShowSelection == true) && (cm==null))
        {
            RandomBar.SetActive(false);
        }
	}

    /// <summary>
    /// Tints the backdrop dark red at half alpha and turns every Shooter's dust black.
    /// </summary>
    public void ActivateSuddenDeath()
    {
        SuddenDeath.SetActive(true);
        BackFade.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0f, 0f, 0.5f);
        for (int i = 0; i < Shooters.Length; i++)
        {
            Shooters[i].GetComponent<Duster>().ChangeColor = new Color(0f, 0f, 0f, 1f);
        }
    }

    public void SetPlayerSelection(Players p, BattleClasses b)
    {
        if (Displays == null)
            Displays = new Dictionary<Players, GameObject>();
        // A marker is built once per player: a child sprite showing the player's flag at double
        // scale on the GUI layer. Later calls only move it.
        if(!Displays.ContainsKey(p))
        {
            GameObject ob = new GameObject("Parker", new System.Type[] { typeof(SpriteRenderer) });
            ob.transform.parent = transform;
            ob.GetComponent<SpriteRenderer>().sortingLayerName = "GUI";
            ob.GetComponent<SpriteRenderer>().sortingOrder = 15;
            ob.GetComponent<SpriteRenderer>().sprite = PlayerResources.GetFlag(p);
            ob.transform.localScale = new Vector3(2f, 2f, 1f);
            Displays.Add(p, ob);
        }
        // from is the player's slot among the first ic playing players. A player not found there
        // keeps slot 0.
        int ic = PlayerResources.PlayingPlayers().Length;
        int from = 0;
        if (ic > MaxPlayers)
            ic = MaxPlayers;

        for (int i = 0; i < ic; i++)
        {
            if(PlayerResources.PlayingPlayers()[i] == p)
            {
                from = i;
                break;
            }
        }



        Vector3 htv = transform.position;
        // Each class anchor has a fixed downward offset, and WHOCAREZ sits half as far below its
        // anchor. A class not listed leaves the marker at this object's position.
        switch (b)
        {
            case BattleClasses.Builder:
                {
                    htv = BuilderPosition.transform.position + new Vector3(0f, -0.48f, 0f);
                    break;
                }
            case BattleClasses.Knight:
                {
                    htv = KnightPosition.transform.position + new Vector3(0f, -0.48f, 0f);
                    break;
                }
            case BattleClasses.Mage:
                {
                    htv = MagePosition.transform.position + new Vector3(0f, -0.48f, 0f);
                    break;
                }
            case BattleClasses.WHOCAREZ:
                {
                    htv = RanPosition.transform.position + new Vector3(0f, -0.24f, 0f);
                    break;
                }
        }
        // Centres the row of markers around the anchor. With ic = 3, slots 0, 1 and 2 get x
        // offsets of -0.3, -0.1 and 0.1.
        htv += new Vector3(-0.10f * ic + from * 0.2f, 0f, 0f);
        Displays[p].transform.position = htv;
    }
	// Update is called once per frame
	void Update () 
    {
        // Tim is dereferenced only when Start found TimeWar.
        if (IsArena == true)
        {
            if((PauseAcky == false) && (Tim.GetComponent<TimeWar>().MoveToPause == true))
            {
                PauseIcon.GetComponent<SpriteRenderer>().sprite = PauseOn;
                PauseAcky = true;
            }
            else if((PauseAcky == true) && (Tim.GetComponent<TimeWar>().MoveToPause == false))
            {
                PauseIcon.GetComponent<SpriteRenderer>().sprite = PauseOff;
                PauseAcky = false;
            }
        }
        // The same mapping holds for every player: Up picks Mage, Left Knight, Right Builder, Down
        // WHOCAREZ. Only joined players are read. Several presses in one frame each reposition the
        // marker, and the last one checked wins.
        if (ShowSelection)
        {
            if (Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn))
            {
                SetPlayerSelection(Players.Woarn, BattleClasses.Mage);
            }
            if (Input.GetButtonDown("PlayerOneLeft") && PlayerResources.PlayerIsIn(Players.Woarn))
            {
                SetPlayerSelection(Players.Woarn, BattleClasses.Knight);
            }
            if (Input.GetButtonDown("PlayerOneRight") && PlayerResources.PlayerIsIn(Players.Woarn))
            {
                SetPlayerSelection(Players.Woarn, BattleClasses.Builder);
            }
            if (Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn))
            {
                SetPlayerSelection(Players.Woarn, BattleClasses.WHOCAREZ);
            }
            if (Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer))
            {
                SetPlayerSelection(Players.Tuer, BattleClasses.Mage);
            }
            if (Input.GetButtonDown("PlayerTwoLeft") && PlayerResources.PlayerIsIn(Players.Tuer))
            {
                SetPlayerSelection(Players.Tuer, BattleClasses.Knight);
            }
            if (Input.GetButtonDown("PlayerTwoRight") && PlayerResources.PlayerIsIn(Players.Tuer))
            {
                SetPlayerSelection(Players.Tuer, BattleClasses.Builder);
            }
            if (Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer))
            {
                SetPlayerSelection(Players.Tuer, BattleClasses.WHOCAREZ);
            }
            if (Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree))
            {
                SetPlayerSelection(Players.Shree, BattleClasses.Mage);
            }
            if (Input.GetButtonDown("PlayerThreeLeft") && PlayerResources.PlayerIsIn(Players.Shree))
            {
                SetPlayerSelection(Players.Shree, BattleClasses.Knight);
            }
            if (Input.GetButtonDown("PlayerThreeRight") && PlayerResources.PlayerIsIn(Players.Shree))
            {
                SetPlayerSelection(Players.Shree, BattleClasses.Builder);
            }
            if (Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree))
            {
                SetPlayerSelection(Players.Shree, BattleClasses.WHOCAREZ);
            }
            if (Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor))
            {
                SetPlayerSelection(Players.Fuor, BattleClasses.Mage);
            }
            if (Input.GetButtonDown("PlayerFourLeft") && PlayerResources.PlayerIsIn(Players.Fuor))
            {
                SetPlayerSelection(Players.Fuor, BattleClasses.Knight);
            }
            if (Input.GetButtonDown("PlayerFourRight") && PlayerResources.PlayerIsIn(Players.Fuor))
            {
                SetPlayerSelection(Players.Fuor, BattleClasses.Builder);
            }
            if (Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor))
            {
                SetPlayerSelection(Players.Fuor, BattleClasses.WHOCAREZ);
            }
        }
      
	}
}
