using UnityEngine;

public class WaterSection : MonoBehaviour
{
	public AudioClip PlaceBridge;							// Sound for placing bridge
	public AudioClip BridgeCollapse;						// Sound for destroyage
	public AudioClip Drown;									// Sound for drownage
	
	/// <summary>
	/// Also the cooldown: BecomeBridge is refused until bridgeAge reaches BridgeLength.
	/// </summary>
	public float BridgeLength = 2;							// Duration of the bridge
	public GameObject KillDust;								// Dust played in case of drownage
	public GameObject LastBuiltBy;							// Whoever last built this bridge, used for flagkill stuffs
	public float EtchLength = 1;							// How long the etch is shown when an enemy builds a bridge
	
	private float bridgeAge;								// How old the bridge is, used as a progress timer
	private bool IsBridge;									// Whether or not it is a bridge
	private float EtchProgress = 1;							// The progress of the bridge being etched in
	private bool NotEtched = true;							// Whether or not it is etched in
	private Teams BuilderOfBridge;							// Team who built, used for score purposes
	
	// Use this for initialization
	void Start()
	{
		bridgeAge = BridgeLength;							// No bridge yet, so one can be built at once
	}
	
	// Update is called once per frame
	void Update()
	{
		if(bridgeAge < BridgeLength)
		{
			bridgeAge += Time.deltaTime;												// Increment the bridge's age
			// After one second the bridge flashes; alpha ramps from .3 to 1 every .25 s, e.g. age
			// 1.125 gives .3 + .7 * .5 = .65.
			if(bridgeAge > 1)															// Annoucing collapse, blinking to white
			{
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,.3f + (.7f * ((bridgeAge % .25f) / .25f)));
			}
		}else if(IsBridge)																// Time's up
		{					
			// No longer bridge, reset all the stuffs
			IsBridge = false;
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			// A solid collider blocks walkers again once the bridge is gone; while it is a bridge
			// the collider is a trigger so characters can cross.
			collider2D.isTrigger = false;
			
			GetComponent<AudioSource>().clip = BridgeCollapse;							// Play crash
			GetComponent<AudioSource>().Play();
			
			// Characters standing on the bridge when it collapses drown at once rather than
			// waiting for the next contact.
			CheckDrowning();															// Check if anything needs to be dunkadunked
			
			BuilderOfBridge = Teams.None;												// Resetsies
		}
		
		// The faint etch is only drawn over plain water, never over a live bridge.
		if(!IsBridge)																	// Etch announcement
		{
			// It is now etched, render etch
			if(NotEtched && EtchProgress < EtchLength)
			{
				NotEtched = false;
				GetComponent<SpriteRenderer>().enabled = true;
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,.3f);
			}
			
			// The etch is to be removed
			if(!NotEtched && EtchProgress >= EtchLength)
			{
				NotEtched = true;
				GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			}
		}
		// Runs every frame, so the etch shows for EtchLength seconds after the last Builder bump.
		EtchProgress += Time.deltaTime;													// Increment because we never know how long it's gonna last
	}
	
	void OnCollisionEnter2D(Collision2D cols)
	{
		if(cols.gameObject.layer == 8 && cols.gameObject.GetComponent<CharacterStats>().MahClass == CharacterClass.Builder)
		{
			// Builders bumping into the water reveal the etch
			EtchProgress = 0;
		}
	}
	
	/// <summary>
	/// Fires only while the collider is a trigger, that is while this section is a bridge, so
	/// CheckDrowning returns immediately then.
	/// </summary>
	void OnTriggerStay2D(Collider2D cols)
	{
		// Any characters that wander overheard should drown I guess
		if(cols.gameObject.layer == 8)
		{
			CheckDrowning();
		}
	}
	
	public void DrownMe(GameObject gg)
	{
		// Drowns . . . character
		bool DoSound = false;
		CharacterStats GetStats = gg.GetComponent<CharacterStats>();
		if(GetStats != null)
		{
			// The dust copies the drowned character's current sprite so the sinking effect looks
			// like them.
			GameObject GD = Instantiate(KillDust,transform.position,new Quaternion()) as GameObject;
			GD.GetComponent<SpriteRenderer>().sprite = gg.GetComponent<SpriteRenderer>().sprite;
			// Passes the builder's team and object so the kill can be credited to whoever built
			// the bridge.
			GetStats.GetHit(BuilderOfBridge, LastBuiltBy);					// Deal teh damage!
			DoSound = true;
		}
		
		// Play sounds
		if(DoSound)
		{
			GetComponent<AudioSource>().clip = Drown;
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void CheckDrowning()
	{
		if(!IsBridge)
		{
			// Looks for targets to be drowned and murdered.
			Collider2D[] cc = Physics2D.OverlapCircleAll(transform.position, .06f);
			for(int i = 0; i < cc.Length; i++)
			{
				// Check for characters (Layer 8)
				if(cc[i].gameObject.layer == 8)
				{
					float mag = (((Vector2)cc[i].transform.position) - (Vector2)transform.position).magnitude;
					if(mag < .12f)
					{
						// That's too close for em!
						DrownMe(cc[i].gameObject);
					}
				}
			}
		}
	}
	
	public void BecomeBridge(Teams t, GameObject gg)
	{
		// Building on a live bridge is ignored, so its timer cannot be refreshed.
		if(bridgeAge >= BridgeLength)
		{
			// Check if it can be built on
			LastBuiltBy = gg;									// Pass along builder info on kill
			bridgeAge = 0;										// Set age of bridge back to beginning
			IsBridge = true;									// Annouce construction is complete!
			// Setting EtchProgress to EtchLength keeps the etch from showing over the new bridge.
			EtchProgress = EtchLength;							// Etch in
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			GetComponent<SpriteRenderer>().enabled = true;
			collider2D.isTrigger = true;
			GetComponent<AudioSource>().clip = PlaceBridge;
			GetComponent<AudioSource>().Play();
			BuilderOfBridge = t;								// Record the building team
		}
	}
}
