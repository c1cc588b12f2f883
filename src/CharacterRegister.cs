/*
 * Runs one player's join screen as a status machine whose state lives in PlayerResources. Each
 * button press is routed by the current status. Act1 moves forward from NotIn to Choosing (team),
 * then to Pending (ready or sign in), then to Waiting or Naming. Act2 steps back, and the
 * direction buttons move the selectors on the ready and name screens. SetStatus stores the new
 * status, refreshes which screens are shown, and tells the OptionsSequencer when the player
 * reaches Waiting. Input button names are built as "Player" plus a word from the lookup plus the
 * button name.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterRegister : MonoBehaviour {

	public Players MahPlayer;
	public GameObject ReadyScreenz;
	public GameObject NameScreenz;

	public GameObject MahTeamChoser;

	public GameObject ReportTo;

	public AudioClip Conf;
	public AudioClip Bark;
	public AudioClip Mov;

	public GameObject ActiePress;

	public Sprite Waiting;
	public Sprite ReadySprity;
	public Sprite PressAct;

	/// <summary>
	/// Maps each Players value to the word used in its input button names; Tuer, for example, reads
	/// "PlayerTwoAct1". Filled in Start and indexed on every Update.
	/// </summary>
	Dictionary<Players,string> LazyFuckingLookup;

	/// <summary>
	/// Unity runs this before Start on first enable. It restores a team already stored for the
	/// player, and a player found Waiting is sent back to Choosing with their colour released.
	/// </summary>
	void OnEnable()
	{
		if(PlayerResources.GetPlayerTeam(MahPlayer) != Teams.None)
		{
			// The team enum is cast to an int to serve as the chooser's current index.
			MahTeamChoser.GetComponent<TeamChooser>().CurrentTeam = (int)PlayerResources.GetPlayerTeam(MahPlayer);
		}
		if(PlayerResources.GetPlayerStatus(MahPlayer) == PlayerStatus.Waiting)
		{
			MahTeamChoser.GetComponent<TeamChooser>().RelinquishColorChoice();
			SetStatus(PlayerStatus.Choosing);
		}

	}

	void Awake()
	{
		

	}

	void Start(){
		LazyFuckingLookup = new Dictionary<Players, string>();

		LazyFuckingLookup.Add(Players.Woarn,"One");
		LazyFuckingLookup.Add(Players.Tuer,"Two");
		LazyFuckingLookup.Add(Players.Shree,"Three");
		LazyFuckingLookup.Add(Players.Fuor,"Four");

		if(PlayerResources.GetPlayerStatus(MahPlayer) == PlayerStatus.Waiting)
		{
			SetStatus(PlayerStatus.Pending);

		}

		// Syncs visuals with whatever status is stored, even if Start changed nothing.
		UpdateBasedOnStatus();


	}

	/// <summary>
	/// For each status, sets which of the team chooser, ready screen and name screen are active,
	/// and what the prompt sprite shows and whether it flashes.
	/// </summary>
	void UpdateBasedOnStatus()
	{
		switch (PlayerResources.GetPlayerStatus(MahPlayer))
		{
		case PlayerStatus.NotIn:
			MahTeamChoser.SetActive(false);
			ActiePress.GetComponent<SpriteRenderer>().sprite = PressAct;
			ActiePress.GetComponent<SpriteRenderer>().enabled = true;
			ActiePress.GetComponent<Flash>().enabled = true;
			// Leaving the game clears any name the player had registered; entering Naming below
			// does the same.
			PlayerResources.PlayerUnRegName(MahPlayer);

			ReadyScreenz.SetActive(false);
			
			NameScreenz.SetActive(false);

			break;
		case PlayerStatus.Choosing:
			MahTeamChoser.SetActive(true);
			MahTeamChoser.GetComponent<SpriteRenderer>().color = Color.white;
			MahTeamChoser.GetComponent<TeamChooser>().ShowSelector();
			MahTeamChoser.GetComponent<TeamChooser>().SelectionMade = false;

			ActiePress.GetComponent<SpriteRenderer>().enabled = false;
			ActiePress.GetComponent<Flash>().enabled = false;

			ReadyScreenz.SetActive(false);
			NameScreenz.SetActive(false);
			break;
		case PlayerStatus.Pending:
			// The chooser stays active in Pending, but its selector is hidden and marked as
			// chosen.
			MahTeamChoser.GetComponent<TeamChooser>().SelectionMade = true;
			MahTeamChoser.GetComponent<TeamChooser>().HideSelector();
			ActiePress.GetComponent<SpriteRenderer>().sprite = ReadySprity;
			ActiePress.GetComponent<SpriteRenderer>().enabled = false;
			ActiePress.GetComponent<Flash>().enabled = false;

			ReadyScreenz.SetActive(true);
			NameScreenz.SetActive(false);
			break;
		case PlayerStatus.Naming:
			PlayerResources.PlayerUnRegName(MahPlayer);
			ActiePress.GetComponent<SpriteRenderer>().enabled = false;
			ActiePress.GetComponent<Flash>().enabled = false;

			ReadyScreenz.SetActive(false);
			NameScreenz.SetActive(true);
			break;
		case PlayerStatus.Waiting:
			ActiePress.GetComponent<SpriteRenderer>().sprite = Waiting;
			ActiePress.GetComponent<SpriteRenderer>().enabled = true;

			ActiePress.GetComponent<SpriteRenderer>().color = Color.white;
			ActiePress.GetComponent<Flash>().enabled = false;

			ReadyScreenz.SetActive(false);
			NameScreenz.SetActive(false);
			break;
		default: break;
		}
	}
	
	public void LostColor()
	{

	}
	/// <summary>
	/// Order matters: the status is written before the refresh reads it back, and the
	/// OptionsSequencer is told only on reaching Waiting.
	/// </summary>
	public void SetStatus(PlayerStatus ps)
	{
		PlayerResources.SetPlayerStatus(MahPlayer,ps);
		UpdateBasedOnStatus();
		if(ps == PlayerStatus.Waiting)
		{
			ReportTo.GetComponent<OptionsSequencer>().PlayerReady();

		}

	}

	void Update(){
		// Act1 moves forward from the current status.
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Act1"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				SetStatus(PlayerStatus.Choosing);
				GetComponent<AudioSource>().clip = Conf;
				GetComponent<AudioSource>().Play();
				
				break;
			case PlayerStatus.Choosing:
				MahTeamChoser.GetComponent<TeamChooser>().MakeSelection();
				// MakeSelection can fail to claim the choice; then the player stays in Choosing
				// and no sound plays.
				if(MahTeamChoser.GetComponent<TeamChooser>().IGotToChoose)
				{
					SetStatus(PlayerStatus.Pending);
					GetComponent<AudioSource>().clip = Conf;
					GetComponent<AudioSource>().Play();
				}
				
				break;
			case PlayerStatus.Pending:
				// Option 0 on the ready screen means ready (Waiting); any other value goes to name
				// entry.
				if(ReadyScreenz.GetComponent<ReadyOrSignIn>().Selected == 0)
				{
					SetStatus(PlayerStatus.Waiting);
				}
				else
				{
					SetStatus(PlayerStatus.Naming);
				}
				GetComponent<AudioSource>().clip = Conf;
				GetComponent<AudioSource>().Play();
				
				break;
			case PlayerStatus.Waiting:
				
				break;
			case PlayerStatus.Naming:
				GetComponent<AudioSource>().clip = Conf;
				GetComponent<AudioSource>().Play();
				// Status does not change here; the name screen handles accepting.
				NameScreenz.GetComponent<NameSignIn>().Accept();
				
				break;
			default: break;
			}
		}
		// Act2 backs out. From Choosing it goes to NotIn; from Pending or Waiting it releases the
		// colour and returns to Choosing; while Naming it goes to the name screen's Back.
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Act2"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				//do nothing
				break;
			case PlayerStatus.Choosing:
				GetComponent<AudioSource>().clip = Bark;
				GetComponent<AudioSource>().Play();
				SetStatus(PlayerStatus.NotIn);
				
				break;
			case PlayerStatus.Pending:
				GetComponent<AudioSource>().clip = Bark;
				GetComponent<AudioSource>().Play();
				MahTeamChoser.GetComponent<TeamChooser>().RelinquishColorChoice();
				SetStatus(PlayerStatus.Choosing);
				
				break;
			case PlayerStatus.Waiting:
				GetComponent<AudioSource>().clip = Bark;
				GetComponent<AudioSource>().Play();
				MahTeamChoser.GetComponent<TeamChooser>().RelinquishColorChoice();
				SetStatus(PlayerStatus.Choosing);
				break;
			case PlayerStatus.Naming:
				GetComponent<AudioSource>().clip = Bark;
				GetComponent<AudioSource>().Play();
				NameScreenz.GetComponent<NameSignIn>().Back();
				
				break;
			default: break;
			}
		}

		// Up and Down move the ready selector by plus or minus one in Pending, and change the
		// current letter while Naming only when a new name is being made.
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Up"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				//do nothing
				break;
			case PlayerStatus.Choosing:
				break;
			case PlayerStatus.Pending:
				GetComponent<AudioSource>().clip = Mov;
				GetComponent<AudioSource>().Play();
				ReadyScreenz.GetComponent<ReadyOrSignIn>().MoveSelector(1);
				
				break;
			case PlayerStatus.Naming:
				if(NameScreenz.GetComponent<NameSignIn>().CreateNew)
				{
					GetComponent<AudioSource>().clip = Mov;
					GetComponent<AudioSource>().Play();
					NameScreenz.GetComponent<NameSignIn>().ChangeLetter(1);
				}
				break;
			case PlayerStatus.Waiting:
				break;
			default: break;
			}
		}
		
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Down"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				//do nothing
				break;
			case PlayerStatus.Choosing:
				break;
			case PlayerStatus.Pending:
				GetComponent<AudioSource>().clip = Mov;
				GetComponent<AudioSource>().Play();
				ReadyScreenz.GetComponent<ReadyOrSignIn>().MoveSelector(-1);
				
				break;
			case PlayerStatus.Naming:
				if(NameScreenz.GetComponent<NameSignIn>().CreateNew)
				{
					GetComponent<AudioSource>().clip = Mov;
					GetComponent<AudioSource>().Play();
					NameScreenz.GetComponent<NameSignIn>().ChangeLetter(-1);
				}
				break;
			case PlayerStatus.Waiting:
				break;
			default: break;
			}
		}
		
		// Left and Right only move the name screen's letter cursor, and only while Naming.
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Left"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				//do nothing
				break;
			case PlayerStatus.Choosing:
				break;
			case PlayerStatus.Pending:
				break;
			case PlayerStatus.Naming:
				GetComponent<AudioSource>().clip = Mov;
				GetComponent<AudioSource>().Play();
				NameScreenz.GetComponent<NameSignIn>().MoveSelector(-1);
				break;
			case PlayerStatus.Waiting:
				break;
			default: break;
			}
		}
		
		if(Input.GetButtonDown("Player"+LazyFuckingLookup[MahPlayer]+"Right"))
		{
			switch (PlayerResources.GetPlayerStatus(MahPlayer))
			{
			case PlayerStatus.NotIn:
				//do nothing
				break;
			case PlayerStatus.Choosing:
				break;
			case PlayerStatus.Pending:
				break;
			case PlayerStatus.Naming:
				GetComponent<AudioSource>().clip = Mov;
				GetComponent<AudioSource>().Play();
				NameScreenz.GetComponent<NameSignIn>().MoveSelector(1);
				
				break;
			case PlayerStatus.Waiting:
				break;
			default: break;
			}
		}
	}


}
