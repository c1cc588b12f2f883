using UnityEngine;
using System.Collections.Generic;

public class HitOrb : MonoBehaviour {

	public Sprite[] OrbHitz; //WHAT THE SCRIPT?
	public Teams[] TeamMatch; //What team will correspond to
	public GameObject Enables; //What to effect

	public Dictionary<Teams, Sprite> Lookie;//MATCHMAKER, MATCHMAKER
	public Teams CurrentTeam;
	public bool Toggle = false; //One acty switch
	public bool OtherTeamTurnOff; //Will turn off for other teams
	public bool Enabled; //No zoning
	public OrbEffects OrbEffect; //Controls the way the orb effects things

	private bool BaseEn; //These two are for resetting during a round without removing things
	private Teams BaseTeam;

	// Use this for initialization
	void Start () {
		//Setup lists
		Lookie = new Dictionary<Teams, Sprite>();
		for (int i = 0; i < TeamMatch.Length; i+=1){
			// TeamMatch and OrbHitz are paired by index; Teams.None needs an entry, as Deactivate
			// and Reset look it up.
			Lookie.Add(TeamMatch[i], OrbHitz[i]);
		}
		BaseEn = Enabled;
		BaseTeam = CurrentTeam;
		TimeWar.PickupAdd(gameObject);
	}

	//Needs a reset before ReleaseTheHandle
	public void Reset(){
		Enabled = BaseEn;
		CurrentTeam = BaseTeam;
		GetComponent<SpriteRenderer>().sprite = Lookie[CurrentTeam];

	}

	void Update () {
	
	}

	void Activate(){//Activates whatever, is based off individual OrbEffects. You'll see it"
		//From a warp
		Warp Where = Enables.GetComponent<Warp>();
		if (Where != null){
			if (OrbEffect == OrbEffects.ColorChange){//Change the color whichever way
				Where.SetTeam(CurrentTeam, TimeWar.GetTeamColor(CurrentTeam));
			}
			Where.Activate();
		}

			
		Enabled = true;
		GetComponent<SpriteRenderer>().sprite = Lookie[CurrentTeam];//After the warp so the color doesn't change from activation change
	}

	void Deactivate(){
		//Same principle, slightly different effect
		Warp Where = Enables.GetComponent<Warp>();
		if (Where != null){
			if (OrbEffect == OrbEffects.ColorChange){
				Where.SetTeam(Teams.None, TimeWar.GetTeamColor(Teams.None));
			}
			Where.Deactivate();
		}
		Enabled = false;
		CurrentTeam = Teams.None;
		GetComponent<SpriteRenderer>().sprite = Lookie[CurrentTeam];
	}

	//From a collision with a magic shot
	//The hit orb brings together all the actiators, so it makes sense this is where this goes not inside warp,

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Shot"){
			Teams ShotTeam = col.GetComponent<MagicShot>().OwningTeam;
			if (Enabled){//Already on
				if (Toggle)
					Deactivate();
				// With Toggle set as well, Deactivate may run twice on one shot.
				if (OtherTeamTurnOff && CurrentTeam != ShotTeam && ShotTeam != Teams.None)
					Deactivate();
			}else if (CurrentTeam == Teams.None){//Was in the neutral state
				CurrentTeam = ShotTeam;
				GetComponent<AudioSource>().Play();
				Activate();
			}
			// Any shot hitting the orb is used up, even when nothing changed.
			Destroy(col.gameObject);//Destro shot
			
		}
	}
}
