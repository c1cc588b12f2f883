using UnityEngine;

public class EnterZone : MonoBehaviour {

	public GameObject Sequencer; //The thing that starts it all off
	public GameObject EnFade; //Enter zone fade, actually looks cool
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	//This happens when a body reaches the trigger. col is that body collider.
	void OnTriggerEnter2D (Collider2D col){
		//Make sure it's actually a player
		if (col.gameObject.layer == 8){//Player is the 8th layer

			// A player already marked Live is not started again; only a not-live player kicks off
			// the beginning sequence.
			if (!col.GetComponent<ScriptController>().Live){ //However is not live
				Sequencer.GetComponent<BeginningSequence>().GOGO(); //THIS YEAR ON THE TITANIC!!!

			}else{ 
				//Create the little fading character in the begining
				GameObject FReally = Instantiate(EnFade, col.transform.position, new Quaternion()) as GameObject;
				// The fade copies the entering player's current animation frame, so CurFrame must
				// stay a valid index into DeathSprites.
				FReally.GetComponent<SpriteRenderer>().sprite = col.GetComponent<ScriptController>().DeathSprites[(int)col.GetComponent<AnimationAssist>().CurFrame];
			}
		}
	}

	void OnTriggerStay2D(Collider2D col){
		//All we wanna do for this one is neutralize them
		if (col.gameObject.layer == 8 && col.GetComponent<ScriptController>().Live){
			// Live players are parked far off the arena every physics step they stay inside, which
			// keeps them out of play.
			col.transform.position = new Vector3(1000,1000,1000);
		}
	}
}
