using UnityEngine;

//Used for the title screen screensaver. I could program it for use with the main game, but there is no use for it in a competetive setting for balance concerns. Hardcoded is best code.
public class FractalProps : MonoBehaviour {

	public bool OGOG; //Controlled by the bounce event
	public bool Move;//Causes it to go somwhere and do something
	public float MahRotty;//How fast I be going

	private float RoteAmy = 0.314f; //How much rotateaction
	private float MoveSpeed = 0.16f; //How fast it go
	public float MoveDeceleration = 0.999f; //How fast go slower go
	public float RotDeceleration = 0.994f; //How fast turn slower
	private float MoveBackAmnt = 0.6f; //How far do it do the forth but a smaller number for buts
	private float Shrink = 0.9f; //How much does par get less bigger
	private int MaxGeneration = 3; //Do too much way bad

	public GameObject[] Unders; //THE SUNS, AND THE EARTH IS THEIR PLANET
	public GameObject Sample; //ICE COLD ISAAC
	private int Generation; //How close to center I am

	public GameObject Par; //WEST SIAD LAAARRDDD
	public bool Source; //ITS A BOMB

	private float delayprog; //how far in one who is smart knows that time is a fabric
	private float delay = 1.2f; //sit still bitch

	bool trigs;//I already told them what time is

	// Use this for initialization
	void Start () {
		if (Unders == null)
			Unders = new GameObject[0];//Makin sure it work's
		// The static flag lets only the first Source build the tree, even if several Source
		// objects exist.
		if (Source && !FUCKINGONCE){ //Do the gang thing, and it being source and all square
			FUCKINGONCE = true;
			SpawnForth(0, transform); //Tribe forth and multiply, for it truly is MY fractal
		}
	}

	//work's
	public void SpawnForth(int n, Transform par){
		Generation = n; //They born
		// Recursion stops at MaxGeneration 3; each level spawns 4, giving 4+16+64 = 84 copies
		// below the source.
		if (n+1 <= MaxGeneration){ //Dont' break the stack
			Unders = new GameObject[4]; //4 BEST NUMBER
			for (int i = 0; i < 4; i+=1){//They smol baby
				Unders[i] = Instantiate(Sample, new Vector3(transform.position.x, transform.position.y,
				                                           (Generation+1f)*(Generation+1f)*MoveBackAmnt), transform.rotation) as GameObject;
				// Scale shrinks by 0.9 per level: 3.1, 2.2, 1.3 for generations 0 to 2.
				Unders[i].transform.localScale = new Vector3(4-Shrink*(Generation+1),4-Shrink*(Generation+1),1);
				Unders[i].GetComponent<FractalProps>().MahRotty = RoteAmy*(-1);//dem will rote 2
				// Passing Sample on lets each copy spawn its own children.
				Unders[i].GetComponent<FractalProps>().Sample = Sample; //completo the cloning stage
				Par = par.gameObject;
				// The four children differ in depth offset, spin direction and decay, so they
				// spread apart when released.
				switch(i){//each has its uses
				case(0):
					Unders[i].transform.position += new Vector3(0,0,0.1f);
					Unders[i].GetComponent<FractalProps>().MahRotty = RoteAmy*(-4.33f);//Starts early, stops early
					Unders[i].GetComponent<FractalProps>().MoveDeceleration = 0.9933f;
					Unders[i].GetComponent<FractalProps>().RotDeceleration = 0.98f;
					break;
				case(1):
					Unders[i].transform.position += new Vector3(0,0,0.3f);
					Unders[i].GetComponent<FractalProps>().MahRotty = RoteAmy*(-0.66f);//Goe go go along way
					Unders[i].GetComponent<FractalProps>().MoveDeceleration = 0.993f;
					Unders[i].GetComponent<FractalProps>().RotDeceleration = 0.99f;
					break;
				case(2):
					Unders[i].transform.position += new Vector3(0,0,0.4f);//MOST FRONT
					Unders[i].GetComponent<FractalProps>().MahRotty = RoteAmy*(0.66f);//But nealy stops
					Unders[i].GetComponent<FractalProps>().MoveDeceleration = 0.993f;
					Unders[i].GetComponent<FractalProps>().RotDeceleration = 0.99f;
					break;
				case(3):
					Unders[i].transform.position += new Vector3(0,0,0.2f);
					Unders[i].GetComponent<FractalProps>().MahRotty = RoteAmy*(4.33f); //starts early and stop early
					Unders[i].GetComponent<FractalProps>().MoveDeceleration = 0.9933f;
					Unders[i].GetComponent<FractalProps>().RotDeceleration = 0.98f;
					break;
				}
				// Children are parented so they move and rotate with their parent's transform.
				Unders[i].transform.parent = par; //Cossette in case it goe super fast, and ggogoes off the screen and it be only one really big endless one
				Unders[i].GetComponent<FractalProps>().SpawnForth(Generation+1, Unders[i].transform);//Duplicate it
			}
		}
	}
	

	void Update () {
		if (OGOG){
			delayprog += Time.deltaTime;
			// After the 1.2 second delay the children are released once; trigs keeps this from
			// repeating.
			if (!trigs && delayprog >= delay){//TIME HAVE PASSED SO LETS, DO THE THINGY!
				trigs = true;
				for (int i = 0; i < Unders.Length; i+=1){//DO THE FAMLIY
					Unders[i].GetComponent<FractalProps>().OGOG = true;
					Unders[i].GetComponent<FractalProps>().Move = true;
				}
			}
			if (Move){//YOUR WELCOME
				// Motion is in local space along the object's own up, with speed and spin decaying
				// by a factor each frame.
				transform.localPosition += transform.up*MoveSpeed*Time.deltaTime;//UP!? uh ok
				MoveSpeed*=MoveDeceleration;//s l o w d own go u g o
				// Rotation is per frame, not scaled by deltaTime, so spin speed follows frame
				// rate.
				transform.Rotate(new Vector3(0,0,MahRotty));//On a fractal only forward up de centrier
				MahRotty*=RotDeceleration;//slow you too
			}
		}
	}

	void OnDestroy () {
		// The title scene builds its tree again when it loads again.
		if (Source)
			FUCKINGONCE = false;
	}

	//THE SON
	public static bool FUCKINGONCE;
}
