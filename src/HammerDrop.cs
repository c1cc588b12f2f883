using UnityEngine;

public class HammerDrop : MonoBehaviour {

	private float sincelast = 0.2f;
	float chill = 1f; //This is where you chill out my dude
	public GameObject KillDust;
	public bool SmakDuste;//Controlled by the entire hammer, because of the pause and no collider state. Sometimes catches an enemy though

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		chill += Time.deltaTime;
		//Man this shit
		if (SmakDuste && sincelast > 0.2f){
			sincelast=0;
			GetComponent<Duster>().ManualDust(new Vector2(0.33f,0.02f));
			GetComponent<Duster>().ManualDust(new Vector2(-0.33f,0.02f));
		}
		sincelast += Time.deltaTime;
	}


	//For many things
	void OnTriggerEnter2D(Collider2D col){

		//Someone plz help with this playerchecks shit it's the most tedious thing I have ever came across in my entire life like oooooooh baby
		if (col.gameObject.layer == 8 && chill > 0.5f){//Must chill before a next stomp, unlike in Mario
			//I know it's not super smart but hey it works
			if (TimeWar.FriendlyFire || (!TimeWar.FriendlyFire && col.GetComponent<CharacterStats>().MahTeam != transform.parent.parent.GetComponent<CharacterStats>().MahTeam)){

				// The kill dust copies the victim's current sprite.
				GameObject B = Instantiate(KillDust, col.transform.position, new Quaternion()) as GameObject;
				B.GetComponent<SpriteRenderer>().sprite = col.GetComponent<SpriteRenderer>().sprite;
				//Hit it
				col.GetComponent<CharacterStats>().GetHit(transform.parent.parent.GetComponent<CharacterStats>().MahTeam, transform.parent.parent.gameObject);
				// Only player hits reset chill, so a player can be hit again only after 0.5
				// seconds.
				chill = 0;
			}
		}else if (col.tag == "Target" && chill > 0.5f){

			// Targets respect the cooldown but do not reset it.
			col.GetComponent<Target>().GetHit(1, transform.parent.parent.gameObject);//Target it now
		}else if (col.tag == "SploddieLetter"){
	
			col.GetComponent<LetterMover>().GetHit();
			//We talking about practise
		}else if (col.tag == "SwapGate"){
			
			col.GetComponent<SwapGate>().Smack();
		}else if (col.tag == "Shell"){//WHAT, SHELLS!? OH COME ON
			
			col.GetComponent<Shell>().Stop();
		}else if (col.gameObject.layer == 11){//BOMB
			
			col.GetComponent<BlowUpAble>().Smack(1);
		}
		
	}
}
