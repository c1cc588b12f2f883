using UnityEngine;

public class FlagResponse : MonoBehaviour {

	//Be wary of script order, it still thinks it was like releaseashandle or something but it was already destroyed, so it just got stuck. ^_^
	public Teams MahTeam; //Which team it gives the point to
	
	//Every frame, we're checking to see if a flag drops this
	//Slightly improved, finds owning flag not taken by its own team
	void OnTriggerStay2D(Collider2D col){
		if (col.tag == "Flag"){
			CanBePickedUp F = GetComponent<CanBePickedUp>();
			CanBePickedUp P = col.gameObject.GetComponent<CanBePickedUp>();
			// Scores only while this flag sits at home unowned and the other flag is carried;
			// P.Reset then sends the carried flag home, and its NoScore, cleared in its next
			// Update, keeps it from scoring as a home flag before then.
			if (!F.owned && P.owned && !F.NoScore){
				//SCORE AYYY
				//I wonder how they did it
				GetComponent<ScoreChooser>().Score(MahTeam, P.CurrentOwner);
				// Reset runs after Score, so Score still sees the carrier through P.CurrentOwner.
				TimeWar.RoundGoalMet = true;
				P.NoScore = true;
				P.Reset();
			}
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
