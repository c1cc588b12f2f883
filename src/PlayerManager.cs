/*
 * Reads one player's six configured buttons and, in a challenge scene, turns their presses into
 * both a ten-press sequence check and a battle-class pick. Start fills the button names from
 * PlayerResources, looks for a ChallengeManager object by name, and in CTF mode spawns this
 * player's flag. CreateChar spawns the picked class at this transform and keeps it as
 * ThisRoundGuy. The trigger callbacks then end the round when that character leaves this object's
 * collider and comes back.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {
	public int PlayerID;
	public bool PlayerSelecting = true;
	public BattleClasses LastPlayerBattleSelection;
	public Players MahPlayer;
	public GameObject Chally;
	/// <summary>
	/// Set only in Start when a ChallengeManager exists; every challenge branch tests it before
	/// touching Chally.
	/// </summary>
	bool isChally= false;
	
	public string UpKey;
	public string DownKey;
	public string LeftKey;
	public string RightKeyD;
	public string AttackOne;
	public string AttackTwo;
	public int FacingDirection = 2;
	public GameObject MyKnight;
	public GameObject MyMage;
	public GameObject MyBuilder;
	
	public Teams MahTeam;
	public Color MahColor;
	
	
	/**
	 * CHEAT CODE STUFF OH MAN
	 */
	int CodeIndex = 0;
	/// <summary>
	/// CodeIndex counts how many presses of the Code sequence have matched so far.
	/// </summary>
	KeyMapping[] Code;
	bool Cheating = false;
	public GameObject SelectDust;
	/// <summary>
	/// Cleared by CreateChar and set once the new character exits the trigger; only then can
	/// re-entry end the round.
	/// </summary>
	bool PrimedForRestart=false;
	private GameObject ThisRoundGuy;
	
	void Awake(){
		// Awake fills the sequence before any Update can index it through ProgCode.
		Code = new KeyMapping[10];
		Code[0] = KeyMapping.Up;
		Code[1] = KeyMapping.Up;
		Code[2] = KeyMapping.Down;
		Code[3] = KeyMapping.Down;
		Code[4] = KeyMapping.Left;
		Code[5] = KeyMapping.Right;
		Code[6] = KeyMapping.Left;
		Code[7] = KeyMapping.Right;
		Code[8] = KeyMapping.Act2;
		Code[9] = KeyMapping.Act1;
	}
	
	// Use this for initialization
	void Start () {
		// The buttons are read by position: 0–5 are up, down, left, right, first and second
		// attack, so the array needs at least six entries.
		string[] buttons = PlayerResources.GetButtons(MahPlayer);
		UpKey = buttons[0];
		DownKey  = buttons[1];
		LeftKey = buttons[2];
		RightKeyD = buttons[3];
		AttackOne = buttons[4];
		AttackTwo = buttons[5];
		
		Chally = GameObject.Find("ChallengeManager");
		if(Chally != null){
			isChally = true;
		}
		if(YeAllMightyArenaOptions.Mode == ScoringModes.CTF){
			EnableFlag();
		}
	}
	
	GameObject MahFlag;
	public void EnableFlag(){
		// The flag's start point is this player's position, written before the Reset call below.
		MahFlag = Instantiate(PlayerResources.GetActualFlag(MahPlayer),transform.position, 
			transform.rotation)as GameObject;
		MahFlag.GetComponent<CanBePickedUp>().StartPosition = transform.position;
		MahFlag.GetComponent<CanBePickedUp>().PositionSet = true;
		TimeWar.PickupAdd(MahFlag);
		MahFlag.GetComponent<CanBePickedUp>().Reset();		
		
	}

public GameObject CreateChar(BattleClasses bc) {
		GameObject retval = null;
		// A fresh character disarms the round-end trigger until it has left this collider once.
		PrimedForRestart = false;
		switch (bc) {
		case BattleClasses.Mage:
			retval = Instantiate (MyMage, transform.position, new Quaternion()) as GameObject;
			break;
		case BattleClasses.Builder:
			retval = Instantiate (MyBuilder, transform.position, new Quaternion()) as GameObject;
			break;
		case BattleClasses.Knight:
			retval = Instantiate (MyKnight, transform.position, new Quaternion()) as GameObject;
			break;
		}		
		// The character gets a back-reference to this manager, and ThisRoundGuy lets the trigger
		// callbacks recognise it.
		retval.GetComponent<CharacterStats> ().MyPlayer = this;
		ThisRoundGuy = retval;
		return retval;
	}

	/// <summary>
	/// Advances one step per matching press. A wrong press drops progress to 0 without retrying it
	/// as a first press, so Up, Up, Up ends at 0. While CodeIndex sits at 10 the outer test ignores
	/// presses, so the effects fire once until Update clears the index.
	/// </summary>
	void ProgCode(KeyMapping km){
		if(CodeIndex < Code.Length){
			if(Code[CodeIndex] == km){
				CodeIndex++;
				if(CodeIndex >= Code.Length){
					GlobalChallenge.CheatingThisRound = true;
					TimeWar.IsInvincible = true;
					Instantiate(SelectDust);
				}
			}
			else{
				CodeIndex = 0;
			}
		}
	}
	
	public void BeginSelectCharacter(){
		LastPlayerBattleSelection = BattleClasses.WHOCAREZ;
	}

void OnTriggerEnter2D(Collider2D col){
	if(isChally){
		if(ThisRoundGuy != null){
			if(col.transform == ThisRoundGuy.transform){
				// Re-entry after a exit moves the challenge to CountPoints, stops its audio and
				// freezes the character.
				if(PrimedForRestart){					
					Chally.GetComponent<ChallengeManager>().BattleStage = BattleStages.CountPoints;
					Chally.GetComponent<AudioSource>().Stop();
					col.gameObject.GetComponent<CharacterMovement>().AdminFreeze =true;
				}
			}
		}
	}
}



	void OnTriggerExit2D(Collider2D col){
		if(isChally){
			if(ThisRoundGuy != null){
				if(col.transform == ThisRoundGuy.transform){
				PrimedForRestart = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void   Update () {
		// Sequence presses count only in NoSelectWait and SelectClass. In any other stage, or
		// outside a challenge, partial progress is cleared every frame.
		if(isChally && (Chally.GetComponent<ChallengeManager>().BattleStage == BattleStages.NoSelectWait ||
			Chally.GetComponent<ChallengeManager>().BattleStage == BattleStages.SelectClass)){
				if(Input.GetButtonDown(UpKey)){
					ProgCode(KeyMapping.Up);
				}
				if(Input.GetButtonDown(RightKeyD)){
					ProgCode(KeyMapping.Right);
				}
				if(Input.GetButtonDown(LeftKey)){
					ProgCode(KeyMapping.Left);
				}
				if(Input.GetButtonDown(DownKey)){
					ProgCode(KeyMapping.Down);
				}
				if(Input.GetButtonDown(AttackOne)){
					ProgCode(KeyMapping.Act1);
				}
				if(Input.GetButtonDown(AttackTwo)){
					ProgCode(KeyMapping.Act2);
				}
		}
		else{
			CodeIndex = 0;
		}
		
		// Picking is open while PlayerSelecting is true, or during NoSelectWait once the sequence
		// is done. The same presses also feed ProgCode above. If several buttons go down in one
		// frame, the last check wins.
		if(PlayerSelecting||(isChally && GlobalChallenge.CheatingThisRound && 
			Chally.GetComponent<ChallengeManager>().BattleStage == BattleStages.NoSelectWait)){
			if(Input.GetButtonDown(UpKey)){
				LastPlayerBattleSelection = BattleClasses.Mage;
				Instantiate(SelectDust);
			}
			if(Input.GetButtonDown(RightKeyD)){
				LastPlayerBattleSelection = BattleClasses.Builder;
				Instantiate(SelectDust);
			}
			if(Input.GetButtonDown(LeftKey)){
				LastPlayerBattleSelection = BattleClasses.Knight;
				Instantiate(SelectDust);
			}
			// Down clears the pick back to WHOCAREZ, except in OpenPick mode.
			if(Input.GetButtonDown(DownKey) && YeAllMightyArenaOptions.SelMod != SelectionModes.OpenPick){
				LastPlayerBattleSelection = BattleClasses.WHOCAREZ;
				Instantiate(SelectDust);
			}
		}
	}
}
