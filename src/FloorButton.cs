using UnityEngine;

//For most things you can press a floor button on. Basically the most common switch, even though it was one of the few special buttons in the original.
public class FloorButton : MonoBehaviour {

	public GameObject[] Activate; //Which object it toggles
	bool UnFired = true; //Sees if it hasn't come back whenever you unstep on it

	public Sprite[] SwapSprites; //If it has any sprites for different phases of... pressingness
	public float SpriteStageLength = 0.016f; //Sitting through it
	private float SpriteProg; //Never stays at 0 though, just reinitialize
	private int SpriteIndex; //SpriteIndex duh they're about the same thing

	private bool Down; //Down is whether someone's standing on it
	private bool Fired; //Fired sees if the thingy has been toggled yet
	private int Count; //AH haaaaaaa
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Down){ //This one's down
			// Press animation steps one sprite per SpriteStageLength; the activation only fires
			// once the last sprite shows.
			if (SpriteIndex < SwapSprites.Length-1){ //The stress might not nesssesarrilly be a good word
				SpriteProg+=Time.deltaTime;
				if (SpriteProg > SpriteStageLength){ //Next sprite
					SpriteProg = 0;
					SpriteIndex+=1;
					// Marks that a press got under way so the release pass runs Reappear and
					// BeginComeBack once.
					UnFired=false;
					GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
				}
			}else{ //Sometimes it will simply play the noise
				if (!Fired){
					Fired = true;
					// Every target is checked for each component type, so one object may react in
					// several ways.
					for (int i = 0; i < Activate.Length; i+=1){
						MageStatue Q = Activate[i].GetComponent<MageStatue>();
						if (Q != null){
							GetComponent<AudioSource>().Play();
							Q.Shoot();
						}
						WaterSection B = Activate[i].GetComponent<WaterSection>();
						if (B != null){
							GetComponent<AudioSource>().Play();
							B.BecomeBridge(Teams.None, null);
						}
						MageVanishStatue K = Activate[i].GetComponent<MageVanishStatue>();
						if (K != null){
							K.Disappear();
						}
						StoneDoor H = Activate[i].GetComponent<StoneDoor>();//Because not all of them...
						if (H != null){
							H.GoAwayNow();
						}
					}
				}
			}
		}else{//If it no down anymore
			if (SpriteIndex > 0){
				SpriteProg+=Time.deltaTime;
				if (SpriteProg > SpriteStageLength){ //Previous sprite
					SpriteProg = 0;
					SpriteIndex-=1;
					// Fired is only cleared once the sprite is fully back up, so a partial release
					// and re-press does not fire again.
					if (SpriteIndex == 0)
						Fired = false;
					GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
				}
			}else{

				if (!UnFired){
					//Oh ok, alrighty then
					UnFired = true;
					for (int i = 0; i < Activate.Length; i+=1){
						MageVanishStatue K = Activate[i].GetComponent<MageVanishStatue>();
						if (K != null){
							K.Reappear();
						}
						StoneDoor H = Activate[i].GetComponent<StoneDoor>();//Because not all of them...
						if (H != null){
							H.BeginComeBack();
						}
					}
				}

			}
		}



	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.layer == 8){
			// Count holds how many stand on it, so it is down until the last one steps off.
			Count+=1;
			Down=true;
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.layer == 8){
			Count-=1;
			Down=Count > 0;
		}
	}
}
