/*
 * Menu for clearing stored records. Signed-in players move a selector pair with up and down, and
 * hold their first action button to run the chosen option. Options 0 and 1 clear challenges or
 * combatants after more than DeleteLen seconds of holding; option 2 completes at once. Each
 * completion spawns SucDust and fires Receed on the ReportTo sequencer's animator.
 */
using UnityEngine;

public class RecordMode : MonoBehaviour {
	public GameObject LeftSelector;
	public GameObject RightSelector;
	
	public bool Enarbled;
	
	public GameObject[] Orptions;
	/// <summary>
	/// One half-width per option, matching Orptions by index.
	/// </summary>
	public float[] OrptionsWidth;
	public GameObject ReportTo;
	int Selection;
	public GameObject SucDust;
	
	public GameObject HoldToDelete;
	
	float delprog;
	public float DeleteLen = 3;
	
	/// <summary>
	/// Wraps Selection into range before placing the selectors; with three options, stepping up
	/// from 0 lands on 2.
	/// </summary>
	void MoveSelectors(){
		if(Selection >= Orptions.Length){
			Selection = 0;
		}
		if(Selection < 0){
			Selection = Orptions.Length -1;
		}
		GetComponent<AudioSource>().Play();
		LeftSelector.transform.localPosition = 
				Orptions[Selection].transform.position + new Vector3(-OrptionsWidth[Selection],0,0);
		RightSelector.transform.localPosition = 
				Orptions[Selection].transform.position + new Vector3(OrptionsWidth[Selection],0,0);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if(Enarbled)
		{
			// && binds tighter than ||, so each player's button counts only if that player is in.
			if(Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn) ||
				Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer) ||
				Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree) ||
				Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
				HoldToDelete.SetActive(false);
				Selection--;
				MoveSelectors();
				delprog = 0;
			}
			if(Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn) ||
				Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer) ||
				Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree) ||
				Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
				HoldToDelete.SetActive(false);
				Selection++;
				MoveSelectors();
			}
			// GetButton is true while held, so delprog gathers frame time for as long as the
			// button stays down.
			if(Input.GetButton("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn) ||
				Input.GetButton("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer) ||
				Input.GetButton("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree) ||
				Input.GetButton("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
				HoldToDelete.SetActive(true);
				delprog += Time.deltaTime;
				// With DeleteLen 3, about three seconds of holding fire the action; releasing the
				// button zeroes progress in the else branch.
				if(delprog > DeleteLen)
				{
				delprog = 0;
				switch(Selection)
					{
					case 0:
					HoldToDelete.SetActive(false);
						GlobalChallenge.ClearChallenges();
						Instantiate(SucDust);
						ReportTo.GetComponent<OptionsSequencer>().GetComponent<Animator>().SetTrigger("Receed");
						break;
					case 1:
						HoldToDelete.SetActive(false);
						BeginningSequence.ClearCombatants();
						Instantiate(SucDust);
						ReportTo.GetComponent<OptionsSequencer>().GetComponent<Animator>().SetTrigger("Receed");
						break;
					case 2:
						break;
					}
				}
				
				// Option 2 needs no hold and completes on the first held frame.
				if(Selection == 2)
				{
						HoldToDelete.SetActive(false);
						Instantiate(SucDust);
						ReportTo.GetComponent<OptionsSequencer>().GetComponent<Animator>().SetTrigger("Receed");
				}
			}
			else{
				HoldToDelete.SetActive(false);
				delprog = 0;
			}
			
		}
	}
}
