using UnityEngine;

public class Hill : MonoBehaviour {

	public GameObject TopBorder;
	public GameObject BottomBorder;
	public GameObject LeftBorder;
	public GameObject RightBorder;
	public GameObject Zone;
	public float TeamScoreLength = 5f; //Time it takes before a score
	private float TeamMaintainTime; //Current time
	private Teams CurrentTeam; //Current team


	public AudioClip Enter; //At Hill, it mean same as Life.
	public AudioClip Contested;

	BoxCollider2D DaBox;

	// Use this for initialization
	void Start () {

		//Auto-size all those borders
		DaBox = GetComponent<BoxCollider2D>();
		TopBorder.transform.position = transform.position + new Vector3(0,DaBox.size.y*0.5f,0);
		BottomBorder.transform.position = transform.position + new Vector3(0,DaBox.size.y*-0.5f,0);
		LeftBorder.transform.position = transform.position + new Vector3(DaBox.size.x*-0.5f,0,0);
		RightBorder.transform.position = transform.position + new Vector3(DaBox.size.x*0.5f,0,0);
		Zone.transform.position = transform.position;
		
		TopBorder.transform.localScale = new Vector3(DaBox.size.x*100, 1, 1);
		BottomBorder.transform.localScale = new Vector3(DaBox.size.x*100, 1, 1);
		LeftBorder.transform.localScale = new Vector3(1, DaBox.size.y*100, 1);
		RightBorder.transform.localScale = new Vector3(1, DaBox.size.y*100, 1);
		Zone.transform.localScale = new Vector3(DaBox.size.x*100, DaBox.size.y*100, 1);

		CurrentTeam = Teams.None;
		Zone.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
	}
	
	//TIME CAN Stop If YOU GO SLOW
	void Update () {
		if (CurrentTeam != Teams.None){
			TeamMaintainTime += Time.deltaTime;//Ticks slow
			// Holding the hill for TeamScoreLength seconds scores, then the timer restarts for the
			// next point.
			if (TeamMaintainTime >= TeamScoreLength){//Three almosts
				Collider2D[] CSs = Physics2D.OverlapAreaAll((Vector2)transform.position+new Vector2(DaBox.size.x*-0.5f, DaBox.size.y*-0.5f),
				                                            (Vector2)transform.position+new Vector2(DaBox.size.x*0.5f, DaBox.size.y*0.5f));//Get the big assissh function
				GameObject Bossman = null;
				// With no break, the last player found in the area gets the credit; null if none
				// is left.
				for (int b = 0; b < CSs.Length; b+=1){//Finds one, because just one is enough and we don't want to grant multiple points
					if (CSs[b].gameObject.layer == 8){
						Bossman = CSs[b].gameObject;
					}
				}
				TeamMaintainTime = 0f;//Restart the timer due to scoring
				GetComponent<ScoreChooser>().Score(CurrentTeam, Bossman);//You scored!
				TimeWar.RoundGoalMet = true;//Round score

			}
		}else{//Absouleltly No team, no timers needed
			TeamMaintainTime = 0;
		}
	}

	void FixedUpdate(){
	}

	//Will check to seese who is in da fort

	void CheckContainers(){
		Collider2D[] CSs = Physics2D.OverlapAreaAll((Vector2)transform.position+new Vector2(DaBox.size.x*-0.5f, DaBox.size.y*-0.5f),
		                                            (Vector2)transform.position+new Vector2(DaBox.size.x*0.5f, DaBox.size.y*0.5f));//Overlap Zone to find buddies
		Color NewColor = Color.white; //Set default most abosolutsly
		Teams FindingTeam = Teams.None; //Yep
		for (int i = 0; i < CSs.Length; i+=1){
			if (CSs[i].gameObject.layer == 8){//Means player
				// The first player found sets the team; a player from another team makes it
				// contested and neutral.
				if (FindingTeam == Teams.None){//New Teamp
					FindingTeam = CSs[i].gameObject.GetComponent<CharacterStats>().MyPlayer.MahTeam;
					NewColor = CSs[i].gameObject.GetComponent<CharacterStats>().MyPlayer.MahColor;
				}else if (FindingTeam != CSs[i].gameObject.GetComponent<CharacterStats>().MyPlayer.MahTeam){//Already Has the team, but found another
					FindingTeam = Teams.None;
					NewColor = Color.white;
					GetComponent<AudioSource>().clip = Contested;
					GetComponent<AudioSource>().Play();
					// Contested plays its own sound, so the Enter sound below is skipped when
					// going neutral.
					break;
				}
			}
		}
		
		//Apply the color
		if (FindingTeam != CurrentTeam){
			CurrentTeam = FindingTeam; //New Team
			TeamMaintainTime = 0; //Reset hte timer
			if (CurrentTeam != Teams.None){//Since releasing it to none is followed by a noise. Sometimes
				GetComponent<AudioSource>().clip = Enter;
				GetComponent<AudioSource>().Play();
			}
		}
		TopBorder.GetComponent<SpriteRenderer>().color = NewColor;
		BottomBorder.GetComponent<SpriteRenderer>().color = NewColor;
		LeftBorder.GetComponent<SpriteRenderer>().color = NewColor;
		RightBorder.GetComponent<SpriteRenderer>().color = NewColor;
		Zone.GetComponent<SpriteRenderer>().color = new Color(NewColor.r, NewColor.g, NewColor.b, 0.5f);
	}

	//Main logic branches from here
	void OnTriggerEnter2D(Collider2D col){
		// The hill is rechecked only when something enters or leaves, not every frame.
		CheckContainers();
	}

	void OnTriggerExit2D(Collider2D col){
		CheckContainers();
	}
}
