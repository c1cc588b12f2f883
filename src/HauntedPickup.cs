using UnityEngine;

public class HauntedPickup : MonoBehaviour {

	public GameObject MahChandler;
	public GameObject CurrentOwner;
	public GameObject Haunt;
	public bool owned;
	Vector3 StartPosition;

	// Use this for initialization
	void Awake () {
		StartPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (CurrentOwner != null){//Constanly trackin
			transform.position = CurrentOwner.transform.position;
			// Dropped through the Chandler when the carrier dies or has scored this round.
			if (CurrentOwner.GetComponent<CharacterStats>().Deceased || CurrentOwner.GetComponent<CharacterMovement>().ScoredThisRound){//Automatically release if owner is gone
				MahChandler.GetComponent<Chandler>().ReleaseMah();
			}
		}
	}

	public void Reset(){//I'm releezed
		owned=false;
		CurrentOwner = null;
		transform.position = StartPosition;
		// After a reset the Chandler follows the item again rather than a carrier.
		MahChandler.GetComponent<Chandler>().Track = this.gameObject;
		Haunt.SetActive(false);
	}

	public void Drop(){//From the noooeee-oo-oo get it my bad
		if (CurrentOwner != null)
			transform.position = CurrentOwner.transform.position;
		owned=false;		
		CurrentOwner = null;
		Haunt.SetActive(false);
	}


	void OnTriggerEnter2D(Collider2D col){
		//To pick up
		if (col.gameObject.layer == 8){//Player layer
			GetComponent<AudioSource>().Play();
			CurrentOwner = col.gameObject;
			owned = true;
			Haunt.SetActive(true);
			MahChandler.GetComponent<Chandler>().TheyTookMyThing();
		}
	}
}
