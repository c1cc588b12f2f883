using UnityEngine;

public class FallingPanel : MonoBehaviour {

	public GameObject FallingPanelDust;
	private bool Fallen = false;
	public GameObject WaterSect;
	private bool Primed;

	//Cue the platform
	public void Reset(){
		GetComponent<SpriteRenderer>().enabled=true;
		WaterSect.SetActive(false);
		this.Fallen=false;
		this.Primed=false;
	}

	// Use this for initialization
	void Start () {
		// Registered with TimeWar so Reset can restore the panel between rounds.
		TimeWar.PickupAdd(gameObject);
	}
	
	// Update is called once per frame
	void FixedUpdate() {
		// A panel primed by a first touch falls on the first physics step after no player overlaps
		// its centre.
		if (Primed && !Fallen){//Primed but not fallen, for checking
			bool Stilllol = true;//Check to see if there's still somebody on there
			// Radius 0.12 around the panel centre is what counts as standing on it; a player just
			// off that circle lets it fall.
			Collider2D[] StillStanding = Physics2D.OverlapCircleAll(transform.position, 0.12f);
			for (int i = 0; i < StillStanding.Length; i++){
				if (StillStanding[i].gameObject.layer == 8){//BOI
					Stilllol = false;//Say no even once and its prolly not done
					break;
				}
			}
			//Done?
			if (Stilllol)
				FallDown();
		}
	}

	void FallDown(){
		Instantiate(FallingPanelDust, transform.position, transform.rotation);
		GetComponent<SpriteRenderer>().enabled=false;
		WaterSect.SetActive(true);
		this.Fallen=true;
	}

	//Physics2D is a hunk of shit so I'm doing this
	void OnTriggerEnter2D(Collider2D col){
		// Priming happens once per reset; later entries change nothing until Reset clears Primed.
		if (!Primed && col.gameObject.layer == 8){
			Primed = true;
		}
	}
}
